/*
 * Checks and loads semicolon-separated annex files in which each line describes one stay with five
 * coded attributes, then stores the accepted lines in a database table and can read them back.
 * ControleAnnexe resets the run state, reads every file of a directory or one single file, and
 * hands each file to ControleFichierAnnexe. That method records each rejected line in _dsControl
 * and appends each accepted line to _lstInfoProg as an InfoProg. Enregistrer is called only when
 * no file reported an error; it recreates the table inside a transaction and inserts the collected
 * rows. ExportDonnees later reads that table back into InfoProg objects.
 */
using Quatevia.ENCC.Aramis.DOMAINE;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using System;
using System.Collections.Generic;
using System.IO;

namespace Quatevia.ENCC.Aramis.Service
{
    public class F0X_FichiersAnnexesSrv : FichierEntreeMCOSrv
    {
        /// <summary>
        /// Target table name, set by InitialiseTypeControle; Enregistrer, CreationTable and the
        /// index step all use it.
        /// </summary>
        public string NomTABLE;
        /// <summary>
        /// Accepted rows from every file of the current run, cleared at the start of ControleAnnexe
        /// and passed to Enregistrer at the end.
        /// </summary>
        private List<InfoProg> _lstInfoProg;
        /// <summary>
        /// Substituted into error codes by CodeErreur; set to 10 by InitialiseTypeControle.
        /// </summary>
        public int IdFichier_renseigne;
        public string nomFicDetailErreurs;

        /// <summary>
        /// Keys "finess#stay" already seen in the file being read; recreated for each file, so a
        /// duplicate is detected only inside one file.
        /// </summary>
        private List<string> _lstsejour_fic;

        /// <summary>
        /// InitialiseTypeControle is virtual and is called here, so an override in a subclass runs
        /// before that subclass's own constructor body.
        /// </summary>
        public F0X_FichiersAnnexesSrv()
        {
            NomTABLE = string.Empty;
            _lstInfoProg = new List<InfoProg>();
            nomFicDetailErreurs = string.Empty;
            InitialiseTypeControle();
        }

        /// <summary>
        /// Subclasses can override this to use another table or error-code number. ControleAnnexe
        /// still sets nomFicDetailErreurs itself, so an override's value for that field is replaced
        /// there.
        /// </summary>
        public virtual void InitialiseTypeControle()
        {
            try
            {
                NomTABLE = RequeteMCO.TABLE_INFO_PROG;
                IdFichier_renseigne = 10;
                nomFicDetailErreurs = "detailAnnexe"; 
            }
            catch (Exception Exc)
            { throw new AramisException(Exc, "Erreur initialisation controle"); }
        }

        /// <summary>
        /// Accepts either a directory or a file path, depending on
        /// Etat.EtabEnCours.TypeImportFichiers, and returns the filled control dataset whether the
        /// check succeeds or fails.
        /// </summary>
        public dsControle ControleAnnexe(string nomfichierOURep)
        {
            this.Idfichier = 10;
            bool erreurcontrol = false;
                this._dsControl = new dsControle();
                this._dsControl.FichierEnControl = new FichierImport(this.Idfichier, nomfichierOURep);

                nomFicDetailErreurs = "detailAnnexe";
                // The detail-error path is _nomRepFichiers followed directly by the name, with no
                // separator added here.
                this.PreControlesAvantImportFichier(nomfichierOURep, this._nomRepFichiers + nomFicDetailErreurs);

            try
            {
                // Nbligne counts lines across all files of the run and is the count passed to
                // EnregistrerDsControl.
                this.Nbligne = 0;
                _lstInfoProg = new List<InfoProg>();

                if (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier)
                {
                    // More than one file in the directory makes ImportMultiFichiers true. In
                    // ControleFichierAnnexe this turns a bad delimiter on a file's first line into
                    // skipping that whole file.
                    this.ImportMultiFichiers = new DirectoryInfo(nomfichierOURep).GetFiles().Length > 1;

                    foreach (FileInfo fichiercourant in new DirectoryInfo(nomfichierOURep).GetFiles())
                    {
                        // Every file is checked even after one fails, so errors from all files end
                        // up in _dsControl.
                        if (!this.ControleFichierAnnexe(fichiercourant.FullName, this.Idfichier))
                        {
                            erreurcontrol = true;
                        }
                    }
                }
                else
                {
                    this.ImportMultiFichiers = false;
                erreurcontrol = !this.ControleFichierAnnexe(nomfichierOURep, this.Idfichier);
                }


                this.NomFichierImportEnCours = null;
            
                //En mode annule, le message a dejaete' affiche' ds le controle d'ou inutile
                if (!erreurcontrol)
                {
                    // Saving happens only when every file passed, so a single rejected line
                    // anywhere prevents anything from being stored.
                    this.Enregistrer(_lstInfoProg);
                }
            }
            catch (ControlerSrv.AnnulationImportException)
            {
                // A cancellation is not rethrown; the method still returns _dsControl after the
                // finally block.
                erreurcontrol = true;
            }
            catch (Exception Exc)
            {
                erreurcontrol = true;
                throw new AramisException(Exc, "Erreur de controle du fichier d'annexe");
            }
            finally
            {
                // Runs on success, on cancellation and on error, so the control result and the
                // step validation are always recorded, even before an exception propagates.
                this.EnregistrerDsControl(this._dsControl, erreurcontrol, this.Nbligne, this.nomFicDetailErreurs);
                this.ValiderEtapFichier();
            }
            return this._dsControl;
        }

