/*
 * A WinForms tab lets the user send the electronic PMSI output files or export them as an archive
 * to a chosen folder. On Enter it re-reads the PMSI environment, builds a new transmission
 * service, warns about blocking steps or bad imports, and lists the imported files. The Send and
 * Export buttons first run the PMSI signature check and the mandatory-file check. They then
 * generate the output files and hand them to the transmission service. The generated list is
 * cached in a field that Load and Enter reset to null, so each visit to the tab regenerates it
 * once. The click handlers use the service created on Enter, so Enter must run before either
 * button is used.
 */
using System;

using System.ComponentModel;

using System.Windows.Forms;

using System.IO;



using Quatevia.ENCC.Aramis.Service;
using Message = Quatevia.ENCC.Aramis.Service.Message;

using Quatevia.ENCC.AramisBase.SERVICE;

using Quatevia.ENCC.AramisBase.COMMON;

using Quatevia.ENCC.AramisBase.DOMAINE;

using Quatevia.ENCC.AramisBase.Common;

using Quatevia.ENCC.AramisBase.IHM;

using Quatevia.ePMSI;

using Quatevia.ePMSI.ePmsiInfo;





namespace Quatevia.ENCC.Aramis

{

    public class ucTransmissionEPop : ucBase

    {
        #region Attribut

        /// <summary>
        /// Replaced on every Enter. In test period mode it is built with the signature "TEST",
        /// otherwise with the application signature shown in edSignatureApp.
        /// </summary>
        private TransmissionBaseSrv _transSrv;
        private EtapeSrv _srvEtape;
        private ImporterSrv _srvImporter;
        /// <summary>
        /// Cache of the generated output files, shared by Send and Export. Null means not yet
        /// generated for this visit. The first click fills it, and a later click in the same visit
        /// reuses it without regenerating.
        /// </summary>
        private System.Collections.ArrayList _listeFichiersEpop;
        /// <summary>
        /// An empty value means no suffix in the title and no confirmation before sending. "prep"
        /// and "real" are the only values that let the user go on after a signature mismatch.
        /// </summary>
        private string _environnmentPMSI;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FolderBrowserDialog fbdExport;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox edSignatureEPOP;
        private System.Windows.Forms.TextBox edSignatureApp;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btExport;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btEnvoyer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.LinkLabel lnkParamEpop;
        private Quatevia.ENCC.AramisBase.IHM.ucParamEpop ucParamEpop;
        private System.Windows.Forms.GroupBox gbListeFic;
        private System.Windows.Forms.ListView lvFicTrans;
        private System.Windows.Forms.ColumnHeader colFichier;
        private System.Windows.Forms.ColumnHeader colNumLigne;
        private System.Windows.Forms.Label lblTitre;

        #endregion


        /// <summary>
        /// ctor par défaut
        /// </summary>
        public ucTransmissionEPop()
        {
            _srvEtape = new EtapeSrv();
            _srvImporter = new ImporterSrv();
            // Starts as an empty string rather than null until Load or Enter reads the configured
            // environment.
            _environnmentPMSI = "";

            InitializeComponent();
        }



        #region Evenements



        /// <summary>
        /// Chargement du UC
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TransmissionEPop_Load(object sender, EventArgs e)
        {
            try
            {
                _environnmentPMSI = new ParamSrv().ObtenirEnvironnementPMSI();
                // The cast requires the hosting form to be Aramis; any other parent throws, and
                // the catch below shows the error. The resulting signature is reused later both
                // for the transmission service and for file generation.
                edSignatureApp.Text = ((Aramis)ParentForm).CalcCtlVersion(_environnmentPMSI);

                lnkParamEpop.Text = Message.LBL_SHOW_PARAM_EPOP;
                ucParamEpop.Visible = false;

                // Clearing the cache forces the next Send or Export to regenerate the files.
                this._listeFichiersEpop = null;
            }
            catch (Exception exp)
            { this.AfficherErreur(exp); }
        }


