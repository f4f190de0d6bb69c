/*
 * A Windows Forms dialog for viewing and editing the current facility's backup folder and working
 * folder, importing or exporting parameter files, and editing the ePop client configuration. On
 * load it fills the folder boxes from Etat.EtabEnCours, using RepAncien where the facility has no
 * folder, and loads the ePop settings from file onto the screen. Validating writes the ePop
 * settings back to file first, then saves the facility record only if the backup folder changed.
 * The working folder box is read-only here and is not written back by Validate.
 */
using System;

using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.COMMON;
using System.Diagnostics.CodeAnalysis;
using Message = Quatevia.ENCC.AramisBase.SERVICE.Message;

namespace Quatevia.ENCC.AramisBase.IHM
{
  public class frmOptions : frmBase
  {
    #region Propriétés

    /// <summary>
    /// Read only in frmOptions_Load, so the caller must set RepAncien before the form is shown.
    /// </summary>
    string _repancien;
    /// <summary>
    /// Fallback folder used on load when the facility has none.
    /// </summary>
    public string RepAncien
    {
      get { return _repancien; }
      set { _repancien = value; }
    }

    bool _afficheParamEPop;
    /// <summary>
    /// Write-only flag that frmOptions_Load reads to open on the Epop tab instead of the default
    /// tab 0.
    /// </summary>
    public bool AfficheParamEPop
    {
      set { _afficheParamEPop = value; }
    }
    #endregion Propriétés

    #region Constructeur

    public frmOptions()
    {
      InitializeComponent();
    }

    /// <summary>
    /// A cancelled folder dialog does nothing; otherwise the export result is reported by message,
    /// and on success the message shows the full written path.
    /// </summary>
    private void btnExporter_Click(object sender, EventArgs e)
    {
      if (fbdRepertoire.ShowDialog() == DialogResult.OK)
      {
        // The file name is appended with no separator, so EncCommon.XMLPARAM must begin with its
        // own.
        if (Quatevia.Outils.ParamRep.ParamRepertoire.ExporterParametre(EncCommon.AramisData, fbdRepertoire.SelectedPath + EncCommon.XMLPARAM))
        {
          MessageEnc.MessageInfo(EncCommon.LIB_INFORMATION, string.Format(Message.EXPORT_PARAM_OK, fbdRepertoire.SelectedPath + EncCommon.XMLPARAM));
        }
        else
        {
          MessageEnc.MessageInfo(EncCommon.LIB_ERREUR_IMPORTANT, Message.EXPORT_PARAM_KO);
        }

      }
    }

    /// <summary>
    /// The target folder is LocalApplicationData with EncCommon.REP_IMPORT appended directly, so
    /// REP_IMPORT must carry its own leading separator. A failed import is shown with the
    /// information title, like a successful one.
    /// </summary>
    private void btnImporter_Click(object sender, EventArgs e)
    {
      if (ofdFichier.ShowDialog() == DialogResult.OK)
      {
        if (Quatevia.Outils.ParamRep.ParamRepertoire.ImporterParametre(ofdFichier.FileName ,System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + EncCommon.REP_IMPORT))
        {
          MessageEnc.MessageInfo(EncCommon.LIB_INFORMATION, Message.IMPORT_PARAM_OK);
        }
        else
        {
          MessageEnc.MessageInfo(EncCommon.LIB_INFORMATION, Message.IMPORT_PARAM_KO);
        }

      }
    }

    /// <summary>
    /// Reads Etat.EtabEnCours without a null check, so a current facility must be set before the
    /// form loads.
    /// </summary>
    private void frmOptions_Load(object sender, EventArgs e)
    {
      txtRepSauvegarde.Text = Etat.EtabEnCours.RepSauvegarde;
      txtRepTravail.Text = Etat.EtabEnCours.CheminEtablissement;
      // With no folder stored on the facility, both boxes fall back on RepAncien; if it is null,
      // the backup folder becomes just EncCommon.REP_MAJ_PLUGIN.
      if (String.IsNullOrEmpty(txtRepTravail.Text))
      {
        txtRepTravail.Text = _repancien;
      }
      if (String.IsNullOrEmpty(txtRepSauvegarde.Text))
      {
        txtRepSauvegarde.Text = _repancien + EncCommon.REP_MAJ_PLUGIN;
      }

      // Must be set before the form loads; tab index 1 is the Epop tab.
      if (_afficheParamEPop)
      {
        tabOptions.SelectedTab = tabOptions.TabPages[1];
      }

	    //Gestion des paramètres ePop : on doit affecter la configuration
      ciParamEpop.Configuration = new Quatevia.ePMSI.EPOPClientConfiguration();
      ciParamEpop.ConfigurationFromFile();
      ciParamEpop.ConfigurationToScreen();
    }

