// Remplaçant de Quatevia.Outils.ParamRep.ParamRepertoire (gestion du répertoire de travail,
// bibliothèque extérieure indisponible) : le répertoire est gardé dans les réglages utilisateur
// (Properties.Settings) et marqué par le fichier FichierVerifPresence qu'on y écrit ; l'export et
// l'import des paramètres portent sur ces réglages.
using System;
using System.IO;
using System.Linq;
using System.Configuration;
using System.Xml;
using Quatevia.Outils.ParamRep.Properties;

namespace Quatevia.Outils.ParamRep
{
    public class ParamRepertoire
    {
        public delegate void DelegEnregistrer();

        /// <summary>
        /// Appelée par frmParam après l'enregistrement d'un nouveau répertoire.
        /// </summary>
        public static DelegEnregistrer MethodeDelegEnregistrer;

        /// <summary>
        /// Chemin du fichier témoin, relatif au répertoire de travail.
        /// </summary>
        public static string FichierVerifPresence { get; set; }

        /// <summary>
        /// Répertoire proposé par frmParam quand aucun n'est enregistré.
        /// </summary>
        internal static string RepertoireDefaut { get; private set; }

        public ParamRepertoire()
        {
        }

        /// <summary>
        /// codage : non utilisé par le remplaçant.
        /// </summary>
        public ParamRepertoire(string repertoireDefaut, string fichierVerifPresence, string codage)
        {
            RepertoireDefaut = repertoireDefaut;
            FichierVerifPresence = fichierVerifPresence;
        }

        public string RepertoireTravail
        {
            get { return Settings.Default.RepertoireTravail; }
        }

        /// <summary>
        /// Ecrit le fichier témoin (codage et version) dans le répertoire et l'enregistre comme répertoire de travail.
        /// </summary>
        public static void SaveParamRepertoire(string repertoire, string codage, string version)
        {
            string fichier = repertoire + FichierVerifPresence;
            Directory.CreateDirectory(Path.GetDirectoryName(fichier));
            File.WriteAllLines(fichier, new string[] { codage, version });
            Settings.Default.RepertoireTravail = repertoire;
            Settings.Default.Save();
        }

        /// <summary>
        /// Ecrit les réglages (un élément par réglage) dans fichierDestination. source (dossier des
        /// paramètres de l'application) : le remplaçant lit les réglages eux-mêmes.
        /// </summary>
        public static bool ExporterParametre(string source, string fichierDestination)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlElement racine = (XmlElement)doc.AppendChild(doc.CreateElement("Parametres"));
                foreach (SettingsProperty reglage in Settings.Default.Properties)
                    racine.AppendChild(doc.CreateElement(reglage.Name)).InnerText = (string)Settings.Default[reglage.Name];
                doc.Save(fichierDestination);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reprend les réglages d'un fichier exporté (un réglage inconnu le refuse), les enregistre
        /// et garde une copie du fichier dans repertoireDestination.
        /// </summary>
        public static bool ImporterParametre(string fichier, string repertoireDestination)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(fichier);
                foreach (XmlElement reglage in doc.DocumentElement.ChildNodes.OfType<XmlElement>())
                    Settings.Default[reglage.Name] = reglage.InnerText;
                Settings.Default.Save();
                Directory.CreateDirectory(repertoireDestination);
                File.Copy(fichier, Path.Combine(repertoireDestination, Path.GetFileName(fichier)), true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Vrai quand on peut écrire dans le répertoire (créé s'il n'existe pas).
        /// </summary>
        public static bool VerifAuthorisationRep(string repertoire)
        {
            try
            {
                Directory.CreateDirectory(repertoire);
                string essai = Path.Combine(repertoire, Path.GetRandomFileName());
                File.WriteAllText(essai, "");
                File.Delete(essai);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