        /// <summary>
        /// Returns true when no line of the file set its error flag; accepted lines are added to
        /// _lstInfoProg as it goes, even when other lines fail.
        /// </summary>
        private bool ControleFichierAnnexe(string fichierCtrl, int idFichier)
        {
            StreamReader readerfichier = null;
            bool erreursurLigne = false;
            bool erreur = false;
            // Seven columns with FINESS first; the index defaults below match that layout.
            const int NbChampsBase = 7;
            const int idxFiness = 0;
            int idxSejour = 1;
            int idxTypeSejour = 2;
            int idxTypeHospit = 3;
            int idxAdmis2008 = 4;
            int idxAdmisDimanche = 5;
            int idxTypePatient= 6;

            string ligne = null;
            int nbLigneFic = 0;
            try
            {
                readerfichier = new StreamReader(fichierCtrl);
                this.NomFichierImportEnCours = new FileInfo(fichierCtrl);
                // Opening the reader first means a file that cannot be opened throws before the
                // duplicate list is reset.
                this._lstsejour_fic = new List<string>();

                while ((ligne = readerfichier.ReadLine()) != null)
                {
                    // Blank lines are still counted, so the line numbers in reported errors match
                    // the physical lines of the file.
                    this.Nbligne++;
                    nbLigneFic++;
                    erreursurLigne = false;

                    if (!String.IsNullOrEmpty(ligne.Trim()))
                    {
                        //Concatener l'information de programmation pour enregistrement definitif
                        InfoProg o = new InfoProg();

                        if (!this.controledelimiteur(ligne))
                        {     //19/08/2015  : controle premiere ligne !!!
                            // When several files are imported and the first line fails the
                            // delimiter check, the file is treated as not an annex file: one error
                            // naming it is added with line -1 and true is returned, so it does not
                            // mark the run as failed.
                            if (nbLigneFic == 1 && this.ImportMultiFichiers)
                            {
                                this.AjouterErreurDsControl(ref this._dsControl, SectionControle.CONTROLE_LIGNE, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG001 + "fichier détail annexe" + this.NomFichierImportEnCours.Name, ligne, true, -1);
                                return true;
                            }
                            else
                            {
                                // Any later bad line, or a bad first line in a single-file import,
                                // is an ordinary line error.
                                this.AjouterErreurDsControl(ref this._dsControl, SectionControle.CONTROLE_LIGNE, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG001, ligne, true, nbLigneFic);
                                erreur = true;
                            }
                        }
                        else
                        {

                            // Directory mode needs exactly 7 fields; file mode accepts 6 (no
                            // FINESS column) or 7. For example "S1;8;9;;8;X" has 6 fields and
                            // passes only in file mode.
                            string[] champs = ligne.Split(new char[] { ';' });

                            //modif MCO010 118 pour P9603  Le nombre de champs depend du nombre de fichiers : si nbfichier = 1 ,il n'y a pas de colonne finess => nombre de colonnes -1
                            if ((Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier && champs.Length != NbChampsBase) ||
                                (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Fichier && champs.Length != NbChampsBase - 1 && champs.Length != NbChampsBase))
                            {
                                this.AjouterErreurDsControl(ref this._dsControl, SectionControle.CONTROLE_LIGNE, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG002, ligne, true, nbLigneFic);
                                erreursurLigne = true;
                            }

                            //modif MCO010 118 pour P9603  Le nombre de champs depend du nombre de fichiers : si nbfichier = 1 ,il n'y a pas de colonne finess => nombre de colonnes -1
                            if (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Fichier && champs.Length == NbChampsBase - 1)
                            {
                                idxSejour = 0;
                                idxTypeSejour = 1;
                                idxTypeHospit = 2;
                                idxAdmis2008  = 3;
                                idxAdmisDimanche = 4;
                                idxTypePatient = 5;
                            }
                            else
                            {
                                idxSejour = 1;
                                idxTypeSejour = 2;
                                idxTypeHospit = 3;
                                idxAdmis2008 = 4;
                                idxAdmisDimanche = 5;
                                idxTypePatient = 6;
                            }

                            // A line with a wrong field count skips all field checks, which also
                            // avoids indexing past the end of champs.
                            if (!erreursurLigne)
                            {
                                // Both arrays are passed by ref, so every check below sees
                                // whatever this call leaves in champs and ligne.
                                Utils.TransformationParametre(ref champs, ref ligne);

                                // Only a 7-field line carries its own FINESS to authorise; 6-field
                                // lines take the establishment's FINESS below.
                                if (champs.Length == NbChampsBase && !ControlerFinessAutorise(champs[idxFiness]))
                                {
                                    this.AjouterErreurDsControl(ref this._dsControl, SectionControle.CONTROLE_LIGNE, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG008, ligne, true, nbLigneFic);
                                    erreursurLigne = true;
                                }

                                string finesscourant = Etat.EtabEnCours.FINESS;

                                if (champs.Length == NbChampsBase)
                                {
                                    finesscourant = champs[idxFiness];
                                }

                                o.Finess = finesscourant;

                                //CG006 - Obligatoire
                                if (!this.controlChampNonNull(champs[idxSejour]))
                                {
                                    // Cas particulier ds dialyse : info mvt facultatif
                                    if (Etat.EtabEnCours.AvecEtabDialyseSansSejour)
                                    {
                                        this.AjouterErreurDsControl(ref this._dsControl, SectionControle.CONTROLE_LIGNE, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG006_DIALYSE, ligne, true, nbLigneFic);
                                    }
                                    else
                                    {
                                        this.AjouterErreurDsControl(ref this._dsControl, SectionControle.CONTROLE_LIGNE, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG006, ligne, true, nbLigneFic);
                                    }
                                    erreursurLigne = true;
                                }
                                else
                                {
                                    // The stay id is upper-cased before the check, which may add
                                    // its own error and set erreursurLigne through the ref
                                    // argument.
                                    string idSejour = ControlerIdentifiantPMSI(finesscourant, champs[idxSejour].ToUpper(), ligne, nbLigneFic, ref this._dsControl, ref erreursurLigne);
                                    if (!String.IsNullOrEmpty(idSejour))
                                    {
                                        o.IdSejour = idSejour;
                                        // The sequential number is looked up with the key finess +
                                        // "#" + stay id, e.g. "123#ABC".
                                        o.NumSequentiel = FichierEntreeMCOSrv.ListIdentifiantPMSI[finesscourant + "#" + idSejour].NumSequentiel;
                                    }
                                }

                                if (!this.controlChampNonNull(champs[idxTypeSejour]))
                                {
                                    this.AjouterErreurDsControl(ref this._dsControl, CodeErreur(Controle.EB_MCO_F20_000201), Controle.LIB_F20_C01, ligne, true, nbLigneFic);
                                    erreursurLigne = true;
                                }
                                else
                                {
                                    // The stay type must be 8, 9 or X; for example "7" gives the
                                    // F20 C02 error.
                                    if (champs[idxTypeSejour] != String.Empty && champs[idxTypeSejour] != "8" && champs[idxTypeSejour] != "9" && champs[idxTypeSejour] != "X")
                                    {
                                        this.AjouterErreurDsControl(ref this._dsControl, CodeErreur(Controle.EB_MCO_F20_000202), Controle.LIB_F20_C02, ligne, true, nbLigneFic);
                                        erreursurLigne = true;
                                    }
                                }

                                // Hospitalisation type, the two admission fields and, below,
                                // patient type may be empty; otherwise only 8 or 9 are allowed,
                                // plus X or Y for patient type. Values are compared untrimmed, so
                                // " 8" is rejected.
                                if (champs[idxTypeHospit] != String.Empty && champs[idxTypeHospit] != "8" && champs[idxTypeHospit] != "9")
                                {
                                    this.AjouterErreurDsControl(ref this._dsControl, CodeErreur(Controle.EB_MCO_F20_000203), Controle.LIB_F20_C03, ligne, true, nbLigneFic);
                                    erreursurLigne = true;
                                }

                                if (champs[idxAdmis2008] != String.Empty && champs[idxAdmis2008] != "8" && champs[idxAdmis2008] != "9")
                                {
                                    this.AjouterErreurDsControl(ref this._dsControl, CodeErreur(Controle.EB_MCO_F20_000204), Controle.LIB_F20_C04, ligne, true, nbLigneFic);
                                    erreursurLigne = true;
                                }

                                if (champs[idxAdmisDimanche] != String.Empty && champs[idxAdmisDimanche] != "8" && champs[idxAdmisDimanche] != "9")
                                {
                                    this.AjouterErreurDsControl(ref this._dsControl, CodeErreur(Controle.EB_MCO_F20_000205), Controle.LIB_F20_C05, ligne, true, nbLigneFic);
                                    erreursurLigne = true;
                                }

                                if (champs[idxTypePatient] != String.Empty && champs[idxTypePatient] != "8" && champs[idxTypePatient] != "9" && champs[idxTypePatient] != "X" && champs[idxTypePatient] != "Y")
                                {
                                    this.AjouterErreurDsControl(ref this._dsControl, CodeErreur(Controle.EB_MCO_F20_000206), Controle.LIB_F20_C06, ligne, true, nbLigneFic);
                                    erreursurLigne = true;
                                }

                                // For stay type X an empty attribute is reported with false
                                // instead of true and does not set erreursurLigne, so the line is
                                // still kept.
                                if (champs[idxTypeSejour] == "X")
                                {
                                    if (champs[idxTypeHospit] == String.Empty)
                                        this.AjouterErreurDsControl(ref this._dsControl, CodeErreur(Controle.EB_MCO_F20_000207), Controle.LIB_F20_C07, ligne, false, nbLigneFic);
                                    if (champs[idxAdmis2008] == String.Empty)
                                        this.AjouterErreurDsControl(ref this._dsControl, CodeErreur(Controle.EB_MCO_F20_000208), Controle.LIB_F20_C08, ligne, false, nbLigneFic);
                                    if (champs[idxAdmisDimanche] == String.Empty)
                                        this.AjouterErreurDsControl(ref this._dsControl, CodeErreur(Controle.EB_MCO_F20_000209), Controle.LIB_F20_C09, ligne, false, nbLigneFic);
                                    if (champs[idxTypePatient] == String.Empty)
                                        this.AjouterErreurDsControl(ref this._dsControl, CodeErreur(Controle.EB_MCO_F20_000210), Controle.LIB_F20_C10, ligne, false, nbLigneFic);
                                }

                                // The key uses the stay field as read, not the upper-cased value
                                // sent to ControlerIdentifiantPMSI.
                                if (this._lstsejour_fic.Contains(finesscourant + "#" + champs[idxSejour]))
                                {
                                    this.AjouterErreurDsControl(ref this._dsControl, CodeErreur(Controle.EB_MCO_F20_000211), Controle.LIB_F20_C11, ligne, true, nbLigneFic);
                                    erreursurLigne = true;
                                }
                                else
                                {
                                    this._lstsejour_fic.Add(finesscourant + "#" + champs[idxSejour]);
                                }
                            }

                            // Values are trimmed only when stored; the InfoProg keeps the Finess,
                            // IdSejour and NumSequentiel set earlier.
                            if (!erreursurLigne)
                            {
                                o.TypeSejour = champs[idxTypeSejour].Trim();
                                o.TypeHospit = champs[idxTypeHospit].Trim();
                                o.Admis2008 = champs[idxAdmis2008].Trim();
                                o.AdmisDimanche = champs[idxAdmisDimanche].Trim();
                                o.TypePatient = champs[idxTypePatient].Trim();
                                this._lstInfoProg.Add(o);
                            }
                            // Once set, erreur stays true, so one bad line makes the whole file
                            // fail.
                            erreur |= erreursurLigne;
                        }
                    }
                }
                return !erreur;
            }
            catch (ControlerSrv.AnnulationImportException)
            {
                // A cancellation raised while checking makes this file count as failed instead of
                // propagating.
                return false;
            }
            catch (Exception Exc)
            {
                throw new AramisException(Exc, "Erreur lors du contrôle de la cohérence du fichier d'annexe");
            }
            finally
            {
                // Also runs on the early return for a skipped file, so the reader is closed on
                // every exit.
                if (readerfichier != null)
                {
                    readerfichier.Close();
                }
            }
        }