    /// <summary>
    /// Unlike the backup button, this does not preset SelectedPath. The dialog therefore opens on
    /// whatever fbdRepertoire last held, for example the folder last chosen for an export.
    /// </summary>
    private void btnRepTravail_Click(object sender, EventArgs e)
    {
      try
      {
        if(fbdRepertoire.ShowDialog() == DialogResult.OK)
        {
          if(Quatevia.Outils.ParamRep.ParamRepertoire.VerifAuthorisationRep(fbdRepertoire.SelectedPath))
          {
            txtRepTravail.Text = fbdRepertoire.SelectedPath;
          }
          else
          {
            // Thrown so that a refused folder is reported through AfficherErreur and the box keeps
            // its old value.
            throw new Exception(Message.NOT_AUTHORISATION);
          }
        }
      }
      catch (Exception ex)
      {
        AfficherErreur(ex);
      }
    }

    /// <summary>
    /// A refused or cancelled choice leaves txtRepSauvegarde unchanged.
    /// </summary>
    private void btnRepSauvegarde_Click(object sender, EventArgs e)
    {
      try
      {
        // Opens the dialog on the current backup folder.
        fbdRepertoire.SelectedPath = txtRepSauvegarde.Text;
        if(fbdRepertoire.ShowDialog() == DialogResult.OK)
        {
          if(Quatevia.Outils.ParamRep.ParamRepertoire.VerifAuthorisationRep(fbdRepertoire.SelectedPath))
          {
            txtRepSauvegarde.Text = fbdRepertoire.SelectedPath;
          }
          else
          {
            throw new Exception(Message.NOT_AUTHORISATION);
          }
        }
      }
      catch(Exception ex)
      {
        AfficherErreur(ex);
      }
    }

    /// <summary>
    /// Méthode en charge de la validation des paramètres.
    /// </summary>
    private void btnValider_Click(object sender, EventArgs e)
    {
      this.Cursor = Cursors.AppStarting;

      try
      {
        this.Cursor = Cursors.Default;

        // The screen values are read before writing so that the file gets the user's edits; this
        // runs before the folder check, so the ePop settings are written even when saving the
        // facility fails.
        ciParamEpop.ConfigurationFromScreen();
        ciParamEpop.ConfigurationToFile();

        // The facility record is saved only when the backup folder changed, and in that case the
        // form stays open after the message; otherwise it closes.
        if (Etat.EtabEnCours.RepSauvegarde != txtRepSauvegarde.Text)
        {
          // Etat.EtabEnCours is updated before Enregistrer is called. If saving throws, the
          // in-memory facility still holds the new folder and the error is shown by the catch.
          EtablissementSrv etabSrv = new EtablissementSrv();
          Etat.EtabEnCours.RepSauvegarde = txtRepSauvegarde.Text;
          etabSrv.Enregistrer(Etat.EtabEnCours);
          MessageEnc.MessageInfo(EncCommon.LIB_INFORMATION, Message.PARAM_ENREGISTRER_OK);
        }
        else
        {
          MessageEnc.MessageInfo(EncCommon.LIB_INFORMATION, Message.PARAM_ENREGISTRER_OK);
          Close();
        }
      }
      catch (Exception ex)
      {
        // Restores the default cursor before the error message is shown.
        this.Cursor = Cursors.Default;
        AfficherErreur(ex);
      }
    }

    private void btnFermer_Click(object sender, EventArgs e)
    {
      // Closes without saving, so screen edits to either tab are dropped.
      Close();
    }

