using System.Windows.Forms;

namespace Quatevia.ENCC.AramisBase.COMMON
{
    /// <summary>
    /// Boîtes de message communes du programme.
    /// </summary>
    public static class MessageEnc
    {
        public static void MessageError(string titre, string message)
        {
            MessageBox.Show(message, titre, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void MessageInfo(string titre, string message)
        {
            MessageBox.Show(message, titre, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Pose une question : vrai quand l'utilisateur répond Oui.
        /// </summary>
        public static bool MessageAsk(string titre, string message)
        {
            return MessageBox.Show(message, titre, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}