        /// <summary>
        /// Entree dans l'onglet intitulé 'Réalisation des transmissions électroniques PMSI'
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TransmissionEPop_Enter(object sender, EventArgs e)
        {
            string messageEtapeBloquante;
            string messageEtapeBloquanteFn;
            string messageFilRss;

            // PeriodeModeTest is a nullable bool, so "== true" treats null the same as false.
            if (Etat.EtabEnCours.PeriodeModeTest == true)
            { this._transSrv = new Quatevia.ENCC.AramisBase.SERVICE.TransmissionBaseSrv("TEST"); }
            else { this._transSrv = new Quatevia.ENCC.AramisBase.SERVICE.TransmissionBaseSrv(this.edSignatureApp.Text); }


            // Re-read on each entry so the title and the later send prompt follow the current
            // setting.
            this._environnmentPMSI = new ParamSrv().ObtenirEnvironnementPMSI();
            this.lblTitre.Text = "Réalisation des transmissions électroniques PMSI" + (string.IsNullOrEmpty(this._environnmentPMSI) ? "" : " : " + this._environnmentPMSI);

            // controles avant passage d’onglet
            // -------1 : controle des étapes qui bloquantes

            messageEtapeBloquante = string.Empty;
            messageEtapeBloquanteFn = string.Empty;
            messageFilRss = string.Empty;
            lvFicTrans.Items.Clear();

            // A non-empty message means the closing step is blocking. In that case the
            // imported-file check in the else branch is skipped entirely.
            string sMessageEtapePrecedente = this._srvEtape.GererMessageEtape(EnumEtape.Cloture);
            if (sMessageEtapePrecedente != string.Empty)
            {
                messageEtapeBloquante = "[Finess géographiques] : " + sMessageEtapePrecedente;

            }
            else
            {
                messageEtapeBloquante = string.Empty;
                if ((Etat.EtabEnCours != null) && (Etat.EtabEnCours.ParticipationEnc))
                {
                    //Etape 2
                    FichierImportSrv fisrv = new FichierImportSrv();
                    foreach (FichierImport fi in fisrv.RecupererListeFichierAImporter())
                    {
                        // A file is flagged if it failed to import or has any NbErreurB errors.
                        // The header text is set to the same value each time, while file titles
                        // accumulate. For example, two bad files A and B give the header followed
                        // by A and B, each on its own lines.
                        if ((!fi.ImportOK) || (fi.NbErreurB > 0))
                        {
                            messageEtapeBloquanteFn = "Fichiers non importés ou non valides ou tous les fichiers finess non intégrés : ";
                            messageFilRss += Environment.NewLine + fi.TitreFichier + Environment.NewLine;


                        }
                    }
                }
                if (messageFilRss != string.Empty)
                    messageEtapeBloquante = messageEtapeBloquante + Environment.NewLine + messageEtapeBloquanteFn + messageFilRss;
            }

            // The message is informational only: entry is not refused, and the file list below is
            // still loaded.
            if (messageEtapeBloquante != string.Empty)
            {
                MessageEnc.MessageInfo("Transmissions électroniques PMSI", messageEtapeBloquante);
            }

            // Entering the tab invalidates any files generated during an earlier visit.
            this._listeFichiersEpop = null;

            this.ChargerListeFichier();

            return;
        }


