/*
 * Screen step that imports the ARCAnH parameter file for the current establishment and shows what
 * the import stored. Load, also run on every Enter, fills the path box from Etat.EtabEnCours and,
 * when step C_PARAM is valid, shows the FINESS, status and SA list, with a light green box marking
 * a valid step. The browse button picks the file; Enregistrer passes it to
 * ImporterSrv.ImportArcanH, saves the establishment, reloads the display and updates the steps
 * through GererEtapeApresControles. That method also serves the clear button and the failure
 * paths. Etat.EtabEnCours is shared state that these methods read and change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Quatevia.ENCC.AramisBase.IHM;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.Aramis.Service;
using Message = Quatevia.ENCC.Aramis.Service.Message;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.COMMON;

namespace Quatevia.ENCC.Aramis
{
    /// <summary>
    /// Import du fichier de paramétrage ARCAnH.
    /// </summary>
    public class ucImportArcanh : ucBase
    {
        #region Attribut
        /// <summary>
        /// Loads and saves the establishment held in Etat.EtabEnCours.
        /// </summary>
        private EtablissementSrv _srvIdentification;
        /// <summary>
        /// Reads, validates and invalidates the workflow steps; C_PARAM is the one this screen
        /// owns.
        /// </summary>
        private EtapeSrv _srvEtape;
        /// <summary>
        /// Used here only to reset the UM SAC import type when the step is invalidated.
        /// </summary>
        private VerPMSISRV _srvverpmsi;
        #endregion attribut

        #region Constructeurs

        /// <summary>
        /// Initialiser une nouvelle instance de la classe <see cref="ucImportArcanh"/>
        /// </summary>
        public ucImportArcanh()
        {
            _srvIdentification = new EtablissementSrv();
            _srvEtape = new EtapeSrv();
            _srvverpmsi = new VerPMSISRV();
            
            // Cet appel est requis par le Concepteur Windows Form.
            InitializeComponent();
        }

        #endregion Constructeur

        #region Méthodes Privées
        /// <summary>
        /// Charger/Initialiser tous les composants de la page de Import A Ramis
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucImportArcanh_Load(object sender, EventArgs e)
        {
            try
            {
                // When no establishment is loaded yet, it is fetched from the service; if none
                // exists, an empty Etablissement is used so the code below has an object to read.
                if (Etat.EtabEnCours == null)
                {
                    Etat.EtabEnCours = _srvIdentification.RecupererEtabEnCours();
                    if (Etat.EtabEnCours == null)
                        Etat.EtabEnCours = new Etablissement();
                }

                if (Etat.EtabEnCours != null)
                    txtParamArcanh.Text = Etat.EtabEnCours.FichierParam;

                // The step state decides whether the stored result is shown or cleared; clearing
                // also empties the path box filled just above.
                if (_srvEtape.RecupererEtape(EnumEtape.C_PARAM).Valide)
                    ChargerDonneesParametrage();
                else
                    ViderAffichageParametrage();

                // The widths are reset on each call, since Enter runs this method again.
                colCodeSA.Width = 100;
                colLibelle.Width = 450;
                colTypeSA.Width = 100;

                // Light green (192, 255, 192) marks a file whose import left the step valid;
                // otherwise the box is white.
                if (_srvEtape.RecupererEtape(EnumEtape.C_PARAM).Valide)
                    txtParamArcanh.BackColor = Color.FromArgb(192, 255, 192);
                else
                    txtParamArcanh.BackColor = Color.White;
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        /// <summary>
        /// Vérifier la situation lors du clique sur le tab page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucImportArcanh_Enter(object sender, EventArgs e)
        {
            string strMessage = string.Empty;

            string strTitreMessage = "Création de la base du PMSI";
            // An empty string means there is nothing to warn about; otherwise the message is
            // appended directly to the title text.
            strMessage = _srvEtape.GererMessageEtape(EnumEtape.C_PARAM);
            if (strMessage != string.Empty)
                MessageEnc.MessageError(Message.TITRE_ATTENTION, strTitreMessage + strMessage);

            // Reloads the display on every entry so it follows the current step state.
            ucImportArcanh_Load(this, new EventArgs());
        }

        /// <summary>
        /// Recherche fichier Paramétrage A Ramis
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnParamArcanh_Click(object sender, EventArgs e)
        {
            try
            {
                // For "C:\data\param.txt" the last backslash is at index 7, giving "C:\data" as
                // the start folder; with no backslash (-1) or one at index 0, InitialDirectory is
                // left as it was.
                int lastBarIndex = txtParamArcanh.Text.LastIndexOf('\\');
                if (lastBarIndex > 0 && Directory.Exists(txtParamArcanh.Text.Substring(0, lastBarIndex)))
                    ofdParamArcanh.InitialDirectory = txtParamArcanh.Text.Substring(0, lastBarIndex);
                // Cancelling the dialog keeps whatever text is already in the box.
                if (ofdParamArcanh.ShowDialog(this) == DialogResult.OK)
                    txtParamArcanh.Text = ofdParamArcanh.FileName;

                // The folder is remembered only when the box names an existing file, whether it
                // was picked or typed.
                if (File.Exists(txtParamArcanh.Text))
                    Etat.DernierCheminSelection = new FileInfo(txtParamArcanh.Text).DirectoryName;
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        /// <summary>
        /// Enregistrer l'import de fichier Aramis
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnregistrer_Click(object sender, EventArgs e)
        {
            try
            {
                // Only an empty box is rejected here; whether the path is usable is left to the
                // import.
                if (txtParamArcanh.Text.Equals(string.Empty))
                {
                    MessageEnc.MessageError(Message.TITRE_ATTENTION, Message.FIC_IMPORT_OBLIGATOIRE);
                    return;
                }

                ImporterSrv service = new ImporterSrv();

                // A refused file invalidates the step; nothing is saved and no success is shown.
                if (!service.ImportArcanH(txtParamArcanh.Text))
                {
                    txtParamArcanh.BackColor = Color.White;
                    GererEtapeApresControles(false);
                    return;
                }

                // Persists Etat.EtabEnCours only once the import has been accepted.
                _srvIdentification.Enregistrer(Etat.EtabEnCours);

                // Reads Etat.EtabEnCours and the SA list, so it runs after the import and save
                // above.
                ChargerDonneesParametrage();

                // Marks the step valid and the later ones not valid. This first deletes any input
                // data previously stored for this step.
                GererEtapeApresControles(true);

                // The step state is read back from the service rather than assumed, so the colour
                // matches what was stored.
                if (_srvEtape.RecupererEtape(EnumEtape.C_PARAM).Valide)
                    txtParamArcanh.BackColor = Color.FromArgb(192, 255, 192);
                else
                    txtParamArcanh.BackColor = Color.White;

                // Reached only when import, save, reload and step update all returned without an
                // exception.
                MessageEnc.MessageInfo(Message.TITRE_INFO, Message.IMPORT_ARCANH_OK);
            }
            catch (Exception ex)
            {
                // Any exception from import, save or reload invalidates the step and clears the
                // display before the error is shown.
                GererEtapeApresControles(false);
                ViderAffichageParametrage();
                AfficherErreur(ex);
            }
        }     

        /// <summary>
        /// Chargement données de paramétrage
        /// </summary>
        private void ChargerDonneesParametrage()
        {
            if (Etat.EtabEnCours != null)
            {
                lblFinessValeur.Text = Etat.EtabEnCours.FINESS + " - " + Etat.EtabEnCours.RaisonSociale;
                // Any status other than Definitif is shown as "Provisoire".
                if (Etat.EtabEnCours.Statut == AramisBase.DOMAINE.Statut.Definitif)
                    lblStatutValeur.Text = "Définitif";
                else
                    lblStatutValeur.Text = "Provisoire";

                RemplirListeSA();
            }
            else
                ViderAffichageParametrage();
        }

        /// <summary>
        /// Remplir la listview des structures administratives "SA"
        /// </summary>
        private void RemplirListeSA()
        {            
            // Cleared first so repeated loads do not duplicate rows.
            listView1.Items.Clear();
            SaSrv srvSA = new SaSrv();
            System.Collections.Generic.List<SA> listSA = srvSA.RecupererTouteSA();
            int i = 0;
            foreach (SA sa in listSA)
            {
                // Sub-items follow the column order: number under colCodeSA, name under
                // colLibelle, type under colTypeSA.
                ListViewItem lv = new ListViewItem(sa.Numero);
                lv.SubItems.Add(sa.Nom);
                lv.SubItems.Add(sa.Type.ToString());
                // The counter starts at 1 for the first row, so the 2nd, 4th, 6th rows get light
                // blue; the 3rd row (i = 3) keeps the default colour.
                i = i + 1;
                if (i % 2 == 0)
                    lv.BackColor = Color.LightBlue;
                listView1.Items.Add(lv);
            }
        }

        /// <summary>
        /// Initialiser l'affichage de données de paramétrage
        /// </summary>
        private void ViderAffichageParametrage()
        {
            // Resets every displayed value, including the path box and its colour, but touches no
            // stored data.
            lblFinessValeur.Text = string.Empty;
            lblStatutValeur.Text = string.Empty;
            lblTypeStructureValeur.Text = string.Empty;
            txtParamArcanh.Text = string.Empty;
            txtParamArcanh.BackColor = Color.White;
            listView1.Items.Clear();
        }

        /// <summary>
        /// Effacer les données et repositionner l'écran aux èmes valeur initiales
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                // The display is cleared and the step invalidated before the menu is refreshed, so
                // the menu is drawn from the new step state.
                ViderAffichageParametrage();                
                GererEtapeApresControles(false);
                TreeViewMenu.GetInstance().GererAffichageMenu();
            }
            catch (Exception ex)
            {
                this.AfficherErreur(ex);
            }
        }

        /// <summary>
        /// Positionner nouvelle étape en fonction des contrôles effectués
        /// </summary>
        /// <param name="EtapeValide">Etape Valide Ou Non</param>
        private void GererEtapeApresControles(bool EtapeValide)
        {
            try
            {
                // Runs for both outcomes, before any step state changes.
                FichierEntreeMCOSrv.SupprimerDonneesFichierEntree(EnumEtape.C_PARAM);

                // L'import a vidé la correspondance UM/SAC : cette étape et les suivantes sont à refaire.
                if (EtapeValide)
                {
                    _srvEtape.ValiderEtape(EnumEtape.C_PARAM);
                    _srvEtape.DevaliderEtapeImportPMSIOUArcanh(EnumEtape.E_UMSAC);
                }
                else
                {
                    // The fields are reset before Enregistrer so that the save at the end stores
                    // the cleared parameter file, the unknown stay identifier and the "none" UM
                    // SAC import type.
                    Etat.EtabEnCours.FichierParam = string.Empty;
                    Etat.EtabEnCours.IdentSej = TypeIdentSejour.INCONNU;
                    _srvverpmsi.EnregistrerTypeUmSac(VerPMSISRV.TypeImportUMSAC.ValeurNull);
                    // Only C_PARAM is invalidated here; the valid branch invalidates E_UMSAC
                    // instead.
                    _srvEtape.DevaliderEtapeImportPMSIOUArcanh(EnumEtape.C_PARAM);
                    _srvIdentification.Enregistrer(Etat.EtabEnCours);                    
                    // Clears the screen even when the caller has already cleared it, so every
                    // invalid outcome ends with an empty display.
                    ViderAffichageParametrage();
                }                
            }
            catch (Exception ex)
            {
                // Errors here are handled locally and not rethrown, so a caller such as
                // btnEnregistrer_Click continues with its next statement.
                TraiterErreur(ex);
            }
        }

        #endregion Méthodes Privées

        /// <summary>
        /// Disposer
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblFichierArcanh;
        private System.Windows.Forms.TextBox txtParamArcanh;
        private System.Windows.Forms.Button btnParamArcanh;
        private System.Windows.Forms.OpenFileDialog ofdParamArcanh;
        private System.Windows.Forms.Button btnEnregistrer;
        private System.Windows.Forms.GroupBox gbParamTrouve;
        /// <summary>
        /// Hidden at design time and only ever cleared by this screen.
        /// </summary>
        private System.Windows.Forms.Label lblTypeStructureValeur;
        private System.Windows.Forms.Label lblTypeStructure;
        /// <summary>
        /// Filled by RemplirListeSA with one row per SA.
        /// </summary>
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader colCodeSA;
        private System.Windows.Forms.ColumnHeader colLibelle;
        private System.Windows.Forms.ColumnHeader colTypeSA;
        private System.Windows.Forms.Label lblListeSA;
        private System.Windows.Forms.Label lblStatutValeur;
        private System.Windows.Forms.Label lblStatut;
        private System.Windows.Forms.Label lblFinessValeur;
        private System.Windows.Forms.Label lblFiness;
        private System.Windows.Forms.Label lblTitre;
        private System.Windows.Forms.Button btnClear;

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucImportArcanh));
            this.lblFichierArcanh = new System.Windows.Forms.Label();
            this.txtParamArcanh = new System.Windows.Forms.TextBox();
            this.btnParamArcanh = new System.Windows.Forms.Button();
            this.ofdParamArcanh = new System.Windows.Forms.OpenFileDialog();
            this.btnEnregistrer = new System.Windows.Forms.Button();
            this.gbParamTrouve = new System.Windows.Forms.GroupBox();
            this.lblTypeStructureValeur = new System.Windows.Forms.Label();
            this.lblTypeStructure = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.colCodeSA = new System.Windows.Forms.ColumnHeader();
            this.colLibelle = new System.Windows.Forms.ColumnHeader();
            this.colTypeSA = new System.Windows.Forms.ColumnHeader();
            this.lblListeSA = new System.Windows.Forms.Label();
            this.lblStatutValeur = new System.Windows.Forms.Label();
            this.lblStatut = new System.Windows.Forms.Label();
            this.lblFinessValeur = new System.Windows.Forms.Label();
            this.lblFiness = new System.Windows.Forms.Label();
            this.lblTitre = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.gbParamTrouve.SuspendLayout();
            this.SuspendLayout();

            this.lblFichierArcanh.AutoSize = true;
            this.lblFichierArcanh.Font = new System.Drawing.Font("", 9F);
            this.lblFichierArcanh.Location = new System.Drawing.Point(10, 43);
            this.lblFichierArcanh.Name = "lblFichierArcanh";
            this.lblFichierArcanh.Size = new System.Drawing.Size(100, 15);
            this.lblFichierArcanh.TabIndex = 0;
            this.lblFichierArcanh.Text = "";

            this.txtParamArcanh.Location = new System.Drawing.Point(121, 42);
            this.txtParamArcanh.Name = "txtParamArcanh";
            this.txtParamArcanh.Size = new System.Drawing.Size(531, 20);
            this.txtParamArcanh.TabIndex = 1;

            this.btnParamArcanh.Image = ((System.Drawing.Image)(resources.GetObject("btnParamArcanh.Image")));
            this.btnParamArcanh.Location = new System.Drawing.Point(663, 28);
            this.btnParamArcanh.Name = "btnParamArcanh";
            this.btnParamArcanh.Size = new System.Drawing.Size(38, 36);
            this.btnParamArcanh.TabIndex = 2;
            this.btnParamArcanh.UseVisualStyleBackColor = true;
            this.btnParamArcanh.Click += new System.EventHandler(this.btnParamArcanh_Click);

            this.btnEnregistrer.Font = new System.Drawing.Font("", 9F);
            this.btnEnregistrer.Location = new System.Drawing.Point(662, 66);
            this.btnEnregistrer.Name = "btnEnregistrer";
            this.btnEnregistrer.Size = new System.Drawing.Size(77, 23);
            this.btnEnregistrer.TabIndex = 4;
            this.btnEnregistrer.Text = "";
            this.btnEnregistrer.UseVisualStyleBackColor = true;
            this.btnEnregistrer.Click += new System.EventHandler(this.btnEnregistrer_Click);

            this.gbParamTrouve.Controls.Add(this.lblTypeStructureValeur);
            this.gbParamTrouve.Controls.Add(this.lblTypeStructure);
            this.gbParamTrouve.Controls.Add(this.listView1);
            this.gbParamTrouve.Controls.Add(this.lblListeSA);
            this.gbParamTrouve.Controls.Add(this.lblStatutValeur);
            this.gbParamTrouve.Controls.Add(this.lblStatut);
            this.gbParamTrouve.Controls.Add(this.lblFinessValeur);
            this.gbParamTrouve.Controls.Add(this.lblFiness);
            this.gbParamTrouve.Font = new System.Drawing.Font("", 9F);
            this.gbParamTrouve.Location = new System.Drawing.Point(13, 127);
            this.gbParamTrouve.Name = "gbParamTrouve";
            this.gbParamTrouve.Size = new System.Drawing.Size(716, 494);
            this.gbParamTrouve.TabIndex = 44;
            this.gbParamTrouve.TabStop = false;
            this.gbParamTrouve.Text = "";

            this.lblTypeStructureValeur.AutoSize = true;
            this.lblTypeStructureValeur.Font = new System.Drawing.Font("", 9F);
            this.lblTypeStructureValeur.Location = new System.Drawing.Point(463, 17);
            this.lblTypeStructureValeur.Name = "lblTypeStructureValeur";
            this.lblTypeStructureValeur.Size = new System.Drawing.Size(119, 15);
            this.lblTypeStructureValeur.TabIndex = 51;
            this.lblTypeStructureValeur.Text = "";
            this.lblTypeStructureValeur.Visible = false;

            this.lblTypeStructure.AutoSize = true;
            this.lblTypeStructure.Font = new System.Drawing.Font("", 9F);
            this.lblTypeStructure.Location = new System.Drawing.Point(322, 18);
            this.lblTypeStructure.Name = "lblTypeStructure";
            this.lblTypeStructure.Size = new System.Drawing.Size(89, 15);
            this.lblTypeStructure.TabIndex = 50;
            this.lblTypeStructure.Text = "";
            this.lblTypeStructure.Visible = false;

            this.listView1.AutoArrange = false;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCodeSA,
            this.colLibelle,
            this.colTypeSA});
            this.listView1.Font = new System.Drawing.Font("", 9F);
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.Location = new System.Drawing.Point(9, 102);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(692, 386);
            this.listView1.TabIndex = 49;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;

            this.colCodeSA.Text = "";
            this.colLibelle.Text = "";
            this.colTypeSA.Text = "";

            this.lblListeSA.AutoSize = true;
            this.lblListeSA.Font = new System.Drawing.Font("", 9F);
            this.lblListeSA.Location = new System.Drawing.Point(6, 84);
            this.lblListeSA.Name = "lblListeSA";
            this.lblListeSA.Size = new System.Drawing.Size(80, 15);
            this.lblListeSA.TabIndex = 48;
            this.lblListeSA.Text = "";

            this.lblStatutValeur.AutoSize = true;
            this.lblStatutValeur.Font = new System.Drawing.Font("", 9F);
            this.lblStatutValeur.Location = new System.Drawing.Point(148, 50);
            this.lblStatutValeur.Name = "lblStatutValeur";
            this.lblStatutValeur.Size = new System.Drawing.Size(77, 15);
            this.lblStatutValeur.TabIndex = 46;
            this.lblStatutValeur.Text = "";

            this.lblStatut.AutoSize = true;
            this.lblStatut.Font = new System.Drawing.Font("", 9F);
            this.lblStatut.Location = new System.Drawing.Point(6, 50);
            this.lblStatut.Name = "lblStatut";
            this.lblStatut.Size = new System.Drawing.Size(44, 15);
            this.lblStatut.TabIndex = 45;
            this.lblStatut.Text = "";

            this.lblFinessValeur.AutoSize = true;
            this.lblFinessValeur.Font = new System.Drawing.Font("", 9F);
            this.lblFinessValeur.Location = new System.Drawing.Point(148, 25);
            this.lblFinessValeur.Name = "lblFinessValeur";
            this.lblFinessValeur.Size = new System.Drawing.Size(79, 15);
            this.lblFinessValeur.TabIndex = 44;
            this.lblFinessValeur.Text = "";

            this.lblFiness.AutoSize = true;
            this.lblFiness.Font = new System.Drawing.Font("", 9F);
            this.lblFiness.Location = new System.Drawing.Point(6, 25);
            this.lblFiness.Name = "lblFiness";
            this.lblFiness.Size = new System.Drawing.Size(94, 15);
            this.lblFiness.TabIndex = 43;
            this.lblFiness.Text = "";

            this.lblTitre.AutoSize = true;
            this.lblTitre.Font = new System.Drawing.Font("", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitre.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTitre.Location = new System.Drawing.Point(0, 0);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(246, 20);
            this.lblTitre.TabIndex = 49;
            this.lblTitre.Text = "";

            this.btnClear.Image = ((System.Drawing.Image)(resources.GetObject("btnClear.Image")));
            this.btnClear.Location = new System.Drawing.Point(702, 28);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(38, 36);
            this.btnClear.TabIndex = 50;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.lblTitre);
            this.Controls.Add(this.gbParamTrouve);
            this.Controls.Add(this.btnEnregistrer);
            this.Controls.Add(this.btnParamArcanh);
            this.Controls.Add(this.txtParamArcanh);
            this.Controls.Add(this.lblFichierArcanh);
            this.Name = "ucImportArcanh";
            this.Size = new System.Drawing.Size(746, 643);
            this.Load += new System.EventHandler(this.ucImportArcanh_Load);
            this.Enter += new System.EventHandler(this.ucImportArcanh_Enter);
            this.gbParamTrouve.ResumeLayout(false);
            this.gbParamTrouve.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
