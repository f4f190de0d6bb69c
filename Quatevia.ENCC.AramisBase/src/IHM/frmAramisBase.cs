/*
 * The application's main window, maximised and able to host child windows. The constructor settles
 * the working directory from configuration and user settings, creating it if needed. It registers
 * callbacks in the shared HAPI.Etat state and switches the decimal separator to ".". On Load it
 * records the current Windows user as holder of the working directory, loads the current
 * establishment, puts the tree menu in the left pane and starts a background check for a newer
 * release. Closing clears that record, unless a conflict was detected, and closes both databases.
 * When the settings dialog changes the directory, EnregistrerModifRepertoire rebuilds databases,
 * lock, menu and title in that order.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Configuration;
using System.Threading.Tasks;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Security.Principal;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.COMMON;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.Outils.ParamRep;
using Quatevia.Outils.ParamRep.Properties;
using Quatevia.ePMSI;
using Quatevia.ePMSI.Tools;
using Quatevia.ePMSI.ePmsiInfo;
using Quatevia.ePMSI.ePmsiInfo.EnumParamEpmsi;
using HAPI = Quatevia.ENCC.AramisBase.SERVICE;

namespace Quatevia.ENCC.AramisBase.IHM
{
  /// <summary>
  /// Description résumée de Aramis.
  /// </summary>
  public class frmAramisBase : frmBase
  {
    /// <summary>
    /// Created in Aramis_Load and reused by EnregistrerModifRepertoire to reload the establishment
    /// after a directory change.
    /// </summary>
    EtablissementSrv _srvIdentification;
    /// <summary>
    /// Created in GererVerrouUtilisateur; Aramis_FormClosed and EnregistrerModifRepertoire use it
    /// afterwards to clear the stored user.
    /// </summary>
    ParamSrv _srvParam;
    /// <summary>
    /// Its RepertoireTravail is compared with HAPI.Etat.CheminTravail to detect that the settings
    /// dialog chose another working directory.
    /// </summary>
    ParamRepertoire _paramRep;

    private System.ComponentModel.IContainer components;
    private StatusStrip statusStrip;
    private ToolStripStatusLabel toolStripStatusLabel;
    private ToolTip toolTip;
    private MenuStrip menuStrip1;
    private ToolStripMenuItem fichierToolStripMenuItem;
    private ToolStripMenuItem fermerToolStripMenuItem;
    private ToolStripMenuItem toolStripMenuItem1;
    private ToolStripMenuItem manuelDutilisationToolStripMenuItem;
    private ToolStripMenuItem aProposToolStripMenuItem;
    private ImageList imageList1;
    private SplitContainer spcAramis;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem paramétrageToolStripMenuItem;
    private ToolStripMenuItem messageDAccueilToolStripMenuItem;

    #region "Constructeur"

    /// <summary>
    /// Initialise une nouvelle instance de la classe Aramis.
    /// </summary>
    public frmAramisBase()
    {
      // Builds no controls and sets no shared state; only the constructor taking the menu
      // definition does that.
      _paramRep = new ParamRepertoire();
    }
    /// <summary>
    /// Initialise une nouvelle instance de la classe Aramis.
    /// </summary>
    public frmAramisBase(string menuXML)
    {
      _paramRep = new ParamRepertoire();

      InitializeComponent();

      HAPI.Etat.MenuXMLDefinition = menuXML;

      #region Gérer le chemin au fichier contenant le codage et la version du chemin de travail
      ParamRepertoire parampaire = new ParamRepertoire(HAPI.Etat.RepTravailDefaut, ConfigurationManager.AppSettings["NomDossierParamRep"] + ConfigurationManager.AppSettings["NomFichierParamRep"], "");
      // Static relative path (folder plus file name from app settings) of the parameter file whose
      // presence marks a usable working directory.
      ParamRepertoire.FichierVerifPresence = ConfigurationManager.AppSettings["NomDossierParamRep"] + ConfigurationManager.AppSettings["NomFichierParamRep"];
      #endregion

      #region Gérer le nom du répertoire de travail
      // Dans le cas où le répertoire est une version antérieure (3 versions backup via settings.designer)

      if (!System.IO.File.Exists(HAPI.Etat.RepTravailDefaut + ConfigurationManager.AppSettings["NomDossierParamRep"] + ConfigurationManager.AppSettings["NomFichierParamRep"]))
      {
        // No parameter file under the default directory: user settings go back to their defaults
        // and a fresh parameter file with empty values is written there.
        Settings.Default.Reset();
        ParamRepertoire.SaveParamRepertoire(HAPI.Etat.RepTravailDefaut, "", "");
      }
      else
      {
        // Only when the entry assembly's major version equals ANNEE_EN_COURS and no directory is
        // stored does it try to carry over the setting saved by a previous version.
        if (Assembly.GetEntryAssembly().GetName().Version.Major == HAPI.Etat.ANNEE_EN_COURS && Settings.Default.RepertoireTravail == "")
        {
          //on recupere la version backup du settings
          object oValeurPrecedente = Settings.Default.GetPreviousVersion("RepertoireTravail");

          if (oValeurPrecedente != null && oValeurPrecedente.ToString() != string.Empty)
          {
            //on assigne la valeur du setting precedent au courant
            Settings.Default.RepertoireTravail = oValeurPrecedente.ToString();

            //on sauvegarde les settings
            Settings.Default.Save();
          }
          else
          {
            // No usable previous value, so the default directory gets a fresh parameter file
            // instead.
            ParamRepertoire.SaveParamRepertoire(HAPI.Etat.RepTravailDefaut, "", "");
          }

        }
      }

      // An empty setting leaves CheminTravail at the value HAPI.Etat already holds.
      if (!string.IsNullOrEmpty(Settings.Default.RepertoireTravail))
      {
        HAPI.Etat.CheminTravail = Settings.Default.RepertoireTravail;
      }
      #endregion

      #region Contrôler l'existence du répertoire de travail
      if (!Directory.Exists(HAPI.Etat.CheminTravail))
      {
        try
        {
          // Creation failure falls back to the default directory and rewrites its parameter file;
          // the default directory itself is not created here.
          Directory.CreateDirectory(HAPI.Etat.CheminTravail);
        }
        catch (Exception)
        {
          MessageEnc.MessageError(
            "Impossible de créer le répertoire de travail",
            "Une erreur est survenue lors de la création du répertoire \r\n" + HAPI.Etat.CheminTravail
              + "\r\n\r\n La valeur par défaut sera utilisée : " + HAPI.Etat.RepTravailDefaut + "\r\n\r\n Veuillez vérifier les droits en écriture sur ce répertoire.");

          HAPI.Etat.CheminTravail = HAPI.Etat.RepTravailDefaut;
          ParamRepertoire.SaveParamRepertoire(HAPI.Etat.RepTravailDefaut, "", "");
        }
      }
      #endregion

      // Lets other code ask this form to initialise the establishment base (overridable) or
      // rebuild the menu without holding a reference to it.
      HAPI.Etat.EventInit = InitBaseEtab;
      HAPI.Etat.EventRechargeMenu = new HAPI.Etat.RoutineRechargeMenu(this.RechargerMenu);

      // Initialisation de la culture pour l'utilisation des décimales
      CultureInfo newCI = (CultureInfo)Application.CurrentCulture.Clone();
      // The culture is cloned because the current one may be read-only; from here on "." is the
      // decimal separator for parsing and formatting on this thread.
      newCI.NumberFormat.NumberDecimalSeparator = ".";
      Application.CurrentCulture = newCI;
    }
    #endregion

    #region "Evènements"
    private void Aramis_Load(object sender, EventArgs e)
    {
      try
      {
        // The lock check runs before the establishment is read; in a conflict it calls Close
        // itself.
        GererVerrouUtilisateur(true);

        // Création du menu
        TreeViewMenu treeView = TreeViewMenu.GetInstance();

        #region Identification de la base active

        _srvIdentification = new EtablissementSrv();

        // A null result is replaced by an empty Etablissement so the title and menu code can read
        // its fields.
        HAPI.Etat.EtabEnCours = _srvIdentification.RecupererEtabEnCours();
        // Si base inconnue, alors création d'une base en cours temporaire
        if (HAPI.Etat.EtabEnCours == null)
        {
          HAPI.Etat.EtabEnCours = new Etablissement();
        }
        #endregion
        RechargerMenu();

        MAJ_InfoTitre();

        // n'afficher le message que dans le champ SSR
        messageDAccueilToolStripMenuItem.Visible = HAPI.Etat.ChampPMSI == champPMSI.SSR;
        // The welcome message exists only for the SSR field; the menu entry is hidden in every
        // other field.
        if (HAPI.Etat.ChampPMSI == champPMSI.SSR)
        {
          MAJ_MessageAccueil();
        }

        //update part
        Task ttUpdate = new Task(ControlerVersionDispo);
        // Runs on a thread-pool thread so a slow network does not delay the window.
        ttUpdate.Start();
      }
      catch (Exception fatal)
      {
        AfficherErreur(fatal);
      }

    }

    /// <summary>
    /// Fetches the published versions and offers a download when this build is older than the last
    /// one listed. Every exception is swallowed, so failures never reach the user.
    /// </summary>
    private void ControlerVersionDispo()
    {
      try
      {
        // récupération de la version courante
        Version VersionCourante = Assembly.GetEntryAssembly().GetName().Version;

        // Version epop
        string version = "Aramis-";

        // Environnement epmsi
        StatutEtab statut = 0;

        // enveloppe pmsi
        ChampPMSI champ = 0;

        // Maps the local champPMSI to the ePMSI enum. When none of the three matches, champ keeps
        // the value 0.
        if (HAPI.Etat.ChampPMSI == champPMSI.SSR)
        {
          champ = ChampPMSI.SSR;
        }

        if (HAPI.Etat.ChampPMSI == champPMSI.HAD)
        {
          champ = ChampPMSI.HAD;
        }

        if (HAPI.Etat.ChampPMSI == champPMSI.MCO)
        {
          champ = ChampPMSI.MCO;
        }

        //année ePMSI
        int ANNEE_EN_COURS = HAPI.Etat.ANNEE_EN_COURS;

        GetVersions gv = new GetVersions(version, statut, champ, ANNEE_EN_COURS);
        ImporterSrv imp = new ImporterSrv();
        //config serveur ePop
        Quatevia.ePMSI.EPOPClientConfiguration EpopConfig = imp.ConfigParamEpop;

        // Without a server connection the check ends silently.
        if (!imp.TestConnexion())
          return;

        //configuration du download client
        if (EpopConfig.UseProxy)
          gv.Proxy = Quatevia.ePMSI.Tools.Library.CreateProxy(EpopConfig.UseProxy, EpopConfig.ProxyHost, EpopConfig.ProxyPort, EpopConfig.UseProxyAutentification, EpopConfig.ProxyUser, EpopConfig.ProxyPassword);

        List<VersionLogiciel> ListVer = gv.ListeVersionsLogiciel;

        // si la liste n'est pas vide :
        if (ListVer.Count > 0)
        {
          // The last entry of the list is taken as the newest; the order comes from GetVersions.
          VersionLogiciel ver;
          //Version Disponible
          ver = ListVer[ListVer.Count - 1];
          // The character class removes each listed character on its own, not the word as a unit:
          // "(2.3.1)" becomes "2.3.1". A leftover that is not a valid version throws into the
          // silent catch.
          Version dispo = new Version(Regex.Replace(ver.Version, "[(AramisEpop)-]", ""));
          // si la version courrante ne correspond pas à la version disponible et la version courrante n'est pas la derniere
          Boolean versionCouranteListee = false;
          foreach (VersionLogiciel vv in ListVer)
          {
            Version vss = new Version(Regex.Replace(vv.Version, "[(AramisEpop)-]", ""));
            if (VersionCourante == vss)
              versionCouranteListee = true;
          }
          // Prompts only when the current build is older than the newest entry and appears nowhere
          // in the list.
          if (VersionCourante < dispo && versionCouranteListee == false)
          {
            String titre = "Nouvelle version disponible";
            if (MessageBox.Show("Une nouvelle version est disponible" + ver.Version + "\n Voulez-vous la telecharger?", titre, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
            {
              Process.Start("https://www.editeur-logiciels.example/plates-formes-de-transmission/logiciels-etablissements/logiciel/494?version_id=2/");
              // Close goes through Invoke because this code runs on the background task, not the
              // UI thread.
              this.Invoke((MethodInvoker)this.Close);
            }
          }
        }
      }
      catch
      { }
    }

    private void Aramis_FormClosed(object sender, FormClosedEventArgs e)
    {
      // After a lock conflict, the other user's record is kept.
      if (!HAPI.Etat.ConflitUtilisateur)
      {
        _srvParam.EnregistrerUtilEnCours("");
      }
      //Fermer la bd aramis main et etab
      HAPI.Etat.BaseMain.FermetureBase();
      HAPI.Etat.BaseEtab.FermetureBase();
    }

    /// <summary>
    /// Calcul de la signature de l'application, à redéfinir dans les classes dérivées.
    /// </summary>
    public virtual string CalcCtlVersion(string environnementPMSI)
    {
      // The base class has no signature; the About box shows an empty string unless a derived
      // class overrides this.
      return string.Empty;
    }

    /// <summary>
    /// Initialisation de la base établissement, à redéfinir dans les classes dérivées.
    /// </summary>
    public virtual void InitBaseEtab()
    {
    }

    #endregion

    #region "Méthodes"
    /// <summary>
    /// Uses the single TreeViewMenu instance: the tree sits in the left pane and the screens it
    /// opens go in the right pane. GererAffichageMenu runs last so the greying applies to the
    /// freshly loaded tree.
    /// </summary>
    public void RechargerMenu()
    {
      // Création du menu
      TreeViewMenu treeView = TreeViewMenu.GetInstance();
      treeView.CtrlParent = this.spcAramis.Panel2;
      treeView.Dock = DockStyle.Fill;

      this.spcAramis.Panel1.BackColor = SystemColors.GradientInactiveCaption;

      // Chargement du menu
      treeView.RechargerTreeView();

      // Ajout du menu dans le panel
      this.spcAramis.Panel1.Controls.Add(treeView);

      // Griser les menus en fonction des paramètres
      treeView.GererAffichageMenu();
    }

    public void MAJ_InfoTitre()
    {
      this.Text = Application.ProductName.ToUpper() + " - " + Application.ProductVersion.Substring(0, Application.ProductVersion.LastIndexOf("."));

      // An establishment whose year is ANNEE_EN_COURS + 1 is flagged as not yet open, with that
      // year shown in the title.
      if (HAPI.Etat.EtabEnCours != null && !string.IsNullOrEmpty(HAPI.Etat.EtabEnCours.FINESS)
        && HAPI.Etat.EtabEnCours.Annee == Convert.ToString(HAPI.Etat.ANNEE_EN_COURS + 1))
      {
        this.Text += " - " + HAPI.Etat.EtabEnCours.FINESS + " - " + HAPI.Etat.EtabEnCours.RaisonSociale
          + "   [ Etablissement non ouvert ]   [ epmsi " + Convert.ToString(HAPI.Etat.ANNEE_EN_COURS + 1) + " ]";
      }
      else if (HAPI.Etat.EtabEnCours != null)
      {
        this.Text += " - " + HAPI.Etat.EtabEnCours.FINESS + " - " + HAPI.Etat.EtabEnCours.RaisonSociale;
      }
    }

    public void MAJ_MessageAccueil()
    {
      frmAccueil ihmAccueil = new frmAccueil();

      // The dialog is shown only while the stored preference is empty.
      if (string.IsNullOrEmpty(new ParamSrv().Obtenir_AfficherAccueil()))
      {
        ihmAccueil.ShowDialog();
      }
    }

    public void OuvrirParametrage()
    {
      // Reuses the click handler so callers get the same callback registration and dialog.
      paramétrageToolStripMenuItem_Click(this, null);
    }

    private void GererVerrouUtilisateur(bool deverouillageAutorise)
    {
      // Windows account name, compared as a plain string with the name stored by ParamSrv.
      string userActif = WindowsIdentity.GetCurrent().Name;

      _srvParam = new ParamSrv();
      string userEnCours = _srvParam.ObtenirUtilEnCours();

      // An empty stored user means the folder is free. Without Ctrl+Shift held, the program closes
      // after the message and the other user's lock is kept.
      if (userEnCours != "" && userActif != userEnCours)
      {
        string message = "L'utilisateur\n" + userEnCours 
          + "\nutilise actuellement le répertoire de travail\n" + HAPI.Etat.CheminTravail + ConfigurationManager.AppSettings["NomDossierParamRep"];

        MessageEnc.MessageInfo("Répertoire de travail utilisé par un autre utilisateur", message);
        // Ctrl+Shift must be held when the message closes; confirming falls through and this user
        // takes over the stored lock.
        if ((ModifierKeys & Keys.Control) == Keys.Control && (ModifierKeys & Keys.Shift) == Keys.Shift)
        {
          if (!MessageEnc.MessageAsk("CONFLIT UTILISATEUR !", "Attention, !\nLe répertoire de travail est actuellement utilisé par un autre utilisateur !\nConfirmez-vous que vous voulez utiliser ce répertoire ?"))
          {
            HAPI.Etat.ConflitUtilisateur = true;
            Close();
            return;
          }
        }
        else
        {
          HAPI.Etat.ConflitUtilisateur = true;
          Close();
          return;
        }
      }
      // Reached only when the folder is free, already held by this account, or taken over; the
      // conflict paths return before it.
      _srvParam.EnregistrerUtilEnCours(userActif);
    }

    #endregion


    #region "Edit menu"

    private void fermerToolStripMenuItem_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void aProposToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        // Construction de l'information
        frmAPropos ihm = new frmAPropos();

        // A failure computing the signature is wrapped in AramisException and reaches
        // AfficherErreur through the outer catch.
        try
        {
          // Despite the variable name, the value is the PMSI environment setting, and it is what
          // CalcCtlVersion receives.
          string pathDll = new ParamSrv().ObtenirEnvironnementPMSI();
          ihm.SignatureApplication = CalcCtlVersion(pathDll);
        }
        catch (Exception ex)
        {
          throw new AramisException(ex, "");
        }
        ihm.SignatureEPop = Basket.CalculateEpopSigning();

        ihm.ShowDialog();

      }
      catch (Exception fatal)
      {
        AfficherErreur(fatal);
      }

    }
    #endregion

    #region "MenuAccueil"
    private void messageDAccueilToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (HAPI.Etat.ChampPMSI == champPMSI.SSR)
      {
        frmAccueil ihm = new frmAccueil();
        ihm.ShowDialog();
      }
    }

    #endregion

    #region "Aide menu"
    private void manuelDutilisationToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // The guide is looked up in the application folder; if the file is absent the click does
      // nothing.
      string nomFichierAide = HAPI.Etat.CheminApplication + "DOC-U-ARAMIS_ENC.pdf";
      if (File.Exists(nomFichierAide))
      {
        Process.Start(nomFichierAide);
      }
    }
    private void manuelEnqueteToolStripMenuItem_Click(object sender, EventArgs e)
    {
      string nomFichierAide = HAPI.Etat.CheminApplication + "DOC-G-ARAMIS_ENC.pdf";
      if (File.Exists(nomFichierAide))
      {
        Process.Start(nomFichierAide);
      }
    }
    #endregion

    #region "Menu paramétrage"
    /// <summary>
    /// Registers EnregistrerModifRepertoire as the callback ParamRepertoire runs on save, then
    /// opens the modal settings dialog.
    /// </summary>
    private void paramétrageToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        // Demander un enregistrement si la clé vient de Aramis
        ParamRepertoire.MethodeDelegEnregistrer = new ParamRepertoire.DelegEnregistrer(EnregistrerModifRepertoire);

        frmParam paramAramis = new frmParam();
        paramAramis.ShowDialog();
      }
      catch (Exception fatal)
      {
        AfficherErreur(fatal);
      }
    }

    /// <summary>
    /// Routine d'enregistrement du changement de répertoire de travail
    /// </summary>
    private void EnregistrerModifRepertoire()
    {
      // Nothing is rebuilt when the dialog kept the same directory.
      if (HAPI.Etat.CheminTravail != _paramRep.RepertoireTravail)
      {
        // The stored user is cleared before CheminTravail switches to the new directory.
        _srvParam.EnregistrerUtilEnCours("");

        HAPI.Etat.CheminTravail = _paramRep.RepertoireTravail;

        #region MAJ base
        // Base de données Main
        HAPI.Etat.BaseMain = null;
        // The main database reference is reset, then CreationBase is called, with CheminTravail
        // already pointing at the new directory.
        HAPI.Etat.BaseMain.CreationBase();

        // Création de la base de données et de sa structure
        HAPI.Etat.EtabEnCours = null;
        // The current establishment is cleared first, so nothing from the old directory carries
        // over to the new establishment base.
        HAPI.Etat.BaseEtab.CreationBase();

        // Claims the new directory for this user, with the same conflict handling as at start-up.
        GererVerrouUtilisateur(false);
        #endregion

        // Rebuilds the menu's user controls so no screen keeps data from the old directory.
        TreeViewMenu.GetInstance().RechargerUserControle();

        #region MAJ IHM Titre et Contexte
        // Chargement de l'établissement en cours
        HAPI.Etat.EtabEnCours = _srvIdentification.RecupererEtabEnCours();
        // The title is refreshed after the establishment is reloaded, so it shows the new one, or
        // none.
        MAJ_InfoTitre();
        // Sans établissement dans le nouveau répertoire, rien n'a regrisé le menu.
        TreeViewMenu.GetInstance().GererAffichageMenu();
        #endregion

      }
    }

    #endregion

    #region "Code généré par le concepteur"

    /// <summary>
    /// Disposes the designer components (tooltip, image list) before the base form cleans up.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: a left pane fixed at 300 px (minimum 250) holds the tree, and a right pane
    /// of at least 100 px hosts the screens. The Load and FormClosed handlers are wired at the end.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAramisBase));
      this.statusStrip = new StatusStrip();
      this.toolStripStatusLabel = new ToolStripStatusLabel();
      this.toolTip = new ToolTip(this.components);
      this.imageList1 = new ImageList(this.components);
      this.menuStrip1 = new MenuStrip();
      this.fichierToolStripMenuItem = new ToolStripMenuItem();
      this.fermerToolStripMenuItem = new ToolStripMenuItem();
      this.paramétrageToolStripMenuItem = new ToolStripMenuItem();
      this.toolStripMenuItem1 = new ToolStripMenuItem();
      this.messageDAccueilToolStripMenuItem = new ToolStripMenuItem();
      this.manuelDutilisationToolStripMenuItem = new ToolStripMenuItem();
      this.toolStripSeparator1 = new ToolStripSeparator();
      this.aProposToolStripMenuItem = new ToolStripMenuItem();
      this.spcAramis = new SplitContainer();
      this.statusStrip.SuspendLayout();
      this.menuStrip1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spcAramis)).BeginInit();
      this.spcAramis.SuspendLayout();
      this.SuspendLayout();
      // 
      // statusStrip
      // 
      this.statusStrip.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabel });
      this.statusStrip.Location = new Point(0, 500);
      this.statusStrip.Name = "statusStrip";
      this.statusStrip.RenderMode = ToolStripRenderMode.ManagerRenderMode;
      this.statusStrip.Size = new Size(705, 22);
      this.statusStrip.TabIndex = 2;
      this.statusStrip.Text = "statusStrip";
      // 
      // toolStripStatusLabel
      // 
      this.toolStripStatusLabel.Name = "toolStripStatusLabel";
      this.toolStripStatusLabel.Size = new Size(39, 17);
      this.toolStripStatusLabel.Text = "Statut";
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = Color.Transparent;
      // 
      // menuStrip1
      // 
      this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.fichierToolStripMenuItem, this.paramétrageToolStripMenuItem, this.toolStripMenuItem1 });
      this.menuStrip1.Location = new Point(0, 0);
      this.menuStrip1.Name = "menuStrip1";
      this.menuStrip1.Size = new Size(705, 24);
      this.menuStrip1.TabIndex = 6;
      this.menuStrip1.Text = "menuStrip1";
      // 
      // fichierToolStripMenuItem
      // 
      this.fichierToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.fermerToolStripMenuItem });
      this.fichierToolStripMenuItem.Name = "fichierToolStripMenuItem";
      this.fichierToolStripMenuItem.Size = new Size(54, 20);
      this.fichierToolStripMenuItem.Text = "Fichier";
      // 
      // fermerToolStripMenuItem
      // 
      this.fermerToolStripMenuItem.Name = "fermerToolStripMenuItem";
      this.fermerToolStripMenuItem.Size = new Size(111, 22);
      this.fermerToolStripMenuItem.Text = "Fermer";
      this.fermerToolStripMenuItem.Click += new EventHandler(this.fermerToolStripMenuItem_Click);
      // 
      // paramétrageToolStripMenuItem
      // 
      this.paramétrageToolStripMenuItem.Name = "paramétrageToolStripMenuItem";
      this.paramétrageToolStripMenuItem.Size = new Size(86, 20);
      this.paramétrageToolStripMenuItem.Text = "Paramétrage";
      this.paramétrageToolStripMenuItem.Click += new EventHandler(this.paramétrageToolStripMenuItem_Click);
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] { this.messageDAccueilToolStripMenuItem, this.manuelDutilisationToolStripMenuItem, this.toolStripSeparator1, this.aProposToolStripMenuItem });
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new Size(24, 20);
      this.toolStripMenuItem1.Text = "?";
      // 
      // messageDAccueilToolStripMenuItem
      // 
      this.messageDAccueilToolStripMenuItem.Name = "messageDAccueilToolStripMenuItem";
      this.messageDAccueilToolStripMenuItem.Size = new Size(179, 22);
      this.messageDAccueilToolStripMenuItem.Text = "Message d'accueil";
      this.messageDAccueilToolStripMenuItem.Click += new EventHandler(this.messageDAccueilToolStripMenuItem_Click);
      // 
      // manuelDutilisationToolStripMenuItem
      // 
      this.manuelDutilisationToolStripMenuItem.Name = "manuelDutilisationToolStripMenuItem";
      this.manuelDutilisationToolStripMenuItem.Size = new Size(179, 22);
      this.manuelDutilisationToolStripMenuItem.Text = "Manuel d'utilisation";
      this.manuelDutilisationToolStripMenuItem.Click += new EventHandler(this.manuelDutilisationToolStripMenuItem_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new Size(176, 6);
      // 
      // aProposToolStripMenuItem
      // 
      this.aProposToolStripMenuItem.Name = "aProposToolStripMenuItem";
      this.aProposToolStripMenuItem.Size = new Size(179, 22);
      this.aProposToolStripMenuItem.Text = "A propos";
      this.aProposToolStripMenuItem.Click += new EventHandler(this.aProposToolStripMenuItem_Click);
      // 
      // spcAramis
      // 
      this.spcAramis.Dock = DockStyle.Fill;
      this.spcAramis.FixedPanel = FixedPanel.Panel1;
      this.spcAramis.Location = new Point(0, 24);
      this.spcAramis.Name = "spcAramis";
      this.spcAramis.Panel1.AutoScroll = true;
      this.spcAramis.Panel1MinSize = 250;
      this.spcAramis.Panel2.AutoScroll = true;
      this.spcAramis.Panel2.BackgroundImageLayout = ImageLayout.None;
      this.spcAramis.Panel2MinSize = 100;
      this.spcAramis.Size = new Size(705, 476);
      this.spcAramis.SplitterDistance = 300;
      this.spcAramis.TabIndex = 9;
      // 
      // frmAramisBase
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(705, 522);
      this.Controls.Add(this.spcAramis);
      this.Controls.Add(this.statusStrip);
      this.Controls.Add(this.menuStrip1);
      this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
      this.IsMdiContainer = true;
      this.MainMenuStrip = this.menuStrip1;
      this.Name = "frmAramisBase";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Aramis";
      this.WindowState = FormWindowState.Maximized;
      this.FormClosed += new FormClosedEventHandler(this.Aramis_FormClosed);
      this.Load += new EventHandler(this.Aramis_Load);
      this.statusStrip.ResumeLayout(false);
      this.statusStrip.PerformLayout();
      this.menuStrip1.ResumeLayout(false);
      this.menuStrip1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spcAramis)).EndInit();
      this.spcAramis.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

  }
}
