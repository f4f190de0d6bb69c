/*
 * Validates semicolon-separated common-charges import files, one charge per line, and when they
 * pass, stores them, writes an output file and adds a summary report. ControlerChargesCOMMUN is
 * the entry point. It resets the per-run state (charge list, per-type totals, duplicate stays,
 * smoothing entries and the SA list), then runs ControleFichierChargesCOMMUN on a single file or
 * on every file of a folder. Each valid line becomes a ChargesCOMMUN in _lstChargesCommunes, adds
 * its amount to _totalTypeDepense and, when its stay is a known duplicate, feeds _lstLissage.
 * Smoothing rows, charges, the output file and the report are written only when no file failed,
 * while the control dataset is saved whether the run succeeded, failed or was cancelled. The
 * export methods read the stored tables back into objects.
 */
namespace Quatevia.ENCC.Aramis.Service
{
    using System;
    using System.IO;
    using System.Collections;
    using System.Data;
    using System.Collections.Generic;
    using Quatevia.ENCC.AramisBase.SERVICE;
    using Quatevia.ENCC.Aramis.DOMAINE;
    using Quatevia.ENCC.AramisBase.DOMAINE;
    using Quatevia.ENCC.AramisBase.Common;

    /// <summary>
    /// The public fields are settings the caller fills in before calling ControlerChargesCOMMUN.
    /// IdFichier_renseigne picks the expected field count and the file-specific checks.
    /// typeDepenseOK and libelleDepenseOK are parallel lists of accepted expense types and their
    /// labels. NomTABLE names the table that Enregistrer rebuilds, and ErreurFichier supplies one
    /// of the error texts.
    /// </summary>
    public class F0X_ChargesCOMMUNSrv : FichierEntreeMCOSrv
    {

        #region VARIABLES GLOBALES
        /// <summary>
        /// Looked up by error code when a message is built. It must hold an entry for
        /// Controle.FCHARGES_C02. Otherwise the unknown-expense-type check calls ToString on the
        /// null that Hashtable returns for a missing key.
        /// </summary>
        public Hashtable ErreurFichier;
        public string NomTABLE;
        public int IdFichier_renseigne;
        public string nomFicDetailErreurs;
        /// <summary>
        /// Accepted expense type codes, held as strings. A line's type field passes only when its
        /// trimmed text equals one of them. Entry i must match entry i of libelleDepenseOK, because
        /// the summary report pairs them by position.
        /// </summary>
        public ArrayList typeDepenseOK;
        public ArrayList libelleDepenseOK;
        public List<SA> lstSA;
        public string NumRAPPORT;
        public string ExtensionFicSortie;

        private List<ChargesCOMMUN> _lstChargesCommunes;
        /// <summary>
        /// Duplicate stays, reloaded at the start of each control run. Valid lines whose FINESS and
        /// stay id match one of them are grouped for smoothing.
        /// </summary>
        private List<SejourDoublon> _listeSejourDoublon28;
        /// <summary>
        /// Smoothing candidates keyed by FINESS|NumAdmin|expense type text. Compteur on each entry
        /// counts how many valid lines hit that key during the run.
        /// </summary>
        private Dictionary<string, LissageCharges> _lstLissage;
        /// <summary>
        /// The subset of _lstLissage whose Compteur is exactly 1. Only these entries are persisted
        /// by EnregistrerLissage.
        /// </summary>
        private List<LissageCharges> _lstLis;
        private List<string> _lstSA_fichier;
        /// <summary>
        /// After loading, this holds both the SAC and the SAMT entries, so the NumSA check on file
        /// 7 accepts a number of either type.
        /// </summary>
        private List<SA> _lstSAC;
        private List<SA> _lstSAMT;
        /// <summary>
        /// Running amount per accepted expense type, keyed by the same strings as typeDepenseOK. It
        /// is zeroed at the start of each run and read back to build the summary report.
        /// </summary>
        private Dictionary<string, decimal> _totalTypeDepense;
        #endregion
        #region CONSTRUCTEUR
        /// <summary>
        /// Creates every collection empty and sets every string field to string.Empty. A fresh
        /// instance can then be configured field by field without null checks.
        /// </summary>
        public F0X_ChargesCOMMUNSrv()
        {

            this.ErreurFichier = new Hashtable();
            this.NomTABLE = string.Empty;
            this.nomFicDetailErreurs = string.Empty;
            this.typeDepenseOK = new ArrayList();
            this.libelleDepenseOK = new ArrayList();
            this.lstSA = new List<SA>();
            this.NumRAPPORT = string.Empty;
            this.ExtensionFicSortie = string.Empty;

            this._lstChargesCommunes = new List<ChargesCOMMUN>();
            this._listeSejourDoublon28 = new List<SejourDoublon>();
            this._lstLissage = new Dictionary<string, LissageCharges>();
            this._lstLis = new List<LissageCharges>();
            this._lstSA_fichier = new List<string>();
            this._lstSAC = new List<SA>();
            this._lstSAMT = new List<SA>();
            this._totalTypeDepense = new Dictionary<string, decimal>();
        }
        #endregion

