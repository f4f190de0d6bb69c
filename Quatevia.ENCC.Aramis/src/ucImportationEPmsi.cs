/*
 * Imports E-PMSI archives for the current establishment. The user picks a period and a folder. The
 * import button then clears the previous import tables and work folder, unzips each geographic
 * establishment's archives and loads TRA, RSA/UM, RSS or RSF and LEG data through the service
 * objects. It then runs format, duplicate and missing-UM checks, each with a dialog and a CSV
 * report link. Shared state lives in the static Etat.EtabEnCours, which carries the chosen period,
 * folder and signatures and is saved through _srvEtab. Load fills the period list and links; Enter
 * shows step warnings, reruns Load and reselects the saved period.
 */
namespace Quatevia.ENCC.Aramis
{   
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using Quatevia.ENCC.Aramis.Service;
    using Message = Quatevia.ENCC.Aramis.Service.Message;
    using Quatevia.ENCC.AramisBase.DOMAINE;
    using Quatevia.ENCC.AramisBase.IHM;
    using Quatevia.ENCC.AramisBase.SERVICE;
    using Quatevia.Outils.ZipLib;
    using Quatevia.ePMSI.ePmsiInfo;
    using System.Diagnostics;
    using Quatevia.ENCC.AramisBase.Common;
    using Quatevia.ENCC.AramisBase.COMMON;


    /// <summary>
    /// Importation des fichiers E-PMSI
    /// </summary>
    public class ucImportationEPmsi : ucBase
    {
        #region Variables privées
        /// <summary>
        /// Le dataset contenant les erreurs lee
        /// </summary>
        private dsLEG _ctrlLEG;

        /// <summary>
        /// Le service pour l'anlyse du LEG
        /// </summary>
        private LEGSrv _legSrv;

        /// <summary>
        /// Reads the B_IMPORT step to colour the folder box and to decide whether archive
        /// information is shown; also validates or devalidates steps once an import ends.
        /// </summary>
        private EtapeSrv _srvEtape;
        /// <summary>
        /// Persists Etat.EtabEnCours after the period and folder are recorded, after IdentSej is
        /// reset and when the import step is devalidated.
        /// </summary>
        private EtablissementSrv _srvEtab;
        /// <summary>
        /// Duplicate-stay control; its CSV report path is a static member of ControleDoublonSrv,
        /// while the other report paths are instance members.
        /// </summary>
        private ControleDoublonSrv _srvSejDoublon;
        /// <summary>
        /// Format control; ListeSejFormat is filled by ControleSejourErreurFormatRSS and decides
        /// whether the format dialog opens.
        /// </summary>
        private ErreurFormatSrv _srvSejErrFormat;
        /// <summary>
        /// Only its CSV_UM_NULL path is read here, by Load and the missing-UM link; the import
        /// itself loads RSS through a separate RSSSrv instance.
        /// </summary>
        private RSSSrv _srvRss;
        /// <summary>
        /// Loads PMSI information for a period and resolves the archive signature of each
        /// geographic establishment.
        /// </summary>
        private ImporterSrv _srvImporter;

        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        public ucImportationEPmsi()
        {
            InitializeComponent();

            // Services are built once per control and reused across imports; _legSrv and _ctrlLEG
            // are instead rebuilt on each import.
            _srvEtape = new EtapeSrv();
            _srvEtab = new EtablissementSrv();
            _srvSejDoublon = new ControleDoublonSrv();
            _srvSejErrFormat = new ErreurFormatSrv();
            _srvRss = new RSSSrv();
            _srvImporter = new ImporterSrv();

        }

        #endregion

        #region Méthodes evenementielles

