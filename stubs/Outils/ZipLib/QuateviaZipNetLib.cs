// Remplaçant de Quatevia.Outils.ZipLib.QuateviaZipNetLib (bibliothèque zip extérieure
// indisponible) : passe la main à System.IO.Compression du framework.
using System.IO;
using System.IO.Compression;

namespace Quatevia.Outils.ZipLib
{
    public class QuateviaZipNetLib
    {
        public string ZipFileName { get; set; }
        public string OutputFolder { get; set; }

        /// <summary>
        /// Extrait ZipFileName dans OutputFolder en écrasant les fichiers existants.
        /// </summary>
        public void Unzip()
        {
            using (ZipArchive zip = ZipFile.OpenRead(ZipFileName))
            {
                foreach (ZipArchiveEntry entree in zip.Entries)
                {
                    string destination = Path.Combine(OutputFolder, entree.FullName);
                    if (entree.Name == "")
                    {
                        Directory.CreateDirectory(destination);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(destination));
                    entree.ExtractToFile(destination, true);
                }
            }
        }
    }
}
