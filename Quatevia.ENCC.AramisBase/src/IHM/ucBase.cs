using System;
using System.Windows.Forms;

namespace Quatevia.ENCC.AramisBase.IHM
{
    /// <summary>
    /// Contrôle de base des écrans du menu : affichage commun des erreurs.
    /// </summary>
    public class ucBase : UserControl
    {
        #region Méthodes

        /// <summary>
        /// Affiche l'erreur sans la relancer.
        /// </summary>
        protected void AfficherErreur(Exception ex)
        {
            frmBase.AfficherMessageErreur(ex);
        }

        /// <summary>
        /// Traite l'erreur d'un traitement de l'écran : elle est affichée, jamais relancée.
        /// </summary>
        protected void TraiterErreur(Exception ex)
        {
            frmBase.AfficherMessageErreur(ex);
        }

        #endregion
    }
}
