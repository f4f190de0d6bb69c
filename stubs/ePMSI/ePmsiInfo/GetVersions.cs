// Remplaçant de Quatevia.ePMSI.ePmsiInfo.GetVersions et VersionLogiciel (versions du logiciel
// publiées sur la plateforme e-PMSI, bibliothèque extérieure indisponible) : lues dans le
// fichier versions.txt du dossier local de la plateforme, une version par ligne.
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Quatevia.ePMSI.ePmsiInfo
{
    public class VersionLogiciel
    {
        public string Version { get; set; }
    }

    public class GetVersions
    {
        public IWebProxy Proxy { get; set; }

        /// <summary>
        /// Lignes de versions.txt qui commencent par le nom du logiciel ; vide sans fichier
        /// (statut, champ et annee ne servent pas au remplaçant : un seul fichier de versions).
        /// </summary>
        public List<VersionLogiciel> ListeVersionsLogiciel { get; private set; }

        public GetVersions(string logiciel, EnumParamEpmsi.StatutEtab statut, EnumParamEpmsi.ChampPMSI champ, int annee)
        {
            ListeVersionsLogiciel = new List<VersionLogiciel>();
            string fichier = Path.Combine(PlateformeLocale.Dossier(), "versions.txt");
            if (!File.Exists(fichier))
                return;
            foreach (string ligne in File.ReadAllLines(fichier))
            {
                if (ligne.Trim().StartsWith(logiciel))
                    ListeVersionsLogiciel.Add(new VersionLogiciel { Version = ligne.Trim() });
            }
        }
    }
}
