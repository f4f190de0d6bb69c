// Remplaçant de Quatevia.ePMSI.Basket (panier d'envoi vers la plateforme e-PMSI, bibliothèque
// extérieure indisponible). Connect ne joint aucun serveur : le transmetteur vérifie que le
// dossier local qui tient lieu de plateforme est accessible. Export écrit le panier en zip.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Quatevia.ePMSI
{
    public class Basket
    {
        private readonly string _nom;
        internal readonly List<string> Fichiers = new List<string>();

        public string Comments { get; set; }

        /// <summary>
        /// Chemin du dernier panier exporté, sans l'extension ".exb".
        /// </summary>
        public string BasketPath { get; private set; }

        public EpopTransmitter Transmitter { get; private set; }

        /// <summary>
        /// nom : nom du panier ; vide, le panier prend le nom de son premier fichier.
        /// </summary>
        public Basket(string nom)
        {
            _nom = nom;
        }

        /// <summary>
        /// Signature du module d'envoi : empreinte de son assemblage.
        /// </summary>
        public static string CalculateEpopSigning()
        {
            return PlateformeLocale.Signature(typeof(Basket).Assembly.Location);
        }

        public void AddFile(string fichier)
        {
            Fichiers.Add(fichier);
        }

        /// <summary>
        /// Ecrit le panier (ses fichiers et ses commentaires) dans dossier\nom.exb.
        /// </summary>
        public void Export(string dossier)
        {
            BasketPath = Path.Combine(dossier, string.IsNullOrEmpty(_nom) ? Path.GetFileNameWithoutExtension(Fichiers[0]) : _nom);
            File.Delete(BasketPath + ".exb");
            using (ZipArchive zip = ZipFile.Open(BasketPath + ".exb", ZipArchiveMode.Create))
            {
                foreach (string fichier in Fichiers)
                {
                    zip.CreateEntryFromFile(fichier, Path.GetFileName(fichier));
                }
                if (!string.IsNullOrEmpty(Comments))
                {
                    using (StreamWriter ecrivain = new StreamWriter(zip.CreateEntry("commentaires.txt").Open()))
                    {
                        ecrivain.Write(Comments);
                    }
                }
            }
        }

        /// <summary>
        /// Connexion directe (adresse de la plateforme, proxy) : ici, préparation du transmetteur local.
        /// </summary>
        public void Connect(string url, string utilisateur, string motDePasse, bool useProxy, string proxyHost, int proxyPort, bool proxyAuthentification, string proxyUser, string proxyPassword)
        {
            Transmitter = new EpopTransmitter();
        }

        /// <summary>
        /// Connexion par le serveur relais : ici, préparation du transmetteur local.
        /// </summary>
        public void Connect(string serveurIP, int serveurPort, string utilisateur, string motDePasse, bool chiffrement)
        {
            Transmitter = new EpopTransmitter();
        }

        public class EpopTransmitter
        {
            /// <summary>
            /// Vrai quand le dossier de la plateforme existe ; sinon lève, comme un serveur injoignable.
            /// </summary>
            public bool TestURL()
            {
                string dossier = PlateformeLocale.Dossier();
                if (!Directory.Exists(dossier))
                    throw new DirectoryNotFoundException("Plateforme injoignable : " + dossier);
                return true;
            }
        }
    }
}
