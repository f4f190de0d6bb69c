// Remplaçant de Quatevia.ePMSI.ePOPArchive (archive e-POP des fichiers à transmettre,
// bibliothèque extérieure indisponible) : un zip des fichiers ajoutés et d'un fichier de
// description (DatafileName) qui porte les métadonnées et la liste des fichiers.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Xml;

namespace Quatevia.ePMSI
{
    public class ePOPArchive
    {
        private readonly List<string> _fichiers = new List<string>();

        public string Annee { get; set; }
        public string Finess { get; set; }
        public string Periode { get; set; }
        public string Statut { get; set; }
        public string ApplicationCible { get; set; }
        public string ChampPMSI { get; set; }
        public string TypeArchive { get; set; }
        public string ApplicationGeneratrice { get; set; }
        public string SignatureApplicationGeneratrice { get; set; }
        public string NbPartiesArchive { get; set; }
        public string NumeroArchive { get; set; }
        public string ArchiveID { get; set; }
        public string DatafileName { get; set; }
        public string ArchiveFilePath { get; set; }
        public string RepertoireTemporaire { get; set; }

        public void ajoutFichier(string fichier)
        {
            _fichiers.Add(fichier);
        }

        /// <summary>
        /// Ecrit l'archive ArchiveFilePath : les fichiers ajoutés et la description DatafileName.
        /// </summary>
        public void construitArchive()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement racine = (XmlElement)doc.AppendChild(doc.CreateElement("archive"));
            foreach (PropertyInfo p in GetType().GetProperties())
            {
                if (p.Name != "ArchiveFilePath" && p.Name != "RepertoireTemporaire" && p.Name != "DatafileName")
                    racine.SetAttribute(p.Name, Convert.ToString(p.GetValue(this)));
            }
            File.Delete(ArchiveFilePath);
            using (ZipArchive zip = ZipFile.Open(ArchiveFilePath, ZipArchiveMode.Create))
            {
                foreach (string fichier in _fichiers)
                {
                    zip.CreateEntryFromFile(fichier, Path.GetFileName(fichier));
                    racine.AppendChild(doc.CreateElement("fichier")).InnerText = Path.GetFileName(fichier);
                }
                using (Stream flux = zip.CreateEntry(DatafileName).Open())
                {
                    doc.Save(flux);
                }
            }
        }

        /// <summary>
        /// Rouvre l'archive et vérifie que sa description et chaque fichier décrit y sont ; lève sinon.
        /// </summary>
        public void verifieArchive(string fichierArchive)
        {
            using (ZipArchive zip = ZipFile.OpenRead(fichierArchive))
            {
                ZipArchiveEntry description = zip.GetEntry(DatafileName);
                if (description == null)
                    throw new InvalidDataException("Description " + DatafileName + " absente de l'archive " + fichierArchive);
                XmlDocument doc = new XmlDocument();
                using (Stream flux = description.Open())
                {
                    doc.Load(flux);
                }
                foreach (XmlNode fichier in doc.DocumentElement.SelectNodes("fichier"))
                {
                    if (zip.GetEntry(fichier.InnerText) == null)
                        throw new InvalidDataException("Fichier " + fichier.InnerText + " absent de l'archive " + fichierArchive);
                }
            }
        }

        /// <summary>
        /// Remise à zéro de la liste des fichiers.
        /// </summary>
        public void razArchive()
        {
            _fichiers.Clear();
        }
    }
}
