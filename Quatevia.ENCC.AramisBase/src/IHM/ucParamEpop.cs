/*
 * Edits the e-POP connection settings: on each display the configuration is reloaded from file to
 * screen, and the button writes the screen back to file. Errors are shown through ucBase, not
 * rethrown.
 */
using System;
using System.Windows.Forms;
using Quatevia.ENCC.AramisBase.COMMON;

namespace Quatevia.ENCC.AramisBase.IHM
{
    /// <summary>
    /// Paramètres de connexion e-POP : lus du fichier de configuration à chaque affichage,
    /// enregistrés par le bouton.
    /// </summary>
    public partial class ucParamEpop : ucBase
    {
        public ucParamEpop()
        {
            InitializeComponent();
        }

        private void ucParamEpop_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                // VisibleChanged also fires when the control is hidden; only showing it reloads.
                if (this.Visible)
                {
                    // A new object on every display discards unsaved screen edits; it is then
                    // filled from file and shown, in that order.
                    ciParamEpop.Configuration = new Quatevia.ePMSI.EPOPClientConfiguration();
                    ciParamEpop.ConfigurationFromFile();
                    ciParamEpop.ConfigurationToScreen();
                }
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        private void btEnregistrer_Click(object sender, EventArgs e)
        {
            try
            {
                // The screen is read first so the file receives the edited values.
                ciParamEpop.ConfigurationFromScreen();
                ciParamEpop.ConfigurationToFile();
                MessageEnc.MessageInfo("Paramètres e-POP", "Les paramètres de connexion ont été enregistrés.");
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }
    }
}