        /// <summary>
        /// Runs on first display and again from the Enter handler, so each step must tolerate being
        /// repeated; the period list is rebuilt only when its item count does not match the
        /// expected shape.
        /// </summary>
        private void ucImportationEPmsi_Load(object sender, EventArgs e)
        {
            #region Importer
            // Affichage du titre
            string paramEnv = new ParamSrv().ObtenirEnvironnementPMSI();
            // The parameter suffix is appended only when the PMSI environment setting is
            // non-empty.
            lblTitre.Text = "Importation de fichiers E-PMSI de l'année " + Etat.EtabEnCours.Annee + (string.IsNullOrEmpty(paramEnv) ? "" : " avec les paramètres de : " + paramEnv);

            // Indiquer le curseur d'attente
            Cursor.Current = Cursors.WaitCursor;

            // Failures are shown through AfficherErreur and never escape the handler; the finally
            // block restores the default cursor.
            try
            {
                // Afficher le chemin du répertoire contenant les fichiers
                if (string.IsNullOrEmpty(Etat.EtabEnCours.RepImportPMSI))
                {
                    // -----------------AUTOMATISATION DES CHEMINS--------------------------------------------------
                    // Au lieu de travailler en dur le chemin se basera sur le profil de l'utilisateur
                    string repertoireCourantUser = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                    // Selon le statut DGF ou Privé le chemin change.
                    if (Etat.EtabEnCours.Statut == Statut.dgf)
                        this.txtEmplacementSauvegarde.Text = repertoireCourantUser + @"\ARAMIS_v2019\DossierErreur";
                    else
                        this.txtEmplacementSauvegarde.Text = repertoireCourantUser + @"\ARAMIS_v2019\import";
                }
                else
                {
                    // A folder stored by a previous import takes precedence over the default path
                    // built under the user's ApplicationData folder.
                    txtEmplacementSauvegarde.Text = Etat.EtabEnCours.RepImportPMSI;
                }


                // Remplir la liste déroulante des périodes Ok -------------------------------------------------------------
                if (Etat.EtabEnCours.Annee == Convert.ToString(Etat.ANNEE_EN_COURS))
                {
                    // For the current year the list holds three entries: full year (month 12),
                    // dialysis (month 0) and test mode. The count check keeps the existing items
                    // and selection when Load is rerun.
                    if (cbxPeriode.Items.Count != 3)
                    {
                        cbxPeriode.Items.Clear();
                        // Periode takes a label, then the month, year and test flag as read back
                        // by p.Mois, p.Annee and p.ModeTest; month 0 without the test flag is the
                        // case that asks for an access code.
                        cbxPeriode.Items.Add(new Periode("Année " + Etat.ANNEE_EN_COURS + " complète", 12, Etat.ANNEE_EN_COURS, false));
                        cbxPeriode.Items.Add(new Periode("Dialyse " + Etat.ANNEE_EN_COURS, 0, Etat.ANNEE_EN_COURS, false));
                        cbxPeriode.Items.Add(new Periode("Mode Test " + Etat.ANNEE_EN_COURS, 0, Etat.ANNEE_EN_COURS, true));
                    }
                }
                else
                {
                    // Any other establishment year gets a single test-mode entry for the year
                    // after ANNEE_EN_COURS.
                    if (cbxPeriode.Items.Count != 1)
                    {
                        cbxPeriode.Items.Clear();
                        cbxPeriode.Items.Add(new Periode("Mode Test " + (Etat.ANNEE_EN_COURS + 1), 0, Etat.ANNEE_EN_COURS + 1, true));
                    }
                }

                // Report links appear only when a CSV written by an earlier run still exists on
                // disk.
                this.lnkRapportUnicite.Visible = File.Exists(ControleDoublonSrv.CheminFichierCSV);
                this.lnkRapportUm.Visible = File.Exists(_srvRss.CheminFichierCSV_UM_NULL);
                this.lkLabErrFmt.Visible = File.Exists(_srvSejErrFormat.CheminFichierCSV);

                // etape en cours ok
                if (_srvEtape.RecupererEtape(EnumEtape.B_IMPORT).Valide)
                {
                    // Light green marks a validated import step and white marks any other state;
                    // the same rule is applied again after an import.
                    this.txtEmplacementSauvegarde.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
                }
                else
                {
                    this.txtEmplacementSauvegarde.BackColor = System.Drawing.Color.White;
                }


            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
            finally
            {
                // Indiquer que le travail est terminé
                this.Cursor = Cursors.Default;
            }

            #endregion

        }

        /// <summary>
        /// Warns about missing prerequisites, refreshes the screen through Load, then selects the
        /// period saved on the establishment.
        /// </summary>
        private void ucImportationEPmsi_Enter(object sender, EventArgs e)
        {
            try
            {

                string msgProbleme = string.Empty;
                string msg = "Il faut d'abord contrôler les Identificateurs de séjour (menu Fichier d'entrée\\Contrôle d'accessibilité).\r\nCes contrôles doivent être refaits après chaque modification des Identificateurs de séjour. ";

                // An empty result means no problem; any other text is appended to the fixed
                // warning.
                msgProbleme = _srvEtape.GererMessageEtape(EnumEtape.B_IMPORT);

                if (msgProbleme != string.Empty)
                    MessageEnc.MessageError("Attention", msg + msgProbleme);

                // Called directly so that the list, links and colours are refreshed each time the
                // control is entered, not only at first display.
                ucImportationEPmsi_Load(this, new EventArgs());

                // sélection de la période
                for (int i = 0; i < cbxPeriode.Items.Count; i++)
                {
                    // In test mode the year and flag are enough to match. Otherwise the month must
                    // match too, so the full-year entry (12) and the dialysis entry (0) of the
                    // same year stay distinct; a saved year with month 0 and no test flag selects
                    // the dialysis entry.
                    Periode p = (Periode)cbxPeriode.Items[i];

                    if (Etat.EtabEnCours.PeriodeModeTest == true)
                    {
                        if (p.Annee == Etat.EtabEnCours.PeriodeAnnee && p.ModeTest == true)
                        {
                            cbxPeriode.SelectedItem = cbxPeriode.Items[i];
                            break;
                        }
                    }
                    else
                    {
                        if (p.Annee == Etat.EtabEnCours.PeriodeAnnee && p.Mois == Etat.EtabEnCours.PeriodeMois && p.ModeTest == false)
                        {
                            cbxPeriode.SelectedItem = cbxPeriode.Items[i];
                            break;
                        }
                    }

                }

                // When nothing matches, the first item is used; selecting it raises
                // SelectedIndexChanged, which sets the access-code field and the information box.
                if (cbxPeriode.SelectedIndex == -1)
                {
                    cbxPeriode.SelectedIndex = 0;
                }

            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        /// <summary>
        /// Runs the whole import. Checks that can refuse the import come before any deletion; after
        /// that, folder and tables are emptied and rebuilt per establishment. Any exception reaches
        /// the catch block, which devalidates the step.
        /// </summary>
        private void btnImporter_Click(object sender, EventArgs e)
        {
            try
            {
                // Enter always leaves an item selected, and the list is a DropDownList, so the
                // cast receives a Periode.
                Periode p = (Periode)this.cbxPeriode.SelectedItem;

                // NomArchive non saisi
                if (!p.ModeTest)
                {
                    // Outside test mode the PMSI information must load for the period; false stops
                    // the import before anything is deleted.
                    if (!_srvImporter.ChargerInfoPMSI(p))
                    {
                        MessageEnc.MessageError("Pas d'etablissement, NomArchive non saisi", Message.AUCUN_ETAB_PROBLEME);
                        return;
                    }
                    // L'archive importée est celle dont la plateforme donne la signature
                    foreach (EtablissementGeo etabGeo in Etat.EtabEnCours.ListEtabGeoDialyse)
                        etabGeo.SignaturePmsi = Convert.ToString(etabGeo.InfoPMSI[GetInfoPMSI.enumValeurCle.val_B.ToString()]);
                }

                // M0 OK?
                if (p.Mois == 0 && !p.ModeTest && !Etat.EtabEnCours.EstMultiFinessDialyse)
                {
                    // Dialysis period, not test mode, single-Finess only: every geographic
                    // establishment with a known signature must accept the typed code. Signatures
                    // equal to "NON INDIQUEE" are skipped, and the first rejection ends the
                    // import.
                    foreach (EtablissementGeo etabGeo in Etat.EtabEnCours.ListEtabGeoDialyse)
                    {
                        if (etabGeo.SignaturePmsi != "NON INDIQUEE")
                            if (!EtablissementSrv.VerifierCodeM0(txtCodeAcces.Text, etabGeo.SignaturePmsi))
                            {
                                MessageEnc.MessageError("Le code d'accès est incorrect", Message.ERREUR_CODE_ACCES_M0);
                                return;
                            }
                    }
                }

                // From this point the work is destructive: the unzip folder and the import tables
                // are emptied before new data is loaded.
                Cursor.Current = Cursors.WaitCursor;

                // Supprimer puis recréer le répertoire pour l'import
                String repFichiers = Etat.EtabEnCours.RepFichiersPMSI;
                if (Directory.Exists(repFichiers))
                {
                    try
                    {
                        // Recursive delete of the previous unzip folder; an IOException is
                        // rethrown with advice for the user and ends in the outer catch block.
                        Directory.Delete(repFichiers, true);
                    }
                    catch (IOException exc)
                    {
                        throw new Exception(exc.Message + "\nMerci de vous déconnecter, de purger les fichiers temporaires et de vous reconnecter.");
                    }
                }
                // Recreated empty; every geographic establishment unzips into this one folder, and
                // the scan below tells their files apart by Finess prefix.
                Directory.CreateDirectory(repFichiers);

                // Supprimer les TRA
                TRASrv traSrv = new TRASrv();
                // Tables are emptied once, before the loop, so each geographic establishment then
                // adds its rows to the same tables.
                traSrv.SupprimerTableTRA();

                // Supprimer les RSA et les UM
                RSASrv rsaSrv = new RSASrv();
                rsaSrv.SupprimerTableRSA();
                UMSrv umSrv = new UMSrv();
                umSrv.SupprimerTableUM();

                // Supprimer les RSS et création index
                RSSSrv rssSrv = new RSSSrv();
                rssSrv.SupprimerTableRSS();

                RSF_Srv rsfSrv = new RSF_Srv();
                rsfSrv.SupprimerTableRSF();

                // _ctrlLEG is reset so that a LEG result from an earlier import is never shown for
                // this one.
                _legSrv = new LEGSrv(p);
                _ctrlLEG = null;

                // L'utilisateur choisit cochera ou non les MCO pour l'établissement Geo
                EtablissementGeoSrv egSrv = new EtablissementGeoSrv();

                // Stocker le chemin de l'import en session et en base
                Etat.EtabEnCours.RepImportPMSI = txtEmplacementSauvegarde.Text;
                // The period is saved before any file is read, so Enter reselects it next time
                // even if the import fails later.
                Etat.EtabEnCours.PeriodeMois = p.Mois;
                Etat.EtabEnCours.PeriodeAnnee = p.Annee;
                Etat.EtabEnCours.PeriodeModeTest = p.ModeTest;
                _srvEtab.Enregistrer(Etat.EtabEnCours);

                // Overwritten for each geographic establishment by the signature returned from the
                // validation call.
                String signaturePmsi = "";

                // Pour chaque FinessGeo, il va chercher le fichier zip correspond
                foreach (EtablissementGeo etabGeo in Etat.EtabEnCours.ListEtabGeoDialyse)
                {
                    //Identification du fichier E-pmsi
                    signaturePmsi = _srvImporter.RecupereFichierValiderEPmsi(etabGeo.FinessGeo, ref p, etabGeo.SignaturePmsi, etabGeo.NomArchivePMSI, txtEmplacementSauvegarde.Text, "");


                    //récupération du fichier mco___xxxxxxxxxxxxxxxxxxxxxxx_yyyymm.zip
                    QuateviaZipNetLib zip = new QuateviaZipNetLib();
                    // Each signature has two archives, the base zip and its _att zip, and both are
                    // extracted into the shared folder.
                    zip.OutputFolder = repFichiers;
                    zip.ZipFileName = signaturePmsi + ".zip";
                    zip.Unzip();

                    //récupération du fichier mco___xxxxxxxxxxxxxxxxxxxxxxx_yyyymm_att.zip
                    zip = new QuateviaZipNetLib();
                    zip.OutputFolder = repFichiers;
                    zip.ZipFileName = signaturePmsi + "_att.zip";
                    zip.Unzip();

                    // Names stay empty when no file matches; File.Exists returns false for an
                    // empty path, so a missing RSS or RSA raises an AramisInfoException.
                    string nomFichierRSS = string.Empty;
                    string nomFichierLEG = string.Empty;
                    string nomFichierRSA = string.Empty;
                    string nomFichierUM = string.Empty;
                    string nomFichierRSF = string.Empty;
                    string nomFichierZIP = string.Empty;

                    // If several files match the same rule, the last one returned by GetFiles is
                    // kept.
                    foreach (String fichier in Directory.GetFiles(repFichiers))
                    {
                        FileInfo fi = new FileInfo(fichier);

                        // Only files whose name starts with this establishment's FinessGeo are
                        // considered, because all establishments share the folder.
                        if (fi.Name.StartsWith(etabGeo.FinessGeo))
                        {
                            if (fi.FullName.EndsWith("mco_rss.txt"))
                            {
                                nomFichierRSS = fi.FullName;
                            }
                            if (fi.FullName.EndsWith("mco_leg.txt"))
                            {
                                nomFichierLEG = fi.FullName;
                            }
                            // The extension comparison is exact, so ".rsa" and ".rum" must be
                            // lower case to match.
                            if (fi.Extension == ".rsa")
                            {
                                nomFichierRSA = fi.FullName;
                            }
                            if (fi.Extension == ".rum")
                            {
                                nomFichierUM = fi.FullName;
                            }
                            if (fi.FullName.Contains("mco___"))
                            {
                                nomFichierZIP = fi.FullName;
                            }
                            // A name containing "rsf" is taken first; otherwise a "mco___" name is
                            // taken, and a later file in the listing can replace either.
                            if (fi.FullName.Contains("rsf"))
                            {
                                nomFichierRSF = fi.FullName;
                            }
                            else if (fi.FullName.Contains("mco___"))
                            {
                                nomFichierRSF = fi.FullName;
                            }
                        }
                    }

                    // The RSS file is required for every establishment, including dialysis-only
                    // ones that load RSF instead.
                    if (!File.Exists(nomFichierRSS))
                    {
                        throw new AramisInfoException(Message.INTROUVABLE_RSS + "\n" + nomFichierRSS);
                    }

                    if (!File.Exists(nomFichierRSA))
                    {

                        throw new AramisInfoException(Message.INTROUVABLE_LEG);
                    }

                    // Première passe : Enregistrement des TRA dans un fichier zip
                    traSrv.Enregistrer(nomFichierZIP, etabGeo);

                    // Deuxième passe : Enregistrement des RSA -> UM -> C
                    rsaSrv.EnregistrerRSAetUM(nomFichierRSA, etabGeo);


                    // Dialysis-only establishments skip the NUMRSS cleanup, the RSS load and the
                    // LEG report, and load the RSF file instead.
                    if (!etabGeo.EstDialyseSansSejour)
                    {
                        // Troisième passe : Contrôler d'unicité (cf batch)
                        traSrv.SupprimerTRA_Sejour_NUMRSS(etabGeo);

                    }

                    if (etabGeo.EstDialyseSansSejour)
                    {
                        rsfSrv.Enregistrer(nomFichierRSF);
                    }
                    else
                    {
                        rssSrv.Enregistrer(nomFichierRSS, nomFichierUM, etabGeo);
                    }
                    if (!etabGeo.EstDialyseSansSejour)
                    {
                        // Cinquième passe : Rapport d'erreurs LEG
                        Dictionary<string, string> dicoTra = traSrv.RecupererNumSequentielTra(etabGeo);
                        // The TRA sequence numbers of this establishment feed its LEG report;
                        // after the loop, _ctrlLEG holds the result for the last establishment
                        // that produced one.
                        _ctrlLEG = _legSrv.GenererRapportErreurLEG_MCO(etabGeo.FinessGeo, nomFichierLEG, dicoTra);
                    }

                    // The establishment-level signature is overwritten on each pass, so it ends
                    // with the last geographic establishment's value.
                    egSrv.MAJEtablissementGeo(etabGeo);
                    Etat.EtabEnCours.SignaturePmsi = etabGeo.SignaturePmsi;
                }

                // Création index
                rssSrv.CreationIndexRSS();
                // Indexes are built once, after every establishment has been loaded.
                rsfSrv.CreationIndexRSF();

                // Sixième passe : Contrôle sur formatage des champs dans RSS
                // Keyword: IsNumeric - Date
                Dictionary<string, string> diagnosticRenduSurImport = new Dictionary<string, string>();
                // Each control is timed and its elapsed time is stored under its own key in
                // diagnosticRenduSurImport.
                Stopwatch s = new Stopwatch();
                s.Start();
                // The format-report link follows whether the control left a CSV file.
                var ctlRSS = _srvSejErrFormat.ControleSejourErreurFormatRSS();
                this.lkLabErrFmt.Visible = File.Exists(_srvSejErrFormat.CheminFichierCSV);
                s.Stop();
                diagnosticRenduSurImport.Add("Contrôle multifinesseErreurFormatSrvCtrlAll", s.Elapsed.ToString());

                s.Reset();

                s.Start();
                // The dialog is modal; the cursor is set to default while it is open and back to
                // waiting afterwards. Its result is not read, so the import always continues.
                if (_srvSejErrFormat.ListeSejFormat.Count > 0)
                {
                    msgErreurFormat m = new msgErreurFormat();
                    m.CtrlRSS = ctlRSS;
                    this.Cursor = Cursors.Default;
                    m.ShowDialog();
                    Cursor.Current = Cursors.WaitCursor;
                }

                // Septième passe : Contrôle du Doublon pour les séjours dont le motif du séjour est différents de 'Dialyse sans hospitalisation'.

                var ctlDoublon = _srvSejDoublon.ControleDoublonSejour();
                // This timing starts before the format dialog is shown and ends after the
                // duplicate control.
                s.Stop();
                diagnosticRenduSurImport.Add("Contrôle doublonErreurFormatSrvCtrlAll", s.Elapsed.ToString());

                s.Reset();
                s.Start();
                // Blocking duplicates get the detailed dialog; otherwise any duplicate gets the
                // degraded-mode dialog. Neither case stops the import.
                if (_srvSejDoublon.RecupererTousLesDoublonsBloquant().Count > 0)
                {
                    msgDoublonSejourBloquant m = new msgDoublonSejourBloquant();
                    m.CtrlRSS = ctlDoublon;
                    m.ListFichierImpact = new List<string>();
                    this.Cursor = Cursors.Default;
                    m.ShowDialog();
                    Cursor.Current = Cursors.WaitCursor;
                }
                else if (_srvSejDoublon.ListeTousSejourDoublon.Count > 0)
                {
                    msgDoublonModeDegrade m = new msgDoublonModeDegrade();
                    this.Cursor = Cursors.Default;
                    m.ShowDialog();
                    Cursor.Current = Cursors.WaitCursor;
                }

                // Stricter than in Load: the link also requires at least one blocking duplicate,
                // not just an existing CSV file.
                this.lnkRapportUnicite.Visible = _srvSejDoublon.RecupererTousLesDoublonsBloquant().Count > 0 && File.Exists(ControleDoublonSrv.CheminFichierCSV);

                // Huitième passe : Contrôle du UM pour les RSS ou les PSY sans UM [BAR.083.01 et BAR.093.01]
                s.Reset();
                s.Start();
                // Runs on the RSSSrv instance that loaded the data, and the link visibility is
                // taken from that instance's CSV path.
                var ctlUmNull = rssSrv.ControleUmNull();
                this.lnkRapportUm.Visible = File.Exists(rssSrv.CheminFichierCSV_UM_NULL);
                s.Stop();
                diagnosticRenduSurImport.Add("Contrôle multifinessUmNullSrvCtrlAll", s.Elapsed.ToString());

                s.Reset();
                s.Start();
                // Opens only when stays without UM were found; the import continues after it
                // closes.
                if (rssSrv.ListeSejUmNull.Count > 0)
                {
                    msgUm m = new msgUm();
                    m.CtrlRSS = ctlUmNull;
                    m.ListFichierImpact = new List<string>();
                    this.Cursor = Cursors.Default;
                    m.ShowDialog();
                    Cursor.Current = Cursors.WaitCursor;
                }

                // Initialisation de la variable d'importation [0:Requete; 1:TRA; 2:SA+CPAARHA]
                Etat.EtabEnCours.IdentSej = TypeIdentSejour.INCONNU;
                // Saving here makes the INCONNU identification state persist before the step
                // status changes.
                _srvEtab.Enregistrer(Etat.EtabEnCours);

                // Supprimer le répertoire de décompression
                FichierEntreeMCOSrv.SupprimerDonneesFichierEntree(EnumEtape.B_IMPORT);

                // Prendre en compte les UM qui sont exclus de sous-partie
                SaSrv saSrv = new SaSrv();
                // The UM/SA table is emptied so the UM-to-sub-part correspondence has to be
                // rebuilt from the new data.
                saSrv.SupprimerTableUMSA();

                // Ok
                // Indiquer que le travail est terminé
                this.Cursor = Cursors.Default;

                // S'il y a des erreurs LEG, on demande à l'utilisateur s'il veut les consulter.
                if (_legSrv.ErreurExiste)
                {
                    // The LEG report opens only when the user answers yes.
                    if (MessageEnc.MessageAsk(Message.TITRE_MESSAGE, string.Concat(Message.IMPORT_OK, Environment.NewLine, "Voulez-vous visionner le journal des erreurs LEG ?")))
                        AfficherAnomaliesLEG();
                }
                else
                {
                    // Shown only when the LEG service reports no error.
                    MessageEnc.MessageInfo(Message.TITRE_MESSAGE, Message.IMPORT_OK);
                }

                // The step is validated only after every pass has succeeded and the final message
                // has been shown; the box colour is then recomputed from the stored step.
                GererEtapeApresControles(true);
                if (_srvEtape.RecupererEtape(EnumEtape.B_IMPORT).Valide)
                {
                    this.txtEmplacementSauvegarde.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
                }
                else
                {
                    this.txtEmplacementSauvegarde.BackColor = System.Drawing.Color.White;
                }
            }
            catch (Exception ex)
            {
                // Any failure devalidates the step, which also saves the establishment; the box
                // turns white and the error is shown.
                GererEtapeApresControles(false);
                this.txtEmplacementSauvegarde.BackColor = System.Drawing.Color.White;
                AfficherErreur(ex);
            }
            finally
            {
                // Indiquer que le travail est terminé
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Méthodes privées

        /// <summary>
        /// Shows the LEG report. A LEGSrv is rebuilt from the period currently selected to find the
        /// report file, and _ctrlLEG is passed as the dataset; it stays null until an import run by
        /// this control has produced one.
        /// </summary>
        private void AfficherAnomaliesLEG()
        {

            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // If nothing is selected, the index lookup throws and the error goes to
                // TraiterErreur.
                Periode p = (Periode)this.cbxPeriode.Items[this.cbxPeriode.SelectedIndex];
                _legSrv = new LEGSrv(p);

                // A null or missing report file leads to the information message instead of the
                // viewer.
                FileInfo fi = _legSrv.NomFichierRapport;

                // S'il y a une erreur LEG, on charge le html
                if (fi != null && fi.Exists)
                {

                    frmReportView rpt = new frmReportView();
                    rpt.ModuleRapport = frmReportView.Module.LEG;
                    rpt.Nomfichierhtml = fi;
                    rpt.DataSetXml = _ctrlLEG;
                    rpt.NomDataTable = "ERREUR_LEG";
                    rpt.TitreFenetre = Message.TITRE_ERREUR_LEG;
                    rpt.ShowDialog();
                }
                else
                {
                    MessageEnc.MessageInfo(Message.TITRE_MESSAGE, "La fiche des anomalies LEG n'est pas encore disponible.\r\nMerci de patienter ou de vérifier le paramétre IIS");
                }

            }
            catch (Exception exc)
            {
                TraiterErreur(exc);
            }
            finally
            {
                // Indiquer que le travail est terminé
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Evenements contrôles

        /// <summary>
        /// The folder dialog opens at the current path and copies the choice back on OK; the last
        /// choice is remembered in Etat.DernierCheminSelection when the text names an existing
        /// folder.
        /// </summary>
        private void btnCheminSauvegarde_Click(object sender, EventArgs e)
        {
            try
            {
                fbdSauvegarde.SelectedPath = txtEmplacementSauvegarde.Text;
                if (fbdSauvegarde.ShowDialog(this) == DialogResult.OK)
                {
                    txtEmplacementSauvegarde.Text = fbdSauvegarde.SelectedPath;
                }

                //conserver le chemin pour chaque importation
                if (Directory.Exists(txtEmplacementSauvegarde.Text))
                {
                    Etat.DernierCheminSelection = fbdSauvegarde.SelectedPath;
                }
            }
            catch (Exception exc)
            {
                AfficherErreur(exc);
            }
        }

        /// <summary>
        /// Lists the expected archive name of each geographic establishment, using the same PMSI
        /// loading as the import. With one establishment named A, the text becomes the heading, a
        /// newline and "A.zip", with the final newline trimmed.
        /// </summary>
        private void lnkVerifNomArchiv_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {

                Periode p = (Periode)this.cbxPeriode.SelectedItem;

                if (!_srvImporter.ChargerInfoPMSI(p))
                {
                    rtbInfo.Text = "Aucun établissement pour la période sélectionnée," + Environment.NewLine + "vous avez des soucis.";
                }
                else
                {

                    rtbInfo.Text = "Le nom de l'archive pour cette période est : ";
                    foreach (EtablissementGeo etab in Etat.EtabEnCours.ListEtabGeoDialyse)
                    {
                        // An empty archive name means the platform has not evaluated it yet, so
                        // the Finess is listed instead.
                        if (etab.NomArchivePMSI == "")
                        {
                            rtbInfo.Text += "\n" + etab.FinessGeo + " -> N'est pas évalué.\r\n";
                        }
                        else
                        {
                            rtbInfo.Text += "\n" + etab.NomArchivePMSI + ".zip" + "\n";
                        }

                    }
                    rtbInfo.Text = rtbInfo.Text.TrimEnd(new char[] { '\n' });
                }
            }
            catch (Exception exc)
            {
                AfficherErreur(exc);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows the access-code field only for the dialysis period outside test mode; hiding it
        /// clears the text, so an earlier code cannot be reused.
        /// </summary>
        private void cbxPeriode_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Periode p = (Periode)this.cbxPeriode.SelectedItem;

                if (p.Mois == 0 && !p.ModeTest)
                {
                    lblCodeAcces.Visible = true;
                    txtCodeAcces.Visible = true;
                }
                else
                {
                    lblCodeAcces.Visible = false;
                    txtCodeAcces.Text = "";
                    txtCodeAcces.Visible = false;
                }

                // Archive information is only shown once the import step is valid.
                // Otherwise the box keeps its previous text.
                if (_srvEtape.RecupererEtape(EnumEtape.B_IMPORT).Valide)
                {
                    // Outside test mode the text says the archive name is pending, and the Verify
                    // link is shown; test mode shows a red warning and hides the link.
                    if (!p.ModeTest)
                    {
                        rtbInfo.ForeColor = System.Drawing.Color.Black;
                        rtbInfo.Text = "Le nom de l'archive pour cette période est une pre-signature == 'encours de préparation pour import'";
                        lnkVerifNomArchiv.Visible = true;
                    }
                    else
                    {
                        rtbInfo.ForeColor = System.Drawing.Color.Red;
                        // Names the test-mode stay identifier prefix, built from TEST and
                        // RSSSrv.SIGNATURE_PMSI_DIALYSE.
                        rtbInfo.Text = "Attention, le mode test est à restreindre aux tests.\r\n" +
                                        "Seuls des identifiant de séjour commençant par TEST" + Quatevia.ENCC.Aramis.Service.RSSSrv.SIGNATURE_PMSI_DIALYSE + " seront acceptés.\r\n" +
                                        "Ces séjours seront également ignorés des statistiques et résultats.";
                        lnkVerifNomArchiv.Visible = false;
                    }
                }
            }
            catch (Exception exc)
            {
                AfficherErreur(exc);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void lkbRapport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The LEG link reopens the same report viewer that is offered after an import.
            AfficherAnomaliesLEG();
        }

        private void lnkRapportUnicite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The CSV file is opened through Process.Start, which hands it to the application
            // associated with the file type; nothing happens when the file is gone.
            if (File.Exists(ControleDoublonSrv.CheminFichierCSV))
            {
                System.Diagnostics.Process.Start(ControleDoublonSrv.CheminFichierCSV);
            }
        }

        private void lnkRapportUm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Reads the path from _srvRss, the same instance Load uses to decide whether this link
            // is visible.
            if (File.Exists(_srvRss.CheminFichierCSV_UM_NULL))
            {
                System.Diagnostics.Process.Start(_srvRss.CheminFichierCSV_UM_NULL);
            }
        }

        /// <summary>
        /// Requires the control to be hosted on an Aramis form; the link starts hidden.
        /// </summary>
        private void lnkParamEpop_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ((Aramis)this.ParentForm).OuvrirParametrage();
        }

        private void lkLabErrFmt_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (File.Exists(_srvSejErrFormat.CheminFichierCSV))
            {
                System.Diagnostics.Process.Start(_srvSejErrFormat.CheminFichierCSV);
            }
        }
        #endregion

        /// <summary>
        /// Empties only the text box; RepImportPMSI on the establishment is left unchanged, so the
        /// next Load fills the box again. The import step is devalidated and the tree menu
        /// refreshed.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                txtEmplacementSauvegarde.BackColor = System.Drawing.Color.White;
                txtEmplacementSauvegarde.Text = String.Empty;
                this.GererEtapeApresControles(false);
                TreeViewMenu.GetInstance().GererAffichageMenu();
            }
            catch (Exception exc)
            {
                AfficherErreur(exc);
            }
        }