        #region ControlerF0X_ChargesCOMMUN
        /// <param name="nomfichierOURep"></param>
        public Quatevia.ENCC.AramisBase.SERVICE.dsControle ControlerChargesCOMMUN(string nomfichierOURep)
        {
            // Idfichier is copied from IdFichier_renseigne first, because the control dataset, the
            // smoothing delete and the output file all use it. The caller must therefore set
            // IdFichier_renseigne before calling.
            this.Idfichier = this.IdFichier_renseigne;
            bool avecErreur = false;
            this._dsControl = new Quatevia.ENCC.AramisBase.SERVICE.dsControle();
            this._dsControl.FichierEnControl = new FichierImport(this.Idfichier, nomfichierOURep);
            // The pre-import checks run before the try block. If they throw, the finally below
            // does not run and the control dataset is not saved.
            base.PreControlesAvantImportFichier(nomfichierOURep, this._nomRepFichiers + this.nomFicDetailErreurs);

            try
            {
                // Per-run lists are rebuilt here because the same instance can run several
                // controls in a row.
                this._lstChargesCommunes = new List<ChargesCOMMUN>();

                //Gestion total depenses
                this._totalTypeDepense.Clear();
                // Every accepted type starts at zero, so the report has a row even for types that
                // had no valid line. A repeated value in typeDepenseOK makes Add throw, and the
                // catch below wraps that error.
                foreach (string type in this.typeDepenseOK)
                {
                    this._totalTypeDepense.Add(type, 0);
                }

                // The duplicate-stay list is loaded once per run and scanned for every valid line
                // of every file.
                this._listeSejourDoublon28 = new ControleDoublonSrv().RecupererTousLesDoublons28();

                this._lstLissage = new Dictionary<string, LissageCharges>();
                this._lstLis = new List<LissageCharges>();

                SaSrv _saSrv = new SaSrv();
                // _lstSAC is replaced by a fresh query on each run before the SAMT entries are
                // appended. Entries from an earlier run therefore do not accumulate.
                _lstSAC = _saSrv.RecupererSAParType(TypeSA.SAC);
                _lstSAMT = _saSrv.RecupererSAParType(TypeSA.SAMT);

                foreach (SA sa in _lstSAMT)
                {
                    _lstSAC.Add(sa);
                }

                // Nbligne counts the non-blank lines across all files of the run and is stored
                // with the control dataset in the finally block.
                base.Nbligne = 0;

                #region TRAITEMENT DES FICHIERS
                if (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier)
                {
                    // A folder holding more than one file turns on the multi-file rule, which
                    // applies to a bad first line in ControleFichierChargesCOMMUN. Each file is
                    // still checked, and its valid lines are added to the shared list.
                    ImportMultiFichiers = new DirectoryInfo(nomfichierOURep).GetFiles().Length > 1;
                    foreach (FileInfo ficChargesCommunes in (new DirectoryInfo(nomfichierOURep).GetFiles()))
                    {
                        // avecErreur becomes true as soon as one file fails and never goes back to
                        // false, so a single bad file blocks saving for the whole set.
                        if (!ControleFichierChargesCOMMUN(ficChargesCommunes.FullName, this.IdFichier_renseigne))
                            avecErreur = true;
                    }
                }
                else if (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Fichier)
                {
                    ImportMultiFichiers = false;
                    // Single-file mode takes its result straight from the one file. This is also
                    // the only mode in which lines may leave out the FINESS field.
                    avecErreur = (!ControleFichierChargesCOMMUN(nomfichierOURep, this.IdFichier_renseigne));

                }
                else throw new AramisInfoException(Message.NOM_ARBO_NON_FOURNI, Title.IMPORT_FICHIERS);
                #endregion

                // Clears the current-file marker that ControleFichierChargesCOMMUN sets for each
                // file it reads.
                this.NomFichierImportEnCours = null;

                if (!avecErreur)
                {
                    // A key reached by more than one valid line has Compteur above 1 and is left
                    // out. Only keys hit exactly once go to the smoothing table.
                    foreach (LissageCharges lis in this._lstLissage.Values)
                    {
                        if (lis.Compteur == 1) this._lstLis.Add(lis);
                    }
                    // Smoothing rows are written before the charges table is rebuilt and filled.
                    EnregistrerLissage(this._lstLis, this.Idfichier);

                    #region Enregistrement bd
                    this.Enregistrer(this._lstChargesCommunes);
                    #endregion

                    #region Creation Fichier Sortie
                    // The last argument is true when any duplicate-stay key was found, even if
                    // none of them had Compteur 1 and nothing was saved for smoothing.
                    new FichierSortieMCOSrv().GenererFichierSortieCHARGE(this.Idfichier, this.ExtensionFicSortie, this._lstChargesCommunes, (this._lstLissage.Count > 0));
                    #endregion

                    Rapport rapportSug = new Rapport();
                    rapportSug.NumRapport = this.NumRAPPORT;
                    rapportSug.Description = Message.RAPPORT_SYNTHETSE;
                    DataTable dt = new DataTable();
                    dt.Columns.Add("Description");
                    dt.Columns.Add("Montant");

                    // The loop count comes from the totals dictionary, which has one key per entry
                    // of typeDepenseOK. Row i pairs libelleDepenseOK[i] with the running total of
                    // typeDepenseOK[i].
                    for (int i = 0; i < this._totalTypeDepense.Values.Count; i++)
                    {
                        string type = typeDepenseOK[i].ToString();
                        dt.Rows.Add(new object[] { libelleDepenseOK[i], _totalTypeDepense[type] });
                    }

                    rapportSug.DonneesRapport = dt;

                    base.AjouterRapportDsControl(ref this._dsControl, rapportSug);
                }

            }
            catch (ControlerSrv.AnnulationImportException) { avecErreur = true; }
            catch (Exception ex) { avecErreur = true; throw new AramisException(ex, Title.CONTROLE_ERREUR_FICHIER); }
            finally
            {
                // Runs whether the run succeeded, failed or was cancelled, so the control result
                // and the line count are recorded before the step is validated.
                base.EnregistrerDsControl(this._dsControl, avecErreur, base.Nbligne, this.nomFicDetailErreurs);

                ValiderEtapFichier();
            }
            // When a general exception was wrapped, this line is not reached. The caller gets the
            // AramisException after the finally has saved the dataset.
            return this._dsControl;
        }
        #endregion
        #region Verifier controle fichier
        /// <param name="fichierCtrl"></param>
        /// <param name="idFichier"></param>
        private bool ControleFichierChargesCOMMUN(string fichierCtrl, int idFichier)
        {
            // Returns true when every non-blank line passed its blocking checks, and false when
            // any failed or the import was cancelled. Valid lines are appended to the shared
            // charge list and totals while the file is read, so a failing file can still have
            // added its good lines.
            StreamReader strChrgCommunes = null;
            bool erreurFichier = false;
            bool erreurLigne = false;
            int nbChamps = 0;
            // Expected field count per file id: 7 expects 7 fields, 8 expects 6 and 9 expects 5.
            // Any other id leaves 0, and then every line fails the count check below.
            if (idFichier == 7) nbChamps = 7;
            if (idFichier == 8) nbChamps = 6;
            if (idFichier == 9) nbChamps = 5;

            // Default field positions with FINESS first. Position 6 (NumSA) is read only for file
            // 7, and position 5 (CodeUCD) only for files 7 and 8.
            int idxFiness = 0;
            int idxIDSEJ = 1;
            int idxTypeDep = 2;
            int idxMontant = 3;
            int idxDateDep = 4;
            int idxCodeUCD = 5;
            int idxNumSa = 6;
            string ligne = null;
            int nbligne = 0;

            try
            {
                strChrgCommunes = new StreamReader(fichierCtrl);
                base.NomFichierImportEnCours = new FileInfo(fichierCtrl);

                while ((ligne = strChrgCommunes.ReadLine()) != null)
                {
                    // nbligne counts every physical line of this file, blank ones included, so the
                    // line numbers in error reports match the file itself.
                    nbligne++;
                    erreurLigne = false;
                    // Blank or whitespace-only lines are skipped entirely. They produce no error
                    // and are not counted in base.Nbligne.
                    if (!string.IsNullOrEmpty(ligne.Trim()))
                    {
                        ChargesCOMMUN chargeCommunLigne = new ChargesCOMMUN();
                        string[] param;

                        base.Nbligne++;

                        if (!controledelimiteur(ligne))
                        {
                            // In a multi-file folder import, a first line with a bad delimiter is
                            // reported with the file name, and the method returns true at once.
                            // The rest of that file is not read, and the file does not set the
                            // run's error flag.
                            if ((nbligne == 1) && (ImportMultiFichiers))
                            {
                                base.AjouterErreurDsControl(ref this._dsControl, Controle.FCHARGES_C01, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG001 + ", dans le fichier " + this.NomFichierImportEnCours.Name, ligne, true, -1);
                                return true;
                            }
                            else { base.AjouterErreurDsControl(ref _dsControl, Controle.FCHARGES_C01, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG001, ligne, true, nbligne); erreurFichier = true; }
                        }
                        else
                        {
                            // Fields are split on ';' with no quote handling, so a field cannot
                            // itself contain a semicolon.
                            param = ligne.Split(new char[] { ';' });

                            // Folder imports need exactly nbChamps fields. Single-file imports
                            // also accept nbChamps - 1, the form without FINESS. For file 8 that
                            // means 6 or 5 fields, while 4 or 7 fields is an error.
                            if (((Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier) && param.Length != nbChamps)
                               || (((Etat.EtabEnCours.TypeImportFichiers == TypeImport.Fichier) && param.Length != nbChamps) && (param.Length != nbChamps - 1)))
                            {
                                base.AjouterErreurDsControl(ref _dsControl, Controle.FCHARGES_C02, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG002, ligne, true, nbligne);
                                erreurLigne = true;
                            }

                            // When FINESS is omitted, every index shifts left by one, for that line
                            // only.
                            if (((Etat.EtabEnCours.TypeImportFichiers == TypeImport.Fichier) && (param.Length == nbChamps - 1)))
                            {
                                idxIDSEJ = 0;
                                idxTypeDep = 1;
                                idxMontant = 2;
                                idxDateDep = 3;
                                idxCodeUCD = 4;
                                idxNumSa = 5;
                            }
                            else
                            {
                                // The positions are reset on every line, because the previous line
                                // may have used the shifted ones.
                                idxIDSEJ = 1;
                                idxTypeDep = 2;
                                idxMontant = 3;
                                idxDateDep = 4;
                                idxCodeUCD = 5;
                                idxNumSa = 6;
                            }

                            // A wrong field count skips every field check. Only the error already
                            // recorded for the line remains.
                            if (!erreurLigne)
                            {
                                #region transformation parametre
                                // Both param and ligne are passed by ref, so the checks and error
                                // messages after this call use whatever it leaves in them.
                                Utils.TransformationParametre(ref param, ref ligne);
                                #endregion

                                // FINESS is checked against the allowed list only when the line
                                // carries it. A shortened line skips this check.
                                if ((param.Length == nbChamps) && (!ControlerFinessAutorise(param[idxFiness])))
                                {
                                    base.AjouterErreurDsControl(ref this._dsControl, Controle.FCHARGES_C08, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG008, ligne, true, nbligne);
                                    erreurLigne = true;
                                }

                                // A line without FINESS takes the current establishment's FINESS,
                                // both for the stay lookup and for the stored charge.
                                string finessPMSI = Etat.EtabEnCours.FINESS;
                                if (param.Length == nbChamps)
                                {
                                    finessPMSI = param[idxFiness];
                                }
                                chargeCommunLigne.Finess = finessPMSI;

                                // The message for an empty stay id differs when the establishment
                                // has dialysis without stays. Both cases are blocking errors.
                                if (!controlChampNonNull(param[idxIDSEJ]))
                                {
                                    if (Etat.EtabEnCours.AvecEtabDialyseSansSejour)
                                    {
                                        base.AjouterErreurDsControl(ref _dsControl, Controle.FCHARGES_C06, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG006_DIALYSE, ligne, true, nbligne);

                                    }
                                    else
                                    {
                                        base.AjouterErreurDsControl(ref _dsControl, Controle.FCHARGES_C06, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG006, ligne, true, nbligne);

                                    }
                                    erreurLigne = true;
                                }
                                else
                                {
                                    // ControlerIdentifiantPMSI may record its own error and set
                                    // erreurLigne. An empty result leaves IdSejour null, which
                                    // later disables the date check.
                                    string strIdentifiantPMSI = ControlerIdentifiantPMSI(finessPMSI, param[idxIDSEJ].ToUpper(), ligne, nbligne, ref this._dsControl, ref erreurLigne);

                                    if (!string.IsNullOrEmpty(strIdentifiantPMSI))
                                    {
                                        chargeCommunLigne.IdSejour = strIdentifiantPMSI;
                                        // The sequential number is taken from the PMSI identifier
                                        // list under the key FINESS#stay id. This is the same key
                                        // format used for the date lookup below.
                                        chargeCommunLigne.NumSequentiel = FichierEntreeMCOSrv.ListIdentifiantPMSI[finessPMSI + "#" + strIdentifiantPMSI].NumSequentiel;
                                    }
                                }

                                // TYPE-DEP
                                if (!controlChampNonNull(param[idxTypeDep]))
                                {
                                    // Codes passed through CodeErreur get the file id in place of
                                    // the Controle.CONTROLE_0 marker, so one code template serves
                                    // files 7, 8 and 9.
                                    base.AjouterErreurDsControl(ref _dsControl, CodeErreur(Controle.FCHARGES_C03), Controle.LIB_FCHARGES_C01, ligne, true, nbligne);
                                    erreurLigne = true;
                                }
                                else if (!typeDepenseOK.Contains(param[idxTypeDep].Trim()))
                                {
                                    // For an unknown type, the message text comes from
                                    // ErreurFichier rather than from a Controle constant like the
                                    // other checks.
                                    base.AjouterErreurDsControl(ref _dsControl, CodeErreur(Controle.FCHARGES_C02), ErreurFichier[Controle.FCHARGES_C02].ToString(), ligne, true, nbligne);
                                    erreurLigne = true;
                                }
                                else { chargeCommunLigne.TypeDepense = Convert.ToInt32(param[idxTypeDep].Trim()); }

                                // MONTANT
                                if (!controlChampNonNull(param[idxMontant]))
                                {
                                    base.AjouterErreurDsControl(ref _dsControl, CodeErreur(Controle.FCHARGES_C04), Controle.LIB_FCHARGES_C03, ligne, true, nbligne);
                                    erreurLigne = true;
                                }
                                else
                                {
                                    // The amount must parse as a decimal according to
                                    // controlDecimal, and it is checked for sign only after it
                                    // parses.
                                    decimal montant = 0;
                                    if (!controlDecimal(param[idxMontant], ref montant))
                                    {
                                        base.AjouterErreurDsControl(ref _dsControl, Controle.FCHARGES_C04, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG004, ligne, true, nbligne);
                                        erreurLigne = true;
                                    }
                                    else
                                    {
                                        // Zero and negative amounts are errors. The amount is
                                        // still set on the object, but the line is dropped because
                                        // erreurLigne is set.
                                        if (montant <= 0)
                                        {
                                            base.AjouterErreurDsControl(ref _dsControl, CodeErreur(Controle.FCHARGES_C04), Controle.LIB_FCHARGES_C03, ligne, true, nbligne);
                                            erreurLigne = true;
                                        }
                                        chargeCommunLigne.Montant = montant;
                                    }
                                }

                                bool ucdEnErreur = false;
                                if (idFichier == 7)
                                {
                                    // For file 7, these expense types must have an empty UCD
                                    // field, compared on the raw, untrimmed text. A filled field
                                    // is an error, and ucdEnErreur then skips the format check, so
                                    // the line gets only one UCD error.
                                    if ((param[idxTypeDep] == "1010") || (param[idxTypeDep] == "2010") || (param[idxTypeDep] == "2011") || (param[idxTypeDep] == "2015") || (param[idxTypeDep] == "2016") || (param[idxTypeDep] == "2017") || (param[idxTypeDep] == "2021"))
                                    {
                                        if (param[idxCodeUCD] != "")
                                        {
                                            base.AjouterErreurDsControl(ref _dsControl, CodeErreur(Controle.FCHARGES_C07), Controle.LIB_FCHARGES_C07, ligne, true, nbligne);
                                            erreurLigne = true;
                                            ucdEnErreur = true;
                                        }
                                    }
                                }
                                // champ correspondant à UCD F7/F8
                                if ((idFichier != 9) && (!ucdEnErreur))
                                { 
                                    // An empty UCD is allowed and stored as null. A filled one
                                    // must be 7 or 13 characters long and parse as a non-negative
                                    // long. "1234567" passes, "12345" fails on length, and
                                    // "-123456" has 7 characters but fails as negative.
                                    bool estlong = true;
                                    long codeUCD = 0;
                                    if (param[idxCodeUCD] != "")
                                    {
                                        estlong = long.TryParse(param[idxCodeUCD], out codeUCD);
                                        if ((param[idxCodeUCD].Length != 13 && param[idxCodeUCD].Length != 7) || ((!estlong) || (codeUCD < 0)))
                                        {
                                            base.AjouterErreurDsControl(ref _dsControl, CodeErreur(Controle.FCHARGES_C06), Controle.LIB_FCHARGES_C06, ligne, true, nbligne);
                                            erreurLigne = true;
                                        }
                                        else
                                        {
                                            chargeCommunLigne.CodeUCD = codeUCD;
                                        }
                                    }
                                    else
                                    {
                                        chargeCommunLigne.CodeUCD = null;
                                    }
                                }

                                // NUM SA F7
                                if (idFichier == 7)
                                {
                                    // Only file 7 has the NumSA column, at position 6, or at 5
                                    // when FINESS is left out.
                                    if (!controlChampNonNull(param[idxNumSa]))
                                    {
                                        // A missing NumSA is recorded with false, and
                                        // erreurLigne is not set, so the line still counts as
                                        // valid.
                                        base.AjouterErreurDsControl(ref _dsControl, Controle.F7_C12, Controle.LIB_F7_C12, ligne, false, nbligne);
                                    }
                                    else
                                    {
                                        // The SA number is matched against the combined SAC and
                                        // SAMT list. It is stored on the charge even when unknown,
                                        // but the line is then rejected through erreurLigne.
                                        if (!_lstSAC.Exists(f => f.Numero == param[idxNumSa].Trim()))
                                        {
                                            base.AjouterErreurDsControl(ref _dsControl, CodeErreur(Controle.CONTROLE_11), Controle.LIB_F7_C11, ligne, true, nbligne);
                                            erreurLigne = true;
                                        }
                                        chargeCommunLigne.numSA = param[idxNumSa].Trim();
                                    }
                                }

                                // CHAMPS obligatoire F7
                                if (idFichier == 7 && !controlChampNonNull(param[idxDateDep]))
                                {
                                    // A missing date on file 7 is reported with false and does not
                                    // set erreurLigne, so the line can still be kept with a null
                                    // date in the table.
                                    base.AjouterErreurDsControl(ref _dsControl, CodeErreur(Controle.CONTROLE_10), Controle.LIB_FCHARGES_C04, ligne, false, nbligne);
                                }

                                // The date is checked only when it is present and a stay id was
                                // resolved, because the range check needs the stay's entry and
                                // exit dates from ListIdentifiantPMSI.
                                if (controlChampNonNull(param[idxDateDep]) && chargeCommunLigne.IdSejour != null)
                                {
                                    DateTime dt = DateTime.MinValue;
                                    // When the date parses, it is stored as yyyyMMdd, the form
                                    // Enregistrer writes as a quoted SQL literal.
                                    if (!ControlerDate(param[idxDateDep], ref dt))
                                    {
                                        base.AjouterErreurDsControl(ref _dsControl, Controle.FCHARGES_C05, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG003, ligne, true, nbligne);
                                        erreurLigne = true;
                                    }
                                    else { chargeCommunLigne.Date = dt.ToString("yyyyMMdd"); }
                                    //si etab diaylse sans sejour on controle pas les dates car pas de sejour
                                    if (!Etat.EtabEnCours.ObtenirEtabGeoDialyse(finessPMSI).EstDialyseSansSejour)
                                    {
                                        string finessDateEntreeText = ListIdentifiantPMSI[finessPMSI + "#" + chargeCommunLigne.IdSejour].DateEntreeUM;
                                        // DateEntreeUM is stored as yyyyMMdd. It is rebuilt as
                                        // day/month/year before Convert.ToDateTime, which parses
                                        // it as a French date whatever the current culture.
                                        // Characters 6-7 give the day, 4-5 the month and 0-3 the
                                        // year.
                                        DateTime date_entree_temp = Convert.ToDateTime(finessDateEntreeText.Substring(6, 2) + "/" + finessDateEntreeText.Substring(4, 2) + "/" + finessDateEntreeText.Substring(0, 4), System.Globalization.CultureInfo.GetCultureInfo("fr-FR"));

                                        string finessDateSortieText = ListIdentifiantPMSI[finessPMSI + "#" + chargeCommunLigne.IdSejour].DateSortieUM;
                                        DateTime date_sortie_temp = Convert.ToDateTime(finessDateSortieText.Substring(6, 2) + "/" + finessDateSortieText.Substring(4, 2) + "/" + finessDateSortieText.Substring(0, 4), System.Globalization.CultureInfo.GetCultureInfo("fr-FR"));

                                        // Both bounds are inclusive. A charge dated on the entry
                                        // day or the exit day passes, while one dated the day
                                        // before entry fails.
                                        if ((dt < date_entree_temp) || (dt > date_sortie_temp))
                                        {
                                            base.AjouterErreurDsControl(ref _dsControl, CodeErreur(Controle.FCHARGES_C11), Controle.LIB_FCHARGES_C05, ligne, true, nbligne);
                                            erreurLigne = true;
                                        }
                                    }
                                }
                            }
                            // A line with any blocking error skips smoothing, storage and totals.
                            // Non-blocking errors, such as a missing NumSA or a missing date on
                            // file 7, do not stop it here.
                            if (!erreurLigne)
                            {
                                foreach (SejourDoublon sej in this._listeSejourDoublon28)
                                {
                                    if ((chargeCommunLigne.Finess == sej.FinessPMSI) && (sej.NumSejour == chargeCommunLigne.IdSejour))
                                    {
                                        // The key uses NumAdmin, not the stay id, so lines of
                                        // different duplicate stays that share an admin number and
                                        // expense type count together. The type part is the raw
                                        // field text. For example, two valid lines reaching the
                                        // same key leave Compteur at 2, and that key is skipped at
                                        // save time.
                                        string key = sej.FinessPMSI + "|" + sej.NumAdmin + "|" + param[idxTypeDep];
                                        if (!this._lstLissage.ContainsKey(key))
                                        {
                                            LissageCharges lis = new LissageCharges();
                                            lis.IdFichier = idFichier;
                                            lis.Finess = sej.FinessPMSI;
                                            lis.NumSejour = sej.NumSejour;
                                            lis.NumAdmin = sej.NumAdmin;
                                            lis.TypeDepense = chargeCommunLigne.TypeDepense;
                                            lis.Montant = chargeCommunLigne.Montant;
                                            lis.NumSA = chargeCommunLigne.numSA;
                                            lis.CodeUCD = chargeCommunLigne.CodeUCD;
                                            lis.AffectationInitiale = 1;
                                            lis.Compteur = 1;
                                            this._lstLissage.Add(key, lis);
                                        }
                                        else
                                        {
                                            this._lstLissage[key].Compteur++;
                                        }
                                    }
                                }
                                this._lstChargesCommunes.Add(chargeCommunLigne);
                                // The total grows only when the parsed type, written back as an
                                // integer string, matches a configured key. The check above
                                // compared trimmed text, while this one compares the integer form.
                                if (_totalTypeDepense.ContainsKey(chargeCommunLigne.TypeDepense.ToString()))
                                {
                                    _totalTypeDepense[chargeCommunLigne.TypeDepense.ToString()] += chargeCommunLigne.Montant;
                                }
                            }
                            // erreurFichier is sticky. Once any line fails, the file's result
                            // stays false even if later lines are valid.
                            erreurFichier |= erreurLigne;

                        }
                    }
                }
                // Also true for a file with no lines or only blank lines.
                return (!erreurFichier);
            }
            catch (ControlerSrv.AnnulationImportException) { return false; }
            catch (Exception ex) { throw new AramisException(ex, Title.CONTROLE_FICHIER + " de charges communes"); }
            finally
            {
                // Closes the reader on every exit path, including the early return for a bad first
                // line and both catch blocks.
                if (strChrgCommunes != null) strChrgCommunes.Close();
            }
        }
        #endregion
        #region maj erreur
        private string CodeErreur(string CodeAChanger)
        {
            try
            {
                // Replaces every occurrence of the Controle.CONTROLE_0 marker with
                // IdFichier_renseigne. A code without the marker comes back unchanged, and a null
                // code throws and is wrapped.
                return CodeAChanger.Replace(Controle.CONTROLE_0, this.IdFichier_renseigne.ToString());
            }
            catch (Exception ex) { throw new AramisException(ex, "MAJ ERREUR FICHIER"); }
        }
        #endregion