        /// <summary>
        /// Evènement pour la transmission des fichiers électroniques
        /// </summary>
        private void btnTransmissionEPmsi_Click(object sender, EventArgs e)
        {
            try
            {
                string message = string.Empty;

                Cursor.Current = Cursors.WaitCursor;

                // In test mode sending is only simulated: a notice is shown and nothing is
                // generated or sent.
                if (Etat.EtabEnCours.PeriodeModeTest == true)
                {
                    message = Message.SIMULATION_OTD + Etat.EtabEnCours.PeriodeAnnee + Message.SIMULATION_SUITE;
                    MessageEnc.MessageInfo("Transmissions électroniques PMSI", message);
                    return;
                }

                string typePmsiEnCours = string.Empty;
                int periodePmsiEnCours = Etat.EtabEnCours.PeriodeMois;
                int anneePmsiEnCours = Etat.EtabEnCours.PeriodeAnnee;

                // The type is left empty. If PeriodeModeTest has no value, .Value throws
                // InvalidOperationException, and the catch below displays it.
                Periode periodePmsi = new Periode(typePmsiEnCours, periodePmsiEnCours, anneePmsiEnCours, Etat.EtabEnCours.PeriodeModeTest.Value);

                // Controle signature PMSI : version fichier INFO = version outil
                if (!this._srvImporter.ChargerInfoPMSI(periodePmsi))
                    throw new AramisInfoException(Message.ERROR_INFO_SRV);

                // A false result means the user was already told why (or cancelled), so the
                // handler just stops.
                if (!this.ControlerSignaturePMSI())
                    return;



                // Controles des fichiers staties MCO du rss avant génération
                if (!ControlesSiFichiersObligatoire())
                    return;

                // Generation happens once per visit. Export may already have filled the list, in
                // which case it is reused here.
                if (this._listeFichiersEpop == null)
                {
                    FichierSortieMCOSrv fiSortieMCOSrv = new FichierSortieMCOSrv();
                    _listeFichiersEpop = fiSortieMCOSrv.GenererFichiersSortie(this.edSignatureApp.Text.Trim());
                }

                // Demande confirmation pour l'envoi des RSS si PMSI n'est pas en Prod
                if ((!string.IsNullOrEmpty(this._environnmentPMSI)) &&
                    (MessageBox.Show("Voulez-vous envoyer les fichiers ?",
                                      "ENVOI PMSI " + this._environnmentPMSI.ToUpper() + " POUR LES ETAB SUPPORT",
                                      MessageBoxButtons.OKCancel) == DialogResult.Cancel))
                    return;

                // Only a true result produces the success notice; a false result ends the handler
                // silently.
                if (this._transSrv.EnvoyerEPMSI(this._listeFichiersEpop, this._environnmentPMSI.ToUpper()))
                {
                    MessageEnc.MessageInfo(Message.FINESS_IMPORT_OK,
                                          Message.TRANSMISSION_OK);
                }
            }
            catch (Exception exp) { this.AfficherErreur(exp); }
            finally
            {
                // Runs on every exit path, including the early returns, so the cursor and the
                // control's state are always restored.
                this.Cursor = Cursors.Default;
                this.Enabled = true;
                this.Focus();
                this.BringToFront();
            }
        }


        /// <summary>
        /// Création de l'archive des fichiers à envoyer dans le répertoire choisi
        /// </summary>
        private void btnExporter_Click(object sender, EventArgs e)
        {
            try
            {
                string message = string.Empty;

                // Unlike Send, Export carries on after the test-mode notice and still produces the
                // archive.
                if (Etat.EtabEnCours.PeriodeModeTest == true)
                {
                    message = Message.SIMULATION_OTD + Etat.EtabEnCours.PeriodeAnnee + Message.SIMULATION_SUITE;
                    MessageEnc.MessageInfo(Message.LABEL_MESSAGE_INFORMATION, message);
                }

                // This local dialog hides the designer field of the same name. It opens on the
                // establishment's saved folder, and the chosen folder is written back and
                // persisted by the Enregistrer call at the end of this branch.
                FolderBrowserDialog fbdExport = new FolderBrowserDialog();
                fbdExport.SelectedPath = Etat.EtabEnCours.RepSauvegarde;
                if (fbdExport.ShowDialog() == DialogResult.OK)
                {
                    Etat.EtabEnCours.RepSauvegarde = fbdExport.SelectedPath;

                    // controles
                    if (Etat.EtabEnCours.PeriodeModeTest != true)
                    {
                        if (!this.ControlerSignaturePMSI())
                            return;
                    }
                    Cursor.Current = Cursors.WaitCursor;


                    // Controles des fichiers staties MCO du rss avant génération
                    if (!ControlesSiFichiersObligatoire())
                        return;


                    if (this._listeFichiersEpop == null)
                    {
                        FichierSortieMCOSrv fiSortieMCOSrv = new FichierSortieMCOSrv();
                        _listeFichiersEpop = fiSortieMCOSrv.GenererFichiersSortie(this.edSignatureApp.Text.Trim());
                    }


                    if (this._transSrv.ExporterArchiveEpop(this._listeFichiersEpop))
                    {
                        MessageEnc.MessageInfo(Message.FINESS_IMPORT_OK, string.Format(Message.EXPORT_OK, this._transSrv.FichierExportZip.Name,
                                                               Environment.NewLine + this._transSrv.FichierExportZip.DirectoryName));
                    }

                    // Opens the archive's folder through the shell. This happens whenever the
                    // folder exists, whether or not the export reported success.
                    if (Directory.Exists(this._transSrv.FichierExportZip.DirectoryName))
                    {
                        System.Diagnostics.Process.Start(this._transSrv.FichierExportZip.DirectoryName);
                    }
                    // Enregistrement de l'établissement en cours
                    new EtablissementSrv().Enregistrer(Etat.EtabEnCours);
                }
            }
            catch (Exception exp) { this.AfficherErreur(exp); }
            finally
            {
                this.Cursor = Cursors.Default;

            }
        }