    /// <summary>
    ///  Nettoie les ressources utilisée par la Form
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
    /// The ePop defaults set here are only a placeholder, because frmOptions_Load replaces the
    /// configuration with one read from file.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Designer generated code")]
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
      Quatevia.ePMSI.EPOPClientConfiguration epopConfiguration = new Quatevia.ePMSI.EPOPClientConfiguration();
      this.tabOptions = new System.Windows.Forms.TabControl();
      this.TabParamRepertoire = new System.Windows.Forms.TabPage();
      this.btnRepSauvegarde = new System.Windows.Forms.Button();
      this.btnImporter = new System.Windows.Forms.Button();
      this.btnExporter = new System.Windows.Forms.Button();
      this.txtRepTravail = new System.Windows.Forms.TextBox();
      this.lblRepTravail = new System.Windows.Forms.Label();
      this.lblRepSauvegarde = new System.Windows.Forms.Label();
      this.txtRepSauvegarde = new System.Windows.Forms.TextBox();
      this.tabParamEpop = new System.Windows.Forms.TabPage();
      this.ciParamEpop = new Quatevia.ePMSI.UI.ConfigurationInterface();
      this.btnValider = new System.Windows.Forms.Button();
      this.btnFermer = new System.Windows.Forms.Button();
      this.fbdRepertoire = new System.Windows.Forms.FolderBrowserDialog();
      this.ofdFichier = new System.Windows.Forms.OpenFileDialog();
      this.tabOptions.SuspendLayout();
      this.TabParamRepertoire.SuspendLayout();
      this.tabParamEpop.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabOptions
      // 
      this.tabOptions.Controls.Add(this.TabParamRepertoire);
      this.tabOptions.Controls.Add(this.tabParamEpop);
      this.tabOptions.Location = new System.Drawing.Point(12, 12);
      this.tabOptions.Name = "tabOptions";
      this.tabOptions.SelectedIndex = 0;
      this.tabOptions.Size = new System.Drawing.Size(784, 353);
      this.tabOptions.TabIndex = 0;
      // 
      // TabParamRepertoire
      // 
      this.TabParamRepertoire.Controls.Add(this.btnRepSauvegarde);
      this.TabParamRepertoire.Controls.Add(this.btnImporter);
      this.TabParamRepertoire.Controls.Add(this.btnExporter);
      this.TabParamRepertoire.Controls.Add(this.txtRepTravail);
      this.TabParamRepertoire.Controls.Add(this.lblRepTravail);
      this.TabParamRepertoire.Controls.Add(this.lblRepSauvegarde);
      this.TabParamRepertoire.Controls.Add(this.txtRepSauvegarde);
      this.TabParamRepertoire.Location = new System.Drawing.Point(4, 22);
      this.TabParamRepertoire.Name = "TabParamRepertoire";
      this.TabParamRepertoire.Padding = new System.Windows.Forms.Padding(3);
      this.TabParamRepertoire.Size = new System.Drawing.Size(776, 327);
      this.TabParamRepertoire.TabIndex = 0;
      this.TabParamRepertoire.Text = "Paramètres";
      this.TabParamRepertoire.UseVisualStyleBackColor = true;
      // 
      // btnRepSauvegarde
      // 
      this.btnRepSauvegarde.Image = ((System.Drawing.Image)(resources.GetObject("btnRepSauvegarde.Image")));
      this.btnRepSauvegarde.Location = new System.Drawing.Point(721, 16);
      this.btnRepSauvegarde.Name = "btnRepSauvegarde";
      this.btnRepSauvegarde.Size = new System.Drawing.Size(44, 40);
      this.btnRepSauvegarde.TabIndex = 22;
      this.btnRepSauvegarde.UseVisualStyleBackColor = true;
      this.btnRepSauvegarde.Click += new System.EventHandler(this.btnRepSauvegarde_Click);
      // 
      // btnImporter
      // 
      this.btnImporter.Location = new System.Drawing.Point(624, 288);
      this.btnImporter.Name = "btnImporter";
      this.btnImporter.Size = new System.Drawing.Size(138, 23);
      this.btnImporter.TabIndex = 14;
      this.btnImporter.Text = "Importer les paramètres";
      this.btnImporter.UseVisualStyleBackColor = true;
      this.btnImporter.Click += new System.EventHandler(this.btnImporter_Click);
      // 
      // btnExporter
      // 
      this.btnExporter.Location = new System.Drawing.Point(493, 288);
      this.btnExporter.Name = "btnExporter";
      this.btnExporter.Size = new System.Drawing.Size(125, 23);
      this.btnExporter.TabIndex = 13;
      this.btnExporter.Text = "Exporter les paramètres";
      this.btnExporter.UseVisualStyleBackColor = true;
      this.btnExporter.Click += new System.EventHandler(this.btnExporter_Click);
      // 
      // txtRepTravail
      // 
      this.txtRepTravail.Enabled = false;
      this.txtRepTravail.Location = new System.Drawing.Point(142, 66);
      this.txtRepTravail.Name = "txtRepTravail";
      this.txtRepTravail.Size = new System.Drawing.Size(573, 20);
      this.txtRepTravail.TabIndex = 8;
      // 
      // lblRepTravail
      // 
      this.lblRepTravail.AutoSize = true;
      this.lblRepTravail.Location = new System.Drawing.Point(6, 69);
      this.lblRepTravail.Name = "lblRepTravail";
      this.lblRepTravail.Size = new System.Drawing.Size(102, 13);
      this.lblRepTravail.TabIndex = 7;
      this.lblRepTravail.Text = "Répertoire de travail";
      // 
      // lblRepSauvegarde
      // 
      this.lblRepSauvegarde.AutoSize = true;
      this.lblRepSauvegarde.Location = new System.Drawing.Point(6, 30);
      this.lblRepSauvegarde.Name = "lblRepSauvegarde";
      this.lblRepSauvegarde.Size = new System.Drawing.Size(130, 13);
      this.lblRepSauvegarde.TabIndex = 10;
      this.lblRepSauvegarde.Text = "Répertoire de sauvegarde";
      // 
      // txtRepSauvegarde
      // 
      this.txtRepSauvegarde.Location = new System.Drawing.Point(142, 27);
      this.txtRepSauvegarde.Name = "txtRepSauvegarde";
      this.txtRepSauvegarde.Size = new System.Drawing.Size(573, 20);
      this.txtRepSauvegarde.TabIndex = 11;
      // 
      // tabParamEpop
      // 
      this.tabParamEpop.Controls.Add(this.ciParamEpop);
      this.tabParamEpop.Location = new System.Drawing.Point(4, 22);
      this.tabParamEpop.Name = "tabParamEpop";
      this.tabParamEpop.Padding = new System.Windows.Forms.Padding(3);
      this.tabParamEpop.Size = new System.Drawing.Size(776, 327);
      this.tabParamEpop.TabIndex = 1;
      this.tabParamEpop.Text = "Epop";
      this.tabParamEpop.UseVisualStyleBackColor = true;
      // 
      // ciParamEpop
      // 
      this.ciParamEpop.BackColor = System.Drawing.Color.Transparent;
      epopConfiguration.DirectConnect = false;
      epopConfiguration.EncryptTransmission = false;
      epopConfiguration.EpmsiPassword = "";
      epopConfiguration.EpmsiURL = "";
      epopConfiguration.EpmsiUser = "";
      epopConfiguration.EpopServerIP = "";
      epopConfiguration.EpopServerPort = 3358;
      epopConfiguration.FileName = "";
      epopConfiguration.ProxyHost = "";
      epopConfiguration.ProxyPassword = "";
      epopConfiguration.ProxyPort = 0;
      epopConfiguration.ProxyUser = "";
      epopConfiguration.TempPath = "";
      epopConfiguration.UseProxy = false;
      epopConfiguration.UseProxyAutentification = false;
      this.ciParamEpop.Configuration = epopConfiguration;
      this.ciParamEpop.Location = new System.Drawing.Point(15, 16);
      this.ciParamEpop.Name = "ciParamEpop";
      this.ciParamEpop.Size = new System.Drawing.Size(403, 241);
      this.ciParamEpop.TabIndex = 0;
      // 
      // btnValider
      // 
      this.btnValider.Location = new System.Drawing.Point(633, 377);
      this.btnValider.Name = "btnValider";
      this.btnValider.Size = new System.Drawing.Size(75, 23);
      this.btnValider.TabIndex = 1;
      this.btnValider.Text = "Valider";
      this.btnValider.UseVisualStyleBackColor = true;
      this.btnValider.Click += new System.EventHandler(this.btnValider_Click);
      // 
      // btnFermer
      // 
      this.btnFermer.Location = new System.Drawing.Point(714, 377);
      this.btnFermer.Name = "btnFermer";
      this.btnFermer.Size = new System.Drawing.Size(75, 23);
      this.btnFermer.TabIndex = 2;
      this.btnFermer.Text = "Fermer";
      this.btnFermer.UseVisualStyleBackColor = true;
      this.btnFermer.Click += new System.EventHandler(this.btnFermer_Click);
      // 
      // ofdFichier
      // 
      this.ofdFichier.FileName = "openFileDialog1";
      // 
      // frmOptions
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(801, 412);
      this.Controls.Add(this.btnFermer);
      this.Controls.Add(this.btnValider);
      this.Controls.Add(this.tabOptions);
      this.Name = "frmOptions";
      this.ShowIcon = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Options";
      this.Load += new System.EventHandler(this.frmOptions_Load);
      this.tabOptions.ResumeLayout(false);
      this.TabParamRepertoire.ResumeLayout(false);
      this.TabParamRepertoire.PerformLayout();
      this.tabParamEpop.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion Methodes publiques

    #region Declarations

    private System.ComponentModel.IContainer components;
    private TabControl tabOptions;
    private TabPage TabParamRepertoire;
    private TabPage tabParamEpop;
    private Button btnValider;
    private Button btnFermer;
    private Button btnRepSauvegarde;
    private TextBox txtRepTravail;
    private Label lblRepTravail;
    private Label lblRepSauvegarde;
    private TextBox txtRepSauvegarde;
    private Button btnImporter;
    private Button btnExporter;
    /// <summary>
    /// One dialog instance is shared by the export and both folder buttons, so its SelectedPath
    /// carries over from one use to the next.
    /// </summary>
    private FolderBrowserDialog fbdRepertoire;
    private Quatevia.ePMSI.UI.ConfigurationInterface ciParamEpop;
    private OpenFileDialog ofdFichier;

    #endregion Declarations

  }
}