        /// <summary>
        /// Replaces the placeholder Controle.CODE_ERREUR_PARAMETRIE in a code with
        /// IdFichier_renseigne, giving "10" in place of the placeholder by default.
        /// </summary>
        private string CodeErreur(string CodeAChanger)
        {
            try
            {
                return CodeAChanger.Replace(Controle.CODE_ERREUR_PARAMETRIE, this.IdFichier_renseigne.ToString());
            }
            catch (Exception Exc)
            {
                throw new AramisException(Exc, "Erreur de transformation du code d'erreur ");
            }
        }


        #region Enregistrement

        /// <summary>
        /// Replaces the whole table content with lstInfoProg: the table is dropped and recreated,
        /// then one insert per row runs inside one transaction.
        /// </summary>
        public void Enregistrer(List<InfoProg> lstInfoProg)
        {
            string secLigne;
            secLigne = String.Empty;

            try
            {
                Etat.BaseEtab.DemarrerTransaction();

                this.CreationTable();

                string req = String.Empty;
                foreach (InfoProg infop in lstInfoProg)
                {
                    // Each value is wrapped in apostrophes after EchapperSql; a null value
                    // therefore becomes the empty literal ''.
                    req = RequeteMCO.INSERTION_INFOPROG.Replace(RequeteBase.VARIABLE_NOMTABLE, this.NomTABLE)
                                                       .Replace(RequeteMCO.VARIABLE_FINESS, "'" + EchapperSql(infop.Finess) + "'")
                                                       .Replace(RequeteMCO.VARIABLE_ID_PATIENT, "'" + EchapperSql(infop.IdSejour) + "'")
                                                       .Replace(RequeteMCO.VARIABLE_NUM_SEQUENTIEL, "'" + EchapperSql(infop.NumSequentiel) + "'")
                                                       .Replace(RequeteMCO.VARIABLE_TYPESEJOUR, "'" + EchapperSql(infop.TypeSejour) + "'")
                                                       .Replace(RequeteMCO.VARIABLE_TYPEHOSPIT, "'" + EchapperSql(infop.TypeHospit) + "'")
                                                       .Replace(RequeteMCO.VARIABLE_ADMIS2008, "'" + EchapperSql(infop.Admis2008) + "'")
                                                       .Replace(RequeteMCO.VARIABLE_DIMANCHE, "'" + EchapperSql(infop.AdmisDimanche) + "'")
                                                       .Replace(RequeteMCO.VARIABLE_TYPEPATIENT, "'" + EchapperSql(infop.TypePatient) + "'");

                    // A failed insert throws, which rolls back the transaction in the catch below,
                    // so no partial set of rows is committed.
                    if (!Etat.BaseEtab.Insertion(req))
                    {
                        throw new Exception(String.Format(Message.ERREUR_INSERTION_TABLE, String.Format(RequeteMCO.INSERTION_INFOPROG, this.NomTABLE)));
                    }
                }

                // The index is created only after the commit.
                Etat.BaseEtab.ValiderTransaction();

                this.CreationIndexTableCommun();
            }
            catch (Exception Exc)
            {
                Etat.BaseEtab.AnnulerTransaction();
                throw new AramisException(Exc, "Erreur pendant l'enregistrement" + secLigne);
            }
        }


