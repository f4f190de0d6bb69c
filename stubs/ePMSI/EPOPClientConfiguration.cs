// Remplaçant de Quatevia.ePMSI.EPOPClientConfiguration (configuration du client de la plateforme
// e-PMSI, bibliothèque extérieure indisponible). La plateforme distante est remplacée par un
// dossier local, DossierPlateforme, lu dans le même fichier XML que les autres paramètres.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Quatevia.ePMSI
{
    public class EPOPClientConfiguration
    {
        private static readonly string _racine = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ePMSI");

        public string FileName { get; set; } = Path.Combine(_racine, "EPOPClientConfiguration.xml");
        public string TempPath { get; set; } = Path.Combine(Path.GetTempPath(), "ePMSI");
        /// <summary>
        /// Dossier qui tient lieu de plateforme : archives\ (archives PMSI), depot\ (envois), versions.txt.
        /// </summary>
        public string DossierPlateforme { get; set; } = Path.Combine(_racine, "Plateforme");
        public bool DirectConnect { get; set; }
        public string EpmsiURL { get; set; } = "";
        public string EpmsiUser { get; set; } = "";
        public string EpmsiPassword { get; set; } = "";
        public string EpopServerIP { get; set; } = "";
        public int EpopServerPort { get; set; } = 3358;
        public bool EncryptTransmission { get; set; }
        public bool UseProxy { get; set; }
        public string ProxyHost { get; set; } = "";
        public int ProxyPort { get; set; }
        public bool UseProxyAutentification { get; set; }
        public string ProxyUser { get; set; } = "";
        public string ProxyPassword { get; set; } = "";

        /// <summary>
        /// Lit le fichier FileName ; absent ou illisible, les valeurs par défaut restent. Ne lève jamais.
        /// </summary>
        public void LoadFromFile()
        {
            try
            {
                if (!File.Exists(FileName))
                    return;
                XmlDocument doc = new XmlDocument();
                doc.Load(FileName);
                foreach (PropertyInfo p in GetType().GetProperties())
                {
                    XmlElement noeud = doc.DocumentElement[p.Name];
                    if (noeud != null && p.Name != "FileName")
                        p.SetValue(this, Convert.ChangeType(noeud.InnerText, p.PropertyType, CultureInfo.InvariantCulture));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Ecrit toutes les valeurs (sauf FileName) dans le fichier FileName.
        /// </summary>
        public void SaveToFile()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement racine = (XmlElement)doc.AppendChild(doc.CreateElement("EPOPClientConfiguration"));
            foreach (PropertyInfo p in GetType().GetProperties())
            {
                if (p.Name != "FileName")
                    racine.AppendChild(doc.CreateElement(p.Name)).InnerText = Convert.ToString(p.GetValue(this), CultureInfo.InvariantCulture);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            doc.Save(FileName);
        }
    }
}
