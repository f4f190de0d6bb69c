using System;
using System.Collections.Generic;
using System.IO;

using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.Aramis.DOMAINE;
using static Quatevia.ENCC.AramisBase.SERVICE.Etat;

namespace Quatevia.ENCC.Aramis.Service
{
    /// <summary>
    /// Imports the internal medical acts file (code; label; rating nature; count), reports each
    /// faulty line and stores the collected rows once the whole import is free of errors.
    /// </summary>
    public class F04_bisSrv : FichierEntreeMCOSrv
    {
        public string nomFicDetailErreurs;
        private ActesASNObsoSrv _srvactes;
        private List<RecueilActesASN> _lstActesASN;

        public F04_bisSrv()
        {
            nomFicDetailErreurs = string.Empty;
            _srvactes = new ActesASNObsoSrv();
            _lstActesASN = new List<RecueilActesASN>();
        }
        
        /// <summary>
        /// Récupération de la liste des actes 
        /// </summary>
        public List<RecueilActesASN> ListActesASN
        {
            get { return _lstActesASN; }
        }

        /// <summary>
        /// Importation et contrôle plusieurs fichiers d'un répertoire
        /// ou importation et contrôle d'un seul fichier
        /// </summary>
        /// <param name="nomfichierOURep"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public dsControle ControlerActesASN(string nomfichierOURep)
        {
            bool blnErreurImport = false;
            // 11 is the file id given to the report and to the imported-file record.
            this.Idfichier = 11;
            _dsControl = new dsControle();
            _dsControl.FichierEnControl = new FichierImport(this.Idfichier, nomfichierOURep);

            // Le nom du fichier pour le rapport des erreurs
            this.nomFicDetailErreurs = "F04b_11";
            // The error report path is the work directory joined with "F04b_11".
            this.PreControlesAvantImportFichier(nomfichierOURep, base._nomRepFichiers + this.nomFicDetailErreurs);

            try
            {
                // Table des actes ASN obsolètes (re)chargée depuis le fichier livré avec le programme
                _srvactes.Enregistrer();
                // Nbligne counts lines across every file of a directory import; the per-file count
                // is kept separately in ControlerFichierActesASN.
                this.Nbligne = 0;
                _lstActesASN = new List<RecueilActesASN>();
                // si c'est un répertoire
                if (EtabEnCours.TypeImportFichiers == TypeImport.Dossier)
                {
                    // More than one file switches on the rule that a file whose first line lacks
                    // the delimiter is skipped instead of reported line by line.
                    this.ImportMultiFichiers = (new DirectoryInfo(nomfichierOURep).GetFiles().Length) > 1;

                    // pour chaque fichier du répertoire
                    foreach (FileInfo fi in new DirectoryInfo(nomfichierOURep).GetFiles())
                    {
                        // s'il y une erreur dans un des fichiers, on continue l'importation 
                        //des autres fichiers, le statut final de l'importation du répertoire est en erreur
                        if (!ControlerFichierActesASN(fi.FullName))
                            blnErreurImport = true;
                    }
                }
                else// s'il n'y a qu'un seul fichier
                {
                    this.ImportMultiFichiers = false;
                    blnErreurImport = !ControlerFichierActesASN(nomfichierOURep);
                }

                NomFichierImportEnCours = null;

                // MAJ finale if succès
                if (!blnErreurImport)
                    this.Enregistrer(_lstActesASN);
            }
            catch (AnnulationImportException)
            {
                // A cancelled import is treated as an error so that nothing is saved, yet the
                // report is still written in finally.
                blnErreurImport = true;
            }
            catch (Exception ex)
            {
                blnErreurImport = true;
                throw new AramisException(ex, "Aramis : Exception dans ControlerFichierASN");
            }
            finally
            {
                // Enregistrement à la fin du ds controle pour ajouter le détail dans bloc "fichier structure"
                this.EnregistrerDsControl(_dsControl, blnErreurImport, this.Nbligne, nomFicDetailErreurs);
                this.ValiderEtapFichier();
            }
            return _dsControl;   
        }

