// Remplaçant des réglages utilisateur de Quatevia.Outils.ParamRep (bibliothèque extérieure
// indisponible) : répertoire de travail et répertoire de sauvegarde.
using System.Configuration;

namespace Quatevia.Outils.ParamRep.Properties
{
    public sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string RepertoireTravail
        {
            get { return (string)this["RepertoireTravail"]; }
            set { this["RepertoireTravail"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string RepertoireSauvegarde
        {
            get { return (string)this["RepertoireSauvegarde"]; }
            set { this["RepertoireSauvegarde"] = value; }
        }

        /// <summary>
        /// Les réglages des versions antérieures ne sont pas gardés : il n'y en a aucun à rendre.
        /// </summary>
        public new object GetPreviousVersion(string propertyName)
        {
            return null;
        }
    }
}
