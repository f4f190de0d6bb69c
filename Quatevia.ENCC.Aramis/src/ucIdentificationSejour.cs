/*
 * Lets the user choose, for the current establishment, how stays are identified and how files are
 * imported. The stay identifier can be NumSejourPMSI, NumAdminPMSI, or NumSejInterne read from an
 * imported correspondence file; import is either file by file or by folder. Each time the control
 * is entered, it restores both choices from Etat.EtabEnCours, reloads the duplicate lists and
 * enables or disables options from them. The save button writes the choices back to the
 * establishment. For the internal identifier it starts the embedded ucImportFichier, whose
 * callbacks ImporterFichierIdentSej and AnnulerFichier control the file and set the step state
 * through GererEtapeApresControles. Every path works on the step D_IDENT_SEJ and on index 0 of the
 * initial import list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;

using Quatevia.ENCC.AramisBase.COMMON;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.IHM;
using Quatevia.ENCC.Aramis.Service;
using Message = Quatevia.ENCC.Aramis.Service.Message;

namespace Quatevia.ENCC.Aramis
{
    /// <summary>
    /// The saved choice lives in Etat.EtabEnCours.IdentSej and TypeImportFichiers; the radio
    /// buttons only mirror it until the save button writes it back.
    /// </summary>
    public class ucIdentificationSejour : ucBase
    {
        #region Constructeurs

        /// <summary>Initialise une nouvelle instance de la classe <see cref="ucIdentificationSejour"/></summary>
        public ucIdentificationSejour()
        {
            // This must run first, because it creates ifIdentSej and the labels configured below.
            // It also sets the picker's delegates and file record to null, and the lines below
            // replace those values.
            InitializeComponent();

            // Affecte le fichier d'import pour chaque cas de choix
            FichierImportSrv srvFic = new FichierImportSrv();
            this.ifIdentSej.TitreFichier = Message.TITREIMPORTFICHIERIDENTSEJ;
            // These delegates are how the picker reaches this control's import and cancel logic.
            this.ifIdentSej.MethodeImport = new ucImportFichier.DelegImportFichier(ImporterFichierIdentSej);
            this.ifIdentSej.MethodeAnnulerFichier = new ucImportFichier.DelegAnnulerFichier(AnnulerFichier);
            // The field initializer has already run here, so this is D_IDENT_SEJ, the value
            // InitializeComponent also set.
            this.ifIdentSej.EtapeEnCours = _etapeEnCours;
            // Record id 0 is the correspondence file that this screen manages.
            this.ifIdentSej.FicImport = srvFic.RecupererFichierImportParId(0);
            // The error report is written to the establishment's file folder.
            this.ifIdentSej.NomFichierHtml = new FileInfo(Etat.EtabEnCours.CheminFichiers + Parametrage.NOM_EXPORT_HTM_IDENT_SEJ);
            this.ifIdentSej.TitreRapport = Message.TITRE_ERREUR_IDENTSEJ;
            // Only the vertical position changes: the designer places the picker at y = 94 inside
            // panelCadre, and this moves it to 110.
            this.ifIdentSej.Location = new Point(this.ifIdentSej.Location.X, 110);
            // The picker's own save button stays hidden, so btEnregistrer is the screen's save
            // control.
            this.ifIdentSej.BtEnregistrerVisible = false;
            // This keeps the picker's folder mode in line with the saved import type before any
            // radio event fires.
            this.ifIdentSej.GererEnRepertoire = Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier;

            // The constructor reads Etat.EtabEnCours without a null check, so an establishment
            // must already be selected.
            if (Etat.EtabEnCours.AvecEtabDialyseSansSejour)
            {
                // Establishments with dialysis and no stay get a different title; all others keep
                // the designer text.
                lblTitre.Text = Message.TITRE_UTILISATION_DE_UN_DIALYSE;
            }
        }

        #endregion Constructeurs

        #region Variables d'instance privées

        /// <summary>
        /// Persists the establishment, including the IdentSej and TypeImportFichiers values set on
        /// this screen.
        /// </summary>
        private EtablissementSrv _srvIdentification = new EtablissementSrv();
        /// <summary>
        /// Controls the correspondence file; its NbLigne is read right after each control call.
        /// </summary>
        private F00_IdentificationSejourSrv _srvFichier0 = new F00_IdentificationSejourSrv();
        /// <summary>
        /// Reads and writes import records; index 0 of its initial list is this screen's
        /// correspondence-file record.
        /// </summary>
        private FichierImportSrv _srvFicImport = new FichierImportSrv();
        /// <summary>
        /// Gives the pending message, validates the step and updates the step for _etapeEnCours.
        /// </summary>
        private EtapeSrv _srvEtape = new EtapeSrv();
        /// <summary>
        /// The one step this screen works on, passed to every step and input-file call.
        /// </summary>
        private EnumEtape _etapeEnCours = EnumEtape.D_IDENT_SEJ;
        private dsControle _dsControle = new dsControle();
        /// <summary>
        /// All duplicates, reloaded on each Enter. It stays null until the first Enter, which is
        /// why GererAffichageTypeImport tests it for null.
        /// </summary>
        private List<SejourDoublon> _lstDoublonTous;
        /// <summary>
        /// Blocking duplicates; any entry here disables the administrative number and shows
        /// panelInfoDoublon.
        /// </summary>
        private List<SejourDoublon> _lstDoublBloquant;
        private IContainer components;        

        #endregion

        #region Evénements

        /// <summary>
        /// Only shows the wait cursor; the real setup of the screen is done in the Enter handler.
        /// </summary>
        private void ucIdentificationSejour_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
            finally
            {
                // The finally block restores the default cursor whether or not an error was shown.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Enter is raised each time focus comes into the control, so all of this runs again
        /// whenever the user returns to the screen.
        /// </summary>
        private void ucIdentificationSejour_Enter(object sender, EventArgs e)
        {
            try
            {                
                // The default texts are set first and then replaced for dialysis-without-stay
                // establishments. This way a text from a previously selected establishment does
                // not remain.
                rdbNumeroSejour.Text = Message.NUMEROSEJOURPREDIAG;
                // Etat.EtabEnCours is checked for null here, but the code below uses it
                // directly.
                if (Etat.EtabEnCours != null)
                {
                    if (Etat.EtabEnCours.AvecEtabDialyseSansSejour)
                    {
                        rdbNumeroSejour.Text = Message.NUMEROSEJOUR_A_PARTIR_DU_1711_ET_D11;
                    }
                }
                rdbNumeroSejourInterne.Text = Message.RDB.IDENTSEJOURFICHIER;
                if (Etat.EtabEnCours != null)
                {
                    if (Etat.EtabEnCours.AvecEtabDialyseSansSejour)
                    {
                        rdbNumeroSejourInterne.Text = Message.RDB.IDENTSEJOURFICHIER_EXCEPT_DIALYSE;
                    }
                }

                string msg = string.Empty;
                // The header line is placed before the service message, so the dialog reads as a
                // proposal followed by its details.
                string entete = Message.ILEST_PROPOSE_CI_DESSOUS + "\n";

                // An empty result means there is no pending message for this step.
                msg = _srvEtape.GererMessageEtape(_etapeEnCours);
                if (msg != string.Empty)
                {
                    MessageEnc.MessageError(Message.TITREERREURIMPORTAPPLICATIF, entete + msg);
                }
                
                // An INCONNU identifier leaves all three options unchecked and disables the file
                // picker until the internal option is chosen.
                if (Etat.EtabEnCours.IdentSej == TypeIdentSejour.NumSejourPMSI)
                {
                    // Setting Checked raises CheckedChanged, which calls GererAffichageTypeImport
                    // before the duplicate lists are reloaded below. That call sees the lists from
                    // the previous Enter, or null on the first.
                    this.rdbNumeroSejour.Checked = true;
                }
                else if (Etat.EtabEnCours.IdentSej == TypeIdentSejour.NumAdminPMSI)
                {
                    this.rdbNumeroAdministratif.Checked = true;
                }
                else if (Etat.EtabEnCours.IdentSej == TypeIdentSejour.NumSejInterne)
                {
                    this.rdbNumeroSejourInterne.Checked = true;
                }
                else if (Etat.EtabEnCours.IdentSej == TypeIdentSejour.INCONNU)
                {
                    this.rdbNumeroSejour.Checked = false;
                    this.rdbNumeroAdministratif.Checked = false;
                    this.rdbNumeroSejourInterne.Checked = false;
                    this.ifIdentSej.Enabled = false;
                }


                // Any import type other than Fichier or Dossier falls back to file import.
                if (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Fichier)
                {
                    this.rbImportFichier.Checked = true;
                }
                else if (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier)
                {
                    this.rbImportDossier.Checked = true;
                }
                else
                {
                    this.rbImportFichier.Checked = true;
                    this.rbImportDossier.Checked = false;
                }

                Cursor.Current = Cursors.WaitCursor;
                // A new service is created on each Enter, so the lists reflect the data at the
                // moment the screen is entered.
                ControleDoublonSrv doublonSrv = new ControleDoublonSrv();
                // The duplicate lists are reloaded on each Enter, and GererAffichageTypeImport
                // reads them. Both must be filled before it is called below.
                _lstDoublonTous = doublonSrv.RecupererTousLesDoublonsRSS();

                _lstDoublBloquant = doublonSrv.RecupererTousLesDoublonsBloquant();

                // When blocking duplicates exist, the administrative number is disabled and a
                // warning banner is shown. The frame then moves down to y = 80 to make room for
                // it; otherwise it sits at y = 30.
                if (_lstDoublBloquant.Count > 0)
                {
                    rdbNumeroAdministratif.Enabled = false;
                    rdbNumeroSejourInterne.Enabled = true;

                    panelInfoDoublon.Visible = true;
                    // The designer puts panelCadre at y = 105; here it is always moved to either
                    // 80 or 30.
                    panelCadre.Location = new Point(0, 80);
                }
                else
                {
                    // Establishments with dialysis and no stay also lose the administrative
                    // number, and it is unchecked in case it was restored from the saved setting
                    // above.
                    if(Etat.EtabEnCours.AvecEtabDialyseSansSejour)
                    {
                        rdbNumeroAdministratif.Enabled = false;
                        rdbNumeroAdministratif.Checked = false;
                    }
                    else
                    { 
                        rdbNumeroAdministratif.Enabled = true;
                    }
                    rdbNumeroSejourInterne.Enabled = true;

                    panelInfoDoublon.Visible = false;
                    panelCadre.Location = new Point(0, 30);
                }
                
                // This is called last, so it sees the fresh duplicate lists and the final radio
                // states. It may force folder import and disable file import.
                GererAffichageTypeImport();

                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        /// <summary>
        /// Saves both choices. For the internal identifier it also runs the import, and the step is
        /// validated by the import callback.
        /// </summary>
        private void BtEnregistrer_Click(object sender, EventArgs e)
        {
            // Mémorisation pour l'établissement
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // A type of import must be chosen before anything is saved. The import type is
                // stored before the identifier is validated, so it is kept in memory even when a
                // later check returns early.
                if (!rbImportDossier.Checked && !rbImportFichier.Checked)
                {
                    MessageEnc.MessageInfo(Message.TITREINFONC,Message.MESSAGETYPEIMPORT);
                    return;
                }

                // The two import-type buttons sit in gbTypeImport, so at most one of them is
                // checked. Each branch maps one button to its TypeImport value.
                if (this.rbImportFichier.Checked == true)
                {
                    Etat.EtabEnCours.TypeImportFichiers = TypeImport.Fichier;
                }
                else if (this.rbImportDossier.Checked == true)
                {
                    Etat.EtabEnCours.TypeImportFichiers = TypeImport.Dossier;
                }

                // Mémorisation pour l'établissement
                if (rdbNumeroSejour.Checked)
                {
                    // The identifier buttons share panelCadre, so at most one branch matches.
                    Etat.EtabEnCours.IdentSej = TypeIdentSejour.NumSejourPMSI;
                }
                else if (this.rdbNumeroAdministratif.Checked == true)
                {
                    Etat.EtabEnCours.IdentSej = TypeIdentSejour.NumAdminPMSI;
                }
                else if (this.rdbNumeroSejourInterne.Checked == true)
                {
                    Etat.EtabEnCours.IdentSej = TypeIdentSejour.NumSejInterne;

                    // The internal identifier needs a correspondence file path. Without one,
                    // nothing is saved.
                    if (string.IsNullOrEmpty(ifIdentSej.CheminTextBox))
                    {
                        MessageEnc.MessageInfo(Message.TITREINFONC, Message.REMPLIR_FICHIER_CORRESPONDANCE);
                        return;
                    }
                    else
                    {
                        // GererImportFichier runs the delegate ImporterFichierIdentSej before the
                        // establishment is saved below.
                        this.ifIdentSej.GererImportFichier();
                    }
                }
                else
                {
                    // This is reached when no identifier option is checked, for example after an
                    // INCONNU state.
                    MessageEnc.MessageInfo(Message.TITREINFONC, Message.INFOIDENTSEJNONRENSEIGNER);
                    return;
                }

                // For the internal identifier, the import callback may already have saved the
                // establishment through GererEtapeApresControles(false). This call saves the final
                // in-memory state in every case that reaches it.
                _srvIdentification.Enregistrer(Etat.EtabEnCours);

                // Only the non-internal choices reset the correspondence file here. For the
                // internal identifier, the import triggered above records the file and
                // updates the step itself.
                if (!rdbNumeroSejourInterne.Checked)
                {
                    //Si l'utilisateur passe de Sej intern -> SejPrediag Alors je vide les valeurs des ucImportFichier
                    ifIdentSej.CheminTextBox = "";
                    // The first entry of the initial import list is the correspondence-file
                    // record. It is overwritten with an empty path, zero line and error counts,
                    // and ImportOK set to true, so no earlier correspondence import still applies
                    // once another identifier is chosen.
                    FichierImport fichierImport = _srvFicImport.ListeFichierImportInitial()[0];
                    // CheminTextBox was just cleared, so an empty path is stored.
                    fichierImport.CheminFichier = ifIdentSej.CheminTextBox;
                    fichierImport.ImportOK = true;
                    fichierImport.NbLignes = 0;
                    fichierImport.NbErreurB = 0;
                    fichierImport.NbErreurNB = 0;
                    _srvFicImport.EnregistrerFichierImporter(fichierImport);                    

                    // With no correspondence file needed, the step is validated directly and the
                    // user is told the import succeeded.
                    GererEtapeApresControles(true);
                    MessageEnc.MessageInfo(Message.TITREINFONC, Message.IMPORT_OK);
                }

                this.Cursor = Cursors.Default ;
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
            finally
            {
                // The cursor is reset here as well, so an early return or an error still ends with
                // the default cursor.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// With true, the step is validated. With false, the internal identifier is re-saved and the
        /// step is stored as not validated through MAJEtape. In both cases the step's input-file
        /// data is deleted first.
        /// </summary>
        private void GererEtapeApresControles(bool EtapeValide)
        {
            // The step's input-file data is deleted before the step state changes, whether the
            // control passed or failed.
            try
            {
                // Mettre à jour les  fichiers de l'étape séjour
                FichierEntreeMCOSrv.SupprimerDonneesFichierEntree(_etapeEnCours);

                if (EtapeValide == true)
                {
                    _srvEtape.ValiderEtape(_etapeEnCours);
                }
                else
                {
                    if (rdbNumeroSejourInterne.Checked)
                    {
                        // The identifier is saved again here because this path is reached from the
                        // import or cancel callbacks, which can run before the save button has
                        // stored the choice.
                        Etat.EtabEnCours.IdentSej = TypeIdentSejour.NumSejInterne ;
                        _srvIdentification.Enregistrer(Etat.EtabEnCours);
                    }

                    Etape etape = new Etape(_etapeEnCours, true , false );
                    _srvEtape.MAJEtape(etape);
                }
            }
            catch (Exception ex)
            {
                // Errors are passed to base.TraiterErreur instead of being rethrown. A failure
                // here does not stop the caller from writing its import record.
                base.TraiterErreur(ex);
            }
        }

        /// <summary>
        /// Import callback for the correspondence file. It controls the file, sets the step state
        /// from the blocking-error count, then records the outcome in the import record.
        /// </summary>
        private void ImporterFichierIdentSej()
        {
            try
            {
                int nbLigne = 0;
                // This is the same record that the save handler resets, so both paths write to one
                // correspondence-file entry.
                FichierImport fichierImport = _srvFicImport.ListeFichierImportInitial()[0];

                // The control result is kept on the picker, so its FichierEnControl counts can be
                // read below.
                this.ifIdentSej.DsControle = _srvFichier0.ControleCorrespIdentSejour(this.ifIdentSej.CheminTextBox);
                // NbLigne is read from the service right after ControleCorrespIdentSejour, because
                // the count comes from that call.
                nbLigne = _srvFichier0.NbLigne;

                // For example, NbErreurB = 2 leaves the step unvalidated and sets ImportOK to
                // false. NbErreurB = 0 with NbErreurNB = 5 validates the step, sets ImportOK to
                // true and stores 5 non-blocking errors.
                if (this.ifIdentSej.DsControle.FichierEnControl.NbErreurB > 0)
                {
                    // Blocking errors leave the step unvalidated. The same control result is still
                    // saved in the import record below, with ImportOK false.
                    this.GererEtapeApresControles(false);

                    fichierImport.ImportOK = false;
                }
                else
                {
                    this.GererEtapeApresControles(true);

                    fichierImport.ImportOK = true ;
                }
                // These fields are written whatever the outcome, so the record always reflects the
                // last controlled file and its counts.
                fichierImport.CheminFichier = ifIdentSej.CheminTextBox;
                fichierImport.NbLignes = nbLigne;
                fichierImport.NbErreurB = this.ifIdentSej.DsControle.FichierEnControl.NbErreurB;
                fichierImport.NbErreurNB = this.ifIdentSej.DsControle.FichierEnControl.NbErreurNB;
                // This runs even when the step update failed, because GererEtapeApresControles
                // catches its own errors.
                _srvFicImport.EnregistrerFichierImporter(fichierImport);
            }
            catch (Exception ex)
            {
                base.TraiterErreur(ex);
            }
        }

        /// <summary>
        /// Runs for both checking and unchecking. When internal is unchecked, the picker keeps its
        /// state until the other option's handler disables it.
        /// </summary>
        private void rdbNumeroSejourInterne_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checking this option enables the picker. The other two handlers disable it when
                // this option is unchecked.
                if (this.rdbNumeroSejourInterne.Checked == true)
                {
                    this.ifIdentSej.Enabled = true;
                }
                // Every identifier change re-evaluates the import options, because the
                // administrative-number rule depends on which option is checked.
                GererAffichageTypeImport();
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        private void rdbNumeroAdministratif_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // This reads the internal option rather than this button's own state, so the
                // picker stays enabled whenever internal is the checked option.
                if (this.rdbNumeroSejourInterne.Checked == false)
                {
                    this.ifIdentSej.Enabled = false;
                }
                GererAffichageTypeImport();
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        private void rdbNumeroSejour_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Same rule as the administrative handler: the picker is enabled only while the
                // internal option is checked.
                if (this.rdbNumeroSejourInterne.Checked == false)
                {
                    this.ifIdentSej.Enabled = false;
                }
                GererAffichageTypeImport();
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        /// <summary>
        /// Folder import is forced when the establishment is multi-FINESS dialysis. It is also
        /// forced when the administrative number is chosen with non-blocking duplicates only.
        /// Otherwise file import is available again.
        /// </summary>
        private void GererAffichageTypeImport()
        {
            
            // The period note is removed first so that it is never shown twice when this runs
            // repeatedly.
            this.lblImportDossier.Text = this.lblImportDossier.Text.Replace(" NB : Pour utiliser une période supérieure à 13 mois\n il faut choisir l'option \"Import par dossier\" en bas de l'écran\nde la page \"Identification des séjours\" des options \"Outils\".", "");
            // Setting rbImportDossier.Checked raises its CheckedChanged, which switches the picker
            // to folder mode at the same time.
            if (Etat.EtabEnCours.EstMultiFinessDialyse)
            {
                this.rbImportDossier.Checked = true;
                this.rbImportFichier.Enabled = false;
                this.lblImportFichier.Enabled = false;
            }
            else if ((_lstDoublonTous != null) && _lstDoublonTous.Count > 0 && _lstDoublBloquant.Count <= 0 && rdbNumeroAdministratif.Checked)
            {                
                // For example, with 3 duplicates, 0 blocking and the administrative number
                // checked, folder import is forced and the note is appended.
                this.rbImportDossier.Checked = true;
                
                this.rbImportFichier.Enabled = false;
                this.lblImportFichier.Enabled = false;

                // The appended text matches the Replace call at the top exactly, so the next call
                // removes it again before it can be added once more.
                this.lblImportDossier.Text = this.lblImportDossier.Text + (" NB : Pour utiliser une période supérieure à 13 mois\n il faut choisir l'option \"Import par dossier\" en bas de l'écran\nde la page \"Identification des séjours\" des options \"Outils\".");
            }
            else
            {
                // File import is only re-enabled here; the current import-type choice is left as
                // it is.
                this.rbImportFichier.Enabled = true;
                this.lblImportFichier.Enabled = true;
            }
        }

        private void rbImportFichier_CheckedChanged(object sender, EventArgs e)
        {
            // Both import-type handlers read rbImportDossier, so the picker mode follows the
            // folder option whichever button raised the event.
            this.ifIdentSej.GererEnRepertoire = rbImportDossier.Checked;
        }

        private void rbImportDossier_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking one import-type button raises this event too, so the picker mode always
            // ends up matching the checked button.
            this.ifIdentSej.GererEnRepertoire = this.rbImportDossier.Checked;
        }

        #endregion Evénements

        #region Méthodes définies dans la classe

        /// <summary>
        /// components is disposed only when it is not null; the child controls are disposed by
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The identifier buttons go in panelCadre and the import-type buttons
        /// in gbTypeImport, so WinForms keeps each set mutually exclusive on its own. The picker's
        /// delegates and file record start as null here and are set in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucIdentificationSejour));
            this.rdbNumeroSejour = new System.Windows.Forms.RadioButton();
            this.rdbNumeroAdministratif = new System.Windows.Forms.RadioButton();
            this.rdbNumeroSejourInterne = new System.Windows.Forms.RadioButton();
            this.ofdFichier = new System.Windows.Forms.OpenFileDialog();
            this.lblTitre = new System.Windows.Forms.Label();
            this.panelCadre = new System.Windows.Forms.Panel();
            this.gbTypeImport = new System.Windows.Forms.GroupBox();
            this.lblImportDossier = new System.Windows.Forms.Label();
            this.rbImportDossier = new System.Windows.Forms.RadioButton();
            this.lblImportFichier = new System.Windows.Forms.Label();
            this.rbImportFichier = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.btEnregistrer = new System.Windows.Forms.Button();
            this.ifIdentSej = new Quatevia.ENCC.AramisBase.IHM.ucImportFichier();
            this.panelInfoDoublon = new System.Windows.Forms.Panel();
            this.lblInfoDoublon = new System.Windows.Forms.Label();
            this.panelCadre.SuspendLayout();
            this.gbTypeImport.SuspendLayout();
            this.panelInfoDoublon.SuspendLayout();
            this.SuspendLayout();
            // 
            // rdbNumeroSejour
            // 
            this.rdbNumeroSejour.AutoSize = true;
            this.rdbNumeroSejour.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.rdbNumeroSejour.Location = new System.Drawing.Point(4, 3);
            this.rdbNumeroSejour.Name = "rdbNumeroSejour";
            this.rdbNumeroSejour.Size = new System.Drawing.Size(322, 19);
            this.rdbNumeroSejour.TabIndex = 1;
            this.rdbNumeroSejour.TabStop = true;
            this.rdbNumeroSejour.Text = "Numéro de séjour hospitalier ou SEJOUR_PREDIAG";
            this.rdbNumeroSejour.UseVisualStyleBackColor = true;
            this.rdbNumeroSejour.CheckedChanged += new System.EventHandler(this.rdbNumeroSejour_CheckedChanged);
            // 
            // rdbNumeroAdministratif
            // 
            this.rdbNumeroAdministratif.AutoSize = true;
            this.rdbNumeroAdministratif.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.rdbNumeroAdministratif.Location = new System.Drawing.Point(4, 38);
            this.rdbNumeroAdministratif.Name = "rdbNumeroAdministratif";
            this.rdbNumeroAdministratif.Size = new System.Drawing.Size(376, 19);
            this.rdbNumeroAdministratif.TabIndex = 2;
            this.rdbNumeroAdministratif.TabStop = true;
            this.rdbNumeroAdministratif.Text = "Numéro administratif attribué lors de la première prise en charge";
            this.rdbNumeroAdministratif.UseVisualStyleBackColor = true;
            this.rdbNumeroAdministratif.CheckedChanged += new System.EventHandler(this.rdbNumeroAdministratif_CheckedChanged);
            // 
            // rdbNumeroSejourInterne
            // 
            this.rdbNumeroSejourInterne.AutoSize = true;
            this.rdbNumeroSejourInterne.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.rdbNumeroSejourInterne.Location = new System.Drawing.Point(4, 69);
            this.rdbNumeroSejourInterne.Name = "rdbNumeroSejourInterne";
            this.rdbNumeroSejourInterne.Size = new System.Drawing.Size(554, 19);
            this.rdbNumeroSejourInterne.TabIndex = 3;
            this.rdbNumeroSejourInterne.TabStop = true;
            this.rdbNumeroSejourInterne.Text = "SEJOUR_INTERNE du FICHIER DE CORRESPONDANCE que vous allez importer";
            this.rdbNumeroSejourInterne.UseVisualStyleBackColor = true;
            this.rdbNumeroSejourInterne.CheckedChanged += new System.EventHandler(this.rdbNumeroSejourInterne_CheckedChanged);
            // 
            // lblTitre
            // 
            this.lblTitre.AutoSize = true;
            this.lblTitre.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitre.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTitre.Location = new System.Drawing.Point(0, 0);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(336, 20);
            this.lblTitre.TabIndex = 50;
            this.lblTitre.Text = "Recherche des identifiants de séjour :";
            // 
            // panelCadre
            // 
            this.panelCadre.Controls.Add(this.gbTypeImport);
            this.panelCadre.Controls.Add(this.label1);
            this.panelCadre.Controls.Add(this.btEnregistrer);
            this.panelCadre.Controls.Add(this.ifIdentSej);
            this.panelCadre.Controls.Add(this.rdbNumeroSejour);
            this.panelCadre.Controls.Add(this.rdbNumeroSejourInterne);
            this.panelCadre.Controls.Add(this.rdbNumeroAdministratif);
            this.panelCadre.Location = new System.Drawing.Point(0, 105);
            this.panelCadre.Name = "panelCadre";
            this.panelCadre.Size = new System.Drawing.Size(788, 461);
            this.panelCadre.TabIndex = 52;
            // 
            // gbTypeImport
            // 
            this.gbTypeImport.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gbTypeImport.Controls.Add(this.lblImportDossier);
            this.gbTypeImport.Controls.Add(this.rbImportDossier);
            this.gbTypeImport.Controls.Add(this.lblImportFichier);
            this.gbTypeImport.Controls.Add(this.rbImportFichier);
            this.gbTypeImport.Location = new System.Drawing.Point(9, 216);
            this.gbTypeImport.Name = "gbTypeImport";
            this.gbTypeImport.Size = new System.Drawing.Size(776, 178);
            this.gbTypeImport.TabIndex = 56;
            this.gbTypeImport.TabStop = false;
            // 
            // lblImportDossier
            // 
            this.lblImportDossier.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblImportDossier.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblImportDossier.Location = new System.Drawing.Point(24, 117);
            this.lblImportDossier.Name = "lblImportDossier";
            this.lblImportDossier.Size = new System.Drawing.Size(746, 58);
            this.lblImportDossier.TabIndex = 55;
            this.lblImportDossier.Text = resources.GetString("lblImportDossier.Text");
            // 
            // rbImportDossier
            // 
            this.rbImportDossier.AutoSize = true;
            this.rbImportDossier.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.rbImportDossier.Location = new System.Drawing.Point(5, 95);
            this.rbImportDossier.Name = "rbImportDossier";
            this.rbImportDossier.Size = new System.Drawing.Size(124, 19);
            this.rbImportDossier.TabIndex = 54;
            this.rbImportDossier.TabStop = true;
            this.rbImportDossier.Text = "Import par dossier";
            this.rbImportDossier.UseVisualStyleBackColor = true;
            this.rbImportDossier.CheckedChanged += new System.EventHandler(this.rbImportDossier_CheckedChanged);
            // 
            // lblImportFichier
            // 
            this.lblImportFichier.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblImportFichier.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblImportFichier.Location = new System.Drawing.Point(21, 35);
            this.lblImportFichier.Name = "lblImportFichier";
            this.lblImportFichier.Size = new System.Drawing.Size(749, 58);
            this.lblImportFichier.TabIndex = 53;
            this.lblImportFichier.Text = resources.GetString("lblImportFichier.Text");
            // 
            // rbImportFichier
            // 
            this.rbImportFichier.AutoSize = true;
            this.rbImportFichier.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.rbImportFichier.Location = new System.Drawing.Point(7, 13);
            this.rbImportFichier.Name = "rbImportFichier";
            this.rbImportFichier.Size = new System.Drawing.Size(117, 19);
            this.rbImportFichier.TabIndex = 2;
            this.rbImportFichier.TabStop = true;
            this.rbImportFichier.Text = "Import fichier";
            this.rbImportFichier.UseVisualStyleBackColor = true;
            this.rbImportFichier.CheckedChanged += new System.EventHandler(this.rbImportFichier_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label1.Location = new System.Drawing.Point(12, 195);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(357, 20);
            this.label1.TabIndex = 55;
            this.label1.Text = "Type d\'import des fichiers "; 
            // 
            // btEnregistrer
            // 
            this.btEnregistrer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btEnregistrer.Location = new System.Drawing.Point(351, 415);
            this.btEnregistrer.Name = "btEnregistrer";
            this.btEnregistrer.Size = new System.Drawing.Size(82, 23);
            this.btEnregistrer.TabIndex = 54;
            this.btEnregistrer.Text = "Enregistrer";
            this.btEnregistrer.UseVisualStyleBackColor = true;
            this.btEnregistrer.Click += new System.EventHandler(this.BtEnregistrer_Click);
            // 
            // ifIdentSej
            // 
            this.ifIdentSej.BtEnregistrerVisible = false;
            this.ifIdentSej.CheminTextBox = "";
            this.ifIdentSej.EtapeEnCours = Quatevia.ENCC.AramisBase.DOMAINE.EnumEtape.D_IDENT_SEJ;
            this.ifIdentSej.FichierObligatoire = false;
            this.ifIdentSej.FicImport = null;
            this.ifIdentSej.Location = new System.Drawing.Point(4, 94);
            this.ifIdentSej.MethodeAnnulerFichier = null;
            this.ifIdentSej.MethodeImport = null;
            this.ifIdentSej.Name = "ifIdentSej";
            this.ifIdentSej.NomFichierExportCSV = null;
            this.ifIdentSej.NomFichierHtml = null;
            this.ifIdentSej.Size = new System.Drawing.Size(749, 82);
            this.ifIdentSej.TabIndex = 8;
            this.ifIdentSej.TitreRapport = null;
            // 
            // panelInfoDoublon
            // 
            this.panelInfoDoublon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelInfoDoublon.Controls.Add(this.lblInfoDoublon);
            this.panelInfoDoublon.Location = new System.Drawing.Point(39, 33);
            this.panelInfoDoublon.Name = "panelInfoDoublon";
            this.panelInfoDoublon.Size = new System.Drawing.Size(675, 40);
            this.panelInfoDoublon.TabIndex = 53;
            this.panelInfoDoublon.Visible = false;
            // 
            // lblInfoDoublon
            // 
            this.lblInfoDoublon.AutoSize = true;
            this.lblInfoDoublon.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblInfoDoublon.Location = new System.Drawing.Point(72, 4);
            this.lblInfoDoublon.Name = "lblInfoDoublon";
            this.lblInfoDoublon.Size = new System.Drawing.Size(525, 30);
            this.lblInfoDoublon.TabIndex = 52;
            this.lblInfoDoublon.Text = "Des doublons bloquant on été détecté sur les identifiants administratifs et de sé" +
    "jours,\r\n vous ne pouvez pas utiliser l\'identifiant administratif.\r\n";
            // 
            // ucIdentificationSejour
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelInfoDoublon);
            this.Controls.Add(this.panelCadre);
            this.Controls.Add(this.lblTitre);
            this.Name = "ucIdentificationSejour";
            this.Size = new System.Drawing.Size(834, 662);
            this.Load += new System.EventHandler(this.ucIdentificationSejour_Load);
            this.Enter += new System.EventHandler(this.ucIdentificationSejour_Enter);
            this.panelCadre.ResumeLayout(false);
            this.panelCadre.PerformLayout();
            this.gbTypeImport.ResumeLayout(false);
            this.gbTypeImport.PerformLayout();
            this.panelInfoDoublon.ResumeLayout(false);
            this.panelInfoDoublon.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Méthodes définies dans la classe

        /// <summary>
        /// Cancelling the file is handled like a failed control: the step is left unvalidated.
        /// </summary>
        private void AnnulerFichier()
        {
            // As in the import callback, an unchecked internal option means the identifier is not
            // saved again here.
            this.GererEtapeApresControles(false);
        }

        private RadioButton rdbNumeroSejour;
        private RadioButton rdbNumeroAdministratif;
        private RadioButton rdbNumeroSejourInterne;
        private OpenFileDialog ofdFichier;
        private Label lblTitre;
        private Panel panelCadre;
        private Panel panelInfoDoublon;
        private Label lblInfoDoublon;
        /// <summary>
        /// Embedded import picker; the constructor sets its callbacks, file record, report path and
        /// folder mode.
        /// </summary>
        private ucImportFichier ifIdentSej;
        private Button btEnregistrer;
        private GroupBox gbTypeImport;
        private Label label1;
        private RadioButton rbImportFichier;
        private Label lblImportFichier;
        private Label lblImportDossier;
        /// <summary>
        /// Its CheckedChanged sets the picker's folder mode, and GererAffichageTypeImport checks it
        /// when folder import is forced.
        /// </summary>
        private RadioButton rbImportDossier;

    }
}