        /// <summary>
        /// Contrôle des lignes du fichier ASN
        /// </summary>
        /// <param name="nomfichier"></param>
        private bool ControlerFichierActesASN(string nomfichier)
        {
            // Returns true when the file has no faulty line, or when it is skipped in a multi-file
            // import.
            StreamReader sr = null;
            bool blnErreurGlobal = false;
            bool blnErreurBloc = false;
            string ligne = null;
            int nbligne = 0;
            const int nbchamp = 4;
            const int Champ1 = 0;
            const int Champ2 = 1;
            const int Champ3 = 2;
            const int Champ4 = 3;

            try
            {
                sr = new StreamReader(nomfichier);
                NomFichierImportEnCours = new FileInfo(nomfichier);

                while ((ligne = sr.ReadLine()) != null)
                {
                    Nbligne++;
                    // Line number within this file, used in error entries; blank lines are counted
                    // too, so numbers match the file.
                    nbligne++;
                    blnErreurBloc = false;

                    if (!string.IsNullOrEmpty(ligne.Trim()))
                    {
                        RecueilActesASN cetteLigne = new RecueilActesASN();
                        // -> controle de la présence du caractère para ';'(CG-001)
                        if (!controledelimiteur(ligne))
                        {
                            // In a directory import, a first line without ';' marks the file as
                            // not in the expected format. It is ignored and reported once, and
                            // returning true leaves the overall status unaffected.
                            if (nbligne == 1 && ImportMultiFichiers)
                            {
                                //message dans le controle que le non respect de nommage de delimiteur
                                AjouterErreurDsControl(ref _dsControl, CstRapport.STRUCT_FICH_IMPORT
                                    , Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG001 + Message.FICHIER_IGNORE + NomFichierImportEnCours.Name, ligne, true, -1);
                                return true;
                            }
                            else
                                AjouterErreurDsControl(ref _dsControl, CstRapport.STRUCT_FICH_IMPORT, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG001, ligne, true, nbligne);
                            blnErreurGlobal = true;
                        }
                        else
                        {
                            string[] tbLigne = ligne.Split(new char[] { ';' });
                            // -> controle du nombre de paramètres 
                            if (!controleNombreChamp(ligne, nbchamp))
                            {
                                AjouterErreurDsControl(ref _dsControl, CstRapport.BLOC_TYPE_LIGNE + nbchamp.ToString("00")
                                    , Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG002, ligne, true, nbligne);
                                blnErreurBloc = true;
                            }

                            if (!blnErreurBloc)
                            {
                                // -> transformation des valeurs non renseignées en "null"
                                Quatevia.ENCC.AramisBase.SERVICE.Utils.TransformationParametre(ref tbLigne, ref ligne);
                                // -> controle si la valeur de code acte interne non null (F4b-C01)
                                if (!controlChampNonNull(tbLigne[Champ1]))
                                {
                                    AjouterErreurDsControl(ref _dsControl, CstRapport.BLOC_TYPE_LIGNE + "C01",
                                         Controle.LIB_F4b_C01, ligne, true, nbligne);
                                    blnErreurBloc = true;
                                }
                                else
                                {
                                    cetteLigne.CodeActeInterne = tbLigne[Champ1].Trim();

                                }
                                // -> controle si la valeur de libellé code actenon null (F4b-C02)
                                if (!controlChampNonNull(tbLigne[Champ2]))
                                {
                                    AjouterErreurDsControl(ref _dsControl, CstRapport.BLOC_TYPE_LIGNE + "C02",
                                         Controle.LIB_F4b_C02, ligne, true, nbligne);
                                    blnErreurBloc = true;
                                }
                                else
                                {
                                    cetteLigne.LibelleCodeActe = tbLigne[Champ2].Trim();

                                }
                                // -> controle si la valeur de de nature cotation non null (F4b-C03)
                                if (!controlChampNonNull(tbLigne[Champ3]))
                                {
                                    AjouterErreurDsControl(ref _dsControl, CstRapport.BLOC_TYPE_LIGNE + "C03",
                                         Controle.LIB_F4b_C03, ligne, true, nbligne);
                                    blnErreurBloc = true;
                                }
                                else
                                {
                                    cetteLigne.NatureCotation = tbLigne[Champ3].Trim();

                                }
                                // -> controle de la valeur du nb de cotation (F4b-C04)
                                if (!controlChampNonNull(tbLigne[Champ4]))
                                {
                                    AjouterErreurDsControl(ref _dsControl, CstRapport.BLOC_TYPE_LIGNE + "C04",
                                         Controle.LIB_F4b_C04, ligne, true, nbligne);
                                    blnErreurBloc = true;
                                }
                                else
                                {
                                    decimal dec = 0;
                                    // With count "2,5", dec becomes 2.5 only if controlDecimal
                                    // accepts that form; otherwise the line is reported under C05.
                                    if (!controlDecimal(tbLigne[Champ4], ref dec))
                                    {
                                        AjouterErreurDsControl(ref _dsControl, CstRapport.BLOC_TYPE_LIGNE + "C05",
                                             Controle.LIB_F4b_C05, ligne, true, nbligne);
                                        blnErreurBloc = true;
                                    }
                                    else
                                    {
                                        cetteLigne.Nb_Cotation = dec;

                                    }
                                }
                                // -> controle de la existence d'acte interne 
                                // ceci controle sur une table d'acte ASN obsolete
                                if (_srvactes.VerifExist(tbLigne[Champ1]))
                                {
                                    AjouterErreurDsControl(ref _dsControl, CstRapport.BLOC_TYPE_LIGNE + "C06",
                                         Controle.LIB_F4b_C06, ligne, true, nbligne);
                                    blnErreurBloc = true;
                                }

                                // The row is added even when one of its checks failed, with
                                // invalid fields left unset. Saving is then blocked, because the
                                // failure sets the global error.
                                _lstActesASN.Add(cetteLigne);
                            }

                            // Lines failing only the delimiter check do not set the global error;
                            // only the field count and value checks do.
                            blnErreurGlobal |= blnErreurBloc;
                        }
                    }
                }

                // Cancellation inside a file reports failure without throwing, so the other files
                // of the directory are still processed.
                return !blnErreurGlobal;
            }
            catch (AnnulationImportException)
            {
                return false;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Aramis : Exception dans ControlerFichierASN -> " + nomfichier);
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }
        }

