/*
 * Presents five file-import panels for the consumption step and links each one to a service that
 * checks the chosen file. The constructor builds the services, lets the designer code create the
 * panels, then replaces the panels' designer defaults with titles, report paths, import callbacks
 * and the stored import record. When a panel triggers its import callback, the matching service
 * checks the file at the panel's path. The result goes both to the panel and to a field, and a CSV
 * report is written beside the HTML report. Entering the control checks the step state and may
 * disable the panels tied to participation.
 */
namespace Quatevia.ENCC.Aramis
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Quatevia.ENCC.Aramis.Service;
    using Quatevia.ENCC.AramisBase.COMMON;
    using Quatevia.ENCC.AramisBase.DOMAINE;
    using Quatevia.ENCC.AramisBase.IHM;
    using Quatevia.ENCC.AramisBase.SERVICE;

    /// <summary>
    /// Classe de présentation de formulaire UsrControl 
    /// associé à l'étape de Consommation des Unités Obligatoires
    /// </summary>
    public class ucConsommationUO : ucBase
    {
        #region Champs

        /// <summary>
        /// Working folder of the current establishment. Report file names are appended to it with
        /// plain concatenation, so it must end with a directory separator for the reports to be
        /// created inside that folder.
        /// </summary>
        private string _repTrav;
        /// <summary>
        /// Each dsControle field keeps the last check result of one panel and is replaced on every
        /// import of that panel. The service declared beside it produces that result and writes the
        /// matching CSV.
        /// </summary>
        private dsControle _dsControleConsoSAMT_HorsLAbo;
        private F03_ConsoSAMT_HorsLAboSrv srvConsoSAMT_HorsLAbo;
        private dsControle _dsControleConsoSAMT_Labo;
        private F04_ConsoSAMT_LaboSrv srvConsoSAMT_Labo;
        private dsControle _dsControleFic4bis;
        private F04_bisSrv srvFic4bis;
        private dsControle _dsControleConsoSiips;
        private F06_ConsoSiipsSrv srvConsoSiips;
        private dsControle _dsControleConsoSAMX_Rea;
        private F05_ConsoSAMX_ReaSrv srvConsoSAMX_Rea;

        /// <summary>
        /// Enum Etape en cours
        /// </summary>
        private EnumEtape _etapeEnCours = EnumEtape.FichierEntree;

        /// <summary>
        /// Service Etape
        /// </summary>
        private EtapeSrv _srvEtape;

        /// <summary>
        /// Service FichierImport
        /// </summary>
        private FichierImportSrv _srvfiimport;

        /// <summary>
        /// Designer container, released in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ucImportFichier ifConsoSAMT_HorsLAbo;
        private ucImportFichier ifConsoSAMT_Labo;
        private ucImportFichier ifConsoSAMX_Rea;
        private System.Windows.Forms.Label lblTitre;
        private ucImportFichier ifFic4bis;
        private ucImportFichier ifConsoSiips;

        #endregion

        #region constructeur UsrControl

        /// <summary>
        /// Constructeur d'initialisation du controle utilisateur
        /// </summary>
        public ucConsommationUO()
        {
            // Attention, les lignes suivantes ont été déplacées avant InitializeComponent()
            // car les fonctions ucConsommationUO_Load et ucConsommationUO_Enter qui y sont associées
            // utilisent ces objets qui n'étaient pas encore instanciés à ce moment là

            _repTrav = Etat.EtabEnCours.CheminFichiers;

            srvConsoSAMT_HorsLAbo = new F03_ConsoSAMT_HorsLAboSrv();
            srvConsoSAMT_Labo = new F04_ConsoSAMT_LaboSrv();
            srvFic4bis = new F04_bisSrv();
            srvConsoSiips = new F06_ConsoSiipsSrv();
            srvConsoSAMX_Rea = new F05_ConsoSAMX_ReaSrv();
            _srvEtape = new EtapeSrv();
            _srvfiimport = new FichierImportSrv();            

            // Runs after the services exist and before the panel setup below, because the panels
            // are only created here. Every property set below overrides the designer value. For
            // example, on the first panel FichierObligatoire goes from true to false, Enabled from
            // false to true and BtEnregistrerVisible from false to true.
            this.InitializeComponent();

            this.ifConsoSAMT_HorsLAbo.TitreFichier = "03 - Consommation SAM T + Hors SAM";
            this.ifConsoSAMT_HorsLAbo.TitreRapport = "FICHIER CONSOMMEES SAM T + HORS SAM";
            // The panel calls this delegate to run the check. All five panels share
            // AnnulerImportFichier as their cancel callback.
            this.ifConsoSAMT_HorsLAbo.MethodeImport = ImporterFichier3;
            this.ifConsoSAMT_HorsLAbo.MethodeAnnulerFichier = AnnulerImportFichier;       
            this.ifConsoSAMT_HorsLAbo.FichierObligatoire = false;

            this.ifConsoSAMT_HorsLAbo.NomFichierHtml = new FileInfo(_repTrav + "ARAMIS_0310_03A-ConsoMCO-0000-RAPPORT_CONTROLE.htm");
            // The CSV report sits beside the HTML report and differs only by extension, for
            // example ...RAPPORT_CONTROLE.htm becomes ...RAPPORT_CONTROLE.csv.
            this.ifConsoSAMT_HorsLAbo.NomFichierExportCSV = new FileInfo(ifConsoSAMT_HorsLAbo.NomFichierHtml.FullName.Replace(".htm", ".csv"));

            this.ifConsoSAMT_HorsLAbo.Enabled = true;
            // Each panel is bound to the import record fetched by its own id: 3 here, then 4, 11,
            // 5 and 6 below. When no record is found, the path box starts empty instead of failing
            // on a null record.
            this.ifConsoSAMT_HorsLAbo.FicImport = _srvfiimport.RecupererFichierImportParId(3);
            this.ifConsoSAMT_HorsLAbo.CheminTextBox = (ifConsoSAMT_HorsLAbo.FicImport != null) ? ifConsoSAMT_HorsLAbo.FicImport.CheminFichier : string.Empty;
            this.ifConsoSAMT_HorsLAbo.BtEnregistrerVisible = true;
            // True only when the establishment's import type equals TypeImport.Dossier. Any other
            // value sets it to false.
            this.ifConsoSAMT_HorsLAbo.GererEnRepertoire = (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier);
            //
            this.ifConsoSAMT_Labo.TitreFichier = "04 - Consommations de SAM T Labo";
            this.ifConsoSAMT_Labo.TitreRapport = "FICHIER CONSOMMATIONS SAMT Labo";
            this.ifConsoSAMT_Labo.MethodeImport = ImporterFichier4;
            this.ifConsoSAMT_Labo.MethodeAnnulerFichier = AnnulerImportFichier;
            this.ifConsoSAMT_Labo.FichierObligatoire = false;
            
            this.ifConsoSAMT_Labo.NomFichierHtml = new FileInfo(_repTrav + "ARAMIS_0310_04-ConsoSAMT_Labo-0000-RAPPORT_CONTROLE.htm");
            this.ifConsoSAMT_Labo.NomFichierExportCSV = new FileInfo(ifConsoSAMT_Labo.NomFichierHtml.FullName.Replace(".htm", ".csv"));

            this.ifConsoSAMT_Labo.Enabled = true;
            this.ifConsoSAMT_Labo.FicImport = _srvfiimport.RecupererFichierImportParId(4);
            this.ifConsoSAMT_Labo.CheminTextBox = (ifConsoSAMT_Labo.FicImport != null) ? ifConsoSAMT_Labo.FicImport.CheminFichier : string.Empty;
            this.ifConsoSAMT_Labo.BtEnregistrerVisible = true;
            this.ifConsoSAMT_Labo.GererEnRepertoire = (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier);
            //
            this.ifFic4bis.TitreFichier = "04-bis - ASN";
            this.ifFic4bis.TitreRapport = "FICHIER DES ASN";
            this.ifFic4bis.MethodeImport = ImporterFichier4bis;
            this.ifFic4bis.MethodeAnnulerFichier = AnnulerImportFichier;
            this.ifFic4bis.FichierObligatoire = false;

            this.ifFic4bis.NomFichierHtml = new FileInfo(_repTrav + "ARAMIS_0310_04bis-ActeASN-0000-RAPPORT_CONTROLE.htm");
            this.ifFic4bis.NomFichierExportCSV = new FileInfo(ifFic4bis.NomFichierHtml.FullName.Replace(".htm", ".csv"));

            this.ifFic4bis.Enabled = true;
            // Record id 11 is the one this panel reads and shows. The ids do not follow the panel
            // order, so each id must stay with its own panel.
            this.ifFic4bis.FicImport = _srvfiimport.RecupererFichierImportParId(11);
            this.ifFic4bis.CheminTextBox = (ifFic4bis.FicImport != null) ? ifFic4bis.FicImport.CheminFichier : string.Empty;
            this.ifFic4bis.BtEnregistrerVisible = true;
            this.ifFic4bis.GererEnRepertoire = (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier);
            //
            this.ifConsoSAMX_Rea.TitreFichier = "05 - Consommations de SAM X Rea";
            this.ifConsoSAMX_Rea.TitreRapport = "FICHIER CONSOMMATIONS SAMX Rea";
            this.ifConsoSAMX_Rea.MethodeImport = ImporterFichier5;
            this.ifConsoSAMX_Rea.MethodeAnnulerFichier = AnnulerImportFichier;
            this.ifConsoSAMX_Rea.FichierObligatoire = false;

            this.ifConsoSAMX_Rea.NomFichierHtml = new FileInfo(_repTrav + "ARAMIS_0310_05-ConsoSAMX_Rea-0000-RAPPORT_CONTROLE.htm");
            this.ifConsoSAMX_Rea.NomFichierExportCSV = new FileInfo(ifConsoSAMX_Rea.NomFichierHtml.FullName.Replace(".htm", ".csv"));

            this.ifConsoSAMX_Rea.Enabled = true;
            this.ifConsoSAMX_Rea.FicImport = _srvfiimport.RecupererFichierImportParId(5);
            this.ifConsoSAMX_Rea.CheminTextBox = (ifConsoSAMX_Rea.FicImport != null) ? ifConsoSAMX_Rea.FicImport.CheminFichier : string.Empty;
            this.ifConsoSAMX_Rea.BtEnregistrerVisible = true;
            this.ifConsoSAMX_Rea.GererEnRepertoire = (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier);
            //
            this.ifConsoSiips.TitreFichier = "06 - Consommations Siips";
            this.ifConsoSiips.TitreRapport = "FICHIER CONSOMMATION SIIPS";
            this.ifConsoSiips.MethodeImport = ImporterFichier6;
            this.ifConsoSiips.MethodeAnnulerFichier = AnnulerImportFichier;
            this.ifConsoSiips.FichierObligatoire = false;

            this.ifConsoSiips.NomFichierHtml = new FileInfo(_repTrav + "ARAMIS_0310_06-ConsoSiips-0000-RAPPORT_CONTROLE.htm");
            this.ifConsoSiips.NomFichierExportCSV = new FileInfo(ifConsoSiips.NomFichierHtml.FullName.Replace(".htm", ".csv"));

            this.ifConsoSiips.Enabled = true;
            this.ifConsoSiips.FicImport = _srvfiimport.RecupererFichierImportParId(6);
            this.ifConsoSiips.CheminTextBox = (ifConsoSiips.FicImport != null) ? ifConsoSiips.FicImport.CheminFichier : string.Empty;
            this.ifConsoSiips.BtEnregistrerVisible = true;
            this.ifConsoSiips.GererEnRepertoire = (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier);
        }

        #endregion

        #region methodes privées

        /// <summary>
        /// Chargement IHM
        /// </summary>
        private void ucConsommationUO_Load(object sender, EventArgs e)
        {
            // Vide
        }

        /// <summary>
        /// Entree dans IHM
        /// </summary>
        private void ucConsommationUO_Enter(object sender, EventArgs e)
        {
            string messageRetour = string.Empty;
            string messEtape = "Erreur lors de l'initialisation de l'étape de Consommation des UO.\n";

            // si l'etape de l'IHM n'est pas validée
            messageRetour = _srvEtape.GererMessageEtape(_etapeEnCours);
            // An empty return means no message is shown. Any other text is shown after the fixed
            // header, and the method still goes on to the participation check.
            if (messageRetour != string.Empty)
            {
                MessageEnc.MessageError("Attention", messEtape + messageRetour);
            }

            // When the establishment does not take part, four panels are disabled. The Siips panel
            // keeps the state set in the constructor, so with ParticipationEnc false only that
            // panel stays usable.
            if (!Etat.EtabEnCours.ParticipationEnc)
            {
                this.ifConsoSAMT_HorsLAbo.Enabled = false;
                this.ifConsoSAMT_Labo.Enabled = false;
                this.ifFic4bis.Enabled = false;
                this.ifConsoSAMX_Rea.Enabled = false;
            }

            // Calls the Load handler directly so its work is redone on each entry. As shown, that
            // handler is empty, so the call has no effect.
            this.ucConsommationUO_Load(this, new EventArgs());
        }

        /// <summary>
        /// Annule les résultats de l'import en cours
        /// </summary>
        private void AnnulerImportFichier()
        {
            try
            {
                FichierImportSrv _srvFichierImport = new FichierImportSrv();
                // A new service instance makes the check here. When it reports every import as
                // correct, the current step is marked as validated; otherwise nothing is changed.
                if (_srvFichierImport.VerifImportToutOk())
                {
                    _srvEtape.ValiderEtape(_etapeEnCours);
                }
            }
            catch (Exception ex)
            {
                // Any failure, from the check or the validation, goes to TraiterErreur instead of
                // leaving the callback.
                this.TraiterErreur(ex);
            }
        }

        /// <summary>
        /// Methode Import du fichier des consommées de SAMT 
        /// </summary>
        private void ImporterFichier3()
        {
            // If the check throws, the field, the panel result and the CSV stay as they were. If
            // only the CSV step throws, the panel already holds the new result.
            try
            {
                //Import de Fichier consommées de SAMT
                this._dsControleConsoSAMT_HorsLAbo = this.srvConsoSAMT_HorsLAbo.ControlerConsoCOMMUM(ifConsoSAMT_HorsLAbo.CheminTextBox);
                this.ifConsoSAMT_HorsLAbo.DsControle = this._dsControleConsoSAMT_HorsLAbo;

                // The CSV path is derived again from the HTML path on each import, so it follows
                // any change made to NomFichierHtml since construction.
                ifConsoSAMT_HorsLAbo.NomFichierExportCSV = new FileInfo(ifConsoSAMT_HorsLAbo.NomFichierHtml.FullName.Replace(".htm", ".csv"));
                this.srvConsoSAMT_HorsLAbo.GenererCSVStandard(_dsControleConsoSAMT_HorsLAbo, ifConsoSAMT_HorsLAbo.NomFichierExportCSV.FullName);
            }
            catch (Exception e)
            {
                TraiterErreur(e);
            }
        }
        /// <summary>
        /// Methode Import du fichier des consommées de SAMT Labo
        /// </summary>
        private void ImporterFichier4()
        {
            // Same sequence as ImporterFichier3: the laboratory service checks the path shown in
            // its panel, the panel gets the result, then the CSV is written.
            try
            {
                //Import de Fichier consommées de SAMT Labo
                this._dsControleConsoSAMT_Labo = this.srvConsoSAMT_Labo.ControleConsoSAMTLabo(ifConsoSAMT_Labo.CheminTextBox);
                this.ifConsoSAMT_Labo.DsControle = this._dsControleConsoSAMT_Labo;

                // The result is given to the panel before the CSV is written, so the panel shows
                // it even when the export fails.
                ifConsoSAMT_Labo.NomFichierExportCSV = new FileInfo(ifConsoSAMT_Labo.NomFichierHtml.FullName.Replace(".htm", ".csv"));
                this.srvConsoSAMT_Labo.GenererCSVStandard(_dsControleConsoSAMT_Labo, ifConsoSAMT_Labo.NomFichierExportCSV.FullName);
            }
            catch (Exception e)
            {
                TraiterErreur(e);
            }
        }
        /// <summary>
        /// Methode Import du fichier des ASN
        /// </summary>
        private void ImporterFichier4bis()
        {
            // Same sequence for the ASN panel. A failure in the check leaves the previous result
            // on the panel and in the field.
            try
            {
                //Import du Fichier des ASN
                this._dsControleFic4bis = this.srvFic4bis.ControlerActesASN(ifFic4bis.CheminTextBox);
                this.ifFic4bis.DsControle = this._dsControleFic4bis;

                ifFic4bis.NomFichierExportCSV = new FileInfo(ifFic4bis.NomFichierHtml.FullName.Replace(".htm", ".csv"));
                this.srvFic4bis.GenererCSVStandard(_dsControleFic4bis, ifFic4bis.NomFichierExportCSV.FullName);
            }
            catch (Exception ex)
            {
                this.TraiterErreur(ex);
            }
        }
        /// <summary>
        /// Methode Import du fichier des consommées de Siips 
        /// </summary>
        private void ImporterFichier6()
        {
            // Same sequence for the Siips panel, which stays enabled whatever the participation
            // state.
            try
            {
                //Import de Fichier consommées de Siips
                this._dsControleConsoSiips = this.srvConsoSiips.ControleConsoSiips(ifConsoSiips.CheminTextBox);
                this.ifConsoSiips.DsControle = this._dsControleConsoSiips;

                ifConsoSiips.NomFichierExportCSV = new FileInfo(ifConsoSiips.NomFichierHtml.FullName.Replace(".htm", ".csv"));
                this.srvConsoSiips.GenererCSVStandard(_dsControleConsoSiips, ifConsoSiips.NomFichierExportCSV.FullName);
            }
            catch (Exception e)
            {
                TraiterErreur(e);
            }
        }

        /// <summary>
        /// Methode Import du fichier des consommées de SAM X Rea
        /// </summary>
        private void ImporterFichier5()
        {
            // Same sequence for the SAM X Rea panel. A failure is passed to TraiterErreur and is
            // not raised to the panel.
            try
            {
                //Import de Fichier consommées de SAM X Rea
                this._dsControleConsoSAMX_Rea = this.srvConsoSAMX_Rea.ControlerConsoSAMXRea(ifConsoSAMX_Rea.CheminTextBox);
                this.ifConsoSAMX_Rea.DsControle = this._dsControleConsoSAMX_Rea;

                ifConsoSAMX_Rea.NomFichierExportCSV = new FileInfo(ifConsoSAMX_Rea.NomFichierHtml.FullName.Replace(".htm", ".csv"));
                this.srvConsoSAMX_Rea.GenererCSVStandard(_dsControleConsoSAMX_Rea, ifConsoSAMX_Rea.NomFichierExportCSV.FullName);
            }
            catch (Exception e)
            {
                TraiterErreur(e);
            }
        }
        #endregion UsrControl

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only when Dispose is called explicitly; the container is released
            // in that case only. The base class receives the call in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the six child controls and sets their designer defaults, most of which the
        /// constructor overwrites right after. The panels are stacked under the title at vertical
        /// positions 35, 133, 225, 327 and 425. SuspendLayout, then ResumeLayout(false) followed by
        /// PerformLayout, apply the layout once after all settings.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucConsommationUO));
            this.ifConsoSAMT_HorsLAbo = new ucImportFichier();
            this.ifConsoSAMT_Labo = new ucImportFichier();
            this.ifConsoSAMX_Rea = new ucImportFichier();
            this.lblTitre = new System.Windows.Forms.Label();
            this.ifFic4bis = new ucImportFichier();
            this.ifConsoSiips = new ucImportFichier();
            this.SuspendLayout();
            // 
            // ifConsoSAMT_HorsLAbo
            // 
            this.ifConsoSAMT_HorsLAbo.BtEnregistrerVisible = false;
            this.ifConsoSAMT_HorsLAbo.CheminTextBox = "";
            this.ifConsoSAMT_HorsLAbo.Enabled = false;
            this.ifConsoSAMT_HorsLAbo.EtapeEnCours = EnumEtape.FichierEntree;
            this.ifConsoSAMT_HorsLAbo.FichierObligatoire = true;
            this.ifConsoSAMT_HorsLAbo.FicImport = null;
            this.ifConsoSAMT_HorsLAbo.Location = new System.Drawing.Point(0, 35);
            this.ifConsoSAMT_HorsLAbo.MethodeAnnulerFichier = null;
            this.ifConsoSAMT_HorsLAbo.MethodeImport = null;
            this.ifConsoSAMT_HorsLAbo.Name = "ifConsoSAMT_HorsLAbo";
            this.ifConsoSAMT_HorsLAbo.NomFichierExportCSV = null;
            this.ifConsoSAMT_HorsLAbo.NomFichierHtml = null;
            this.ifConsoSAMT_HorsLAbo.Size = new System.Drawing.Size(780, 92);
            this.ifConsoSAMT_HorsLAbo.TabIndex = 0;
            this.ifConsoSAMT_HorsLAbo.TitreRapport = null;
            // 
            // ifConsoSAMT_Labo
            // 
            this.ifConsoSAMT_Labo.BtEnregistrerVisible = false;
            this.ifConsoSAMT_Labo.CheminTextBox = "";
            this.ifConsoSAMT_Labo.Enabled = false;
            this.ifConsoSAMT_Labo.EtapeEnCours = EnumEtape.FichierEntree;
            this.ifConsoSAMT_Labo.FichierObligatoire = false;
            this.ifConsoSAMT_Labo.FicImport = null;
            this.ifConsoSAMT_Labo.Location = new System.Drawing.Point(0, 133);
            this.ifConsoSAMT_Labo.MethodeAnnulerFichier = null;
            this.ifConsoSAMT_Labo.MethodeImport = null;
            this.ifConsoSAMT_Labo.Name = "ifConsoSAMT_Labo";
            this.ifConsoSAMT_Labo.NomFichierExportCSV = null;
            this.ifConsoSAMT_Labo.NomFichierHtml = null;
            this.ifConsoSAMT_Labo.Size = new System.Drawing.Size(783, 92);
            this.ifConsoSAMT_Labo.TabIndex = 1;
            this.ifConsoSAMT_Labo.TitreRapport = null;
            // 
            // ifConsoSAMX_Rea
            // 
            this.ifConsoSAMX_Rea.BtEnregistrerVisible = false;
            this.ifConsoSAMX_Rea.CheminTextBox = "";
            this.ifConsoSAMX_Rea.Enabled = false;
            this.ifConsoSAMX_Rea.EtapeEnCours = EnumEtape.FichierEntree;
            this.ifConsoSAMX_Rea.FichierObligatoire = false;
            this.ifConsoSAMX_Rea.FicImport = null;
            this.ifConsoSAMX_Rea.Location = new System.Drawing.Point(-2, 327);
            this.ifConsoSAMX_Rea.MethodeAnnulerFichier = null;
            this.ifConsoSAMX_Rea.MethodeImport = null;
            this.ifConsoSAMX_Rea.Name = "ifConsoSAMX_Rea";
            this.ifConsoSAMX_Rea.NomFichierExportCSV = null;
            this.ifConsoSAMX_Rea.NomFichierHtml = null;
            this.ifConsoSAMX_Rea.Size = new System.Drawing.Size(783, 92);
            this.ifConsoSAMX_Rea.TabIndex = 2;
            this.ifConsoSAMX_Rea.TitreRapport = null;
            // 
            // lblTitre
            // 
            this.lblTitre.AutoSize = true;
            this.lblTitre.Font = new System.Drawing.Font(this.Font.FontFamily, 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitre.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTitre.Location = new System.Drawing.Point(0, 0);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(178, 20);
            this.lblTitre.TabIndex = 54;
            this.lblTitre.Text = "Consommation des UO";
            // 
            // ifFic4bis
            // 
            this.ifFic4bis.BtEnregistrerVisible = false;
            this.ifFic4bis.CheminTextBox = "";
            this.ifFic4bis.Enabled = false;
            this.ifFic4bis.EtapeEnCours = EnumEtape.FichierEntree;
            this.ifFic4bis.FichierObligatoire = false;
            this.ifFic4bis.FicImport = null;
            this.ifFic4bis.Location = new System.Drawing.Point(0, 225);
            this.ifFic4bis.MethodeAnnulerFichier = null;
            this.ifFic4bis.MethodeImport = null;
            this.ifFic4bis.Name = "ifFic4bis";
            this.ifFic4bis.NomFichierExportCSV = null;
            this.ifFic4bis.NomFichierHtml = null;
            this.ifFic4bis.Size = new System.Drawing.Size(783, 92);
            this.ifFic4bis.TabIndex = 56;
            this.ifFic4bis.TitreRapport = null;
            // 
            // ifConsoSiips
            // 
            this.ifConsoSiips.BtEnregistrerVisible = false;
            this.ifConsoSiips.CheminTextBox = "";
            this.ifConsoSiips.EtapeEnCours = EnumEtape.FichierEntree;
            this.ifConsoSiips.FichierObligatoire = false;
            this.ifConsoSiips.FicImport = null;
            this.ifConsoSiips.Location = new System.Drawing.Point(0, 425);
            this.ifConsoSiips.MethodeAnnulerFichier = null;
            this.ifConsoSiips.MethodeImport = null;
            this.ifConsoSiips.Name = "ifConsoSiips";
            this.ifConsoSiips.NomFichierExportCSV = null;
            this.ifConsoSiips.NomFichierHtml = null;
            this.ifConsoSiips.Size = new System.Drawing.Size(767, 106);
            this.ifConsoSiips.TabIndex = 57;
            this.ifConsoSiips.TitreRapport = null;
            // 
            // ucConsommationUO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ifConsoSiips);
            this.Controls.Add(this.ifFic4bis);
            this.Controls.Add(this.lblTitre);
            this.Controls.Add(this.ifConsoSAMX_Rea);
            this.Controls.Add(this.ifConsoSAMT_Labo);
            this.Controls.Add(this.ifConsoSAMT_HorsLAbo);
            this.Name = "ucConsommationUO";
            this.Size = new System.Drawing.Size(735, 542);
            this.Load += new System.EventHandler(this.ucConsommationUO_Load);
            this.Enter += new System.EventHandler(this.ucConsommationUO_Enter);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
