/*
 * Builds and stores the list of input files an import session expects, picked by Etat.ChampPMSI
 * (HAD, SSR or MCO), and tracks each file's import outcome as rows of a table in Etat.BaseEtab.
 * ListeFichierImportInitial supplies the default rows. EnregistrerFichierImporter writes rows,
 * creating the table on demand, and the read methods turn query results back into FichierImport
 * objects through TransformationEnListFichierImport. RecupererListeFichierAImporter filters out
 * the rows still pending, and VerifImportToutOk turns that into a completion test.
 * BloquerFichiersEtapeFichier, AnnulerFichierImporte and SupprimerTousFichierImporter update,
 * reset or drop rows as steps move forward or back. The class has no fields, so its state lives in
 * Etat and in that table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Quatevia.ENCC.AramisBase.ISERVICE;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.Common;

namespace Quatevia.ENCC.AramisBase.SERVICE {
    public class FichierImportSrv : IFichierImportSrv {

        /// <summary>
        /// 20/07/2012 : creation
        /// permet de récupérer la liste des fichier à importer
        /// </summary>
        /// <returns>List de FichierImport</returns>
        public List<FichierImport> ListeFichierImportInitial() {

            // Stays empty and is returned as is when ChampPMSI matches none of the three branches,
            // so callers get an empty list rather than an exception.
            List<FichierImport> listFichAImporter = new List<FichierImport>();
            if (Etat.ChampPMSI == champPMSI.HAD) {
                listFichAImporter = ListeFichierImportHAD();
            }
            else if (Etat.ChampPMSI == champPMSI.SSR) {
                listFichAImporter = ListeFichierImportSSR();
            }
            else if (Etat.ChampPMSI == champPMSI.MCO) {
                listFichAImporter = ListeFichierImportMCO();
            }
            return listFichAImporter;
        }
                
        /// <summary>
        /// 29/04/2013 : création
        /// Recuperation de la liste des fichiers a importer dans le case HAD
        /// </summary>
        /// <returns></returns>
        private List<FichierImport> ListeFichierImportHAD() {
            try {
                // Ids are not in ascending order (9 sits between 4 and 5), so list position means
                // nothing; lookups go by Id. RecupererListeFichierAImporter singles out ids 5 and
                // 6 for HAD. Unlike SSR and MCO, these entries use the five-argument constructor
                // with no Statut. Id 3 is the only HAD entry built with a true boolean.
                return new List<FichierImport>{
                new FichierImport(0, Constantes.Fichiers.FICHIER_STRUCTURE_PMSI, Constantes.Fichiers.FICHIER_STRUCTURE_SEJOUR_HAD,"",false),
                new FichierImport(1, Constantes.Fichiers.FICHIER_STRUCTURE_PMSI,Constantes.Fichiers.FICHIER_STRUCTURE1_HAD,"",false),
                new FichierImport(2, Constantes.Fichiers.FICHIER_STRUCTURE_PMSI,Constantes.Fichiers.FICHIER_STRUCTURE2_HAD,"",false),
                new FichierImport(3, Constantes.Fichiers.FICHIER_STRUCTURE_PMSI,Constantes.Fichiers.FICHIER_STRUCTURE3_HAD,"",true),
                new FichierImport(4, Constantes.Fichiers.FICHIER_STRUCTURE_PMSI,Constantes.Fichiers.FICHIER_STRUCTURE4_HAD,"",false),
                new FichierImport(9, Constantes.Fichiers.FICHIER_STRUCTURE_PMSI,Constantes.Fichiers.FICHIER_STRUCTURE9_HAD,"",false),
                new FichierImport(5, Constantes.Fichiers.FICHIER_STRUCTURE_PMSI,Constantes.Fichiers.FICHIER_STRUCTURE5_HAD,"",false),
                new FichierImport(6, Constantes.Fichiers.FICHIER_STRUCTURE_PMSI,Constantes.Fichiers.FICHIER_STRUCTURE6_HAD,"",false),
                new FichierImport(7, Constantes.Fichiers.FICHIER_STRUCTURE_PMSI,Constantes.Fichiers.FICHIER_STRUCTURE7_HAD,"",false),
                new FichierImport(8, Constantes.Fichiers.FICHIER_STRUCTURE_PMSI,Constantes.Fichiers.FICHIER_STRUCTURE8_HAD,"",false)
                };
            }
            catch (Exception ex) {
                // Any failure while building the list is rethrown as an AramisException that
                // carries the original exception and the HAD error code.
                throw new AramisException(ex, Constantes.Erreurs.ERR_LISTEFICHIERIMPORTHAD);
            }
        }
        
        /// <summary>
        /// 20/07/2012 : creation
        /// Recuperation de la liste des fichiers a importer dans le cas SSr
        /// </summary>
        /// <returns></returns>
        private List<FichierImport> ListeFichierImportSSR() {
            try {
                // Ids 5 and 6 are absent, so the numbering jumps from 4 to 7. Every entry gets
                // Statut.dgfoqn except id 7 (Statut.oqn) and id 8 (Statut.dgf). Ids 9 and 11 are
                // the only ones built with a true boolean. Id 2 uses the same constant for its
                // type and its title.
                return new List<FichierImport>{
                new FichierImport(0, Constantes.Fichiers.FICHIER_STRUCTURE_PMSI, Constantes.Fichiers.FICHIER_STRUCTURE_SEJOUR_SSR,"",false, Statut.dgfoqn),
                new FichierImport(1, Constantes.Fichiers.FICHIER_STRUCTURE_ORGANISATION_SSR,Constantes.Fichiers.FICHIER_ORGANISATION_SSR,"",false, Statut.dgfoqn),
                new FichierImport(2,Constantes.Fichiers.FICHIER_STRUCTURE_AUTORISATION_SSR, Constantes.Fichiers.FICHIER_STRUCTURE_AUTORISATION_SSR,"",false, Statut.dgfoqn),
                new FichierImport(3, Constantes.Fichiers.FICHIER_STRUCTURE_AUTORISATION_SSR,Constantes.Fichiers.FICHIER_STRUCTURE1_AUTORISATION_SSR,"", false, Statut.dgfoqn),
                new FichierImport(4, Constantes.Fichiers.FICHIER_STRUCTURE_AUTORISATION_SSR,Constantes.Fichiers.FICHIER_STRUCTURE2_AUTORISATION_SSR,"",false, Statut.dgfoqn),
                new FichierImport(7, Constantes.Fichiers.FICHIER_STRUCTURE_AUTORISATION_SSR,Constantes.Fichiers.FICHIER_STRUCTURE5_AUTORISATION_SSR,"",false, Statut.oqn),
                new FichierImport(8, Constantes.Fichiers.FICHIER_STRUCTURE_AUTORISATION_SSR,Constantes.Fichiers.FICHIER_STRUCTURE6_AUTORISATION_SSR,"",false, Statut.dgf),
                new FichierImport(9, Constantes.Fichiers.FICHIER_STRUCTURE_COURRIER_SSR,Constantes.Fichiers.FICHIER_STRUCTURE1_COURRIER_SSR,"", true, Statut.dgfoqn),
                new FichierImport(10, Constantes.Fichiers.FICHIER_STRUCTURE_COURRIER_SSR,Constantes.Fichiers.FICHIER_STRUCTURE2_COURRIER_SSR,"",false, Statut.dgfoqn),
                new FichierImport(11, Constantes.Fichiers.FICHIER_STRUCTURE_COURRIER_SSR,Constantes.Fichiers.FICHIER_STRUCTURE3_COURRIER_SSR,"",true, Statut.dgfoqn),
                new FichierImport(12, Constantes.Fichiers.FICHIER_STRUCTURE_PHYSIO_SSR,Constantes.Fichiers.FICHIER_STRUCTURE1_PHYSIO_SSR,"", false, Statut.dgfoqn),
                new FichierImport(13, Constantes.Fichiers.FICHIER_STRUCTURE_PHYSIO_SSR,Constantes.Fichiers.FICHIER_STRUCTURE2_PHYSIO_SSR,"", false, Statut.dgfoqn)
                };
            }
            catch (Exception ex) {
                // Same wrapping as the HAD list, with the SSR error code.
                throw new AramisException(ex, Constantes.Erreurs.ERR_LISTEFICHIERIMPORTSSR);
            }
        }

        /// <summary>
        /// 20/07/2012 : creation
        /// retourn la liste de fichier de mco
        /// </summary>
        /// <returns> List of FichierImport</returns>
        private List<FichierImport> ListeFichierImportMCO() {
            try {
                // Id 11 sits between 4 and 5 and has the same type and title as id 4. Id 8 gets
                // Statut.oqn and id 9 gets Statut.dgf; all others get Statut.dgfoqn. No MCO entry
                // is built with a true boolean.
                return new List<FichierImport>{
                new FichierImport(0, Constantes.Fichiers.FICHIER_STRUCTURE_PMSI, Constantes.Fichiers.FICHIER_STRUCTURE_SEJOUR_MCO,"", false, Statut.dgfoqn),
                new FichierImport(1, Constantes.Fichiers.FICHIER_STRUCTURE_AUTORISATION_MCO,Constantes.Fichiers.FICHIER_AUTORISATION_MCO,"", false, Statut.dgfoqn),
                new FichierImport(2, Constantes.Fichiers.FICHIER_STRUCTURE_AUTORISATION_MCO,Constantes.Fichiers.FICHIER_STRUCTURE_AUTORISATION_MCO,"",false, Statut.dgfoqn),
                new FichierImport(3, Constantes.Fichiers.FICHIER_STRUCTURE_ORGANISATION_MCO,Constantes.Fichiers.FICHIER_ORGANISATION_MCO,"", false, Statut.dgfoqn),
                new FichierImport(4, Constantes.Fichiers.FICHIER_STRUCTURE_ORGANISATION_MCO,Constantes.Fichiers.FICHIER_STRUCTURE_ORGANISATION_MCO,"", false, Statut.dgfoqn),
                new FichierImport(11, Constantes.Fichiers.FICHIER_STRUCTURE_ORGANISATION_MCO,Constantes.Fichiers.FICHIER_STRUCTURE_ORGANISATION_MCO,"", false, Statut.dgfoqn),
                new FichierImport(5, Constantes.Fichiers.FICHIER_STRUCTURE_ORGANISATION_MCO,Constantes.Fichiers.FICHIER4_STRUCTURE_ORGANISATION_MCO,"", false, Statut.dgfoqn),
                new FichierImport(6, Constantes.Fichiers.FICHIER_STRUCTURE_COURRIER_MCO,Constantes.Fichiers.FICHIER1_COURRIER_MCO,"", false, Statut.dgfoqn),
                new FichierImport(7, Constantes.Fichiers.FICHIER_STRUCTURE_COURRIER_MCO,Constantes.Fichiers.FICHIER2_COURRIER_MCO,"", false, Statut.dgfoqn),
                new FichierImport(8, Constantes.Fichiers.FICHIER_STRUCTURE_COURRIER_MCO,Constantes.Fichiers.FICHIER3_COURRIER_MCO,"", false, Statut.oqn),
                new FichierImport(9, Constantes.Fichiers.FICHIER_STRUCTURE_COURRIER_MCO,Constantes.Fichiers.FICHIER5_COURRIER_MCO,"", false, Statut.dgf),
                new FichierImport(10, Constantes.Fichiers.FICHIER_STRUCTURE_COURRIER_MCO,Constantes.Fichiers.FICHIER7_COURRIER_MCO,"", false, Statut.dgfoqn)
                };
            }
            catch (Exception ex) {
                throw new AramisException(ex, Constantes.Erreurs.ERR_LISTEFICHIERIMPORTMCO);
            }
        }
        /// <summary>
        /// 20/07/2012 : creation
        /// récupération de la liste des fichier importé
        /// </summary>
        /// <returns></returns>
        public List<FichierImport> RecupererFichierImporter() {
            List<FichierImport> listFichierImport = new List<FichierImport>();

            try {
                // Read-only: when the table is missing, this returns an empty list and does not
                // create or seed the table, unlike RecupererFichierImportParId.
                if (VerifFichierImportExist()) {
                    listFichierImport = TransformationEnListFichierImport(Etat.BaseEtab.Selection(Requete.SELECT_FICHIER));
                }
                return listFichierImport;
            }
            catch (Exception ex) {
                throw new AramisException(ex, Constantes.Erreurs.ERR_RECUPFICHIERIMPORTER);
            }
        }

        /// <summary>
        /// 03/08/2012 : création
        /// Récupération d'un fichier importé par son id
        /// </summary>
        /// <param name="id">Id du fichier</param>
        /// <returns></returns>
        public FichierImport RecupererFichierImportParId(int id) {
            // Fallback returned when no stored row has this id: a fresh object holding only the id
            // and an empty string.
            FichierImport ficRetour = new FichierImport(id, "");

            try {
                // The first lookup on a database without the table seeds it with the initial list
                // for the current ChampPMSI, so the ids defined there become readable from then
                // on.
                if (!VerifFichierImportExist()) {
                    EnregistrerFichierImporter(ListeFichierImportInitial());
                }
                //il peut y avoir des file import qui ont pour id = 0
                List<FichierImport> listFich = TransformationEnListFichierImport(Etat.BaseEtab.Selection(string.Format(Requete.SELECT_FICHIER_PAR_ID, id)));
                // Only the first matching row is used if the query returns several.
                if (listFich != null && listFich.Count > 0) { 
                    ficRetour = listFich[0];
                }
            }
            catch (Exception ex) {
                throw new AramisException(ex, Constantes.Erreurs.ERR_RECUPFICHIERIMPORTERPARID);
            }
            return ficRetour;
        }

        /// <summary>
        /// 03/08/2012 : création
        /// Permet d'enregistrer un fichier importer
        /// c'est le resultat de l'importation
        /// </summary>
        /// <param name="idFichier">id du fichier importé</param>
        /// <param name="cheminFichier">chemin du fichier importé</param>
        /// <param name="importOk">importok</param>
        /// <param name="nbLignes">nb lignes</param>
        /// <param name="nbErrB">nb erreur bloquante</param>
        /// <param name="nbErrNB">nb erreur non bloquante</param>
        public void EnregistrerFichierImporter(int idFichier, string cheminFichier, bool importOk, int nbLignes, int nbErrB, int nbErrNB) {
            try {
                // Read-modify-write: the stored row (seeded if needed) keeps its TypeInformation,
                // TitreFichier and AImporter, and only the path and outcome counters are
                // overwritten. An unknown id yields the placeholder with empty type and title.
                FichierImport ficAEnregistrer = RecupererFichierImportParId(idFichier);
                ficAEnregistrer.CheminFichier = cheminFichier;
                ficAEnregistrer.ImportOK = importOk;
                ficAEnregistrer.NbLignes = nbLignes;
                ficAEnregistrer.NbErreurB = nbErrB;
                ficAEnregistrer.NbErreurNB = nbErrNB;
                List<FichierImport> listfichRetour = new List<FichierImport>();
                listfichRetour.Add(ficAEnregistrer);
                // Goes through the list overload, which also makes sure the table exists before
                // inserting.
                EnregistrerFichierImporter(listfichRetour);
            } catch(Exception ex) {
                // The inner calls already throw AramisException, so a failure here reaches the
                // caller wrapped twice.
                throw new AramisException(ex, Constantes.Erreurs.ERR_ENREGISTRER_FICH_IMPORTER);
            }
        }
        
        /// <summary>
        ///  03/08/2012 : création
        /// Permet d'enregistrer un fichier importer
        /// c'est le resultat de l'importation
        /// </summary>
        /// <param name="ficAEnregistrer">fichier a enregistrer</param>
        public void EnregistrerFichierImporter(FichierImport ficAEnregistrer) {
            // No try/catch here, because the list overload already wraps its failures with
            // ERR_ENREGISTRER_FICH_IMPORTER.
            List<FichierImport> listfichRetour = new List<FichierImport>();
            listfichRetour.Add(ficAEnregistrer);
            EnregistrerFichierImporter(listfichRetour);
        }

        /// <summary>
        /// 02/08/2012 : création
        /// permet d'enregistrer la liste des fichier importer
        /// c'est le resultat de l'importation
        /// </summary>
        /// <param name="listefichieraImporter">list des fichier a importer</param>
        public void EnregistrerFichierImporter(List<FichierImport> listefichieraImporter) {
            try {
                // Creating the table first lets callers pass a list on a fresh database, which
                // RecupererFichierImportParId relies on when it seeds the initial list.
                CreationTableFichierImport();

                // One Format is reused for every file. Its fields are cleared at the start of each
                // pass so values from the previous file do not pile up.
                Format format = new Format();
                foreach (FichierImport fich in listefichieraImporter) {
                    format.ChampFormat.Clear();
                    // The nine fields are added in the same order as the indexes
                    // TransformationEnListFichierImport reads (Id at 0 through NbErreurNB at 8).
                    // Keep both in step if a column is added or moved.
                    format.ChampFormat.Add(new ChampFormat("Id", 0, 0, DbType.Int32, fich.Id));
                    format.ChampFormat.Add(new ChampFormat("TypeInformation", 0, 150, DbType.String, fich.TypeInformation));
                    format.ChampFormat.Add(new ChampFormat("TitreFichier", 0, 150, DbType.String, fich.TitreFichier));
                    format.ChampFormat.Add(new ChampFormat("CheminFichier", 0, 200, DbType.String, fich.CheminFichier));
                    format.ChampFormat.Add(new ChampFormat("AImporter", 0, 0, DbType.Boolean, fich.AImporter));
                    format.ChampFormat.Add(new ChampFormat("ImportOK", 0, 0, DbType.Boolean, fich.ImportOK));
                    format.ChampFormat.Add(new ChampFormat("NbLignes", 0, 0, DbType.Int32, fich.NbLignes));
                    format.ChampFormat.Add(new ChampFormat("NbErreurB", 0, 0, DbType.Int32, fich.NbErreurB));
                    format.ChampFormat.Add(new ChampFormat("NbErreurNB", 0, 0, DbType.Int32, fich.NbErreurNB));

                    // One insert per file, with no transaction shown. If a later file fails, the
                    // earlier files stay inserted and the exception is wrapped below.
                    Etat.BaseEtab.Insertion(Requete.INSERTION_FICHIER, format);
                }
            } catch (Exception ex) {
                throw new AramisException(ex, Constantes.Erreurs.ERR_ENREGISTRER_FICH_IMPORTER);
            }
        }
        
        /// <summary>
        /// 21/07/2012 : création
        /// Permet de récupérer la liste des fichier restant a importé
        /// c'est a dire la liste des fichier à false
        /// </summary>
        /// <returns>List of FichierImport</returns>
        public List<FichierImport> RecupererListeFichierAImporter() {
            List<FichierImport> listfichRest = new List<FichierImport>();
            SaSrv srvSa = new SaSrv();
            srvSa.RecupererTouteSA();
            try {
                // Goes through RecupererFichierImporter, so a missing table gives no rows, and
                // VerifImportToutOk then reports that everything is imported.
                foreach (FichierImport ficAImporter in RecupererFichierImporter()) {
                    // Rows with id 0 are never counted as pending. In each initial list, id 0 is
                    // the first entry.
                    if (ficAImporter.Id > 0) {
                        // For HAD, the required flag of ids 5 and 6 is recomputed from the SA data
                        // on every call and overrides the stored value. The change is only made on
                        // the object and is not saved back.
                        if (Etat.ChampPMSI == champPMSI.HAD) {
                            //5 pour le fichier actes, 6 pour le fichier DA.
                            if (ficAImporter.Id == 5) {
                                ficAImporter.AImporter = Fic5_HAD_Obligatoire();
                            }
                            else if (ficAImporter.Id == 6) { 
                                ficAImporter.AImporter = Fic6_HAD_Obligatoire();
                            }
                        }
                        // A row is pending when it is not yet imported and is either required or
                        // already has a path. Example: ImportOK false, AImporter false and a
                        // non-empty CheminFichier makes it pending; the same row with an empty
                        // path is skipped.
                        if (!ficAImporter.ImportOK) {
                            if (ficAImporter.AImporter || !string.IsNullOrEmpty(ficAImporter.CheminFichier) ) {
                                listfichRest.Add(ficAImporter);
                            }
                        }
                    }
                }
                return listfichRest;
            } catch(Exception ex) {
                throw new AramisException(ex, Constantes.Erreurs.ERR_RECUPERATION_LISTE_FICH_IMPORTER);
            }
        }

        /// <summary>
        /// 24/08/2012 : création
        /// Permet de verifier si tout les fichiers à importer ont bien été importé
        /// si oui permet de changer l'étape
        /// </summary>
        public bool VerifImportToutOk() {
            try {
                // True when nothing is pending. This includes a missing table, or a table whose
                // unimported rows are all optional with no path.
                if (RecupererListeFichierAImporter().Count == 0) {
                    return true;
                }
                return false;
            } catch(Exception ex) {
                throw new AramisException(ex, Constantes.Erreurs.ERR_VERIF_IMPORT_TOUT_OK);
            }
        }

        /// <summary>
        /// 24/10/2012 : création
        /// Permet de bloquer tout les fichiers non importés à la fin d'une étapes à part la premier
        /// pour qu'ils ne soient pas refait dans le cas d'un retour arrière de d'étapes
        /// </summary>
        public void BloquerFichiersEtapeFichier(EnumEtape EtapeValide) {
            try {
                //Si la table est existante
                if (Etat.BaseEtab.VerificationTableExist(Requete.TABLE_FICHIER)) {
                    //recherche des fichiers à false
                    Format format = new Format();
                    // The single parameter given to the update query sets ImportOK to false.
                    format.ChampFormat.Add(new ChampFormat("ImportOK", 0, 0, DbType.Boolean, false));
                    string condFichEtape = string.Empty;
                    string cond = string.Empty;
                    // HAD uses one fixed query whatever step is passed in. Only SSR and MCO build
                    // a list of types depending on the step.
                    if (Etat.ChampPMSI == champPMSI.HAD) {
                        cond = Requete.UPDATE_FICHIER_ETAPE_HAD;
                    } else {
                        //fin de l'étape picture
                        //fin de l'étape identification sejour
                        if (EtapeValide == EnumEtape.B_IMPORT
                            || EtapeValide == EnumEtape.C_PARAM) {
                                // The fragment supplies the inner "', '" separator and the closing
                                // quote only, so the opening quote must come from the end of
                                // UPDATE_FICHIER_ETAPE_SSR_MCO.
                                condFichEtape = Constantes.Fichiers.FICHIER_STRUCTURE_SEJOUR_SSR_MCO + "', '"
                                                + Constantes.Fichiers.FICHIER_STRUCTURE_PMSI + "'";
                        }
                        //fin de l'étape UM_SAC
                        if (Etat.ChampPMSI == champPMSI.SSR && 
                            (EtapeValide == EnumEtape.D_IDENT_SEJ || EtapeValide == EnumEtape.E_UMSAC)) {
                            condFichEtape = Constantes.Fichiers.FICHIER_AUTORISATION_SSR + "', '"
                                                + Constantes.Fichiers.FICHIER_ORGANISATION_SSR + "'";
                        }
                        if (Etat.ChampPMSI == champPMSI.MCO &&
                            (EtapeValide == EnumEtape.D_IDENT_SEJ || EtapeValide == EnumEtape.E_UMSAC)) {
                            condFichEtape = Constantes.Fichiers.FICHIER_ORGANISATION_MCO + "', '"
                                                + Constantes.Fichiers.FICHIER_STRUCTURE_ORGANISATION_MCO + "'";
                        }
                        // For any step not handled above, condFichEtape stays empty and the query
                        // constant runs alone. Example: MCO with C_PARAM appends
                        // FICHIER_STRUCTURE_SEJOUR_SSR_MCO and FICHIER_STRUCTURE_PMSI.
                        cond = Requete.UPDATE_FICHIER_ETAPE_SSR_MCO + condFichEtape;
                    }


                    // A false result from ExecuterRequete becomes an exception, which the catch
                    // wraps with ERR_BLOQUER_FICH_IMPORTE. When the table does not exist, nothing
                    // runs at all.
                    if (!Etat.BaseEtab.ExecuterRequete(cond, format)) {
                        throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, Requete.TABLE_FICHIER));
                    }
                }
            } catch (Exception ex) {
                throw new AramisException(ex, Constantes.Erreurs.ERR_BLOQUER_FICH_IMPORTE);
            }
        }
        /// <summary>
        /// Cancels one file. The row is reset only when the table exists, but its errors are
        /// deleted in every case; a failed reset throws and deletes nothing.
        /// </summary>
        public void AnnulerFichierImporte(int idFichier, EnumEtape etapEnCours) {
            Format format = new Format();
            EtapeSrv srvEtape = new EtapeSrv();
            try {
                if (Etat.BaseEtab.VerificationTableExist(Requete.TABLE_FICHIER)) {
                    // The parameter name "id" is the one the UPDATE_FICHIER_ANNULER_PARID query
                    // binds to.
                    format.ChampFormat.Add(new ChampFormat("id", 0, 0, DbType.Int32, idFichier));
                    if (!Etat.BaseEtab.ExecuterRequete(Requete.UPDATE_FICHIER_ANNULER_PARID, format))
                        throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, Requete.TABLE_FICHIER));
                }
                //on supprime aussi les erreur des fichiers annulés
                ErreurSrv srvErr = new ErreurSrv();
                srvErr.SupprimerErreurParIdFichier(idFichier);
            } catch(Exception ex) {
                throw new AramisException(ex, Constantes.Erreurs.ERR_ANNULER_IMPORTER_FICHIER);
            }
        }
        #region Fichiers Obligatoires HAD
        /// <summary>
        /// True as soon as any SA has SuiviSejourHad equal to "1", but the loop still visits every
        /// SA. An empty SA list gives false. Each call builds its own SaSrv and reloads every SA.
        /// </summary>
        public bool Fic5_HAD_Obligatoire() {
            bool isOblig = false;
            SaSrv srvSa = new SaSrv();

            foreach (SA sa in srvSa.RecupererTouteSA()) {
                if (sa.SuiviSejourHad == "1") {
                    isOblig = true;
                }
            }
            return isOblig;
        }

        /// <summary>
        /// Same rule as Fic5_HAD_Obligatoire, with the value "2". RecupererListeFichierAImporter
        /// can therefore reload the SA list once for each of the two checks.
        /// </summary>
        public bool Fic6_HAD_Obligatoire() {
            bool isOblig = false;
            SaSrv srvSa = new SaSrv();

            foreach (SA sa in srvSa.RecupererTouteSA()) {
                if (sa.SuiviSejourHad == "2") {
                    isOblig = true;
                }
            }
            return isOblig;
        }
        #endregion

        #region Fonctions Privee
        /// <summary>
        ///  03/8/2012 : création
        /// transformation la list de list d'objet en list de fichier import
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private List<FichierImport> TransformationEnListFichierImport(List<List<object>> list) {
            // Maps each row by position: 0 Id, 1 TypeInformation, 2 TitreFichier, 3 the string
            // given to the two-argument constructor, 4 AImporter, 5 ImportOK, 6 NbLignes, 7
            // NbErreurB, 8 NbErreurNB.
            List<FichierImport> listRetour = new List<FichierImport>();

            try {
                foreach (List<object> listO in list) {
                    // Convert.ToInt32 and Convert.ToBoolean throw on DBNull, and ToString throws
                    // on null, so a row with an empty cell makes the whole conversion fail.
                    FichierImport fich = new FichierImport(Convert.ToInt32(listO[0]), listO[3].ToString());
                    fich.TypeInformation = listO[1].ToString();
                    fich.TitreFichier = listO[2].ToString();
                    fich.AImporter = Convert.ToBoolean(listO[4]);
                    fich.ImportOK = Convert.ToBoolean(listO[5]);
                    fich.NbLignes = Convert.ToInt32(listO[6]);
                    fich.NbErreurB = Convert.ToInt32(listO[7]);
                    fich.NbErreurNB = Convert.ToInt32(listO[8]);
                    listRetour.Add(fich);
                }
            } catch (Exception ex) {
                throw ex;
            }
            return listRetour;
        }

        /// <summary>
        ///  03/8/2012 : création
        /// Création de la table des Fichiers Import
        /// </summary>
        private void CreationTableFichierImport() {
            try {
                //si la table n'existe pas alors on la creer
                if (!Etat.BaseEtab.VerificationTableExist(Requete.TABLE_FICHIER)) {
                    if (!Etat.BaseEtab.CreationNouvelleTable(Requete.CREATION_TABLE_FICHIER)) {
                        throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, Requete.TABLE_FICHIER));
                    }
                }
            } catch(Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        ///  03/8/2012 : création
        /// Supprimer la table Fichier import
        /// </summary>
        public void SupprimerTousFichierImporter() {
            try {
                //si la table existe on la supprime
                if (Etat.BaseEtab.VerificationTableExist(Requete.TABLE_FICHIER)) {
                    // DROP_TABLE is formatted with the table name, so it drops only the file
                    // table.
                    if (!Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, Requete.TABLE_FICHIER))) {
                        throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, Requete.TABLE_FICHIER));
                    }
                }
            }
            catch (Exception ex) {
                throw new AramisException(ex, Constantes.Erreurs.ERR_SUPPRIMER_TOUS_FICHIER_IMPORTER);
            }
        }

        /// <summary>
        /// 08-07-2013 : création
        /// Verfie si la table des fichiers import a été crée 
        /// </summary>
        public bool VerifFichierImportExist() {
            bool isVerifOk = false;
            try {
                // Only reports whether the table exists and never creates it. A failure of the
                // check is wrapped with its own error code.
                if (Etat.BaseEtab.VerificationTableExist(Requete.TABLE_FICHIER)) {
                    isVerifOk = true;
                }
            } catch (Exception ex) {
                throw new AramisException(ex, Constantes.Erreurs.ERR_VERIF_FICHIER_IMPORT_EXIST);
            }
            return isVerifOk;
        }
        #endregion
    }
}