        /// <summary>
        /// Double les apostrophes d'une valeur inseree dans une requete
        /// </summary>
        private static string EchapperSql(string valeur)
        {
            // Doubling apostrophes lets a value such as "l'eau" be written as 'l''eau' inside a
            // quoted literal.
            return valeur == null ? null : valeur.Replace("'", "''");
        }


        /// <summary>
        /// Procedure permettant la creation de la table
        /// </summary>
        private void CreationTable()
        {
            try
            {
                // An existing table is dropped first, so earlier data under NomTABLE is lost
                // whenever Enregistrer runs.
                if (Etat.BaseEtab.VerificationTableExist(this.NomTABLE))
                {
                    Etat.BaseEtab.DropTable(String.Format(Requete.DROP_TABLE, this.NomTABLE));
                }

                if (!Etat.BaseEtab.CreationNouvelleTable(String.Format(RequeteMCO.CREATION_TABLE_INFO_PROG, this.NomTABLE)))
                {
                    throw new Exception(String.Format(Message.ERREUR_CREATION_TABLE, this.NomTABLE));
                }
            }
            catch (Exception Exc)
            {
                throw new AramisException(Exc, "Erreur de creation de la table " + this.NomTABLE);
            }
        }


        /// <summary>
        /// Indexation de la table
        /// </summary>
        private void CreationIndexTableCommun()
        {
            try
            {
                // The connection is closed before the index statement is executed.
                Etat.BaseEtab._connexion.Close();
                Etat.BaseEtab.ExecuterRequete(String.Format(RequeteMCO.CREATION_INDEX_CHARGES_COMMUN, this.NomTABLE));
            }
            catch (Exception Exc)
            {
                throw new AramisException(Exc, "Erreur pendant l'indexation de la table de charges");
            }
        }


