using System;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Diagnostics;

namespace Quatevia.ENCC.AramisBase.IHM
{
    /// <summary>
    /// Présente les informations de signature d'association et signature logiciel
    /// </summary>
    public partial class frmAPropos : Form
    {
        /// <summary>
        /// These fields hold the signatures set by the caller and the link built in the
        /// constructor.
        /// </summary>
        private string _signatureAppli;
        private string _signatureEPop;
        private string _urlENC;

        #region Propriètès publiques

        /// <summary>
        /// Gets / sets SignatureApplication.
        /// </summary>
        /// <value>SignatureApplication.</value>
        /// <remarks>Signature d'association pour l'application</remarks>
        public string SignatureApplication
        {
            get { return this._signatureAppli; }
            set { this._signatureAppli = value; }
        }

        /// <summary>
        /// Gets / sets SignatureEPop.
        /// </summary>
        /// <value>SignatureEPop.</value>
        /// <remarks>Signature d'association pour le module ePop</remarks>
        public string SignatureEPop
        {
            get { return this._signatureEPop; }
            set { this._signatureEPop = value; }
        }

        /// <summary>
        /// Gets AssemblyTitle.
        /// </summary>
        /// <value>AssemblyTitle.</value>
        public string AssemblyTitle
        {
            get
            {
                // Récupération de l'attribut Titre de l'assembly courant
                object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                // An attribute that is present but has an empty title falls through to the file
                // name below.
                if (attributes.Length > 0)
                {
                    var titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                        return titleAttribute.Title;
                }
                // The fallback name comes from the entry assembly's CodeBase path, without its
                // extension.
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().CodeBase);
            }
        }

        /// <summary>
        /// Gets AssemblyVersion.
        /// </summary>
        /// <value>AssemblyVersion.</value>
        public string AssemblyVersion
        {
            // Gives all four parts of the version, major.minor.build.revision.
            get { return Assembly.GetEntryAssembly().GetName().Version.ToString(); }
        }

        /// <summary>
        /// Gets AssemblyDescription.
        /// </summary>
        /// <value>AssemblyDescription.</value>
        public string AssemblyDescription
        {
            get
            {
                // Récupération de l'attribut Description de l'assembly courant
                object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                // With no description attribute, an empty string is returned rather than null.
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        /// <summary>
        /// Gets le Nom du Logiciel.
        /// </summary>
        public string
            NomLogiciel
        {
            // Stripping ".vshost" keeps the same product name when running under the debugger host
            // process.
            get { return Assembly.GetEntryAssembly().GetName().Name.Replace(".vshost", string.Empty); }
        }


        /// <summary>
        /// Gets AssemblyCopyright.
        /// </summary>
        /// <value>AssemblyCopyright.</value>
        public string AssemblyCopyright
        {
            get
            {
                // Récupération de l'attribut Copyright de l'assembly courant
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        /// <summary>
        /// Gets AssemblyCompany.
        /// </summary>
        /// <value>AssemblyCompany.</value>
        public string AssemblyCompany
        {
            get
            {
                // Récupération de l'attribut Company de l'assembly courant
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                // With no company attribute, an empty string is returned rather than null.
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion

        #region constructeurs
        /// <summary>
        /// Initializes a new instance of the frmAPropos class.
        /// </summary>
        public frmAPropos()
        {
            // Must run first, because every label assigned below is created inside
            // InitializeComponent.
            InitializeComponent();
            this.Text = String.Format("À propos de {0}", NomLogiciel);
            this.lblProductName.Text = NomLogiciel;
            this.lblVersion.Text = String.Format("Version N° {0}", AssemblyVersion);
            // The link is rebuilt from the current care field, lowercased, and the current year on
            // every construction. For example, field MCO gives a path segment "mco-enc/" followed
            // by the year. The same string is shown and opened, so the label and the click always
            // agree.
            _urlENC = String.Format("https://www.agence-info.example/{0}-enc/{1}", SERVICE.Etat.ChampPMSI.ToString().ToLower(), SERVICE.Etat.ANNEE_EN_COURS.ToString());
            lnkSiteEnc.Text = _urlENC;
            // The designer text holds a "{0}" placeholder that is filled here only once.
            // Formatting it again would find no placeholder and leave the text unchanged.
            lblSiteQuateviaENC.Text = String.Format(lblSiteQuateviaENC.Text, SERVICE.Etat.ChampPMSI.ToString());
        }
        #endregion

        #region Events
        private void lkbAgora_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Any field other than SSR, HAD or MCO falls through to the last guide, so a new field
            // value silently gets that link.
            if (SERVICE.Etat.ChampPMSI == DOMAINE.champPMSI.SSR)
                System.Diagnostics.Process.Start("http://docs.agence-info.example/telecharger/R00099972_22905");
            else if (SERVICE.Etat.ChampPMSI == DOMAINE.champPMSI.HAD)
                System.Diagnostics.Process.Start("http://docs.agence-info.example/telecharger/R00099964_22897");
            else if (SERVICE.Etat.ChampPMSI == DOMAINE.champPMSI.MCO)
                System.Diagnostics.Process.Start("http://docs.agence-info.example/telecharger/R00099968_22901");
            else
                System.Diagnostics.Process.Start("http://docs.agence-info.example/telecharger/R00099958_22891");
        }

        private void lkbInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.agence-info.example/");
        }

        private void lnkSiteEnc_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The shell opens the URL with the default browser.
            System.Diagnostics.Process.Start(_urlENC);
        }
        /// <summary>
        /// Permet d'appeler le form propos
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void APropos_Load(object sender, EventArgs e)
        {
            // renseigner les champs de la frm
            this.txtSignatureAppli.Text = this._signatureAppli;
            // The signatures are copied into the read-only boxes only at Load. Callers must set
            // both properties before showing the dialog, and later changes to them are not
            // displayed.
            this.txtEPop.Text = this._signatureEPop;
        }
        #endregion
    }
}
