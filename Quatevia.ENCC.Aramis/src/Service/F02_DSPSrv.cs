/*
 * Checks DSP input files line by line and, when nothing blocks, stores the lines in a DSP table;
 * it also reads DSP rows back for export. ControlerDSP first resets the shared fields and loads
 * database session counts, stay durations and the SAC/SAMT reference lists. It then runs
 * ControlerFichierDSP on one file or on every file of a folder. That method fills the per-stay
 * groups, day totals and SA list that ControlerDSP cross-checks afterwards. Errors and reports go
 * into _dsControl. Only an error-free run reaches Enregistrer, which recreates the table, inserts
 * the lines and then adds the index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Quatevia.ENCC.Aramis.DOMAINE;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using System.IO;

namespace Quatevia.ENCC.Aramis.Service
{
    /// <summary>
    /// Control and export service for file number 2; every control call depends on the fields
    /// below, which ControlerDSP resets at the start of each run.
    /// </summary>
    public class F02_DSPSrv:FichierEntreeMCOSrv
    {
        /// <summary>
        /// Supplies the SAMT codes that are accepted next to the SAC codes, both in the per-line SA
        /// check and in the end-of-run presence check.
        /// </summary>
        private F01_CorrespondanceUMSACSrv _srvCorrespondanceumsac;
        /// <summary>
        /// Every line that passed all checks, across all files of one run; it is written to the DSP
        /// table only when the whole run has no blocking error.
        /// </summary>
        protected List<DSP> _lstParcoursPatient;
        /// <summary>
        /// Valid lines grouped by the key finess + FINESS_SEPARATEUR_IPM + stay id; used after
        /// reading to check that the order numbers of each stay run 1, 2, 3 with no gap or repeat.
        /// </summary>
        protected Dictionary<string, List<DSP>> _ListeDSP_Fichier_ParId;
        /// <summary>
        /// Sum of NbJouS per stay key over valid lines; for example, two lines of 2 and 3 days for
        /// the same stay give 5. This sum is compared with the database totals.
        /// </summary>
        protected Dictionary<string, int> _totalJouSparIdSejour_fichier;
        /// <summary>
        /// Database session counts keyed like the file totals, loaded by
        /// RecupererTousSeancesControle before any file is read.
        /// </summary>
        protected Dictionary<string, DSP> _totalSeancesparIdSejour_rsa;
        /// <summary>
        /// Database stay durations with the same keys; at the end of its session loop ControlerDSP
        /// also adds every session entry to this dictionary, so the report can read both kinds.
        /// </summary>
        protected Dictionary<string, DSP> _totalDureeSejouparIdSejour_rsa;
        /// <summary>
        /// SA codes of all valid lines, repeats included; only Contains is used on it, to see which
        /// reference SAC and SAMT codes occur in the files.
        /// </summary>
        protected List<string> _lstSAC_fichier;
        protected List<SA> _lstSAC;
        protected List<SA> _lstSAMT_Autorise;
        /// <summary>
        /// Fixes _idfichier at 2, the same file number given to FichierImport in ControlerDSP.
        /// </summary>
        public F02_DSPSrv()
        {
            _srvCorrespondanceumsac = new F01_CorrespondanceUMSACSrv();
            _idfichier = 2;
        }

        /// <summary>
        /// ControlerDSP
        /// </summary>
        /// <param name="nomfichierOURep">nomfichierOURep as string</param>
        /// <returns>dsControl as dsControle</returns>
        public dsControle ControlerDSP(string nomfichierOURep)
        {
            // avecErreur holds blocking errors from the files or from the cross-checks; it decides
            // whether lines are saved and is recorded in the finally block. avecErreurDSP only
            // decides whether the day-mismatch report is built, and alerts also set it.
            bool avecErreur = false;
            bool avecErreurDSP = false;
            _dsControl = new dsControle();
            _dsControl.FichierEnControl = new FichierImport(2, nomfichierOURep);
            // One identifier per run; it names the pre-control folder and is passed again to
            // EnregistrerDsControl in the finally block.
            string identifiant = FichierEntreeMCOSrv.GenererIdentifiant();
            PreControlesAvantImportFichier(nomfichierOURep, _nomRepFichiers + identifiant);
            // These collections are rebuilt on each call so that a second run on the same instance
            // carries nothing over from the first.
            _lstParcoursPatient = new List<DSP>();
            _ListeDSP_Fichier_ParId = new Dictionary<string, List<DSP>>();
            _lstSAC = null;
            _lstSAMT_Autorise = new List<SA>(); 
            
            try
            {
                bool avecErreurSA = false;
                // Errors not tied to a file line get negative indexes from this counter, which is
                // decremented after each use so they get distinct indexes -1, -2, -3 and so on;
                // the post-decrement form used further down passes the current value, then lowers
                // it.
                int indexAGererRsa = -1;
                SaSrv srvSA = new SaSrv();
                _lstSAC = srvSA.RecupererSAParType(TypeSA.SAC);
                _lstSAMT_Autorise = _srvCorrespondanceumsac.ListeSAMTAutorise();
                _lstSAC_fichier = new List<string>();
                _totalJouSparIdSejour_fichier = new Dictionary<string, int>();
                // The database totals are loaded before reading because ControlerFichierDSP
                // already consults _totalSeancesparIdSejour_rsa for its CG014 warning.
                _totalSeancesparIdSejour_rsa = RecupererTousSeancesControle();
                _totalDureeSejouparIdSejour_rsa = RecupererTousDureeSejourControle();
                // Counts lines across all files of the run, blank ones included, and is recorded
                // with the control result.
                Nbligne = 0;
                if (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier)
                {
                    // With more than one file in the folder, ControlerFichierDSP handles a
                    // first-line delimiter error as a non-blocking error that names the file, and
                    // skips that file.
                    this.ImportMultiFichiers = new DirectoryInfo(nomfichierOURep).GetFiles().Length > 1;
                    // A failing file marks the run in error, but the remaining files are still
                    // read so that all their errors are reported.
                    foreach (FileInfo fic in new DirectoryInfo(nomfichierOURep).GetFiles())
                        if (!ControlerFichierDSP(fic.FullName))
                            avecErreur = true;
                }
                else
                {
                    this.ImportMultiFichiers = false;
                    avecErreur = !ControlerFichierDSP(nomfichierOURep);
                }
                // Cleared once all files are read, because the cross-checks below concern the
                // whole run rather than one file.
                NomFichierImportEnCours = null;
                // Every reference SAC must occur on at least one valid line; a missing one is a
                // blocking error.
                foreach (SA sac in _lstSAC)
                {
                    if (!_lstSAC_fichier.Contains(sac.Numero))
                    {
                        base.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_PAS_SAC_FICHIER, Controle.LIB_F2_C13, sac.Numero, true, indexAGererRsa);
                        avecErreurSA = true;
                       indexAGererRsa--;
                    }
                }
                // A missing authorised SAMT only gives a non-blocking message, always at index -1.
                foreach (SA samt in _lstSAMT_Autorise)
                {
                    if (!_lstSAC_fichier.Contains(samt.Numero))
                    {
                        base.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_SAMT_NON_IMPORTE__DSP, Controle.LIB_F2_C14, samt.Numero, false, -1);
                    }
                }
                List<DSP> lstDspParId;
                // Both dictionaries are filled together with the same key for each valid line, so
                // every stay counted here also has its group of lines.
                foreach (string idSejour in _totalJouSparIdSejour_fichier.Keys)
                {
                    lstDspParId = new List<DSP>();
                    if (_ListeDSP_Fichier_ParId.ContainsKey(idSejour))
                    {
                        lstDspParId = _ListeDSP_Fichier_ParId[idSejour];
                        // Sorting by NumOrdre puts repeats next to each other and exposes gaps.
                        // For example, orders 1, 2, 2, 4 give a duplicate error (C02) on the
                        // second 2 and a gap error (C03) on 4, since 3 was expected. Orders 2, 3
                        // fail at once because the first is not 1.
                        lstDspParId.Sort(ComparaisonDSP);
                        // -1 marks the first line of the stay; it cannot clash with a real order,
                        // because orders of 0 or below never reach these groups.
                        int ancienNum = -1;
                        foreach (DSP dsp in lstDspParId)
                        {
                            if (ancienNum == -1)
                            {
                                if (dsp.NumOrdre != 1)
                                {
                                    AjouterErreurDsControl(ref _dsControl, Message.ERREUR_NUM_ORDRE_CROIS, Controle.LIB_F2_C03,
                                        dsp.ToString_IMPORT(), true, indexAGererRsa);
                                    avecErreurSA = true; indexAGererRsa--;
                                }
                            }
                            else
                            {
                                if (dsp.NumOrdre == ancienNum)
                                {
                                    AjouterErreurDsControl(ref _dsControl, Message.ERREUR_NUM_ORDRE_DOUBLON, Controle.LIB_F2_C02,
                                        dsp.ToString_IMPORT(), true, indexAGererRsa);
                                    avecErreurSA = true; indexAGererRsa--;
                                }
                                else
                                    if (dsp.NumOrdre != ancienNum + 1)
                                    {
                                        AjouterErreurDsControl(ref _dsControl, Message.ERREUR_NUM_ORDRE_CROIS, Controle.LIB_F2_C03,
                                        dsp.ToString_IMPORT(), true, indexAGererRsa);
                                        avecErreurSA = true; indexAGererRsa--;
                                    }
                            }
                            ancienNum = dsp.NumOrdre;

                        }
                    }
                }
                // Stays listed in the detail report; one stay can be added more than once when
                // several checks fire on it.
                List<String> _lstSejourErreurRSAControle = new List<string>();
                // Every stay that has a database duration must appear in the files with at least
                // one valid line.
                foreach (String idSejour in _totalDureeSejouparIdSejour_rsa.Keys)
                {
                    if (!_totalJouSparIdSejour_fichier.ContainsKey(idSejour))
                    {
                        AjouterErreurDsControl(ref _dsControl, Message.ERREUR_CORR_SEJ_F2, Controle.LIB_F2_C01,
                                            idSejour, true, indexAGererRsa--);
                        avecErreurSA = true;
                    }
                    else
                    {
                        Int32 jouRFichier = _totalJouSparIdSejour_fichier[idSejour];
                        // A plain mismatch is only checked when the database count is above 0. For
                        // example, a file total of 5 against 4 gives C06. When the database count
                        // is 0, the two checks below apply instead.
                        if (jouRFichier != _totalDureeSejouparIdSejour_rsa[idSejour].NbJouS
                            && _totalDureeSejouparIdSejour_rsa[idSejour].NbJouS > 0 )
                        {
                            AjouterErreurDsControl(ref _dsControl, Message.ERREUR_CLEF_B, Controle.LIB_F2_C06,
                                    idSejour, true, indexAGererRsa--);
                            avecErreurSA = true;
                            avecErreurDSP = true;
                            _lstSejourErreurRSAControle.Add(idSejour);
                        }
                        // Database count 0 and a file total of 2 or more is blocking (C07), and
                        // the message shows the file total. For example, 3 - 0 = 3 > 1.
                        if ((jouRFichier - _totalDureeSejouparIdSejour_rsa[idSejour].NbJouS) > 1
                            && _totalDureeSejouparIdSejour_rsa[idSejour].NbJouS == 0)
                        {
                            //erreur RSA non nul et sejour >=2jours
                            AjouterErreurDsControl(ref _dsControl, Message.ERREUR_CLEF_RSA_NONNUL, Controle.LIB_F2_C07,
                                        Message.ERREUR_CLEF_LIB1 + idSejour+Message.ERREUR_CLEF_LIB2 + jouRFichier, true, indexAGererRsa--);
                            avecErreurSA = true;
                            avecErreurDSP = true;
                            _lstSejourErreurRSAControle.Add(idSejour);
                        }
                        // Database count 0 and a file total of exactly 1 is only an alert (C08),
                        // yet the stay still goes into the report. A file total of 0 against 0
                        // triggers none of these checks.
                        if ((jouRFichier - _totalDureeSejouparIdSejour_rsa[idSejour].NbJouS) == 1
                            && _totalDureeSejouparIdSejour_rsa[idSejour].NbJouS == 0)
                        {
                            //alerte RSA non nul et sejour d'un jour ou ambulatoire
                            AjouterErreurDsControl(ref _dsControl, Message.ERREUR_CLEF_ALERTE, Controle.LIB_F2_C08,
                                        idSejour, false, indexAGererRsa--);
                            avecErreurDSP = true;
                            _lstSejourErreurRSAControle.Add(idSejour);
                        }
                    }
                }

                // The establishment is looked up from the first nine characters of the stay key;
                // its dialysis-without-stay flag changes the message label and skips the count
                // comparison.
                foreach (String idsejour in _totalSeancesparIdSejour_rsa.Keys)
                {
                    EtablissementGeo etabgeo = Etat.EtabEnCours.ObtenirEtabGeoDialyse(idsejour.Substring(0, 9));
                    if (!_totalJouSparIdSejour_fichier.ContainsKey(idsejour))
                    {
                        if (etabgeo.EstDialyseSansSejour)
                            AjouterErreurDsControl(ref _dsControl, Message.ERREUR_CORR_SEJ_F2, Message.ERREUR_CORR_SEJ_F2_DIALYSE,
                                        idsejour, true, indexAGererRsa--);
                        else
                            AjouterErreurDsControl(ref _dsControl, Message.ERREUR_CORR_SEJ_F2, Controle.LIB_F2_C01,
                                        idsejour, true, indexAGererRsa--);
                        avecErreurSA = true;
                    }
                    else
                    {
                        // For establishments flagged as dialysis without stay, the file total is
                        // not compared with the session count.
                        if (!etabgeo.EstDialyseSansSejour
                            && _totalJouSparIdSejour_fichier[idsejour] != _totalSeancesparIdSejour_rsa[idsejour].NbJouS)
                        {
                            AjouterErreurDsControl(ref _dsControl, Message.ERREUR_NB_JOURS_SEANCES, Controle.LIB_F2_C09,
                                       idsejour, true, indexAGererRsa--);
                            avecErreurSA = true;
                            avecErreurDSP = true;
                            _lstSejourErreurRSAControle.Add(idsejour);
                        }
                    }
                    // Every session entry, found or not, is copied into the duration dictionary so
                    // that the report loop below can read NbJouS for stays that failed the session
                    // check.
                    _totalDureeSejouparIdSejour_rsa.Add(idsejour, _totalSeancesparIdSejour_rsa[idsejour]);
                }
                // Line errors and cross-check errors together decide both the save and the
                // recorded result.
                avecErreur =  avecErreur || avecErreurSA;
                // The report is built as soon as any day-mismatch check fires, alerts included,
                // even when nothing blocks the run.
                if (avecErreurDSP)
                {
                    Rapport rapport = new Rapport();
                    rapport.NumRapport = "F2#0001";
                    rapport.Description = "Detail des séjours en erreur pour les dates de séances concernés par logiciel LGC";
                    //Detail erreur:
                    DataTable dt = new DataTable();
                    dt.Columns.Add("ipm");
                    dt.Columns.Add("RSA");
                    dt.Columns.Add("Séances (total)");
                    dt.Columns.Add("Différence");
                    // Each row holds the stay key, the file total, the database total and their
                    // difference; for example, 5 and 4 give 1.
                    foreach (String idsejour in _lstSejourErreurRSAControle)
                    {
                        Int32 jouRFichier = _totalJouSparIdSejour_fichier[idsejour];
                        Int32 jourTRsa = _totalDureeSejouparIdSejour_rsa[idsejour].NbJouS;

                        dt.Rows.Add(new Object[] { idsejour, jouRFichier, jourTRsa, jouRFichier - jourTRsa });
                    }
                    // Sets the sort order of the default view only; the rows of the table keep
                    // their insertion order.
                    dt.DefaultView.Sort = "ipm";
                    rapport.DonneesRapport = dt;
                    AjouterRapportDsControl(ref _dsControl, rapport);
                }
                // Lines are saved only when no file and no cross-check raised a blocking error;
                // alerts do not prevent the save.
                if (avecErreur == false)//pas d'erreur en sortie
                {
                    //recopie dans la table DSP 
                    Enregistrer(_lstParcoursPatient);
                    //enregister le parcours patient
                }
            }
            catch (ControlerSrv.AnnulationImportException)
            {
                // A cancelled import is recorded as an error without rethrowing, and the partly
                // filled _dsControl is still returned.
                avecErreur = true;
            }
            catch (Exception ex)
            {
                avecErreur = true;
                // Any other failure is wrapped and rethrown; the finally block still records the
                // control first.
                throw new AramisException(ex, "F02_DSPSrv.ControlerDSP");
            }
            finally
            {
                // Runs on every path, so the control result and the file step are always recorded,
                // including after an exception.
                EnregistrerDsControl(_dsControl, avecErreur, Nbligne, identifiant);
                ValiderEtapFichier();
            }
            return _dsControl;
        }

        /// <summary>
        /// Returns true when the file passes, and false when any line has a blocking error or the
        /// import is cancelled. A first-line delimiter error in multi-file mode instead returns
        /// true straight away after a non-blocking error, which skips the rest of that file.
        /// </summary>
        private bool ControlerFichierDSP(string fichierCtrl)
        {
            StreamReader lecturefichier = null;
            bool erreur = false;
            bool erreurLigne = false;
            // Five fields are expected. In single-file mode four are also accepted; the
            // establishment column is then absent and the current establishment's FINESS is used.
            int cpteurParametre = 5;
            // Column positions for the five-field layout; they are reset on every line below.
            int idxEtablissment = 0;
            int idxIPM = 1;
            int idxNumOrdre = 2;
            int idxNbreJour = 3;
            int idxSA = 4;
            string ligne = null;
            int numLigne = 0;
            try
            {
                lecturefichier = new StreamReader(fichierCtrl);
                NomFichierImportEnCours = new FileInfo(fichierCtrl);
                while ((ligne = lecturefichier.ReadLine()) != null)
                {
                    // Both counters also count blank lines: Nbligne for the whole run and numLigne
                    // within this file.
                    Nbligne++;
                    numLigne++;
                    erreurLigne = false;
                    // Blank lines are skipped after being counted.
                    if (!string.IsNullOrEmpty(ligne.Trim()))
                    {
                        DSP dsp = new DSP();
                        //controle chaque ligne
                        //1.0 Le fichier est-il bien délimité par des points virgules ?
                        if (!controledelimiteur(ligne))
                        {
                            if (numLigne == 1 && ImportMultiFichiers)
                            {
                                AjouterErreurDsControl(ref _dsControl, Message.ERREUR_CODE_CG001,
                                        Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG001 + Message.ERREUR_CODE_CONCERNE + NomFichierImportEnCours.Name, ligne,
                                        false, -1);
                                return true; //fichier en erreur, arret du controle
                            }
                            else
                            AjouterErreurDsControl(ref _dsControl, Message.ERREUR_CODE_CG001,
                                Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG001, ligne, true, numLigne);
                            // A line without the expected delimiter fails the file and gets no
                            // further checks.
                            erreur = true;
                            // Later lines are still checked, so that all of the file's errors are
                            // reported.
                            continue;
                        }
                        // Fields are split on each semicolon, so a trailing semicolon adds an
                        // empty last field and changes the count.
                        string[] tabLigne = ligne.Split(";".ToCharArray());

                        // Folder imports require exactly five fields, while single-file imports
                        // accept four or five. For example, a four-field line in folder mode gets
                        // CG002.
                        if ((Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier && tabLigne.Length != cpteurParametre)
                            || (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Fichier 
                            && tabLigne.Length != cpteurParametre && tabLigne.Length != cpteurParametre-1))
                        //2.0 Le fichier respecte t-il le nombre de paramètre requis ?
                        {
                            AjouterErreurDsControl(ref _dsControl, Message.ERREUR_CODE_CG002, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG002, ligne,
                                   true, numLigne);
                            erreurLigne = true;
                        }
                        if (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Fichier 
                            && tabLigne.Length == cpteurParametre-1)
                        {
                            // Shifts every column one place to the left for the four-field layout.
                            idxIPM = 0; idxNumOrdre = 1; idxNbreJour = 2; idxSA = 3;
                        }
                        else
                        {
                            // Restored on each line, because an earlier four-field line may have
                            // shifted them.
                            idxIPM = 1; idxNumOrdre = 2; idxNbreJour = 3; idxSA = 4;
                        }
                        // Lines with a wrong field count skip all field checks, which also keeps
                        // the indexes below within the array.
                        if (!erreurLigne)
                        {
                            // Both the field array and the raw line are passed by reference, so
                            // the error messages below use the line as it stands after this step.
                            Utils.TransformationParametre(ref tabLigne, ref ligne);//3.0 //remise en forme des parametres supprimant tous les unwanted characteres
                            // The establishment FINESS is checked only in the five-field layout.
                            if (tabLigne.Length == cpteurParametre 
                                && !ControlerFinessAutorise(tabLigne[idxEtablissment]))
                            {
                                AjouterErreurDsControl(ref _dsControl, Message.ERREUR_NON_CORRESPONDANCE_FINESS,
                                    Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG008, ligne, true, numLigne);
                                erreurLigne = true;
                            }
                            // Defaults to the current establishment's FINESS and is replaced by
                            // the first column when that column exists; it is the first part of
                            // every key built for this line.
                            string finessGeo = Etat.EtabEnCours.FINESS;
                            if (tabLigne.Length == cpteurParametre)
                                finessGeo = tabLigne[idxEtablissment];
                            dsp.Finess = finessGeo; //1.0 Le Finess à manison n'est pas vide
                            // An empty stay id gets a dialysis-specific label when the
                            // establishment has dialysis without stay.
                            if (!controlChampNonNull(tabLigne[idxIPM]))
                            {
                                if (Etat.EtabEnCours.AvecEtabDialyseSansSejour)
                                {
                                    AjouterErreurDsControl(ref _dsControl, Message.ERREUR_CODE_CG006,
                                        Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG006_DIALYSE, ligne, true, numLigne);
                                }
                                else
                                {
                                    AjouterErreurDsControl(ref _dsControl, Message.ERREUR_CODE_CG006, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG006, ligne,
                                        true, numLigne);
                                }
                                erreurLigne = true;
                            }
                            else
                            {
                                //2.0 L'identifiant de passage existe ?
                                string idsejour = ControlerIdentifiantPMSI(finessGeo, tabLigne[idxIPM].ToUpper(), ligne, numLigne, ref _dsControl, ref erreurLigne);
                                if (!String.IsNullOrEmpty(idsejour))
                                {
                                    dsp.IdSejour = idsejour;
                                    // The sequential number is read under the same finess +
                                    // separator + stay key, and only when the stay id was found.
                                    dsp.NumSequentiel = ListIdentifiantPMSI[finessGeo + Message.FINESS_SEPARATEUR_IPM + idsejour].NumSequentiel;
                                }
                            }

                            if (!controlChampNonNull(tabLigne[idxNumOrdre]))
                            {
                                AjouterErreurDsControl(ref _dsControl, Message.ERREUR_IT_NUM_ORDRE_NON_VIDE, Controle.LIB_F2_C04,
                                    ligne, true, numLigne);
                                erreurLigne = true;
                            }
                            else
                            {
                                //2-bis.0 numero d'ordre d'une ligne de parcours doit etre >0
                                try
                                {
                                    // Convert.ToInt32 throws on text that is not numeric or that
                                    // overflows, and the catch reports it with the same error. An
                                    // order of 0 or -2 is rejected by the test below.
                                    dsp.NumOrdre = Convert.ToInt32(tabLigne[idxNumOrdre]);
                                    if (dsp.NumOrdre == 0 || dsp.NumOrdre<0)
                                    {
                                        AjouterErreurDsControl(ref _dsControl, Message.ERREUR_IT_NUM_ORDRE_NON_VIDE, Controle.LIB_F2_C04,
                                              ligne, true, numLigne);
                                        erreurLigne = true;
                                    }
                                }
                                catch (Exception)
                                {
                                    AjouterErreurDsControl(ref _dsControl, Message.ERREUR_IT_NUM_ORDRE_NON_VIDE, Controle.LIB_F2_C04,
                                              ligne, true, numLigne);
                                    erreurLigne = true;
                                }
                            }
                            if (!controlChampNonNull(tabLigne[idxNbreJour]))
                            {
                                AjouterErreurDsControl(ref _dsControl,Message.ERREUR_IT_NBRE_JOUR_SEJ, Controle.LIB_F2_C05,
                                    ligne, true, numLigne);
                                erreurLigne = true;
                            }
                            else
                            {
                                try
                                {
                                    // Zero is allowed here; only negative values and text that
                                    // does not convert are rejected.
                                    dsp.NbJouS = Convert.ToInt32(tabLigne[idxNbreJour]);
                                    if (dsp.NbJouS <0)//peut etre egal a 0 pour les séances récurrentes
                                    {
                                        AjouterErreurDsControl(ref _dsControl,Message.ERREUR_IT_NBRE_JOUR_SEJ, Controle.LIB_F2_C05,
                                                ligne, true, numLigne);
                                        erreurLigne = true;
                                    }
                                }
                                catch (Exception)
                                {
                                    AjouterErreurDsControl(ref _dsControl,Message.ERREUR_IT_NBRE_JOUR_SEJ, Controle.LIB_F2_C05,
                                                ligne, true, numLigne);
                                        erreurLigne = true;
                                }
                            }
                            //SA - le code SA doit être fourni
                            if (!controlChampNonNull(tabLigne[idxSA]))
                            {
                                AjouterErreurDsControl(ref _dsControl, Message.ERREUR_IT_SA_NON_VIDE, Controle.LIB_F2_C10,
                                                ligne, true, numLigne);
                                erreurLigne = true;
                            }
                            // The SA code is checked against the database with a count query, but
                            // only when the field is not empty.
                            Format formatd = new Format();
                            formatd.ChampFormat.Add(new ChampFormat(Requete.FORMAT_NUMSA, 0, 0, DbType.String, tabLigne[idxSA], null));
                            if (controlChampNonNull(tabLigne[idxSA]) && Etat.BaseEtab.SelectionCount(RequeteMCO.SELECT_SAC, formatd) == 0)
                            {
                                AjouterErreurDsControl(ref _dsControl, Message.ERREUR_IT_SA_VALID, Controle.LIB_F2_C11,
                                               ligne, true, numLigne);
                                erreurLigne = true;
                            }else
                            {
                                // The else branch also runs when the field is empty, storing the
                                // trimmed empty value, but such a line is already in error.
                                dsp.SA = tabLigne[idxSA].Trim();
                            }

                            //controle cartouche-geo
                            if (!Etat.EtabEnCours.AvecEtabDialyseSansSejour
                                && !String.IsNullOrEmpty(dsp.IdSejour)
                                && _totalSeancesparIdSejour_rsa.ContainsKey(finessGeo + Message.FINESS_SEPARATEUR_IPM + dsp.IdSejour)
                                && dsp.NumOrdre!=1)
                            {
                                AjouterErreurDsControl(ref _dsControl, Message.ERREUR_CODE_CG014,
                                                Controle.LIB_F2_C15, ligne,false, numLigne);
                            }

                            //controle fichier Final Sa
                            bool codesaValide = false;
                            foreach (SA sac in _lstSAC)
                            {
                                if (tabLigne[idxSA].StartsWith(sac.Numero))
                                {
                                    codesaValide = true;
                                }
                            }
                            foreach (SA samt in _lstSAMT_Autorise)
                            {
                                if (tabLigne[idxSA].StartsWith(samt.Numero))
                                {
                                    codesaValide = true;
                                }
                            }
                            if (!codesaValide)
                            {
                                AjouterErreurDsControl(ref _dsControl, Message.ERREUR_FINAL_SAC, Controle.LIB_F2_C16,
                                                ligne, true, numLigne);
                                erreurLigne = true;
                            }
                            // Only lines with no error at all feed the groups, the saved list, the
                            // day totals and the SA list, all under the key finess + separator +
                            // stay id.
                            if (!erreurLigne)
                            {
                                if (!_ListeDSP_Fichier_ParId.ContainsKey(finessGeo + Message.FINESS_SEPARATEUR_IPM + dsp.IdSejour))
                                {
                                    List<DSP> listbytsejour = new List<DSP>();
                                    listbytsejour.Add(dsp);
                                    _ListeDSP_Fichier_ParId.Add(finessGeo + Message.FINESS_SEPARATEUR_IPM + dsp.IdSejour, listbytsejour);
                                }
                                else
                                {
                                    _ListeDSP_Fichier_ParId[finessGeo + Message.FINESS_SEPARATEUR_IPM + dsp.IdSejour].Add(dsp);
                                }

                                _lstParcoursPatient.Add(dsp);
                                if (_totalJouSparIdSejour_fichier.ContainsKey(finessGeo
                                    + Message.FINESS_SEPARATEUR_IPM + dsp.IdSejour))
                                {
                                    _totalJouSparIdSejour_fichier[finessGeo
                                    + Message.FINESS_SEPARATEUR_IPM + dsp.IdSejour] += dsp.NbJouS;
                                }
                                else
                                {
                                    _totalJouSparIdSejour_fichier.Add(finessGeo
                                    + Message.FINESS_SEPARATEUR_IPM + dsp.IdSejour, dsp.NbJouS);

                                }
                                _lstSAC_fichier.Add(dsp.SA);
                            }
                        }
                    }
                    // The file stays in error once any line has failed.
                    erreur = erreur || erreurLigne;
                }
                return !erreur;
            }
            catch (ControlerSrv.AnnulationImportException)
            {
                // A cancellation returns false instead of propagating, so ControlerDSP marks the
                // run in error and moves on to the next file.
                return false;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "F02_DSPSrv.ControlerDSP");
            }
            finally
            {
                // The reader is closed on every path, including the early return and the
                // exceptions.
                if (lecturefichier != null)
                    lecturefichier.Close();
            }
        }
 
        /// <summary>
        /// ComparaisonDSP
        /// </summary>
        /// <param name="dsp1">dsp1 as DSP</param>
        /// <param name="dsp2">dsp2 as DSP</param>
        /// <returns>int</returns>
        private static int ComparaisonDSP(DSP dsp1, DSP dsp2)
        {
            // Ascending order of NumOrdre, used to sort each stay's lines before the sequence
            // check.
            return dsp1.NumOrdre.CompareTo(dsp2.NumOrdre);
        }

        /// <summary>
        /// Enregistrer
        /// </summary>
        /// <param name="lstParcoursPatient">lstParcoursPatient as List<DSP></param>
        private void Enregistrer(List<DSP> lstParcoursPatient)
        {
            // The DSP table is dropped and recreated first, so it holds only the lines of this
            // run. Each line becomes one Format of six named parameters, all lines are inserted in
            // one call, and the index is added last. A failed insertion throws and the index is
            // not created.
            try
            {
                InitialisationTableDSP();
                List<Format> lstFormats = new List<Format>();
                foreach (DSP dsp in lstParcoursPatient)
                {
                    Format format = new Format();
                    format.ChampFormat.Add(new ChampFormat(Requete.FORMAT_FINESS, 0, 0, DbType.String, dsp.Finess, null));
                    format.ChampFormat.Add(new ChampFormat(Requete.FORMAT_IPM, 0, 0, DbType.String, dsp.IdSejour, null));
                    format.ChampFormat.Add(new ChampFormat(Requete.FORMAT_NSEQ, 0, 0, DbType.String, dsp.NumSequentiel, null));
                    format.ChampFormat.Add(new ChampFormat(Requete.FORMAT_NUM_ORDRE, 0, 0, DbType.Int32, dsp.NumOrdre, null));
                    format.ChampFormat.Add(new ChampFormat(Requete.FORMAT_NBR_JOUR, 0, 0, DbType.Int32, dsp.NbJouS, null));
                    format.ChampFormat.Add(new ChampFormat(Requete.FORMAT_NUMSA, 0, 0, DbType.String, dsp.SA, null));
                    lstFormats.Add(format);
                }

                if (!Etat.BaseEtab.Insertion(RequeteMCO.INSERTION_DSP, lstFormats))
                {
                    throw (new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, RequeteMCO.INSERTION_DSP)));
                }
                CreationIndexDSP();
            }
            catch (Exception ex)
            {
                throw (new AramisException(ex, "F02_DSPSrv.Enregistrer"));
            }

        }
        
        /// <summary>
        /// InitialisationTableDSP
        /// </summary>
        public void InitialisationTableDSP()
        {
            // Drops the DSP table if it exists, then creates it again; a failed creation throws.
            try
            {
                if (Etat.BaseEtab.VerificationTableExist(RequeteMCO.TABLE_DSP))
                {
                    Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteMCO.TABLE_DSP));
                }
                if (!Etat.BaseEtab.CreationNouvelleTable(RequeteMCO.CREATION_TABLE_DSP))
                {
                    throw (new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteMCO.TABLE_DSP)));
                }
            }
            catch (Exception ex)
            {
                throw (new AramisException(ex, "F02_DSPSrv.InitialisationTableDSP"));
            }
        }

        /// <summary>
        /// CreationIndexDSP
        /// </summary>
        public void CreationIndexDSP()
        {
            try
            {
                // The index is created only when the table exists; a false result from the query
                // throws.
                if (Etat.BaseEtab.VerificationTableExist(RequeteMCO.TABLE_DSP) && !Etat.BaseEtab.ExecuterRequete(RequeteMCO.CREATION_INDEX_TABLE_DSP))
                {
                    throw (new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteMCO.CREATION_INDEX_TABLE_DSP)));
                }
            }
            catch (Exception ex)
            {
                throw (new AramisException(ex, "F02_DSPSrv.CreationIndexDSP"));
            }
        }

        /// <summary>
        /// RecupererTousSeancesControle
        /// </summary>
        /// <returns>Dictionary<string, DSP></returns>
        private Dictionary<String, DSP> RecupererTousSeancesControle()
        {
            // Builds the session query from the RSA_UM part, the FICHSUP part, or both joined by
            // UNION, depending on which tables exist.
            try
            {
                string requete=String.Empty;
                if (Etat.BaseEtab.VerificationTableExist(Table.T_MCO_RSA_UM))
                {
                    requete = string.Format(RequeteMCO.SELECT_DSP_SEANCE_PAR_IDSEJOUR,
                                TRASrv.RecupererChampIdSejour(Etat.EtabEnCours.IdentSej));
                }
                if (Etat.BaseEtab.VerificationTableExist(Table.T_MCO_FICHSUP))
                {
                    // The stay id column used by the FICHSUP part depends on the establishment's
                    // stay identifier type.
                    string idSejourInRsaUm = Etat.EtabEnCours.IdentSej == TypeIdentSejour.NumAdminPMSI ? @"ieo.NUM_DOS" : "fs.NOUVEAU_NUM_RSA";
                    if(requete==string.Empty)
                        requete=string.Format(RequeteMCO.SELECT_DSP_SEANCE_PAR_FACTURE,idSejourInRsaUm);
                    else
                        requete = requete + " UNION " + string.Format(RequeteMCO.SELECT_DSP_SEANCE_PAR_FACTURE, idSejourInRsaUm);
                }

                return TransformeEnListDSPControle(Etat.BaseEtab.Selection(requete));
            }
            catch (Exception ex)
            {
                throw (new AramisException(ex, "F02_DSPSrv.RecupererTousSeancesControle"));
            }
        }

        /// <summary>
        /// RecupererTousDureeSejourControle
        /// </summary>
        /// <returns> Dictionary<string, DSP></returns>
        private Dictionary<String, DSP> RecupererTousDureeSejourControle()
        {
            try
            {
                if (Etat.BaseEtab.VerificationTableExist(Table.T_MCO_RSA_UM))
                {
                    
                    // When the RSA_UM table is missing an empty dictionary is returned, so the
                    // duration loop in ControlerDSP has nothing to check.
                    return TransformeEnListDSPControle(
                        Etat.BaseEtab.Selection(string.Format(RequeteMCO.SELECT_DSP_SEJOUR_PAR_IDSEJOUR, 
                        TRASrv.RecupererChampIdSejour(Etat.EtabEnCours.IdentSej))));
                }
                else
                    return new Dictionary<string,DSP>();
              
            }
            catch (Exception ex)
            {
                throw (new AramisException(ex, "F02_DSPSrv.RecupererTousDureeSejourControle"));
            }
        }

        /// <summary>
        /// TransformeEnListDSPControle
        /// </summary>
        /// <param name="list">list as List<List<object>></param>
        /// <returns>Dictionary<string, DSP> </returns>
        private Dictionary<String, DSP> TransformeEnListDSPControle(List<List<object>> list)
        {
            // Columns are read as 0 finess, 1 stay id, 2 count and 3 order, with a null count read
            // as 0. Rows are keyed like the file totals, and a repeated key makes Add throw, which
            // is wrapped below.
            Dictionary<String, DSP> listeDSinDictionary = new Dictionary<string, DSP>();
            try
            {
                foreach (List<object> obj in list)
                {
                    DSP dsp = new DSP();
                    dsp.Finess = Convert.ToString(obj[0]);
                    dsp.IdSejour = Convert.ToString(obj[1]);
                    dsp.NbJouS = (obj[2].Equals(DBNull.Value)) ? 0 : Convert.ToInt32(obj[2]);
                    dsp.NumOrdre = Convert.ToInt32(obj[3]);
                    listeDSinDictionary.Add(dsp.Finess + Message.FINESS_SEPARATEUR_IPM + dsp.IdSejour, dsp);
                }
                return listeDSinDictionary;
            }
            catch (Exception ex)
            {
                throw (new AramisException(ex, "F02_DSPSrv.TransformeEnListControle"));
            }
        }

        /// <summary>
        /// ExportDonneesUMSAC
        /// </summary>
        /// <returns>List<DSP></returns>
        public List<DSP> ExportDonneesUMSAC()
        {
            try
            {
                // Both the RSA_UM and the RSS tables are required; otherwise an empty list is
                // returned.
                if (Etat.BaseEtab.VerificationTableExist(RequeteMCO.TABLE_RSA_UM)
                    && Etat.BaseEtab.VerificationTableExist(RequeteMCO.TABLE_RSS))
                {
                    return TransformeEnListOptionUMSAC(Etat.BaseEtab.Selection(RequeteMCO.SELECT_EXPORT_UMSAC));
                }
                else
                    return new List<DSP>();
            }
            catch (Exception ex)
            {
                throw (new AramisException(ex, "F02_DSPSrv.ExportDonneesUMSAC"));
            }
        }

        /// <summary>
        /// TransformeEnListOptionUMSAC
        /// </summary>
        /// <param name="list">List<List<object>> as list</param>
        /// <returns>List<DSP></returns>
        private List<DSP> TransformeEnListOptionUMSAC(List<List<object>> list)
        {
            // Columns are read as 0 finess, 1 sequential number, 2 order, 3 days, 4 authorisation
            // type (trimmed) and 5 UM. Each row's SA number comes from a separate SaSrv lookup by
            // finess and UM.
            List<DSP> listeDSP = new List<DSP>();
            SaSrv srvObjetSA = new SaSrv();
            try
            {
                foreach (List<object> obj in list)
                {
                    DSP dsp = new DSP();
                    dsp.Finess = Convert.ToString(obj[0]);
                    dsp.NumSequentiel = Convert.ToString(obj[1]);
                    dsp.NumOrdre = Convert.ToInt32(obj[2]);
                    dsp.NbJouS = Convert.ToInt32(obj[3]);
                    dsp.TypeAut = Convert.ToString(obj[4]).Trim();
                    dsp.UM = Convert.ToString(obj[5]);
                    dsp.SA = srvObjetSA.RecupererSAParUM(dsp.Finess,dsp.UM,false).Numero;
                    listeDSP.Add(dsp);
                }
            }
            catch (Exception ex)
            {
                throw (new AramisException(ex, "F02_DSPSrv.TransformeEnListeExport"));
            }
            return listeDSP;
        }

        /// <summary>
        /// ExportDonneesDSP
        /// </summary>
        /// <returns>List<DSP></returns>
        public List<DSP> ExportDonneesDSP()
        {
            try
            {
                // Reads back the rows saved by Enregistrer, or returns an empty list when the DSP
                // table does not exist.
                if (Etat.BaseEtab.VerificationTableExist(RequeteMCO.TABLE_DSP))
                {
                    return TransformeEnListOptionDSP(Etat.BaseEtab.Selection(RequeteMCO.SELECT_EXPORT_DSP));
                }
                else
                    return new List<DSP>();
            }
            catch (Exception ex)
            {
                throw (new AramisException(ex, "F02_DSPSrv.ExportDonneesDSP"));
            }
        }

        /// <summary>
        /// TransformeEnListOptionDSP
        /// </summary>
        /// <param name="list">List<List<object>> as list</param>
        /// <returns>List<DSP></returns>
        private List<DSP> TransformeEnListOptionDSP(List<List<object>> list)
        {
            // Columns are read as 0 finess, 1 sequential number, 2 order, 3 days and 4 SA. TypeAut
            // and UM are set to empty because this source does not provide them.
            List<DSP> listeDSP = new List<DSP>();
            try
            {
                SaSrv srvObjetSA = new SaSrv();
                foreach (List<object> obj in list)
                {
                    DSP dsp = new DSP();
                    dsp.Finess = Convert.ToString(obj[0]);
                    dsp.NumSequentiel = Convert.ToString(obj[1]);
                    dsp.NumOrdre = Convert.ToInt32(obj[2]);
                    dsp.NbJouS = Convert.ToInt32(obj[3]);
                    dsp.SA = Convert.ToString(obj[4]);
                    dsp.TypeAut = string.Empty;
                    dsp.UM = string.Empty;
                    listeDSP.Add(dsp);
                }
            }
            catch (Exception ex)
            {
                throw (new AramisException(ex, "F02_DSPSrv.TransformeEnListOptionDSP"));
            }
            return listeDSP;
        }
    }
}