        #region Gérer Rapport des Erreurs

        /// <summary>
        /// Activer ou desactiver l'étape en fonction de si il y a des erreurs ou pas.
        /// </summary>
        /// <param name="EtapeValide"></param>
        private void GererEtapeApresControles(bool EtapeValide)
        {
            // Always deletes the unzip data first. True validates B_IMPORT and resets the
            // stay-identification step; false devalidates B_IMPORT and saves the establishment.
            // Errors go to TraiterErreur and do not reach the caller, including the import's catch
            // block.
            try
            {

                // Supprimer le répertoire de décompression
                FichierEntreeMCOSrv.SupprimerDonneesFichierEntree(EnumEtape.B_IMPORT);

                // Validation de l'étape de l'import PMSI ; l'import a vidé l'identification des
                // séjours et la correspondance UM/SAC, ces étapes et les suivantes sont à refaire.
                if (EtapeValide)
                {
                    _srvEtape.ValiderEtape(EnumEtape.B_IMPORT);
                    _srvEtape.DevaliderEtapeImportPMSIOUArcanh(EnumEtape.D_IDENT_SEJ);
                }
                else
                {
                    _srvEtape.DevaliderEtapeImportPMSIOUArcanh(EnumEtape.B_IMPORT);
                    _srvEtab.Enregistrer(Etat.EtabEnCours);
                }

            }
            catch (Exception exc)
            {
                TraiterErreur(exc);
            }
        }