        /// <summary>
        /// Controle que la signature de PMSI actuel est identique aux fichiers INFOS dans le fichier T_ARA-[MOIS]-[ANNEE].POP
        /// </summary>
        private bool ControlerSignaturePMSI()
        {
            // Any exception in the check is handled by TraiterErreur, and the method then returns
            // false, so nothing is generated or sent.
            try
            {
                // Controles si signature PMSI identiques

                Periode periodePmsi = new Periode(string.Empty, Etat.EtabEnCours.PeriodeMois, Etat.EtabEnCours.PeriodeAnnee, (bool)Etat.EtabEnCours.PeriodeModeTest);
                // Controle signature PMSI : version fichier INFO = version outil
                if (!this._srvImporter.ChargerInfoPMSI(periodePmsi))
                    throw new AramisInfoException(Message.ERROR_INFO_SRV);

                // Set to false on the first geographic establishment whose signature differs. The
                // loop stops there, so later establishments are not checked.
                bool ok = true;
                // Controles des signatures pour tous les établissements géo
                ParamInfoPMSI prmInfoPMSI = this._srvImporter.CreerParamInfoPMSI(periodePmsi, Etat.EtabEnCours.FINESS, Etat.EtabEnCours.Statut);
                string retour = "";
                foreach (EtablissementGeo eg in Etat.EtabEnCours.ListEtabGeoDialyse)
                {
                    // On ne peut pas utiliser le fichier Info de cet établissement donc utilisation de celui du support
                    prmInfoPMSI.Periode = periodePmsi.Mois;
                    if (eg.FinessGeo == "000000000")
                        prmInfoPMSI.Periode = 6;

                    GetInfoPMSI infoPMSIGeo = this._srvImporter.ChargerInfoPMSI_Etablissement(eg.FinessGeo, prmInfoPMSI);
                    // Each geographic establishment's stored signature must match the
                    // SignatureArchive from its INFO file.
                    if (eg.SignaturePmsi != infoPMSIGeo.SignatureArchive)
                    {
                        ok = false;
                        break;
                    }
                }
                if (!ok)
                {
                    // In "prep" or "real", the user may accept the mismatch; a yes falls through
                    // to return true. In any other environment a mismatch always blocks.
                    if ((this._environnmentPMSI == "prep") || (this._environnmentPMSI == "real"))
                    {
                        retour = "Vous êtes en mode expérimentation avec PMSI envoyé sur : " + this._environnmentPMSI;
                        retour += Environment.NewLine + Environment.NewLine +
                                    "Les fichiers préparés ne sont pas compatibles avec l'outil de chargement PMSI" + Environment.NewLine + Environment.NewLine + "Voulez-vous générer les fichiers à envoyer ? ";

                        // Controle version avec message utilisateur pour confirmation d'envoi ou annulation
                        if (!MessageEnc.MessageAsk("Expérimentation ?", retour))
                            return (false);
                    }
                    else
                    {
                        retour = "Les fichiers préparés ne sont pas compatibles avec l'outil de chargement PMSI " + Environment.NewLine + Environment.NewLine + "Merci d'installer l'appli en cours pour le prochain PMSI ";
                        MessageEnc.MessageInfo("Transmissions électroniques PMSI", retour);
                        return false;
                    }
                }
            }
            catch (Exception ex) { this.TraiterErreur(ex); return false; }

            return true;
        }

