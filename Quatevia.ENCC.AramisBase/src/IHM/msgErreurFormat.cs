/*
 * Format-error variant of msgBase: sets only title and message; the error grid and file list come
 * from the caller through msgBase's properties.
 */
namespace Quatevia.ENCC.AramisBase.IHM
{
    /// <summary>
    /// Erreurs de format dans les RSS importés.
    /// </summary>
    public class msgErreurFormat : msgBase
    {
        public msgErreurFormat()
        {
            this.Text = "Erreurs de format des RSS";
            this.lblMessage.Text = "Des RSS présentent des erreurs de format (zones numériques ou dates invalides). Elles sont listées ci-dessous ; le rapport des erreurs de format est accessible depuis l'écran d'import.";
        }
    }
}