        #endregion

        /// <summary>
        /// Returns an empty list instead of querying when the table does not exist.
        /// </summary>
        public List<InfoProg> ExportDonnees()
        {
            try
            {
                if (Etat.BaseEtab.VerificationTableExist(this.NomTABLE))
                {
                    // SELECT_EXPORT_INFOPROG is passed as it stands, without NomTABLE substituted
                    // into it.
                    return TransformeEnListObj(Etat.BaseEtab.Selection(RequeteMCO.SELECT_EXPORT_INFOPROG));
                }
                else
                {
                    return new List<InfoProg>();
                }
            }
            catch (Exception Exc)
            {
                throw new AramisException(Exc, "Erreur d'exportation des donnees");
            }
        }


        /// <summary>
        /// Expects each row to hold at least eight columns in the order FINESS, stay id, sequential
        /// number, then the five attributes; a shorter row throws and is wrapped.
        /// </summary>
        private List<InfoProg> TransformeEnListObj(List<List<object>> list)
        {
            List<InfoProg> listRetour = new List<InfoProg>();
            try
            {
                foreach (List<object> liste in list)
                {
                    InfoProg objRemp = new InfoProg();
                    // Convert.ToString returns an empty string for a null column value, so no
                    // field is left null.
                    objRemp.Finess = Convert.ToString(liste[0]);
                    objRemp.IdSejour = Convert.ToString(liste[1]);
                    objRemp.NumSequentiel = Convert.ToString(liste[2]);
                    objRemp.TypeSejour = Convert.ToString(liste[3]);
                    objRemp.TypeHospit = Convert.ToString(liste[4]);
                    objRemp.Admis2008 = Convert.ToString(liste[5]);
                    objRemp.AdmisDimanche = Convert.ToString(liste[6]);
                    objRemp.TypePatient = Convert.ToString(liste[7]);


                    listRetour.Add(objRemp);
                }
            }
            catch (Exception Exc)
            {
                throw new AramisException(Exc, "Erreur de transformation en objet resultat");
            }

            return listRetour;
        }

    }
}
