// Remplaçant de Quatevia.ePMSI.UI.ClientTransmitter (envoi d'un panier à la plateforme e-PMSI,
// bibliothèque extérieure indisponible) : les fichiers du panier sont déposés dans le dossier
// depot\ du dossier local qui tient lieu de plateforme.
using System.IO;

namespace Quatevia.ePMSI.UI
{
    public static class ClientTransmitter
    {
        public static bool TransmitBasket(Basket panier, EPOPClientConfiguration config)
        {
            if (!Directory.Exists(config.DossierPlateforme))
                throw new DirectoryNotFoundException("Plateforme injoignable : " + config.DossierPlateforme);
            string depot = Path.Combine(config.DossierPlateforme, "depot");
            Directory.CreateDirectory(depot);
            foreach (string fichier in panier.Fichiers)
            {
                File.Copy(fichier, Path.Combine(depot, Path.GetFileName(fichier)), true);
            }
            return true;
        }
    }
}