        #endregion

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Container for components created with it; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblPeriode;
        private System.Windows.Forms.ComboBox cbxPeriode;
        private System.Windows.Forms.Label lblEmplacementFichierSauvegarde;
        private System.Windows.Forms.TextBox txtEmplacementSauvegarde;
        private System.Windows.Forms.Button btnCheminSauvegarde;
        private System.Windows.Forms.Button btnImporter;
        private System.Windows.Forms.FolderBrowserDialog fbdSauvegarde;
        private System.Windows.Forms.Label lblTitre;
        private System.Windows.Forms.Label lblCodeAcces;
        private System.Windows.Forms.TextBox txtCodeAcces;
        private System.Windows.Forms.LinkLabel lkRapportLEG;
        private System.Windows.Forms.LinkLabel lnkRapportUnicite;
        private System.Windows.Forms.LinkLabel lnkParamEpop;
        private System.Windows.Forms.GroupBox gbInfoPMSI;
        private System.Windows.Forms.LinkLabel lkLabErrFmt;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.LinkLabel lnkRapportUm;
        private System.Windows.Forms.RichTextBox rtbInfo;
        private System.Windows.Forms.LinkLabel lnkVerifNomArchiv;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the container only on explicit disposal; child controls are released by the
            // base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every event. The unicity, missing-UM, format-error and
        /// parameter links start hidden; the access code is limited to 32 characters, and the
        /// period box only accepts list items.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucImportationEPmsi));
            this.lblPeriode = new System.Windows.Forms.Label();
            this.cbxPeriode = new System.Windows.Forms.ComboBox();
            this.lblEmplacementFichierSauvegarde = new System.Windows.Forms.Label();
            this.txtEmplacementSauvegarde = new System.Windows.Forms.TextBox();
            this.btnCheminSauvegarde = new System.Windows.Forms.Button();
            this.btnImporter = new System.Windows.Forms.Button();
            this.fbdSauvegarde = new System.Windows.Forms.FolderBrowserDialog();
            this.lblTitre = new System.Windows.Forms.Label();
            this.lblCodeAcces = new System.Windows.Forms.Label();
            this.txtCodeAcces = new System.Windows.Forms.TextBox();
            this.lkRapportLEG = new System.Windows.Forms.LinkLabel();
            this.lnkRapportUnicite = new System.Windows.Forms.LinkLabel();
            this.lnkParamEpop = new System.Windows.Forms.LinkLabel();
            this.gbInfoPMSI = new System.Windows.Forms.GroupBox();
            this.lnkVerifNomArchiv = new System.Windows.Forms.LinkLabel();
            this.rtbInfo = new System.Windows.Forms.RichTextBox();
            this.lkLabErrFmt = new System.Windows.Forms.LinkLabel();
            this.btnClear = new System.Windows.Forms.Button();
            this.lnkRapportUm = new System.Windows.Forms.LinkLabel();
            this.gbInfoPMSI.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPeriode
            // 
            this.lblPeriode.AutoSize = true;
            this.lblPeriode.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblPeriode.Location = new System.Drawing.Point(1, 45);
            this.lblPeriode.Name = "lblPeriode";
            this.lblPeriode.Size = new System.Drawing.Size(131, 15);
            this.lblPeriode.TabIndex = 0;
            this.lblPeriode.Text = "Période à importer :";
            // 
            // cbxPeriode
            // 
            this.cbxPeriode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPeriode.FormattingEnabled = true;
            this.cbxPeriode.Location = new System.Drawing.Point(149, 43);
            this.cbxPeriode.Name = "cbxPeriode";
            this.cbxPeriode.Size = new System.Drawing.Size(152, 21);
            this.cbxPeriode.TabIndex = 1;
            this.cbxPeriode.SelectedIndexChanged += new System.EventHandler(this.cbxPeriode_SelectedIndexChanged);
            // 
            // lblEmplacementFichierSauvegarde
            // 
            this.lblEmplacementFichierSauvegarde.AutoSize = true;
            this.lblEmplacementFichierSauvegarde.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmplacementFichierSauvegarde.Location = new System.Drawing.Point(7, 302);
            this.lblEmplacementFichierSauvegarde.Name = "lblEmplacementFichierSauvegarde";
            this.lblEmplacementFichierSauvegarde.Size = new System.Drawing.Size(572, 15);
            this.lblEmplacementFichierSauvegarde.TabIndex = 2;
            this.lblEmplacementFichierSauvegarde.Text = "Emplacement des archives E-PMSI à importer :";
            // 
            // txtEmplacementSauvegarde
            // 
            this.txtEmplacementSauvegarde.Location = new System.Drawing.Point(10, 321);
            this.txtEmplacementSauvegarde.Name = "txtEmplacementSauvegarde";
            this.txtEmplacementSauvegarde.Size = new System.Drawing.Size(644, 20);
            this.txtEmplacementSauvegarde.TabIndex = 3;
            // 
            // btnCheminSauvegarde
            // 
            this.btnCheminSauvegarde.Image = ((System.Drawing.Image)(resources.GetObject("btnCheminSauvegarde.Image")));
            this.btnCheminSauvegarde.Location = new System.Drawing.Point(660, 305);
            this.btnCheminSauvegarde.Name = "btnCheminSauvegarde";
            this.btnCheminSauvegarde.Size = new System.Drawing.Size(38, 36);
            this.btnCheminSauvegarde.TabIndex = 4;
            this.btnCheminSauvegarde.UseVisualStyleBackColor = true;
            this.btnCheminSauvegarde.Click += new System.EventHandler(this.btnCheminSauvegarde_Click);
            // 
            // btnImporter
            // 
            this.btnImporter.Location = new System.Drawing.Point(659, 343);
            this.btnImporter.Name = "btnImporter";
            this.btnImporter.Size = new System.Drawing.Size(81, 23);
            this.btnImporter.TabIndex = 5;
            this.btnImporter.Text = "Importer";
            this.btnImporter.UseVisualStyleBackColor = true;
            this.btnImporter.Click += new System.EventHandler(this.btnImporter_Click);
            // 
            // lblTitre
            // 
            this.lblTitre.AutoSize = true;
            this.lblTitre.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitre.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTitre.Location = new System.Drawing.Point(0, 0);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(217, 20);
            this.lblTitre.TabIndex = 49;
            this.lblTitre.Text = "Importation de fichiers E-PMSI";
            // 
            // lblCodeAcces
            // 
            this.lblCodeAcces.AutoSize = true;
            this.lblCodeAcces.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodeAcces.Location = new System.Drawing.Point(330, 44);
            this.lblCodeAcces.Name = "lblCodeAcces";
            this.lblCodeAcces.Size = new System.Drawing.Size(87, 15);
            this.lblCodeAcces.TabIndex = 50;
            this.lblCodeAcces.Text = "Code d'accès :";
            // 
            // txtCodeAcces
            // 
            this.txtCodeAcces.Location = new System.Drawing.Point(419, 43);
            this.txtCodeAcces.MaxLength = 32;
            this.txtCodeAcces.Name = "txtCodeAcces";
            this.txtCodeAcces.Size = new System.Drawing.Size(235, 20);
            this.txtCodeAcces.TabIndex = 51;
            // 
            // lkRapportLEG
            // 
            this.lkRapportLEG.ActiveLinkColor = System.Drawing.Color.Blue;
            this.lkRapportLEG.AutoSize = true;
            this.lkRapportLEG.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lkRapportLEG.LinkColor = System.Drawing.Color.Blue;
            this.lkRapportLEG.Location = new System.Drawing.Point(7, 344);
            this.lkRapportLEG.Name = "lkRapportLEG";
            this.lkRapportLEG.Size = new System.Drawing.Size(299, 15);
            this.lkRapportLEG.TabIndex = 52;
            this.lkRapportLEG.TabStop = true;
            this.lkRapportLEG.Text = "Consulter le journal des erreurs LEG";
            this.lkRapportLEG.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkbRapport_LinkClicked);
            // 
            // lnkRapportUnicite
            // 
            this.lnkRapportUnicite.ActiveLinkColor = System.Drawing.Color.Blue;
            this.lnkRapportUnicite.AutoSize = true;
            this.lnkRapportUnicite.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lnkRapportUnicite.LinkColor = System.Drawing.Color.Blue;
            this.lnkRapportUnicite.Location = new System.Drawing.Point(8, 363);
            this.lnkRapportUnicite.Name = "lnkRapportUnicite";
            this.lnkRapportUnicite.Size = new System.Drawing.Size(232, 15);
            this.lnkRapportUnicite.TabIndex = 53;
            this.lnkRapportUnicite.TabStop = true;
            this.lnkRapportUnicite.Text = "Consulter le rapport d'unicité des séjours";
            this.lnkRapportUnicite.Visible = false;
            this.lnkRapportUnicite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRapportUnicite_LinkClicked);
            // 
            // lnkParamEpop
            // 
            this.lnkParamEpop.AutoSize = true;
            this.lnkParamEpop.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lnkParamEpop.Location = new System.Drawing.Point(7, 433);
            this.lnkParamEpop.Name = "lnkParamEpop";
            this.lnkParamEpop.Size = new System.Drawing.Size(242, 15);
            this.lnkParamEpop.TabIndex = 55;
            this.lnkParamEpop.TabStop = true;
            this.lnkParamEpop.Text = "Paramétrer l'environnement PMSI";
            this.lnkParamEpop.Visible = false;
            this.lnkParamEpop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkParamEpop_LinkClicked);
            // 
            // gbInfoPMSI
            // 
            this.gbInfoPMSI.Controls.Add(this.lnkVerifNomArchiv);
            this.gbInfoPMSI.Controls.Add(this.rtbInfo);
            this.gbInfoPMSI.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gbInfoPMSI.Location = new System.Drawing.Point(3, 103);
            this.gbInfoPMSI.Name = "gbInfoPMSI";
            this.gbInfoPMSI.Size = new System.Drawing.Size(735, 154);
            this.gbInfoPMSI.TabIndex = 58;
            this.gbInfoPMSI.TabStop = false;
            this.gbInfoPMSI.Text = "Informations PMSI";
            // 
            // lnkVerifNomArchiv
            // 
            this.lnkVerifNomArchiv.AutoSize = true;
            this.lnkVerifNomArchiv.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lnkVerifNomArchiv.Location = new System.Drawing.Point(363, 20);
            this.lnkVerifNomArchiv.Name = "lnkVerifNomArchiv";
            this.lnkVerifNomArchiv.Size = new System.Drawing.Size(63, 15);
            this.lnkVerifNomArchiv.TabIndex = 62;
            this.lnkVerifNomArchiv.TabStop = true;
            this.lnkVerifNomArchiv.Text = "Vérifier";
            this.lnkVerifNomArchiv.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkVerifNomArchiv_LinkClicked);
            // 
            // rtbInfo
            // 
            this.rtbInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbInfo.Location = new System.Drawing.Point(15, 20);
            this.rtbInfo.Name = "rtbInfo";
            this.rtbInfo.ReadOnly = true;
            this.rtbInfo.Size = new System.Drawing.Size(714, 128);
            this.rtbInfo.TabIndex = 62;
            this.rtbInfo.Text = "Sélectionnez la période et l'emplacement des archives à importer.";
            // 
            // lkLabErrFmt
            // 
            this.lkLabErrFmt.ActiveLinkColor = System.Drawing.Color.Blue;
            this.lkLabErrFmt.AutoSize = true;
            this.lkLabErrFmt.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lkLabErrFmt.LinkColor = System.Drawing.Color.Blue;
            this.lkLabErrFmt.Location = new System.Drawing.Point(8, 378);
            this.lkLabErrFmt.Name = "lkLabErrFmt";
            this.lkLabErrFmt.Size = new System.Drawing.Size(207, 15);
            this.lkLabErrFmt.TabIndex = 59;
            this.lkLabErrFmt.TabStop = true;
            this.lkLabErrFmt.Text = "Consulter le rapport des erreurs de format";
            this.lkLabErrFmt.Visible = false;
            this.lkLabErrFmt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkLabErrFmt_LinkClicked);
            // 
            // btnClear
            // 
            this.btnClear.Image = ((System.Drawing.Image)(resources.GetObject("btnClear.Image")));
            this.btnClear.Location = new System.Drawing.Point(701, 305);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(38, 36);
            this.btnClear.TabIndex = 60;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // lnkRapportUm
            // 
            this.lnkRapportUm.ActiveLinkColor = System.Drawing.Color.Blue;
            this.lnkRapportUm.AutoSize = true;
            this.lnkRapportUm.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lnkRapportUm.LinkColor = System.Drawing.Color.Blue;
            this.lnkRapportUm.Location = new System.Drawing.Point(8, 394);
            this.lnkRapportUm.Name = "lnkRapportUm";
            this.lnkRapportUm.Size = new System.Drawing.Size(239, 15);
            this.lnkRapportUm.TabIndex = 61;
            this.lnkRapportUm.TabStop = true;
            this.lnkRapportUm.Text = "Consulter le rapport des séjours sans UM";
            this.lnkRapportUm.Visible = false;
            this.lnkRapportUm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRapportUm_LinkClicked);
            // 
            // ucImportationEPmsi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lnkRapportUm);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.lkLabErrFmt);
            this.Controls.Add(this.gbInfoPMSI);
            this.Controls.Add(this.lnkParamEpop);
            this.Controls.Add(this.lnkRapportUnicite);
            this.Controls.Add(this.lkRapportLEG);
            this.Controls.Add(this.txtCodeAcces);
            this.Controls.Add(this.lblCodeAcces);
            this.Controls.Add(this.lblTitre);
            this.Controls.Add(this.btnImporter);
            this.Controls.Add(this.btnCheminSauvegarde);
            this.Controls.Add(this.txtEmplacementSauvegarde);
            this.Controls.Add(this.lblEmplacementFichierSauvegarde);
            this.Controls.Add(this.cbxPeriode);
            this.Controls.Add(this.lblPeriode);
            this.Name = "ucImportationEPmsi";
            this.Size = new System.Drawing.Size(744, 509);
            this.Load += new System.EventHandler(this.ucImportationEPmsi_Load);
            this.Enter += new System.EventHandler(this.ucImportationEPmsi_Enter);
            this.gbInfoPMSI.ResumeLayout(false);
            this.gbInfoPMSI.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