        #region ENREGISTRERCHARGESCOMMUNBASE

        /// <param name="lstCharges"></param>
        public void Enregistrer(List<ChargesCOMMUN> lstCharges)
        {
            // Rebuilds NomTABLE inside a transaction and inserts one row per charge. Any failure
            // rolls back and rethrows, and the index is created only after the commit.
            string requete = string.Empty;

            try
            {
                Quatevia.ENCC.AramisBase.SERVICE.Etat.BaseEtab.DemarrerTransaction();

                this.CreationTable();

                string strDate = "";
                foreach (ChargesCOMMUN cc in lstCharges)
                {
                    // An empty date becomes the SQL null literal. Otherwise the yyyyMMdd text is
                    // quoted.
                    strDate = "null";
                    if (!string.IsNullOrEmpty(cc.Date))
                    {
                        strDate = "'" + cc.Date + "'";
                    }
                    // A null NumSA becomes the SQL null literal. Otherwise its single quotes are
                    // doubled and the value is quoted.
                    string strNumSA = "null";
                    if (cc.numSA != null)
                    {
                        strNumSA = "'" + ProtegerValeurSql(cc.numSA) + "'";
                    }

                    // Each placeholder in the INSERTION_CHARGESCOMMUN template is replaced as
                    // text. CodeUCD is always quoted, and an empty Nullable<long> prints as an
                    // empty string, giving ''. Montant uses decimal.ToString, so its decimal
                    // separator follows the current culture.
                    requete = RequeteMCO.INSERTION_CHARGESCOMMUN.Replace("$_NOMTABLE_$", NomTABLE)
                                                                .Replace("$_Finess_$", "'" + ProtegerValeurSql(cc.Finess) + "'")
                                                                .Replace("$_IdSejour_$", "'" + ProtegerValeurSql(cc.IdSejour) + "'")
                                                                .Replace("$_NumSequentiel_$", "'" + ProtegerValeurSql(Convert.ToString(cc.NumSequentiel)) + "'")
                                                                .Replace("$_TypeDep_$", cc.TypeDepense.ToString())
                                                                .Replace("$_Montant_$", cc.Montant.ToString())
                                                                .Replace("$_DateDep_$", strDate)
                                                                .Replace("$_CodeUCD_$", "'" + cc.CodeUCD.ToString() + "'")
                                                                .Replace("$_NumSA_$", strNumSA);

                    // A false return from Insertion ends the loop with an exception, and the catch
                    // rolls back every row inserted so far.
                    if (!Etat.BaseEtab.Insertion(requete))
                    {
                        throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, string.Format(RequeteMCO.INSERTION_CHARGESCOMMUN, NomTABLE)));
                    }
                }

