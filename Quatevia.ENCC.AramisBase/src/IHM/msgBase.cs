using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quatevia.ENCC.AramisBase.SERVICE;

namespace Quatevia.ENCC.AramisBase.IHM
{
    /// <summary>
    /// Boîte de message d'un contrôle de l'import : le message, les erreurs relevées et les fichiers
    /// concernés. Les boîtes msgErreurFormat, msgDoublonSejourBloquant, msgDoublonModeDegrade et
    /// msgUm en donnent le titre et le message.
    /// </summary>
    public partial class msgBase : Form
    {
        #region Attributs

        private dsControle _ctrlRSS;
        private List<string> _listFichierImpact;

        #endregion

        #region Constructeur

        public msgBase()
        {
            InitializeComponent();
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// Résultat du contrôle : ses erreurs sont listées.
        /// </summary>
        public dsControle CtrlRSS
        {
            get { return _ctrlRSS; }
            set { _ctrlRSS = value; }
        }

        /// <summary>
        /// Fichiers concernés par les erreurs.
        /// </summary>
        public List<string> ListFichierImpact
        {
            get { return _listFichierImpact; }
            set { _listFichierImpact = value; }
        }

        #endregion

        #region Evènements

        private void msgBase_Load(object sender, EventArgs e)
        {
            dgvErreurs.Visible = _ctrlRSS != null;
            if (_ctrlRSS != null)
            {
                dgvErreurs.DataSource = _ctrlRSS.ERREUR;
            }

            lstFichiers.Visible = _listFichierImpact != null && _listFichierImpact.Count > 0;
            if (lstFichiers.Visible)
            {
                lstFichiers.DataSource = _listFichierImpact;
            }
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
