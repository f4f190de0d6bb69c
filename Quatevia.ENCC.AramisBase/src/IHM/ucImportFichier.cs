/*
 * Lets the user pick a file or folder, runs the screen's control on it and shows the result, the
 * report and a cancel action. The path goes through GererImportFichier, which calls the screen's
 * MethodeImport delegate. That delegate reports back only by setting DsControle, which fills the
 * error counts and writes the XML and HTML report next to NomFichierHtml. FicImport is then reread
 * by its Id, and its setter refreshes the counts and the report link. NomFichierHtml and FicImport
 * must be set before any import or cancel, because both are read on those paths.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using Quatevia.ENCC.AramisBase.COMMON;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;

namespace Quatevia.ENCC.AramisBase.IHM
{
    /// <summary>
    /// Cadre d'import d'un fichier (ou d'un dossier) : choix du chemin, contrôle par la méthode de
    /// l'écran, comptes du contrôle, rapport et annulation.
    /// </summary>
    public partial class ucImportFichier : ucBase
    {
        #region Délégués

        /// <summary>
        /// Parameterless callbacks: the control passes nothing to the screen, and the import method
        /// reports back only through the DsControle property.
        /// </summary>
        public delegate void DelegImportFichier();
        public delegate void DelegAnnulerFichier();

        #endregion

        #region Attributs

        private string _titreRapport;
        private DelegImportFichier _methodeImport;
        private DelegAnnulerFichier _methodeAnnulerFichier;
        private bool _fichierObligatoire;
        /// <summary>
        /// Its Id is read both after a completed control and by the cancel button, so it must be
        /// non-null before either runs.
        /// </summary>
        private FichierImport _ficImport;
        private FileInfo _nomFichierHtml;
        private FileInfo _nomFichierExportCSV;
        private bool _btEnregistrerVisible;
        private bool _gererEnRepertoire;
        /// <summary>
        /// Passed as-is to AnnulerFichierImporte to tell the service which step to cancel.
        /// </summary>
        private EnumEtape _etapeEnCours;
        /// <summary>
        /// Null means no control has completed since the last import attempt or cancellation;
        /// GererImportFichier uses this to detect success.
        /// </summary>
        private dsControle _dsControle;

        #endregion

        #region Constructeur

        public ucImportFichier()
        {
            InitializeComponent();
        }

        #endregion

        #region Propriétés

        public string TitreFichier
        {
            get { return lblTitreFichier.Text; }
            set { lblTitreFichier.Text = value; }
        }

        /// <summary>
        /// Titre du rapport de contrôle (en-tête du rapport HTML et titre de sa fenêtre).
        /// </summary>
        public string TitreRapport
        {
            get { return _titreRapport; }
            set { _titreRapport = value; }
        }

        /// <summary>
        /// Méthode de l'écran qui contrôle le fichier et renseigne DsControle.
        /// </summary>
        public DelegImportFichier MethodeImport
        {
            get { return _methodeImport; }
            set { _methodeImport = value; }
        }

        /// <summary>
        /// Méthode de l'écran appelée après l'annulation du fichier.
        /// </summary>
        public DelegAnnulerFichier MethodeAnnulerFichier
        {
            get { return _methodeAnnulerFichier; }
            set { _methodeAnnulerFichier = value; }
        }

        public bool FichierObligatoire
        {
            get { return _fichierObligatoire; }
            set
            {
                _fichierObligatoire = value;
                lblObligatoire.Visible = value;
            }
        }

        /// <summary>
        /// Fichier importé enregistré (chemin, résultat et comptes du dernier contrôle).
        /// </summary>
        public FichierImport FicImport
        {
            get { return _ficImport; }
            set
            {
                _ficImport = value;
                // Both this setter and NomFichierHtml call AfficherFichier, so either can be set
                // first and the display ends up consistent.
                AfficherFichier();
            }
        }

        public FileInfo NomFichierHtml
        {
            get { return _nomFichierHtml; }
            set
            {
                _nomFichierHtml = value;
                AfficherFichier();
            }
        }

        public FileInfo NomFichierExportCSV
        {
            get { return _nomFichierExportCSV; }
            set { _nomFichierExportCSV = value; }
        }

        public string CheminTextBox
        {
            get { return txtChemin.Text; }
            set { txtChemin.Text = value; }
        }

        /// <summary>
        /// Affiche le bouton de contrôle du fichier (sinon l'écran lance GererImportFichier).
        /// </summary>
        public bool BtEnregistrerVisible
        {
            get { return _btEnregistrerVisible; }
            set
            {
                _btEnregistrerVisible = value;
                btEnregistrer.Visible = value;
            }
        }

        /// <summary>
        /// Choix d'un dossier au lieu d'un fichier.
        /// </summary>
        public bool GererEnRepertoire
        {
            get { return _gererEnRepertoire; }
            set { _gererEnRepertoire = value; }
        }

        public EnumEtape EtapeEnCours
        {
            get { return _etapeEnCours; }
            set { _etapeEnCours = value; }
        }

        /// <summary>
        /// Résultat du contrôle : met à jour les comptes d'erreurs et écrit le rapport HTML.
        /// </summary>
        public dsControle DsControle
        {
            get { return _dsControle; }
            set
            {
                // The value must be non-null and NomFichierHtml must already be set, because the
                // counts and EcrireRapportHtml dereference both.
                _dsControle = value;
                lblNbErreurB.Text = "Erreurs bloquantes : " + _dsControle.FichierEnControl.NbErreurB;
                lblNbErreurNB.Text = "Erreurs non bloquantes : " + _dsControle.FichierEnControl.NbErreurNB;
                EcrireRapportHtml();
            }
        }

        public Color LkbRapportColor
        {
            get { return lkbRapport.LinkColor; }
            set { lkbRapport.LinkColor = value; }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Contrôle le fichier choisi par la méthode de l'écran, puis affiche le résultat et met le
        /// menu à jour.
        /// </summary>
        public void GererImportFichier()
        {
            try
            {
                // An empty or missing path fails the check that matches the mode, so only the
                // message is shown and nothing else runs.
                if (_gererEnRepertoire ? !Directory.Exists(CheminTextBox) : !File.Exists(CheminTextBox))
                {
                    MessageEnc.MessageInfo(TitreFichier, _gererEnRepertoire ? "Veuillez choisir un dossier existant." : "Veuillez choisir un fichier existant.");
                    return;
                }

                // The finally block restores the default cursor even if the screen's method
                // throws.
                Cursor.Current = Cursors.WaitCursor;
                // La méthode de l'écran renseigne DsControle quand le contrôle a abouti.
                _dsControle = null;
                // A null delegate throws here, and the exception is caught below and shown to the
                // user.
                _methodeImport();

                if (_dsControle != null)
                {
                    // Le contrôle a enregistré le fichier : relecture du chemin, du résultat et des comptes.
                    FicImport = new FichierImportSrv().RecupererFichierImportParId(_ficImport.Id);
                    // The counts shown come from the control result, not the reread record: with
                    // NbErreurB = 3 the error box says "3 erreur(s) bloquante(s)", and with 0 an
                    // info box is shown.
                    if (_dsControle.FichierEnControl.NbErreurB > 0)
                    {
                        MessageEnc.MessageError(TitreFichier, "Le contrôle a relevé " + _dsControle.FichierEnControl.NbErreurB + " erreur(s) bloquante(s) : consultez le rapport.");
                    }
                    else
                    {
                        MessageEnc.MessageInfo(TitreFichier, "Le contrôle est terminé sans erreur bloquante.");
                    }
                }
                // The menu is refreshed even when the screen's method did not set DsControle, but
                // not when the path check failed.
                TreeViewMenu.GetInstance().GererAffichageMenu();
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Affiche les comptes du fichier enregistré et le lien du rapport quand il existe.
        /// </summary>
        private void AfficherFichier()
        {
            // A record with an empty CheminFichier counts as not imported, so the labels keep only
            // their prefix and the cancel button is disabled.
            bool importe = _ficImport != null && !string.IsNullOrEmpty(_ficImport.CheminFichier);

            lblNbLignes.Text = "Lignes : " + (importe ? _ficImport.NbLignes.ToString() : "");
            lblNbErreurB.Text = "Erreurs bloquantes : " + (importe ? _ficImport.NbErreurB.ToString() : "");
            lblNbErreurNB.Text = "Erreurs non bloquantes : " + (importe ? _ficImport.NbErreurNB.ToString() : "");
            btAnnuler.Enabled = importe;

            if (_nomFichierHtml != null)
            {
                // FileInfo caches its state, so without Refresh a report written after the object
                // was created would still read as missing.
                _nomFichierHtml.Refresh();
            }
            // The link needs an imported record, a report path and an existing report file.
            lkbRapport.Visible = importe && _nomFichierHtml != null && _nomFichierHtml.Exists;
            if (importe)
            {
                // Red when at least one blocking error is recorded and green otherwise; for
                // example NbErreurB = 0 gives green.
                lkbRapport.LinkColor = _ficImport.NbErreurB > 0 ? Color.Red : Color.Green;
            }
        }

        /// <summary>
        /// Ecrit le résultat du contrôle en XML à côté du rapport, puis le rapport HTML par la feuille
        /// S1_HTML.XSL du programme.
        /// </summary>
        private void EcrireRapportHtml()
        {
            // The XML sits beside the report with the same name, so a file named rapport.html gets
            // rapport.xml. CreateDirectory does nothing if the folder already exists.
            string fichierXml = Path.ChangeExtension(_nomFichierHtml.FullName, ".xml");
            Directory.CreateDirectory(_nomFichierHtml.DirectoryName);
            _dsControle.WriteXml(fichierXml);

            XslCompiledTransform xslt = new XslCompiledTransform();
            // The stylesheet is loaded from the program's start folder. If it cannot be loaded,
            // the exception goes back to whoever set DsControle.
            xslt.Load(Application.StartupPath + @"\S1_HTML.XSL");
            XsltArgumentList arguments = new XsltArgumentList();
            // A null title is passed as an empty string, under the empty namespace.
            arguments.AddParam("TitreRapport", "", _titreRapport ?? "");
            // Using the stylesheet's OutputSettings makes the writer follow the output method and
            // encoding declared by the XSL.
            using (XmlWriter ecrivain = XmlWriter.Create(_nomFichierHtml.FullName, xslt.OutputSettings))
            {
                xslt.Transform(fichierXml, arguments, ecrivain);
            }
        }

        #endregion

        #region Evènements

        private void btParcourir_Click(object sender, EventArgs e)
        {
            if (_gererEnRepertoire)
            {
                // Both branches store a folder: the folder itself in this branch, and the chosen
                // file's directory in the other.
                fbdRepertoire.SelectedPath = Etat.DernierCheminSelection;
                if (fbdRepertoire.ShowDialog() == DialogResult.OK)
                {
                    CheminTextBox = fbdRepertoire.SelectedPath;
                    Etat.DernierCheminSelection = fbdRepertoire.SelectedPath;
                }
            }
            else
            {
                ofdFichier.InitialDirectory = Etat.DernierCheminSelection;
                if (ofdFichier.ShowDialog() == DialogResult.OK)
                {
                    CheminTextBox = ofdFichier.FileName;
                    Etat.DernierCheminSelection = Path.GetDirectoryName(ofdFichier.FileName);
                }
            }
        }

        private void btEnregistrer_Click(object sender, EventArgs e)
        {
            GererImportFichier();
        }

        private void btAnnuler_Click(object sender, EventArgs e)
        {
            try
            {
                // If the user refuses, nothing changes.
                if (!MessageEnc.MessageAsk(TitreFichier, "Voulez-vous annuler l'import de ce fichier ?"))
                {
                    return;
                }
                // The service cancels first. Only after that are the local result and path cleared
                // and the record reread, so that AfficherFichier shows the state after
                // cancellation.
                FichierImportSrv srvFichierImport = new FichierImportSrv();
                srvFichierImport.AnnulerFichierImporte(_ficImport.Id, _etapeEnCours);
                _dsControle = null;
                CheminTextBox = string.Empty;
                FicImport = srvFichierImport.RecupererFichierImportParId(_ficImport.Id);

                // The screen's callback runs after the reread, so it sees the updated FicImport; a
                // null delegate throws and the exception is caught below.
                _methodeAnnulerFichier();
                TreeViewMenu.GetInstance().GererAffichageMenu();
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        private void lkbRapport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmReportView rapport = new frmReportView();
            rapport.Nomfichierhtml = _nomFichierHtml;
            rapport.NomfichierCSVPerso = _nomFichierExportCSV;
            // This may be null before any control in this session or after a cancel, and
            // frmReportView then shows only the HTML page; the grid is bound to the ERREUR table.
            rapport.DataSetXml = _dsControle;
            rapport.NomDataTable = "ERREUR";
            rapport.TitreFenetre = _titreRapport;
            rapport.ShowDialog();
        }

        #endregion
    }
}