                Quatevia.ENCC.AramisBase.SERVICE.Etat.BaseEtab.ValiderTransaction();

                // Index creation runs only after the commit, and it closes the connection first.
                CreationIndexTableCommun();
            }
            catch (Exception ex)
            {
                Quatevia.ENCC.AramisBase.SERVICE.Etat.BaseEtab.AnnulerTransaction();
                throw new AramisException(ex, LocalMsgID.ERREUR_CHARGES_COMMUN);
            }
        }

        private static string ProtegerValeurSql(string valeur)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal. Null
            // stays null.
            return valeur == null ? null : valeur.Replace("'", "''");
        }

        private void CreationTable()
        {
            try
            {
                // An existing table is dropped, so each save replaces the previous contents of
                // NomTABLE instead of adding to them.
                if (Etat.BaseEtab.VerificationTableExist(NomTABLE))
                {
                    Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, NomTABLE));
                }
                if (!Etat.BaseEtab.CreationNouvelleTable(string.Format(RequeteMCO.CREATION_TABLE_CHARGES_COMMUN, NomTABLE)))
                {
                    throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, NomTABLE));
                }
            }
            catch (Exception ex) { throw new AramisException(ex, LocalMsgID.ERREUR_TABLE_CHARGES_COMMUN); }
        }

        private void CreationIndexTableCommun()
        {
            try
            {
                // The connection is closed before the index statement is run through
                // ExecuterRequete.
                Quatevia.ENCC.AramisBase.SERVICE.Etat.BaseEtab._connexion.Close();
                Quatevia.ENCC.AramisBase.SERVICE.Etat.BaseEtab.ExecuterRequete(string.Format(RequeteMCO.CREATION_INDEX_CHARGES_COMMUN, this.NomTABLE));
            }
            catch (Exception ex) { throw new AramisException(ex, Message.ERREUR_INSERTION_INDEX_TABLE); }
        }

        /// <param name="lstLissage"></param>
        /// <param name="Ident"></param>
        public void EnregistrerLissage(List<LissageCharges> lstLissage, int Ident)
        {
            try
            {
                // The smoothing table is created only when it is missing. Unlike the charges table
                // it is never dropped, so rows for other file ids remain.
                this.CreationTableLissage();
                // Deletes the rows already stored for this file id before inserting, so a rerun
                // does not leave rows from the earlier run. The delete statement is sent through
                // Selection.
                Etat.BaseEtab.Selection(string.Format(RequeteMCO.DELETE_LISSAGE_CHARGE, Ident));

                List<Format> _listeformat = new List<Format>();

                foreach (LissageCharges line in lstLissage)
                {
                    Format _item = new Format();
                    // Each LissageCharges becomes one parameter row, with a column name and DbType
                    // for every field. NumSA and CodeUCD may be null.
                    _item.ChampFormat.Add(new ChampFormat("ID_FICHIER_NNN", 0, 0, DbType.Int32, line.IdFichier));
                    _item.ChampFormat.Add(new ChampFormat("Finess", 0, 0, DbType.Int32, line.Finess));
                    _item.ChampFormat.Add(new ChampFormat("NumSejour", 0, 0, DbType.String, line.NumSejour));
                    _item.ChampFormat.Add(new ChampFormat("NumAdmin", 0, 0, DbType.String, line.NumAdmin));
                    _item.ChampFormat.Add(new ChampFormat("TypeDepense", 0, 0, DbType.Int32, line.TypeDepense));
                    _item.ChampFormat.Add(new ChampFormat("Montant", 0, 0, DbType.Decimal, line.Montant));
                    _item.ChampFormat.Add(new ChampFormat("NumSA", 0, 0, DbType.String, line.NumSA));
                    _item.ChampFormat.Add(new ChampFormat("CodeUCD", 0, 0, DbType.Int64, line.CodeUCD));
                    _item.ChampFormat.Add(new ChampFormat("INFO_AFFECTATION_AN", 0, 0, DbType.Int32, line.AffectationInitiale));
                    _listeformat.Add(_item);
                }

                // All rows go in a single Insertion call, with the insert statement formatted with
                // NomTABLE. A false return is turned into an exception and wrapped.
                if (!Etat.BaseEtab.Insertion(string.Format(RequeteMCO.INSERTION_LISSAGE_CHARGE, NomTABLE), _listeformat))
                {
                    throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, string.Format(RequeteMCO.INSERTION_LISSAGE_CHARGE, NomTABLE)));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Enregistrer charge commun lissage ");
            }
        }

        private void CreationTableLissage()
        {
            try
            {
                if (!Etat.BaseEtab.VerificationTableExist(RequeteMCO.TABLE_LISSAGE_CHARGE))
                {
                    Etat.BaseEtab.CreationNouvelleTable(RequeteMCO.CREATION_TABLE_LISSAGE_CHARGE);
                }
            }
            catch (Exception ex) { throw new AramisException(ex, Title.ERREUR_FORMATION); }
        }        
        #endregion

        #region avec InstrucGene
        public List<ChargesCOMMUN> ExportDonnees()
        {
             string _sql = "";

             try
            {
                // Returns an empty list when the table does not exist, so callers can export
                // before any import has been saved.
                if (Quatevia.ENCC.AramisBase.SERVICE.Etat.BaseEtab.VerificationTableExist(this.NomTABLE))
                {
                    _sql = string.Format(RequeteMCO.SELECT_EXPORT_CHARGESCOMMUN, this.NomTABLE);

                        return TransformeEnListObj(Etat.BaseEtab.Selection(_sql));
                }
                else return new List<ChargesCOMMUN>();
            }

            catch (Exception ex) { throw new AramisException(ex, Title.EXPORT_DONNEES_ACCOUCHEMENT); }
        }

        /// <param name="list"></param>
        private List<ChargesCOMMUN> TransformeEnListObj(List<List<object>> list)
        {
            List<ChargesCOMMUN> listeSortie = new List<ChargesCOMMUN>();

            try
            {
                // Columns are read by position, so SELECT_EXPORT_CHARGESCOMMUN must return Finess,
                // stay id, sequential number, expense type, amount, NumSA and CodeUCD in that
                // order. A DBNull NumSA becomes an empty string through Convert.ToString, and a
                // DBNull CodeUCD leaves the property unset.
                foreach (List<object> value in list)
                {
                    ChargesCOMMUN chargeCommuneEnCours = new ChargesCOMMUN();
                    chargeCommuneEnCours.Finess = Convert.ToString(value[0]);
                    chargeCommuneEnCours.IdSejour = Convert.ToString(value[1]);
                    chargeCommuneEnCours.NumSequentiel = Convert.ToString(value[2]);
                    chargeCommuneEnCours.TypeDepense = Convert.ToInt32(value[3]);
                    chargeCommuneEnCours.Montant = Convert.ToDecimal(value[4]);
                    chargeCommuneEnCours.numSA = Convert.ToString(value[5]);
                    if (!value[6].Equals(System.DBNull.Value))
                    {
                        chargeCommuneEnCours.CodeUCD = Convert.ToInt64(value[6]);
                    }
                 
                    listeSortie.Add(chargeCommuneEnCours);
                    
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, Title.TRANSFORME_EN_LIST_OBJ_FICHIER_CHARGE_COMMUN);
            }

            return listeSortie;
        }

        public Dictionary<string,ChargesCOMMUN>  ExportTousDoublonsPourLissage(int idFichier)
        {
            string _sql = "";

            try
            {
                // Selects the rows stored for the given file id and returns them keyed for
                // smoothing.
                _sql = string.Format(RequeteMCO.SELECT_EXPORT_Tous_DOUBLON_LISSAGE_CHARGE, idFichier);
                
                return TransformeEnDicoChargeLissage(Etat.BaseEtab.Selection(_sql));
            }
            catch (Exception ex) { throw new AramisException(ex, "Export des doublons des charges comumn pour lissage"); }
        }

        
        /// <param name="list"></param>
        private Dictionary<string,ChargesCOMMUN> TransformeEnDicoChargeLissage(List<List<object>> list)
        {
            Dictionary<string, ChargesCOMMUN> listeSortie = new Dictionary<string, ChargesCOMMUN>();

            try
            {
                foreach (List<object> value in list)
                {
                    ChargesCOMMUN chargeCommuneEnCours = new ChargesCOMMUN();
                    // Same positional reading as TransformeEnListObj, but with NumAdmin inserted
                    // at position 2, which shifts the later columns by one.
                    chargeCommuneEnCours.Finess = Convert.ToString(value[0]);
                    chargeCommuneEnCours.IdSejour = Convert.ToString(value[1]);
                    chargeCommuneEnCours.NumAdmin = Convert.ToString(value[2]);
                    chargeCommuneEnCours.NumSequentiel = Convert.ToString(value[3]);
                    chargeCommuneEnCours.TypeDepense = Convert.ToInt32(value[4]);
                    chargeCommuneEnCours.Montant = Convert.ToDecimal(value[5]);
                    chargeCommuneEnCours.numSA = Convert.ToString(value[6]);
                    // A DBNull UCD becomes null, while any other value is converted to a long.
                    chargeCommuneEnCours.CodeUCD = (value[7].Equals(System.DBNull.Value)? null : new Nullable<long>(Convert.ToInt64(value[7])) );

                    // Rows are keyed by FINESS||stay||expense type. Two rows with the same key make
                    // Add throw, and the catch wraps that error.
                    string cle = chargeCommuneEnCours.Finess + "||" + chargeCommuneEnCours.IdSejour + "||" + chargeCommuneEnCours.TypeDepense;

                    listeSortie.Add(cle,chargeCommuneEnCours);
                }

                return listeSortie;
            }
            catch (Exception ex) { throw new AramisException(ex, "TransformeEnDicoChargeLissage4"); }
        }
#endregion
    }
}
