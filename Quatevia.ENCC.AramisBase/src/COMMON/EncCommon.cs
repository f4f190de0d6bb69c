using System;

namespace Quatevia.ENCC.AramisBase.COMMON
{
    /// <summary>
    /// Constantes communes des options : dossiers des paramètres et titres des messages.
    /// </summary>
    public static class EncCommon
    {
        /// <summary>Dossier des paramètres, sous les données locales de l'utilisateur.</summary>
        public const string REP_IMPORT = "\\QUATEVIA\\Parametres";
        /// <summary>Dossier des paramètres exportés par les options.</summary>
        public static readonly string AramisData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + REP_IMPORT;
        /// <summary>Nom du fichier d'export, ajouté au dossier choisi.</summary>
        public const string XMLPARAM = "\\ParametresAramis.xml";
        public const string REP_MAJ_PLUGIN = "Sauvegarde\\";
        public const string LIB_INFORMATION = "Information";
        public const string LIB_ERREUR_IMPORTANT = "Erreur importante";
    }
}
