// Partie du remplaçant de la bibliothèque Quatevia.ePMSI : ce que la plateforme e-PMSI distante
// répondait est calculé ici à partir du contenu du dossier local qui la remplace.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace Quatevia.ePMSI
{
    internal static class PlateformeLocale
    {
        /// <summary>
        /// Dossier de la plateforme, lu dans le fichier de configuration du client.
        /// </summary>
        internal static string Dossier()
        {
            EPOPClientConfiguration config = new EPOPClientConfiguration();
            config.LoadFromFile();
            return config.DossierPlateforme;
        }

        /// <summary>
        /// Archive PMSI que la plateforme détient pour un FINESS et une période :
        /// archives\FINESS.ANNEE.MM.*.zip (hors compagnon "_att.zip"), la dernière par ordre de nom ; null si aucune.
        /// </summary>
        internal static string ArchivePMSI(string finess, int annee, int periode)
        {
            string dossier = Path.Combine(Dossier(), "archives");
            if (!Directory.Exists(dossier))
                return null;
            return Directory.GetFiles(dossier, finess + "." + annee + "." + periode.ToString("00") + ".*.zip")
                            .Where(f => !f.EndsWith("_att.zip"))
                            .OrderBy(f => f, StringComparer.Ordinal)
                            .LastOrDefault();
        }

        /// <summary>
        /// Signature d'un fichier : empreinte MD5 de son contenu, en hexadécimal majuscule.
        /// </summary>
        internal static string Signature(string fichier)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream flux = File.OpenRead(fichier))
            {
                return BitConverter.ToString(md5.ComputeHash(flux)).Replace("-", "");
            }
        }
    }
}
