using System;
using System.Windows.Forms;
using Quatevia.ENCC.AramisBase.COMMON;
using Quatevia.ENCC.AramisBase.Common;

namespace Quatevia.ENCC.AramisBase.IHM
{
    /// <summary>
    /// Fenêtre de base des fenêtres du programme : affichage commun des erreurs.
    /// </summary>
    public class frmBase : Form
    {
        #region Constructeur

        public frmBase()
        {
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Affiche l'erreur sans la relancer.
        /// </summary>
        protected void AfficherErreur(Exception ex)
        {
            AfficherMessageErreur(ex);
        }

        /// <summary>
        /// Une AramisInfoException est une information pour l'utilisateur : boîte d'information avec
        /// son titre. Toute autre exception est montrée en boîte d'erreur.
        /// </summary>
        internal static void AfficherMessageErreur(Exception ex)
        {
            if (ex is AramisInfoException)
            {
                MessageEnc.MessageInfo(((AramisInfoException)ex).TitreFenetre, ex.Message);
            }
            else
            {
                MessageEnc.MessageError(ex is AramisException ? ((AramisException)ex).Titre : "Erreur", ex.Message);
            }
        }

        #endregion
    }
}