        /// <summary>
        /// Signale les fichiers de consommations SAMT (externe et laboratoire) obligatoires pour les établissements participant à l'ENC
        /// </summary>
        /// <returns></returns>
        private bool ControlesSiFichiersObligatoire()
        {
            string message = string.Empty;

            try
            {
                // The check applies only to the MCO field for an establishment taking part in the
                // ENC. Otherwise the message stays empty and the method returns true.
                if ((Etat.ChampPMSI == champPMSI.MCO) && (Etat.EtabEnCours != null) && (Etat.EtabEnCours.ParticipationEnc))
                {
                    // Both notices are appended to one message when both files are mandatory, so a
                    // single dialog lists both.
                    if (new F03_ConsoSAMT_HorsLAboSrv().FichierObligatoire()) message = "- Présence du § CONSOMMATIONS SAMT lignes 'Externe' obligatoire ";
                    if (new F04_ConsoSAMT_LaboSrv().FichierObligatoire()) message += "- Présence du § CONSOMMATIONS SAMT lignes 'Laboratoire' obligatoire ";

                    if (message != string.Empty)
                        MessageEnc.MessageInfo("VERIFICATION PRESENCE FICHIERS OBLIGATOIRES", "Les fichiers suivants sont obligatoires : " + message);
                }

                // A missing mandatory file gives the notice and false, so nothing is generated or
                // sent; an exception also gives false.
                return message == string.Empty;
            }
            catch (Exception ex) { this.AfficherErreur(ex); return false; }
        }



        /// <summary>
        /// Afficher la zone de saisit paramètres de connexion EPOP 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkParamEpop_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link toggles the connection-parameter panel, and its text switches to show the
            // opposite action.
            ucParamEpop.Visible = !ucParamEpop.Visible;

            if (ucParamEpop.Visible)
                lnkParamEpop.Text = Message.LBL_RETURN_TO_TRANSMISSION;
            else
                lnkParamEpop.Text = Message.LBL_SHOW_PARAM_EPOP;
        }
        #endregion

        #region Methodes

        /// <summary>
        /// Affiche la liste des fichiers importés enregistrés dans la base
        /// </summary>
        private void ChargerListeFichier()
        {
            // Cleared again here, so this method can be called on its own without duplicating
            // rows.
            this.lvFicTrans.Items.Clear();

            FichierImportSrv fichImportSrv = new FichierImportSrv();
            System.Collections.Generic.List<FichierImport> listeFichiers = fichImportSrv.RecupererFichierImporter();

            int i = 0;

            foreach (Quatevia.ENCC.AramisBase.DOMAINE.FichierImport fi in listeFichiers)
            {
                // Only successfully imported files whose Id is greater than 1 are listed.
                if ((fi.ImportOK) && (fi.Id > 1))
                {
                    ListViewItem item = new ListViewItem(fi.TitreFichier);
                    item.SubItems.Add(fi.NbLignes.ToString());

                    // The counter increases only for listed rows, so shading alternates over the
                    // displayed rows: the 2nd, 4th, and so on are light blue.
                    i++;
                    if (i % 2 == 0)
                        item.BackColor = System.Drawing.Color.LightBlue;


                    this.lvFicTrans.Items.Add(item);
                }
            }
        }

