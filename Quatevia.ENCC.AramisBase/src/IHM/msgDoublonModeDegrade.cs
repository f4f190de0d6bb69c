namespace Quatevia.ENCC.AramisBase.IHM
{
    /// <summary>
    /// Doublons non bloquants : l'import se poursuit en mode dégradé.
    /// </summary>
    public class msgDoublonModeDegrade : msgBase
    {
        public msgDoublonModeDegrade()
        {
            this.Text = "Doublons non bloquants";
            this.lblMessage.Text = "Des doublons non bloquants ont été détectés sur les identifiants de séjours. L'import se poursuit en mode dégradé : avec l'identifiant administratif, les fichiers d'entrée devront être importés par dossier.";
        }
    }
}
