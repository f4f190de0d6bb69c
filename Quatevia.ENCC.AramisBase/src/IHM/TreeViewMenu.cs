using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;

namespace Quatevia.ENCC.AramisBase.IHM
{
    /// <summary>
    /// Menu de l'application (instance unique), construit à partir du XML Etat.MenuXMLDefinition :
    /// &lt;Menu&gt;&lt;Entree Texte="..." Ecran="espace.de.noms.Classe" Etape="EnumEtape" /&gt;...&lt;/Menu&gt;.
    /// Un clic sur une entrée crée son écran et le place dans CtrlParent ; une fenêtre (Form) est
    /// ouverte en boîte de dialogue.
    /// </summary>
    public class TreeViewMenu : TreeView
    {
        #region Attributs

        private static TreeViewMenu _instance;
        private Control _ctrlParent;

        #endregion

        #region Constructeur

        private TreeViewMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Renvoie l'instance unique du menu.
        /// </summary>
        public static TreeViewMenu GetInstance()
        {
            if (_instance == null)
            {
                _instance = new TreeViewMenu();
            }
            return _instance;
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// Contrôle qui reçoit l'écran de l'entrée cliquée.
        /// </summary>
        public Control CtrlParent
        {
            get { return _ctrlParent; }
            set { _ctrlParent = value; }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Reconstruit les entrées du menu ; l'écran affiché reste en place.
        /// </summary>
        public void RechargerTreeView()
        {
            XmlDocument menu = new XmlDocument();
            menu.LoadXml(Etat.MenuXMLDefinition);

            this.BeginUpdate();
            this.Nodes.Clear();
            foreach (XmlElement entree in menu.DocumentElement.SelectNodes("Entree"))
            {
                TreeNode noeud = this.Nodes.Add(entree.GetAttribute("Texte"));
                noeud.Tag = entree;
            }
            this.EndUpdate();
        }

        /// <summary>
        /// Grise les entrées dont l'étape n'est pas accessible.
        /// </summary>
        public void GererAffichageMenu()
        {
            EtapeSrv srvEtape = new EtapeSrv();
            foreach (TreeNode noeud in this.Nodes)
            {
                EnumEtape etape = (EnumEtape)Enum.Parse(typeof(EnumEtape), ((XmlElement)noeud.Tag).GetAttribute("Etape"));
                noeud.ForeColor = srvEtape.RecupererAccessibilite(etape) ? SystemColors.WindowText : SystemColors.GrayText;
            }
        }

        /// <summary>
        /// Retire l'écran affiché (il appartient au répertoire de travail précédent) : le prochain clic
        /// crée l'écran à neuf.
        /// </summary>
        public void RechargerUserControle()
        {
            while (_ctrlParent.Controls.Count > 0)
            {
                _ctrlParent.Controls[0].Dispose();
            }
        }

        /// <summary>
        /// Crée l'écran de l'entrée : les écrans du programme sont dans l'assembly d'entrée, ceux de la
        /// bibliothèque de base (ucEtablissements, frmOptions) dans celle-ci.
        /// </summary>
        private void AfficherEcran(TreeNode noeud)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string nomEcran = ((XmlElement)noeud.Tag).GetAttribute("Ecran");
                Type typeEcran = Assembly.GetEntryAssembly().GetType(nomEcran) ?? typeof(TreeViewMenu).Assembly.GetType(nomEcran, true);
                Control ecran = (Control)Activator.CreateInstance(typeEcran);

                if (ecran is Form)
                {
                    using (Form fenetre = (Form)ecran)
                    {
                        fenetre.ShowDialog();
                    }
                }
                else
                {
                    RechargerUserControle();
                    // L'écran garde sa taille : le panneau défile quand il est plus grand, l'écran
                    // défile jusqu'à ses contrôles placés au-delà de sa taille.
                    ecran.Location = new Point(0, 0);
                    ((ScrollableControl)ecran).AutoScroll = true;
                    _ctrlParent.Controls.Add(ecran);
                    // Les écrans se mettent à jour dans leur évènement Enter.
                    ecran.Focus();
                }
            }
            catch (TargetInvocationException ex)
            {
                frmBase.AfficherMessageErreur(ex.InnerException);
            }
            catch (Exception ex)
            {
                frmBase.AfficherMessageErreur(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region Evènements

        private void TreeViewMenu_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.SelectedNode = e.Node;
                // Les étapes validées sur l'écran quitté se voient dans le menu.
                GererAffichageMenu();
                AfficherEcran(e.Node);
            }
        }

        #endregion

        #region Code généré par le concepteur

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TreeViewMenu
            // 
            this.BackColor = SystemColors.GradientInactiveCaption;
            this.BorderStyle = BorderStyle.None;
            this.Font = new Font("Microsoft Sans Serif", 9.75F);
            this.FullRowSelect = true;
            this.HideSelection = false;
            this.ItemHeight = 24;
            this.Name = "TreeViewMenu";
            this.ShowLines = false;
            this.ShowPlusMinus = false;
            this.ShowRootLines = false;
            this.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.TreeViewMenu_NodeMouseClick);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
