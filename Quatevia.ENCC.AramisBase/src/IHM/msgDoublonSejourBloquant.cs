/*
 * Sets the title and message of the msgBase dialog for blocking duplicates on stay identifiers.
 */
namespace Quatevia.ENCC.AramisBase.IHM
{
    /// <summary>
    /// Doublons bloquants sur les identifiants des séjours.
    /// </summary>
    public class msgDoublonSejourBloquant : msgBase
    {
        public msgDoublonSejourBloquant()
        {
            this.Text = "Doublons bloquants";
            // Set after the base constructor has run InitializeComponent, so lblMessage already
            // exists here.
            this.lblMessage.Text = "Des doublons bloquants ont été détectés sur les identifiants administratifs et de séjours : l'identifiant administratif ne pourra pas être utilisé. Les doublons sont listés ci-dessous ; le rapport d'unicité est accessible depuis l'écran d'import.";
        }
    }
}
