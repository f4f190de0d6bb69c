using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Quatevia.ENCC.AramisBase.IHM
{
    /// <summary>
    /// Affiche un rapport de contrôle : la page HTML, le lien vers son export CSV et la table de
    /// données du rapport.
    /// </summary>
    public partial class frmReportView : Form
    {
        /// <summary>
        /// Module du rapport : le rapport LEG n'a pas d'export CSV.
        /// </summary>
        public enum Module
        {
            Standard = 0,
            LEG
        }

        #region Attributs

        private Module _moduleRapport;
        private FileInfo _nomfichierhtml;
        private FileInfo _nomfichierCSVPerso;
        private DataSet _dataSetXml;
        private string _nomDataTable;
        private string _titreFenetre;

        #endregion

        #region Constructeur

        public frmReportView()
        {
            InitializeComponent();
        }

        #endregion

        #region Propriétés

        public Module ModuleRapport
        {
            get { return _moduleRapport; }
            set { _moduleRapport = value; }
        }

        public FileInfo Nomfichierhtml
        {
            get { return _nomfichierhtml; }
            set { _nomfichierhtml = value; }
        }

        public FileInfo NomfichierCSVPerso
        {
            get { return _nomfichierCSVPerso; }
            set { _nomfichierCSVPerso = value; }
        }

        /// <summary>
        /// Données du rapport (peut être nul : seule la page HTML est alors affichée).
        /// </summary>
        public DataSet DataSetXml
        {
            get { return _dataSetXml; }
            set { _dataSetXml = value; }
        }

        /// <summary>
        /// Table de DataSetXml montrée dans la grille.
        /// </summary>
        public string NomDataTable
        {
            get { return _nomDataTable; }
            set { _nomDataTable = value; }
        }

        public string TitreFenetre
        {
            get { return _titreFenetre; }
            set { _titreFenetre = value; }
        }

        #endregion

        #region Evènements

        private void frmReportView_Load(object sender, EventArgs e)
        {
            this.Text = _titreFenetre;

            if (_nomfichierhtml != null)
            {
                txtFichierHtml.Text = _nomfichierhtml.FullName;
                wbRapport.Navigate(new Uri(_nomfichierhtml.FullName));
            }

            lkbCSV.Visible = _moduleRapport == Module.Standard && _nomfichierCSVPerso != null;

            if (_dataSetXml != null && _dataSetXml.Tables.Contains(_nomDataTable))
            {
                dgvDonnees.DataSource = _dataSetXml.Tables[_nomDataTable];
            }
        }

        private void lkbCSV_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(_nomfichierCSVPerso.FullName);
        }

        private void btFermer_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