        #region enregistrement bdd
        /// <summary>
        ///     Enregistrement dans la base de donnees avec la requete INSERTION_RECUEIL_ACTES_ASN
        /// </summary>
        /// <param name="lstActesASN"></param>
        /// <remarks></remarks>
        public void Enregistrer(List<RecueilActesASN> lstActesASN)
        {
            try
            {
                // demarrer transaction : la table remplacée est rendue si l'enregistrement échoue
                BaseEtab.DemarrerTransaction();
                // Si c'est la 1ère fois, création de la table
                CreationTable();

                string ChaineSql = "";
                // import des donnees de la liste dans la table RECUEIL_ACTES_ASN
                foreach (RecueilActesASN acteASN in lstActesASN)
                {
                    // Text values are quoted after their single quotes are doubled; the count is
                    // inserted unquoted, formatted with the current culture.
                    ChaineSql = RequeteMCO.INSERTION_RECUEIL_ACTES_ASN.Replace("@@CodeActeInterne", "'" + EchapperSql(acteASN.CodeActeInterne) + "'")
                        .Replace("@@LibelleCodeActe", "'" + EchapperSql(acteASN.LibelleCodeActe) + "'")
                        .Replace("@@NatureCotation", "'" + EchapperSql(acteASN.NatureCotation) + "'")
                        .Replace("@@Nb_Cotation", acteASN.Nb_Cotation.ToString());

                    if (!BaseEtab.Insertion(ChaineSql))
                    {
                        // One failed insert aborts the loop, and the catch rolls back every row
                        // inserted by this call.
                        throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, RequeteMCO.INSERTION_RECUEIL_ACTES_ASN));
                    }
                }
                // valider transaction
                BaseEtab.ValiderTransaction();

            }
            catch (Exception ex)
            {
                // annuler transaction
                BaseEtab.AnnulerTransaction();
                throw new AramisException(ex, "Aramis : F04_bisSrv -> Enregistrer()");
            }

        }

        /// <summary>
        ///     Doublement des apostrophes d'une valeur insérée dans une requête
        /// </summary>
        /// <param name="valeur"></param>
        /// <returns></returns>
        private static string EchapperSql(string valeur)
        {
            return valeur == null ? null : valeur.Replace("'", "''");
        }

        /// <summary>
        ///     Creation de la table RECUEIL_ACTES_ASN
        /// </summary>
        private void CreationTable()
        {
            try
            {
                if (BaseEtab.VerificationTableExist(RequeteMCO.TABLE_RECUEIL_ACTES_ASN))
                {
                    // An existing table is dropped first, because creation alone would fail on an
                    // existing name.
                    BaseEtab.DropTable(string.Format(Quatevia.ENCC.AramisBase.SERVICE.Requete.DROP_TABLE, RequeteMCO.TABLE_RECUEIL_ACTES_ASN));
                }

                if (!BaseEtab.CreationNouvelleTable(RequeteMCO.CREATION_TABLE_RECUEIL_ACTES_ASN))
                {
                    throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteMCO.TABLE_RECUEIL_ACTES_ASN));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Aramis : F04_bisSrv -> CreationTable()");
            }


        }

        /// <summary>
        /// Récupéré tous les RecueilActesASN de la base local
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public List<RecueilActesASN> ExportDonnees()
        {
            try
            {
                if (BaseEtab.VerificationTableExist(RequeteMCO.TABLE_RECUEIL_ACTES_ASN))
                {
                    return TransformeEnListObj(BaseEtab.Selection(String.Format(RequeteMCO.SELECT_EXPORT_RECUEIL_ACTES_ASN)));
                }
                else
                    return new List<RecueilActesASN>();
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Aramis : F04_bisSrv -> ExportDonnees()");
            }
        }

        /// <summary>
        ///     Transformation de la liste d'objets en liste d'actes asn
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private List<RecueilActesASN> TransformeEnListObj(List<List<object>> list)
        {
            List<RecueilActesASN> listActesASN = new List<RecueilActesASN>();
            try
            {
                // Columns are read by position: code, label, nature, count. The export query must
                // return them in this order.
                foreach (List<object> ligneActesASN in list)
                {
                    RecueilActesASN ActeASN = new RecueilActesASN();
                    ActeASN.CodeActeInterne = Convert.ToString(ligneActesASN[0]);
                    ActeASN.LibelleCodeActe = Convert.ToString(ligneActesASN[1]);
                    ActeASN.NatureCotation = Convert.ToString(ligneActesASN[2]);
                    ActeASN.Nb_Cotation = Convert.ToDecimal(ligneActesASN[3]);
                    listActesASN.Add(ActeASN);
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Aramis : F04_bisSrv -> TransformeEnListObj()");
            }
            return listActesASN;
        }
        #endregion
    }
}
