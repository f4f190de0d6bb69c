/*
 * Variant of msgBase for RSS without a medical unit; like its siblings it sets only the window
 * title and message.
 */
namespace Quatevia.ENCC.AramisBase.IHM
{
    /// <summary>
    /// RSS sans unité médicale.
    /// </summary>
    public class msgUm : msgBase
    {
        public msgUm()
        {
            this.Text = "RSS sans UM";
            this.lblMessage.Text = "Des RSS sans unité médicale (UM) ont été détectés. Ils sont listés ci-dessous ; le rapport des RSS sans UM est accessible depuis l'écran d'import.";
        }
    }
}
