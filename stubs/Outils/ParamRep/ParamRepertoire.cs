// Remplaçant de Quatevia.Outils.ParamRep.ParamRepertoire (gestion du répertoire de travail,
// bibliothèque extérieure indisponible) : le répertoire est gardé dans les réglages utilisateur
// (Properties.Settings) et marqué par le fichier FichierVerifPresence qu'on y écrit.
using System;
using System.IO;
using System.Linq;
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
        /// Copie le fichier de paramètres (source, ou le plus récent user.config sous le dossier source) vers fichierDestination.
        /// </summary>
        public static bool ExporterParametre(string source, string fichierDestination)
        {
            try
            {
                string fichier = File.Exists(source) ? source : Directory.GetFiles(source, "user.config", SearchOption.AllDirectories).OrderBy(File.GetLastWriteTime).LastOrDefault();
                if (fichier == null)
                    return false;
                File.Copy(fichier, fichierDestination, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Copie le fichier de paramètres donné dans repertoireDestination.
        /// </summary>
        public static bool ImporterParametre(string fichier, string repertoireDestination)
        {
            try
            {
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
        /// Vrai quand on peut écrire dans le répertoire.
        /// </summary>
        public static bool VerifAuthorisationRep(string repertoire)
        {
            try
            {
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
