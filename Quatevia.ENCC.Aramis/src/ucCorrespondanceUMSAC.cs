/*
 * Lets the user link each medical unit (UM) to a cost section (SAC) for the E_UMSAC step, in one
 * of three exclusive ways: edit a grid, control a correspondence file, or control a patient
 * pathway file. The constructor wires two import controls to ImporterFichierUMSAC and
 * ImporterFichierPatient. Load reads the saved mode and shows the matching controls, or forces
 * pathway mode when stays lack a UM or a dialysis establishment has no stays; Enter reruns Load
 * each time. Every control or save ends in GererEtapeApresControles, which reads back the saved
 * mode, so the mode must be recorded before it is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Xsl;
using Quatevia.ENCC.Aramis.DOMAINE;
using Quatevia.ENCC.Aramis.Service;
using Message = Quatevia.ENCC.Aramis.Service.Message;
using Quatevia.ENCC.AramisBase.COMMON;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.IHM;
using Quatevia.ENCC.AramisBase.SERVICE;

namespace Quatevia.ENCC.Aramis
{
    /// <summary>
    /// Screen for one workflow step that links medical units (UM) to cost sections (SAC). It offers
    /// three exclusive modes: entry in the grid, a correspondence file, or a patient pathway file.
    /// </summary>
    public class ucCorrespondanceUMSAC : ucBase
    {
        /// <summary>
        /// Working folder for every report, CSV and XML path in this control; names are appended by
        /// plain string concatenation, so the folder text must already end with a separator.
        /// </summary>
        String _repTrav;
        /// <summary>
        /// Correspondence service; btnEnregistrer_Click replaces it with a fresh instance, and
        /// GererEtapeApresControles reads its Idfichier to cancel the correspondence file after a
        /// pathway success.
        /// </summary>
        private F01_CorrespondanceUMSACSrv _srvCorrespondanceumsac;
        /// <summary>
        /// Pathway service; its Idfichier names the file cancelled by GererEtapeApresControles
        /// after a grid or correspondence success.
        /// </summary>
        private F02_DSPSrv _srvParcoursPatient;
        private FichierImportSrv _srvFicImport;
        private FichierEntreeMCOSrv _srvFicEntree;
        private EtapeSrv _srvEtape;
        private EnumEtape _etapeEnCours;
        /// <summary>
        /// Line counter; set from the pathway service after a DSP control and added to once per
        /// grid row on each save click.
        /// </summary>
        private int _nbligne;
        /// <summary>
        /// Stores and returns the chosen mode; Load uses it to restore the screen and
        /// GererEtapeApresControles uses it to pick which imported file to cancel.
        /// </summary>
        private VerPMSISRV _srvverpmsi;
        private SaSrv _srvSa;
        /// <summary>
        /// Control dataset holding the last grid check; btnImprimer_Click clears its report tables
        /// and reuses it for the printed report.
        /// </summary>
        private dsControle _dsControl = new dsControle();
        private RSSSrv _srvRss;

        /// <summary>
        /// Sections offered in every combo cell of the grid; rebuilt in Load and attached to the
        /// cells in grdCorrespondanceUmSac_DataBindingComplete.
        /// </summary>
        private List<SA> _lstSAPourCorresp;
        /// <summary>
        /// The _idx fields are positions in dataGridView1.Columns, in designer order: Finess_UM 0,
        /// NumUm 1, NumeroSAC 2, NumSAC combo 3, Nom 4, Id 5, Type 6. Reordering or inserting
        /// columns in the designer requires updating these.
        /// </summary>
        private int _idxFinessUM;
        private int _idxNumUM = 1;
        private int _idxNumSA = 2;
        private int _idxListeSA = 3;
        private int _idxNomSA = 4;
        private int _idxIDSA = 5;
        private int _idxTypeSA = 6;

        /// <summary>
        /// Designer container, disposed in Dispose when not null.
        /// </summary>
        private IContainer components = null;
        private OpenFileDialog ofdUmSac;
        private ucImportFichier ifUmSac;
        private ucImportFichier ifParcoursPatient;
        private Button btnEnregistrer;
        private Button btnImprimer;
        private DataGridView dataGridView1;
        private RadioButton rdbSaisieManuel;
        private RadioButton rdbFichierCorresp;
        private RadioButton rdbFichierParcours;
        private Label lblTitre;
        private Panel panelInfoUM;
        private Label lblInfoUM;
        private Label lblInfoGen;
        private Label lblInfoGen3;
        /// <summary>
        /// NumSAC is the only column without a DataPropertyName, so its value is filled by code
        /// after binding and parsed back into Numero on save.
        /// </summary>
        private DataGridViewTextBoxColumn Finess_UM;
        private DataGridViewTextBoxColumn NumUm;
        private DataGridViewTextBoxColumn NumeroSAC;
        private DataGridViewComboBoxColumn NumSAC;
        private DataGridViewTextBoxColumn Nom;
        private DataGridViewTextBoxColumn Id;
        private DataGridViewTextBoxColumn Type;


        /// <summary>
        /// Initialisation
        /// </summary>
        public ucCorrespondanceUMSAC()
        {
            // Must run first, because every statement below sets properties on controls it
            // creates.
            InitializeComponent();

            //Initialisation du repertoire de travail et des caches
            _repTrav = Quatevia.ENCC.AramisBase.SERVICE.Etat.EtabEnCours.CheminFichiers;

            // Each service is created once per control instance; only the correspondence service
            // is replaced later.
            _srvCorrespondanceumsac = new F01_CorrespondanceUMSACSrv();
            _srvParcoursPatient = new F02_DSPSrv();
            _srvFicImport = new FichierImportSrv();
            _srvFicEntree = new FichierEntreeMCOSrv();
            _srvEtape = new EtapeSrv();
            // The step is fixed for this screen and is passed to both import controls and to every
            // step call below.
            _etapeEnCours = EnumEtape.E_UMSAC;
            _srvverpmsi = new VerPMSISRV();
            _srvSa = new SaSrv();
            _srvRss = new RSSSrv();

            //Controle des fichiers UMSAC
            this.ifUmSac.TitreFichier = "Importer votre fichier de correspondance UM / SAC :";
            // The import control calls this delegate to run the check; the method reads the chosen
            // path back from the control's CheminTextBox.
            this.ifUmSac.MethodeImport = new ucImportFichier.DelegImportFichier(ImporterFichierUMSAC);
            // Cancelling a file in either import control resets the step as a failed control.
            this.ifUmSac.MethodeAnnulerFichier = delegate() { this.GererEtapeApresControles(false); };
            this.ifUmSac.EtapeEnCours = _etapeEnCours;
            // HTML log of the correspondence check; its CSV sibling is derived from this path, and
            // ImporterFichierPatient deletes it.
            this.ifUmSac.NomFichierHtml = new FileInfo(_repTrav  + Nommage.FICHIER_UMSAC_LOG);
            this.ifUmSac.TitreRapport = Message.TITRE_ERREUR_UMSAC;
            // Only Y is overridden; both import controls move from their designer positions (686
            // and 753) to the same spot, so whichever one is visible sits right under the mode
            // options.
            this.ifUmSac.Location = new Point(this.ifUmSac.Location.X, 180);
            this.ifUmSac.BtEnregistrerVisible = true;
            // The import control is bound to the file record whose id the service holds, so it
            // shows that file's last path.
            this.ifUmSac.FicImport = this._srvFicImport.RecupererFichierImportParId(_srvCorrespondanceumsac.Idfichier);
            // Folder import mode is taken from the current establishment setting.
            this.ifUmSac.GererEnRepertoire = (Quatevia.ENCC.AramisBase.SERVICE.Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier);

            //Controle des fichiers parcours
            this.ifParcoursPatient.TitreFichier = "Importer votre fichier de PARCOURS PATIENT :";
            // For dialysis establishments without stays, the same control imports the chronic
            // kidney disease file instead.
            if (Quatevia.ENCC.AramisBase.SERVICE.Etat.EtabEnCours != null && Quatevia.ENCC.AramisBase.SERVICE.Etat.EtabEnCours.AvecEtabDialyseSansSejour)
            {
                // Only the title changes; the import method, log and report title stay those of
                // the pathway file.
                this.ifParcoursPatient.TitreFichier = "Importer votre fichier de PORTEUR DE MALADIE RENALE CHRONIQUE :";
            }
            // Wired like the correspondence control, but to the DSP check and its own log.
            this.ifParcoursPatient.MethodeImport = new ucImportFichier.DelegImportFichier(ImporterFichierPatient);
            this.ifParcoursPatient.MethodeAnnulerFichier = delegate() { this.GererEtapeApresControles(false); };
            this.ifParcoursPatient.EtapeEnCours = _etapeEnCours;
            this.ifParcoursPatient.NomFichierHtml = new FileInfo(_repTrav + Nommage.FICHIER_DSP_LOG);
            this.ifParcoursPatient.TitreRapport = Message.TITRE_ERREUR_PARCOURS;
            this.ifParcoursPatient.Location = new Point(this.ifParcoursPatient.Location.X, 180);
            this.ifParcoursPatient.BtEnregistrerVisible = true;
            // Load copies this record's CheminFichier into the text box to show the last used
            // path.
            this.ifParcoursPatient.FicImport = this._srvFicImport.RecupererFichierImportParId(_srvParcoursPatient.Idfichier);
            this.ifParcoursPatient.GererEnRepertoire = (Quatevia.ENCC.AramisBase.SERVICE.Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier);
        }


        /// <summary>
        /// Traitements au chargement de l'écran
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucCorrespondanceUMSAC_Load(object sender, EventArgs e)
        {
            // All load steps share one handler; any exception is shown and the screen stays as far
            // as it got.
            try
            {
                //Récupère les SAMT et les SAIO pour les inscrire dans les combobox de la grille
                _lstSAPourCorresp = _srvSa.RecupererSAParType(TypeSA.SAC);

                // Authorised SAMT sections are appended after the internal-movement sections, so
                // the combo lists both.
                List<SA> _lstSAIO = _srvCorrespondanceumsac.ListeSAMTAutorise();
                // Combo order is the SAC list first, then the authorised SAMT list, in the order
                // each service returns them.
                foreach (SA sa in _lstSAIO)
                {
                    _lstSAPourCorresp.Add(sa);
                }
                // The FINESS column is shown only for multi-FINESS dialysis establishments or for
                // imports by folder.
                dataGridView1.Columns[_idxFinessUM].Visible = (Etat.EtabEnCours.EstMultiFinessDialyse || (Quatevia.ENCC.AramisBase.SERVICE.Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier));

                // Stays without a UM, or a dialysis establishment without stays, cannot be linked
                // to sections by UM. Only the pathway import is offered, and the method returns
                // before the saved mode is applied.
                if ((_srvRss.ListeSejUmNull.Count > 0) || Quatevia.ENCC.AramisBase.SERVICE.Etat.EtabEnCours != null && Quatevia.ENCC.AramisBase.SERVICE.Etat.EtabEnCours.AvecEtabDialyseSansSejour)
                {
                    // Changing Checked raises the CheckedChanged handlers below, which also show
                    // and hide controls; the explicit settings that follow fix the final state
                    // whatever those handlers did.
                    rdbSaisieManuel.Checked = false;
                    rdbFichierCorresp.Checked = false;
                    rdbSaisieManuel.Enabled = false;
                    rdbFichierCorresp.Enabled = false;
                    rdbFichierParcours.Checked = true;
                    dataGridView1.Enabled = false;
                    btnEnregistrer.Enabled = false;
                    btnEnregistrer.Visible = false;
                    btnImprimer.Visible = false;
                    lblInfoGen.Visible = false;
                    lblInfoGen3.Visible = false;
                    ifUmSac.Visible = false;
                    ifParcoursPatient.Visible = true;
                    ifParcoursPatient.Enabled = true;
                    // Restores the last path of the pathway file so the user can rerun the check
                    // directly.
                    ifParcoursPatient.CheminTextBox = ifParcoursPatient.FicImport.CheminFichier;
                    rdbSaisieManuel.Visible = false;
                    rdbFichierCorresp.Visible = false;
                    rdbFichierParcours.Visible = false;
                    panelInfoUM.Visible = true;
                    return;
                }
                else
                {
                    // The panel only carries the "stays without UM" message, so it is hidden
                    // whenever normal mode choice is offered.
                    panelInfoUM.Visible = false;
                    rdbSaisieManuel.Visible = true;
                    rdbFichierCorresp.Visible = true;
                    rdbFichierParcours.Visible = true;
                    lblInfoGen.Visible = true;
                    lblInfoGen3.Visible = true;


                    // Each case sets the three Checked states first, which may raise the handlers,
                    // then sets visibility explicitly.
                    switch (_srvverpmsi.ObtenirTypeUmSac())
                    {
                        // No mode has been saved yet, so every option stays unchecked and nothing
                        // is shown until the user picks one.
                        case VerPMSISRV.TypeImportUMSAC.ValeurNull:
                            rdbSaisieManuel.Checked = false;
                            rdbFichierCorresp.Checked = false;
                            rdbFichierParcours.Checked = false;
                            dataGridView1.Visible = false;
                            btnEnregistrer.Enabled = false;
                            btnEnregistrer.Visible = false;
                            btnImprimer.Visible = false;
                            ifUmSac.Visible = false;
                            ifParcoursPatient.Visible = false;
                            break;

                        // When the button was unchecked, setting Checked raises
                        // rdbSaisieManuel_CheckedChanged, which already loads the grid and shows
                        // both buttons; ChargerGrilleUMSA then binds it again. btnImprimer
                        // visibility is set only by that handler.
                        case VerPMSISRV.TypeImportUMSAC.Manuel:
                        // Any unknown saved mode falls back to grid entry.
                        default:
                            rdbSaisieManuel.Checked = true;
                            rdbFichierCorresp.Checked = false;
                            rdbFichierParcours.Checked = false;
                            this.ChargerGrilleUMSA();
                            btnEnregistrer.Enabled = true;
                            btnEnregistrer.Visible = true;
                            ifUmSac.Visible = false;
                            ifParcoursPatient.Visible = false;
                            break;

                        // Correspondence mode shows only its import control with the last path
                        // restored; the grid and buttons are hidden.
                        case VerPMSISRV.TypeImportUMSAC.FichierCorresp:
                            rdbSaisieManuel.Checked = false;
                            rdbFichierCorresp.Checked = true;
                            rdbFichierParcours.Checked = false;
                            this.dataGridView1.Visible = false;
                            this.btnEnregistrer.Enabled = false;
                            this.btnEnregistrer.Visible = false;
                            btnImprimer.Visible = false;
                            this.ifUmSac.Visible = true;
                            this.ifUmSac.Enabled = true;
                            this.ifUmSac.CheminTextBox = ifUmSac.FicImport.CheminFichier;
                            ifParcoursPatient.Visible = false;

                            break;

                        // Here the grid is only disabled; it is hidden by
                        // rdbFichierParcours_CheckedChanged when this Checked change raises it.
                        case VerPMSISRV.TypeImportUMSAC.FichierPatient:
                            rdbSaisieManuel.Checked = false;
                            rdbFichierCorresp.Checked = false;
                            rdbFichierParcours.Checked = true;
                            this.dataGridView1.Enabled = false;
                            this.btnEnregistrer.Enabled = false;
                            this.btnEnregistrer.Visible = false;
                            btnImprimer.Visible = false;
                            this.ifParcoursPatient.Visible = true;
                            this.ifParcoursPatient.Enabled = true;
                            this.ifParcoursPatient.CheminTextBox = ifParcoursPatient.FicImport.CheminFichier;
                            this.ifUmSac.Visible = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown through the base screen's display method.
                base.AfficherErreur(ex);
            }
        }

        /// <summary>
        /// Active lors du rentrée par le menu sur la Correspondance UH/UM/UH
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucCorrespondanceUMSAC_Enter(object sender, EventArgs e)
        {
            // The title embeds the enum name, so it reads: Pré-requis avant controle du fichier
            // "E_UMSAC" : followed by two line breaks.
            String _messageEtape = String.Empty;
            String _titreEtape = "Pré-requis avant controle du fichier \"" + _etapeEnCours.ToString() + "\" :\r\n\r\n";

            // Message built by the step service for this step; an empty string means nothing to
            // report.
            _messageEtape = _srvEtape.GererMessageEtape(_etapeEnCours);

            // An empty message means the prerequisites are met, and no box is shown.
            if (_messageEtape != String.Empty)
            {
                // The message does not stop the screen; Load still runs, and ChargerGrilleUMSA
                // itself returns early when the step is not accessible.
                MessageEnc.MessageError("Contrôle des fichiers", _titreEtape + _messageEtape);
            }
            // Entering the control reruns the load logic, so the screen reflects any mode or step
            // change made elsewhere.
            ucCorrespondanceUMSAC_Load(this, new EventArgs());
        }

        /// <summary>
        /// Runs after every binding of the grid. Because the combo column is unbound, each row's
        /// cell gets the section list and, when the row has a number, a preset value in the form
        /// "Numero - Nom", for example "1234 - Bloc"; btnEnregistrer_Click splits that text back on
        /// " - ".
        /// </summary>
        private void grdCorrespondanceUmSac_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                // The list is set per cell rather than on the column, and is the list built by the
                // latest Load.
                foreach (DataGridViewRow Row in dataGridView1.Rows)
                {
                    ((DataGridViewComboBoxCell)Row.Cells[_idxListeSA]).DataSource = _lstSAPourCorresp;
                    ((DataGridViewComboBoxCell)Row.Cells[_idxListeSA]).DisplayMember = "CodeNomSA";
                    // Rows for UMs with no section keep an empty combo; on save they keep a null
                    // Numero unless the user picks one.
                    if (Row.Cells[_idxNumSA].Value != null)
                    {
                        ((DataGridViewComboBoxCell)Row.Cells[_idxListeSA]).Value = Row.Cells[_idxNumSA].Value + " - " + Row.Cells[_idxNomSA].Value;
                    }
                }
            }
            catch (Exception ex)
            {
                base.AfficherErreur(ex);
            }
        }

        /// <summary>
        /// Enregistre dans la base la correspondance UM/SAC
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnregistrer_Click(object sender, EventArgs e)
        {
            // Wait cursor for the whole check and save; the finally block restores it on every
            // path.
            base.Cursor = Cursors.WaitCursor;
            try
            {
                // Collects the bound SA of every row, including rows where no section was chosen.
                List<SA> _lstSAADD = new List<SA>();

                // Only grid entry mode saves; in the file modes this button does nothing.
                if (rdbSaisieManuel.Checked)
                {
                    foreach (DataGridViewRow Row in dataGridView1.Rows)
                    {
                        _nbligne++;
                        // DataBoundItem is the SA copy built in ChargerGrilleUMSA, so setting
                        // Numero edits that copy, which is then both checked and saved.
                        SA _entityligne = (SA)Row.DataBoundItem;
                        if (((DataGridViewComboBoxCell)Row.Cells[_idxListeSA]).Value != null)
                        {
                            String _splitsa = ((DataGridViewComboBoxCell)Row.Cells[_idxListeSA]).Value.ToString();
                            // Keeps the text before the first " - ", so "1234 - Bloc" gives "1234".
                            // This assumes Numero itself contains no " - ". Rows whose combo is
                            // empty keep the number they were bound with.
                            _entityligne.Numero = _splitsa.Substring(0, _splitsa.IndexOf(" - "));
                        }
                        _lstSAADD.Add(_entityligne);
                    }

                    // A fresh service is created so that no name or state from an earlier file
                    // control carries into this manual check.
                    _srvCorrespondanceumsac = new F01_CorrespondanceUMSACSrv();
                    _srvCorrespondanceumsac.Nomfichier = "Saisie UM";
                    this._dsControl = new dsControle();
                    // The returned dataset carries the ERREUR rows and the FichierEnControl
                    // blocking count used below.
                    _dsControl = _srvCorrespondanceumsac.ControleSaisieManuelle(_lstSAADD);

                    // Fixed report name for grid checks, separate from the import controls' log
                    // files.
                    FileInfo _nomfichierhtml = new FileInfo(_repTrav + "CORRESP_UM_SAC.HTML");
                    // The CSV path is the HTML path with the ".csv" extension, for example
                    // "C:\Trav\CORRESP_UM_SAC.HTML" becomes "C:\Trav\CORRESP_UM_SAC.csv".
                    FileInfo _nomfichiercsv = new FileInfo(Path.ChangeExtension(_nomfichierhtml.FullName, ".csv"));

                    // The CSV is written before the error test, so it exists even when the check
                    // finds nothing.
                    _srvCorrespondanceumsac.GenererCSVStandard(_dsControl, _nomfichiercsv.FullName);
                    bool _bImport = false;
                    // Any error row opens a report. Only blocking errors (NbErreurB) prevent
                    // saving; rows with only non-blocking errors still lead to import.
                    if (_dsControl.ERREUR.Rows.Count > 0)
                    {
                        if (_dsControl.FichierEnControl.NbErreurB > 0)
                        {
                            // The correspondence control's report link is recoloured, red for
                            // blocking errors and green otherwise, although that control is hidden
                            // in grid mode.
                            this.ifUmSac.LkbRapportColor = Color.Red;

                            MessageEnc.MessageInfo("Rapport d'anomalie", "Le rapport d'anomalies généré par ARAMIS " +
                                                   "vous informe de diverses erreurs (message(ŝ) en rouge ci-dessus présentant une cause probable). " +
                                "Après avoir corrigé ces erreurs, relancez un processus de controle du fichier d'import." +
                                "Une fois votre fichier à jour, passez à l'étape suivante.");
                        }
                        else
                        {
                            _bImport = true;
                            this.ifUmSac.LkbRapportColor = Color.Green;

                            MessageEnc.MessageInfo("Rapport d'anomalie",
                                                   "Votre fichier des numéros de SAC correctement formalisé." +
                                "Ce fichier peut être importé dans Aramis. Passez à l'étape suivante.");
                        }

                        // A failure while writing or showing the report is shown but does not
                        // change _bImport, so the save decision below still applies.
                        try
                        {
                            // XML is written beside the HTML, for example CORRESP_UM_SAC.xml, then
                            // turned into the HTML file with S1_HTML.XSL from the application
                            // folder.
                            string m_xmlpath = Path.ChangeExtension(_nomfichierhtml.FullName, ".xml");
                            _dsControl.WriteXml(m_xmlpath);

                            XslCompiledTransform xslt = new XslCompiledTransform();
                            xslt.Load(Application.StartupPath + @"\S1_HTML.XSL");
                            xslt.Transform(m_xmlpath, _nomfichierhtml.FullName);

                            frmReportView frm = new frmReportView();
                            frm.ModuleRapport = new frmReportView.Module();
                            frm.DataSetXml = _dsControl;
                            frm.Nomfichierhtml = _nomfichierhtml;
                            frm.NomfichierCSVPerso = _nomfichiercsv;
                            frm.NomDataTable = "Correspondance UM-SAC";
                            frm.TitreFenetre = "Sorties et Erreurs";
                            // Show is not modal, so the save below runs while the report is still
                            // open.
                            frm.Show();
                        }
                        catch (Exception ex)
                        {
                            AfficherErreur(ex);
                        }
                    }
                    else
                    {
                        // No error row at all: the entry is saved without opening a report.
                        _bImport = true;
                        MessageEnc.MessageInfo("Rapport d'anomalie",
                                               Message.UM_SAC_OK);
                    }
                    if (_bImport)
                    {
                        // Persists the UM to section links from the collected rows.
                        _srvSa.MAJUmSAC(_lstSAADD);
                        // The manual entry is recorded against the second entry of the initial
                        // import file list. It is marked imported with no path and zero lines and
                        // errors, so it counts as a successful import.
                        FichierImport _fic = _srvFicImport.ListeFichierImportInitial()[1];
                        _fic.CheminFichier = "";
                        _fic.AImporter = false;
                        _fic.ImportOK = true;
                        _fic.NbLignes = 0;
                        _fic.NbErreurB = 0; 
                        _fic.NbErreurNB = 0;
                        // Persists the updated file record.
                        _srvFicImport.EnregistrerFichierImporter(_fic);
                        // Saving the mode lets the next load reopen the screen on grid entry.
                        _srvverpmsi.EnregistrerTypeUmSac(VerPMSISRV.TypeImportUMSAC.Manuel);
                        // The mode just saved is Manuel, not FichierPatient, so
                        // GererEtapeApresControles cancels the pathway file and validates the
                        // step.
                        GererEtapeApresControles(true);
                    }
                    else
                    {
                        // Blocking errors: the step is reset and nothing is saved.
                        GererEtapeApresControles(false);
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception during check or save resets the step before the error is shown.
                this.GererEtapeApresControles(false);
                AfficherErreur(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Also raised when another handler unchecks this button by code; the else branch then
        /// disables the grid and hides both buttons.
        /// </summary>
        private void rdbSaisieManuel_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdbSaisieManuel.Checked)
                {
                    this.Cursor = Cursors.WaitCursor;
                    ChargerGrilleUMSA();
                    this.Cursor = Cursors.Default;
                    btnEnregistrer.Enabled = true;
                    btnEnregistrer.Visible = true;
                    btnImprimer.Enabled = true;
                    btnImprimer.Visible = true;
                    // Checking one mode unchecks the other two by code, because the handlers do
                    // this explicitly.
                    rdbFichierParcours.Checked = false;
                    rdbFichierCorresp.Checked = false;
                }
                else if (!rdbSaisieManuel.Checked)
                {
                    // The grid is only disabled here; the handler of the newly chosen mode hides
                    // it.
                    dataGridView1.Enabled = false;
                    btnImprimer.Visible = false;
                    btnEnregistrer.Visible = false;
                }

            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        /// <summary>
        /// Unchecking the other two buttons raises their handlers, whose else branches hide their
        /// own controls.
        /// </summary>
        private void rdbFichierCorresp_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdbFichierCorresp.Checked)
                {
                    rdbFichierParcours.Checked = false;
                    rdbSaisieManuel.Checked = false;
                    dataGridView1.Enabled = false;
                    dataGridView1.Visible = false;
                    btnEnregistrer.Visible = false;
                    btnImprimer.Visible = false;
                    ifUmSac.Visible = true;
                    ifUmSac.Enabled = true;
                    ifParcoursPatient.Visible = false;
                }
                else
                {
                    // Only the import control is hidden; the newly checked mode's handler shows
                    // its own controls.
                    ifUmSac.Visible = false;                    
                }
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }

        }

        /// <summary>
        /// Unlike the correspondence handler, the buttons are disabled rather than hidden; the
        /// manual handler's else branch hides them when it is unchecked.
        /// </summary>
        private void rdbFichierParcours_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdbFichierParcours.Checked)
                {
                    rdbFichierCorresp.Checked = false;
                    rdbSaisieManuel.Checked = false;
                    dataGridView1.Visible = false;
                    btnEnregistrer.Enabled = false;
                    btnImprimer.Enabled = false;
                    ifParcoursPatient.Visible = true;
                    ifParcoursPatient.Enabled = true;
                    ifUmSac.Visible = false;
                }
               else
                {
                    // Only the pathway import control is hidden on uncheck.
                    ifParcoursPatient.Visible = false;
                }
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        /// <summary>
        /// Builds one grid row per FINESS and UM pair found in stays, copying the linked section
        /// when there is one, then binds the list, which raises
        /// grdCorrespondanceUmSac_DataBindingComplete to fill the combos.
        /// </summary>
        private void ChargerGrilleUMSA()
        {
            try
            {
                // If the step is not accessible the grid is left unchanged.
                if (!_srvEtape.RecupererEtape(_etapeEnCours).Accessible)
                {
                    return;
                }

                // FINESS and UM pairs found in the stays; an empty list yields an empty grid.
                List<RSS_UM> _lstFinessgeoum = _srvRss.RecupererFinessGeo_UM_String();
                List<SA> _lstUMSAsa = new List<SA>();
                foreach (RSS_UM finessgeoum in _lstFinessgeoum)
                {
                    SA _umsac = new SA();
                    // A UM with no linked section still gets a row, with only FINESS and UM
                    // filled, so the user can assign one.
                    _umsac = _srvSa.RecupererSAParUM(finessgeoum.FinessGeo, finessgeoum.UM, true);

                    //SA non trouvé pour l'UM
                    if (_umsac == null)
                    {
                        SA _sajout = new SA();
                        _sajout.Finess_UM = finessgeoum.FinessGeo;
                        _sajout.NumUm = finessgeoum.UM;
                        _lstUMSAsa.Add(_sajout);
                    }
                    else
                    {
                        // A new SA is built rather than the found one bound, so edits in the grid
                        // change only this copy until saved.
                        SA _sajout = new SA();
                        _sajout.Numero = _umsac.Numero;
                        _sajout.Nom = _umsac.Nom;
                        _sajout.Id = _umsac.Id;
                        _sajout.Type = _umsac.Type;
                        _sajout.Finess_UM = finessgeoum.FinessGeo;
                        _sajout.NumUm = finessgeoum.UM;
                        _lstUMSAsa.Add(_sajout);
                    }
                }
                // Columns come only from the designer; without this, bound properties would add
                // extra columns and break the fixed indices.
                dataGridView1.AutoGenerateColumns = false;
                // Assigning the data source raises DataBindingComplete, which attaches the section
                // list to each combo cell.
                dataGridView1.DataSource = _lstUMSAsa;
                dataGridView1.Visible = true;
                dataGridView1.Enabled = true;
            }
            catch (Exception ex)
            {
                // Errors go back to the caller, whose own catch displays them.
                throw ex;
            }
        }

        #region Import Fichier
        /// <summary>
        /// Controle de conformité pour le fichier Parcours Patient
        /// </summary>
        private void ImporterFichierPatient()
        {
            // Invoked by the pathway import control; the wait cursor is restored in finally on
            // every path.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Pathway control is refused while stays are identified by stay number. The
                // message asks for the unique identifier so the DSP file is controlled only once.
                if (Etat.EtabEnCours.IdentSej == TypeIdentSejour.NumSejourPMSI)
                {
                    MessageEnc.MessageError("Choix du type d'identifiant de séjour", "Afin que ne soit opéré que UN seul contrôle du fichier DSP, veuillez choisir le type de numéro de séjour \"IDENTIFIANT_UNIQUE\" dans votre paramétrage ARAMIS");
                    return;
                }
                // The name is set on the service before the check, then the same path is checked;
                // the result dataset is stored on the import control for its report.
                _srvParcoursPatient.Nomfichier = ifParcoursPatient.CheminTextBox;
                ifParcoursPatient.DsControle = _srvParcoursPatient.ControlerDSP(ifParcoursPatient.CheminTextBox);
                // Line count of the checked DSP file, copied from the service.
                _nbligne = _srvParcoursPatient.NbLigne;
                // Recorded before GererEtapeApresControles for the same reason, so the
                // correspondence file is the one cancelled on success.
                _srvverpmsi.EnregistrerTypeUmSac(VerPMSISRV.TypeImportUMSAC.FichierPatient);

                // The CSV sits beside the pathway log, with the log's path and the extension .csv.
                string m_exportpath = Path.ChangeExtension(ifParcoursPatient.NomFichierHtml.FullName, ".csv");

                _srvParcoursPatient.GenererCSVStandard(ifParcoursPatient.DsControle, m_exportpath);

                // The import control is given the CSV path so it can offer the export.
                ifParcoursPatient.NomFichierExportCSV = new FileInfo(m_exportpath);


                // Blocking errors reset the step; a file with only non-blocking errors still
                // validates it.
                if (ifParcoursPatient.DsControle.FichierEnControl.NbErreurB > 0)
                {
                    GererEtapeApresControles(false);
                }
                else
                {
                    GererEtapeApresControles(true);
                }

                // Removes the correspondence report so that only the report of the mode just
                // controlled remains on disk.
                if (ifUmSac.NomFichierHtml.Exists)
                {
                    ifUmSac.NomFichierHtml.Delete();
                }
                // Returning inside try still runs the finally block that restores the cursor.
                return;
            }
            catch (Exception ex)
            {
                // Any exception resets the step before the error is handled.
                this.GererEtapeApresControles(false);
                TraiterErreur(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Controle de conformité pour le fichier UMSAC
        /// </summary>
        private void ImporterFichierUMSAC()
        {
            // Invoked by the correspondence import control; same flow as ImporterFichierPatient
            // with the correspondence service and logs.
            base.Cursor = Cursors.WaitCursor;
            try
            {
                // The mode is recorded before the control runs. GererEtapeApresControles reads it
                // back to decide which of the two imported files to cancel.
                _srvverpmsi.EnregistrerTypeUmSac(VerPMSISRV.TypeImportUMSAC.FichierCorresp);
                // File id set to 1 before the check; GererEtapeApresControles uses this id when a
                // later pathway success cancels the correspondence file.
                _srvCorrespondanceumsac.Idfichier = 1;
                _srvCorrespondanceumsac.Nomfichier = ifUmSac.CheminTextBox;
                // The result dataset is kept on the import control, which uses it for its report.
                ifUmSac.DsControle = _srvCorrespondanceumsac.ControleUMSAC(ifUmSac.CheminTextBox);

                string m_exportpath = Path.ChangeExtension(ifUmSac.NomFichierHtml.FullName, ".csv");

                _srvCorrespondanceumsac.GenererCSVStandard(ifUmSac.DsControle, m_exportpath);

                // The import control is given the CSV path so it can offer the export.
                ifUmSac.NomFichierExportCSV = new FileInfo(m_exportpath);


                // Blocking errors reset the step; a file with only non-blocking errors still
                // validates it.
                if (ifUmSac.DsControle.FichierEnControl.NbErreurB > 0)
                {
                    GererEtapeApresControles(false);
                }
                else
                {
                    GererEtapeApresControles(true);
                }

                // Removes the pathway report so that only the report of the mode just controlled
                // remains on disk.
                if (ifParcoursPatient.NomFichierHtml.Exists)
                {
                    ifParcoursPatient.NomFichierHtml.Delete();
                }
                return;
            }
            catch (Exception ex)
            {
                this.GererEtapeApresControles(false);
                TraiterErreur(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Permet de purger les tables d'entité lorsqu'une erreur a été détectée et faire avancer l'étape courante.
        /// </summary>
        private void GererEtapeApresControles(Boolean EtapeValide)
        {
            // Errors in purge, cancel or step update are handled below; the step keeps whatever
            // state was reached.
            try
            {
                // Entity data of this step is purged on both outcomes, so a failed control never
                // leaves partial data behind.
                FichierEntreeMCOSrv.SupprimerDonneesFichierEntree(_etapeEnCours);

                if (EtapeValide)
                {
                    // On success, only the file of the mode now recorded stays imported. If the
                    // mode is not pathway, the pathway file is cancelled; otherwise the
                    // correspondence file is cancelled.
                    if (_srvverpmsi.ObtenirTypeUmSac() != VerPMSISRV.TypeImportUMSAC.FichierPatient)
                    {
                        // Example: after a correspondence success the saved mode is
                        // FichierCorresp, so the pathway file is cancelled; after a grid save it
                        // is Manuel, with the same result.
                        _srvFicImport.AnnulerFichierImporte(_srvParcoursPatient.Idfichier, _etapeEnCours);
                    }
                    else
                    {
                        // After a pathway success the correspondence file is cancelled, using the
                        // id the correspondence service holds.
                        _srvFicImport.AnnulerFichierImporte(_srvCorrespondanceumsac.Idfichier, _etapeEnCours);
                    }
                    // Marks the step validated only after the other file is cancelled.
                    _srvEtape.ValiderEtape(_etapeEnCours);
                }
                else
                {
                    // On failure the step is reset as accessible but not validated.
                    _srvEtape.MAJEtape(new Etape(_etapeEnCours, true, false));
                }
            }
            catch (Exception ex)
            {
                // Shown through the base handler; no further step change is attempted.
                TraiterErreur(ex);
            }
        }
        #endregion

        /// <summary>
        /// Writes the grid rows to a CSV and a two-column table, wraps the table in report T92
        /// inside _dsControl and opens the viewer. Values come from the bound SA items, so a combo
        /// choice appears in Numero only after it has been saved by btnEnregistrer_Click.
        /// </summary>
        private void btnImprimer_Click(object sender, EventArgs e)
        {
            Rapport _rapp = new Rapport();
            _rapp.NumRapport = "T92";
            _rapp.Description = "Correspondance UM-SAC";
            DataTable _dt = new DataTable();
            _dt.Columns.Add("NUM_UM");
            _dt.Columns.Add("NUM_SAC");
            // Same name, apart from case, as the CSV written by btnEnregistrer_Click.
            FileInfo _nomfichiercsv = new FileInfo(_repTrav + "CORRESP_UM_SAC.CSV");
            // The CSV holds one "NumUm;Numero" line per grid row, for example "U01;1234".
            StreamWriter SW = new StreamWriter(_nomfichiercsv.FullName);
            foreach (DataGridViewRow lrow in dataGridView1.Rows)
            {
                // Reads the bound SA, not the combo cell, so an unsaved combo edit is not printed.
                SA _sa = (SA)lrow.DataBoundItem;
                _dt.Rows.Add(new object[] { _sa.NumUm, _sa.Numero });
                SW.WriteLine(_sa.NumUm + ";" + _sa.Numero);
            }
            SW.Flush();
            SW.Close();
            _rapp.DonneesRapport = _dt;

            // AjouterRapportDsControl adds the report into _dsControl, which is passed by ref.
            ControlerSrv _srvControleSrv = new ControlerSrv();
            // Earlier reports are cleared so the viewer shows only this correspondence report.
            _dsControl.RAPPORTS.Clear();
            _dsControl.DATA_RAPPORT.Clear();
            _srvControleSrv.AjouterRapportDsControl(ref _dsControl, _rapp);

            frmReportView frm = new frmReportView();
            frm.ModuleRapport = new frmReportView.Module();
            frm.DataSetXml = _dsControl;
            // The viewer uses its own HTML name in the working folder for this report.
            frm.Nomfichierhtml = new FileInfo(_repTrav + "IANON.HTM");
            frm.NomfichierCSVPerso = _nomfichiercsv;
            frm.NomDataTable = "DATA_RAPPORT";
            frm.TitreFenetre = "Correspondance UM-SAC";
            frm.Show();
        }

        /// <summary>
        /// Disposes the designer container, then lets the base class dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Designer-generated layout. The order of Columns.AddRange here fixes the _idx values, and
        /// the Load, Enter, CheckedChanged, Click and DataBindingComplete handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCorrespondanceUMSAC));
            this.ofdUmSac = new System.Windows.Forms.OpenFileDialog();
            this.btnEnregistrer = new System.Windows.Forms.Button();
            this.btnImprimer = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Finess_UM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumUm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeroSAC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumSAC = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Nom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ifParcoursPatient = new Quatevia.ENCC.AramisBase.IHM.ucImportFichier();
            this.ifUmSac = new Quatevia.ENCC.AramisBase.IHM.ucImportFichier();
            this.rdbSaisieManuel = new System.Windows.Forms.RadioButton();
            this.rdbFichierCorresp = new System.Windows.Forms.RadioButton();
            this.rdbFichierParcours = new System.Windows.Forms.RadioButton();
            this.lblTitre = new System.Windows.Forms.Label();
            this.panelInfoUM = new System.Windows.Forms.Panel();
            this.lblInfoUM = new System.Windows.Forms.Label();
            this.lblInfoGen = new System.Windows.Forms.Label();
            this.lblInfoGen3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panelInfoUM.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnEnregistrer
            // 
            this.btnEnregistrer.Location = new System.Drawing.Point(649, 645);
            this.btnEnregistrer.Name = "btnEnregistrer";
            this.btnEnregistrer.Size = new System.Drawing.Size(81, 23);
            this.btnEnregistrer.TabIndex = 2;
            this.btnEnregistrer.Text = "Enregistrer";
            this.btnEnregistrer.UseVisualStyleBackColor = true;
            this.btnEnregistrer.Visible = false;
            this.btnEnregistrer.Click += new System.EventHandler(this.btnEnregistrer_Click);
            // 
            // btnImprimer
            // 
            this.btnImprimer.Image = ((System.Drawing.Image)(resources.GetObject("btnImprimer.Image")));
            this.btnImprimer.Location = new System.Drawing.Point(686, 184);
            this.btnImprimer.Name = "btnImprimer";
            this.btnImprimer.Size = new System.Drawing.Size(44, 39);
            this.btnImprimer.TabIndex = 11;
            this.btnImprimer.UseVisualStyleBackColor = true;
            this.btnImprimer.Visible = false;
            this.btnImprimer.Click += new System.EventHandler(this.btnImprimer_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Finess_UM,
            this.NumUm,
            this.NumeroSAC,
            this.NumSAC,
            this.Nom,
            this.Id,
            this.Type});
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.Enabled = false;
            this.dataGridView1.Location = new System.Drawing.Point(8, 184);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(722, 455);
            this.dataGridView1.TabIndex = 13;
            this.dataGridView1.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.grdCorrespondanceUmSac_DataBindingComplete);
            // 
            // Finess_UM
            // 
            this.Finess_UM.DataPropertyName = "Finess_UM";
            this.Finess_UM.HeaderText = "Finess géo. UM";
            this.Finess_UM.Name = "Finess_UM";
            this.Finess_UM.ReadOnly = true;
            // 
            // NumUm
            // 
            this.NumUm.DataPropertyName = "NumUm";
            this.NumUm.HeaderText = "Numéro d'UM";
            this.NumUm.Name = "NumUm";
            this.NumUm.ReadOnly = true;
            // 
            // NumeroSAC
            // 
            this.NumeroSAC.DataPropertyName = "Numero";
            this.NumeroSAC.HeaderText = "Numéro SAC";
            this.NumeroSAC.Name = "NumeroSAC";
            this.NumeroSAC.Visible = false;
            // 
            // NumSAC
            // 
            this.NumSAC.HeaderText = "Numéro SAC";
            this.NumSAC.Name = "NumSAC";
            this.NumSAC.Width = 450;
            // 
            // Nom
            // 
            this.Nom.DataPropertyName = "Nom";
            this.Nom.HeaderText = "Nom SAC";
            this.Nom.Name = "Nom";
            this.Nom.Visible = false;
            // 
            // Id
            // 
            this.Id.DataPropertyName = "Id";
            this.Id.HeaderText = "Id SA";
            this.Id.Name = "Id";
            this.Id.Visible = false;
            // 
            // Type
            // 
            this.Type.DataPropertyName = "Type";
            this.Type.HeaderText = "Type SA";
            this.Type.Name = "Type";
            this.Type.Visible = false;
            // 
            // ifParcoursPatient
            // 
            this.ifParcoursPatient.BtEnregistrerVisible = false;
            this.ifParcoursPatient.CheminTextBox = "";
            this.ifParcoursPatient.Enabled = false;
            this.ifParcoursPatient.EtapeEnCours = Quatevia.ENCC.AramisBase.DOMAINE.EnumEtape.E_UMSAC;
            this.ifParcoursPatient.FichierObligatoire = false;
            this.ifParcoursPatient.FicImport = null;
            this.ifParcoursPatient.Location = new System.Drawing.Point(4, 753);
            this.ifParcoursPatient.MethodeAnnulerFichier = null;
            this.ifParcoursPatient.MethodeImport = null;
            this.ifParcoursPatient.Name = "ifParcoursPatient";
            this.ifParcoursPatient.NomFichierExportCSV = null;
            this.ifParcoursPatient.NomFichierHtml = null;
            this.ifParcoursPatient.Size = new System.Drawing.Size(786, 92);
            this.ifParcoursPatient.TabIndex = 8;
            this.ifParcoursPatient.TitreRapport = null;
            this.ifParcoursPatient.Visible = false;
            // 
            // ifUmSac
            // 
            this.ifUmSac.BtEnregistrerVisible = false;
            this.ifUmSac.CheminTextBox = "";
            this.ifUmSac.Enabled = false;
            this.ifUmSac.EtapeEnCours = Quatevia.ENCC.AramisBase.DOMAINE.EnumEtape.E_UMSAC;
            this.ifUmSac.FichierObligatoire = false;
            this.ifUmSac.FicImport = null;
            this.ifUmSac.Location = new System.Drawing.Point(8, 686);
            this.ifUmSac.MethodeAnnulerFichier = null;
            this.ifUmSac.MethodeImport = null;
            this.ifUmSac.Name = "ifUmSac";
            this.ifUmSac.NomFichierExportCSV = null;
            this.ifUmSac.NomFichierHtml = null;
            this.ifUmSac.Size = new System.Drawing.Size(776, 92);
            this.ifUmSac.TabIndex = 7;
            this.ifUmSac.TitreRapport = null;
            this.ifUmSac.Visible = false;
            // 
            // rdbSaisieManuel
            // 
            this.rdbSaisieManuel.AutoSize = true;
            this.rdbSaisieManuel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdbSaisieManuel.ForeColor = System.Drawing.Color.Black;
            this.rdbSaisieManuel.Location = new System.Drawing.Point(8, 58);
            this.rdbSaisieManuel.Name = "rdbSaisieManuel";
            this.rdbSaisieManuel.Size = new System.Drawing.Size(473, 19);
            this.rdbSaisieManuel.TabIndex = 14;
            this.rdbSaisieManuel.TabStop = true;
            this.rdbSaisieManuel.Text = "Saisir à l'écran la correspondance entre les unités médicales et les SAC";
            this.rdbSaisieManuel.UseVisualStyleBackColor = true;
            this.rdbSaisieManuel.CheckedChanged += new System.EventHandler(this.rdbSaisieManuel_CheckedChanged);
            // 
            // rdbFichierCorresp
            // 
            this.rdbFichierCorresp.AutoSize = true;
            this.rdbFichierCorresp.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdbFichierCorresp.ForeColor = System.Drawing.Color.Black;
            this.rdbFichierCorresp.Location = new System.Drawing.Point(8, 88);
            this.rdbFichierCorresp.Name = "rdbFichierCorresp";
            this.rdbFichierCorresp.Size = new System.Drawing.Size(499, 19);
            this.rdbFichierCorresp.TabIndex = 15;
            this.rdbFichierCorresp.TabStop = true;
            this.rdbFichierCorresp.Text = "Importer un fichier de correspondance entre les unités médicales et les SAC";
            this.rdbFichierCorresp.UseVisualStyleBackColor = true;
            this.rdbFichierCorresp.CheckedChanged += new System.EventHandler(this.rdbFichierCorresp_CheckedChanged);
            // 
            // rdbFichierParcours
            // 
            this.rdbFichierParcours.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdbFichierParcours.ForeColor = System.Drawing.Color.Black;
            this.rdbFichierParcours.Location = new System.Drawing.Point(8, 118);
            this.rdbFichierParcours.Name = "rdbFichierParcours";
            this.rdbFichierParcours.Size = new System.Drawing.Size(655, 19);
            this.rdbFichierParcours.TabIndex = 16;
            this.rdbFichierParcours.TabStop = true;
            this.rdbFichierParcours.Text = "Importer un fichier de parcours patient (rattachement des séjours aux SAC)";
            this.rdbFichierParcours.UseVisualStyleBackColor = true;
            this.rdbFichierParcours.CheckedChanged += new System.EventHandler(this.rdbFichierParcours_CheckedChanged);
            // 
            // lblTitre
            // 
            this.lblTitre.AutoSize = true;
            this.lblTitre.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblTitre.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTitre.Location = new System.Drawing.Point(-1, 0);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(203, 20);
            this.lblTitre.TabIndex = 51;
            this.lblTitre.Text = "Correspondance UM / SAC";
            // 
            // panelInfoUM
            // 
            this.panelInfoUM.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelInfoUM.Controls.Add(this.lblInfoUM);
            this.panelInfoUM.Location = new System.Drawing.Point(4, 55);
            this.panelInfoUM.Name = "panelInfoUM";
            this.panelInfoUM.Size = new System.Drawing.Size(722, 89);
            this.panelInfoUM.TabIndex = 54;
            // 
            // lblInfoUM
            // 
            this.lblInfoUM.AutoSize = true;
            this.lblInfoUM.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblInfoUM.Location = new System.Drawing.Point(3, 21);
            this.lblInfoUM.Name = "lblInfoUM";
            this.lblInfoUM.Size = new System.Drawing.Size(707, 60);
            this.lblInfoUM.TabIndex = 52;
            this.lblInfoUM.Text = "Des séjours sans unité médicale ont été détectés.\r\nLa correspondance UM / SAC ne peut pas être saisie ni importée.\r\nVeuillez importer un fichier de parcours patient.";
            this.lblInfoUM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblInfoGen
            // 
            this.lblInfoGen.AutoSize = true;
            this.lblInfoGen.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblInfoGen.Location = new System.Drawing.Point(3, 30);
            this.lblInfoGen.Name = "lblInfoGen";
            this.lblInfoGen.Size = new System.Drawing.Size(517, 15);
            this.lblInfoGen.TabIndex = 55;
            this.lblInfoGen.Text = "Choisissez le mode de correspondance entre les unités médicales (UM) et les SAC :";
            this.lblInfoGen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInfoGen3
            // 
            this.lblInfoGen3.AutoSize = true;
            this.lblInfoGen3.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblInfoGen3.Location = new System.Drawing.Point(2, 146);
            this.lblInfoGen3.Name = "lblInfoGen3";
            this.lblInfoGen3.Size = new System.Drawing.Size(277, 15);
            this.lblInfoGen3.TabIndex = 56;
            this.lblInfoGen3.Text = "Correspondance entre les UM et les SAC :";
            // 
            // ucCorrespondanceUMSAC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblInfoGen3);
            this.Controls.Add(this.lblInfoGen);
            this.Controls.Add(this.lblTitre);
            this.Controls.Add(this.btnImprimer);
            this.Controls.Add(this.ifParcoursPatient);
            this.Controls.Add(this.ifUmSac);
            this.Controls.Add(this.btnEnregistrer);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.rdbSaisieManuel);
            this.Controls.Add(this.rdbFichierCorresp);
            this.Controls.Add(this.rdbFichierParcours);
            this.Controls.Add(this.panelInfoUM);
            this.Name = "ucCorrespondanceUMSAC";
            this.Size = new System.Drawing.Size(1071, 843);
            this.Load += new System.EventHandler(this.ucCorrespondanceUMSAC_Load);
            this.Enter += new System.EventHandler(this.ucCorrespondanceUMSAC_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panelInfoUM.ResumeLayout(false);
            this.panelInfoUM.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