        #endregion

        #region Composants

        /// <summary>
        /// Libération des ressources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose, then lets the base
            // class release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the button, link, Load and Enter handlers. The signature
        /// group is created hidden, so edSignatureApp is never visible even though its text is
        /// used. lblTitre's design-time text is replaced on each Enter.
        /// </summary>
        private void InitializeComponent()
        {
            this.fbdExport = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.edSignatureEPOP = new System.Windows.Forms.TextBox();
            this.edSignatureApp = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btExport = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btEnvoyer = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lnkParamEpop = new System.Windows.Forms.LinkLabel();
            this.ucParamEpop = new Quatevia.ENCC.AramisBase.IHM.ucParamEpop();
            this.gbListeFic = new System.Windows.Forms.GroupBox();
            this.lvFicTrans = new System.Windows.Forms.ListView();
            this.colFichier = new System.Windows.Forms.ColumnHeader();
            this.colNumLigne = new System.Windows.Forms.ColumnHeader();
            this.lblTitre = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbListeFic.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.edSignatureEPOP);
            this.groupBox3.Controls.Add(this.edSignatureApp);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Font = new System.Drawing.Font("Arial", 9F);
            this.groupBox3.Location = new System.Drawing.Point(12, 336);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(568, 80);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Signatures";
            this.groupBox3.Visible = false;
            // 
            // edSignatureEPOP
            // 
            this.edSignatureEPOP.Location = new System.Drawing.Point(292, 50);
            this.edSignatureEPOP.Name = "edSignatureEPOP";
            this.edSignatureEPOP.ReadOnly = true;
            this.edSignatureEPOP.Size = new System.Drawing.Size(264, 21);
            this.edSignatureEPOP.TabIndex = 5;
            // 
            // edSignatureApp
            // 
            this.edSignatureApp.Location = new System.Drawing.Point(12, 50);
            this.edSignatureApp.Name = "edSignatureApp";
            this.edSignatureApp.ReadOnly = true;
            this.edSignatureApp.Size = new System.Drawing.Size(264, 21);
            this.edSignatureApp.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label4.Location = new System.Drawing.Point(292, 20);
            this.label4.Name = "label4";
            this.label4.Padding = new System.Windows.Forms.Padding(4);
            this.label4.Size = new System.Drawing.Size(264, 24);
            this.label4.TabIndex = 3;
            this.label4.Text = "Signature e-PMSI";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label3.Location = new System.Drawing.Point(12, 20);
            this.label3.Name = "label3";
            this.label3.Padding = new System.Windows.Forms.Padding(4);
            this.label3.Size = new System.Drawing.Size(264, 24);
            this.label3.TabIndex = 2;
            this.label3.Text = "Signature application";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btExport
            // 
            this.btExport.Location = new System.Drawing.Point(390, 99);
            this.btExport.Name = "btExport";
            this.btExport.Size = new System.Drawing.Size(75, 23);
            this.btExport.TabIndex = 4;
            this.btExport.Text = "Exporter";
            this.btExport.UseVisualStyleBackColor = true;
            this.btExport.Click += new System.EventHandler(this.btnExporter_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label2.Location = new System.Drawing.Point(292, 24);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(8);
            this.label2.Size = new System.Drawing.Size(264, 72);
            this.label2.TabIndex = 3;
            this.label2.Text = "Exporter l'archive des fichiers dans un répertoire";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btEnvoyer
            // 
            this.btEnvoyer.Location = new System.Drawing.Point(93, 99);
            this.btEnvoyer.Name = "btEnvoyer";
            this.btEnvoyer.Size = new System.Drawing.Size(85, 23);
            this.btEnvoyer.TabIndex = 2;
            this.btEnvoyer.Text = "Transmettre";
            this.btEnvoyer.UseVisualStyleBackColor = true;
            this.btEnvoyer.Click += new System.EventHandler(this.btnTransmissionEPmsi_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label1.Location = new System.Drawing.Point(12, 24);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(8);
            this.label1.Size = new System.Drawing.Size(264, 72);
            this.label1.TabIndex = 1;
            this.label1.Text = "Transmettre les fichiers sur la plateforme e-PMSI";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btExport);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btEnvoyer);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 9F);
            this.groupBox1.Location = new System.Drawing.Point(12, 205);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(568, 125);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Transmission des fichiers";
            // 
            // lnkParamEpop
            // 
            this.lnkParamEpop.AutoSize = true;
            this.lnkParamEpop.Font = new System.Drawing.Font("Arial", 9F);
            this.lnkParamEpop.Location = new System.Drawing.Point(21, 440);
            this.lnkParamEpop.Name = "lnkParamEpop";
            this.lnkParamEpop.Size = new System.Drawing.Size(242, 15);
            this.lnkParamEpop.TabIndex = 48;
            this.lnkParamEpop.TabStop = true;
            this.lnkParamEpop.Text = "Paramètres de connexion e-PMSI";
            this.lnkParamEpop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkParamEpop_LinkClicked);
            // 
            // ucParamEpop
            // 
            this.ucParamEpop.Font = new System.Drawing.Font("Arial", 9F);
            this.ucParamEpop.Location = new System.Drawing.Point(14, 438);
            this.ucParamEpop.Name = "ucParamEpop";
            this.ucParamEpop.Size = new System.Drawing.Size(509, 299);
            this.ucParamEpop.TabIndex = 47;
            this.ucParamEpop.Visible = false;
            // 
            // gbListeFic
            // 
            this.gbListeFic.Controls.Add(this.lvFicTrans);
            this.gbListeFic.Font = new System.Drawing.Font("Arial", 9F);
            this.gbListeFic.Location = new System.Drawing.Point(7, 34);
            this.gbListeFic.Name = "gbListeFic";
            this.gbListeFic.Size = new System.Drawing.Size(568, 161);
            this.gbListeFic.TabIndex = 50;
            this.gbListeFic.TabStop = false;
            this.gbListeFic.Text = "Liste des fichiers à transmettre";
            // 
            // lvFicTrans
            // 
            this.lvFicTrans.AutoArrange = false;
            this.lvFicTrans.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFichier,
            this.colNumLigne});
            this.lvFicTrans.Font = new System.Drawing.Font("Arial", 9F);
            this.lvFicTrans.FullRowSelect = true;
            this.lvFicTrans.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvFicTrans.Location = new System.Drawing.Point(6, 21);
            this.lvFicTrans.Name = "lvFicTrans";
            this.lvFicTrans.Size = new System.Drawing.Size(556, 129);
            this.lvFicTrans.TabIndex = 49;
            this.lvFicTrans.UseCompatibleStateImageBehavior = false;
            this.lvFicTrans.View = System.Windows.Forms.View.Details;
            // 
            // colFichier
            // 
            this.colFichier.Text = "Fichier";
            this.colFichier.Width = 376;
            // 
            // colNumLigne
            // 
            this.colNumLigne.Text = "Nb lignes";
            this.colNumLigne.Width = 100;
            // 
            // lblTitre
            // 
            this.lblTitre.AutoSize = true;
            this.lblTitre.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitre.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTitre.Location = new System.Drawing.Point(0, 0);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(205, 20);
            this.lblTitre.TabIndex = 53;
            this.lblTitre.Text = "VERIFICATION PRESENCE FICHIERS OBLIGATOIRES";
            // 
            // ucTransmissionEPop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTitre);
            this.Controls.Add(this.gbListeFic);
            this.Controls.Add(this.lnkParamEpop);
            this.Controls.Add(this.ucParamEpop);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Name = "ucTransmissionEPop";
            this.Size = new System.Drawing.Size(591, 373);
            this.Load += new System.EventHandler(this.TransmissionEPop_Load);
            this.Enter += new System.EventHandler(this.TransmissionEPop_Enter);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.gbListeFic.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }

}
