/*
 * Holds the shared texts of the base library, grouped in static classes: file titles, error
 * titles, control error codes, parameter-archive file names and e-PMSI environment names. Nested
 * classes are reached through their parent, as Constantes.Fichiers.X, while Erreurs,
 * NamingConvention and ConstANTS stand at namespace level. Every member is a compile-time const,
 * so assemblies using a value embed it, and a change here reaches them only once they are rebuilt.
 */
namespace Quatevia.ENCC.AramisBase.Common
{
    /// <summary>
    /// Constantes partagées : titres des fichiers importés, titres des erreurs, noms des
    /// paramètres SQL des correspondances de séjours.
    /// </summary>
    public static class Constantes
    {
        public const string BILIRI = "BILIRI";
        public const string JSON = "Bilan_";
        public const string STRFINESSGEO = "FINESSGEO";
        public const string STRNUMSEJOURPMSI = "NUMSEJOURPMSI";
        public const string STRNUMSEJOURINTERNE = "NUMSEJOURINTERNE";

        public static class ConstantesString
        {
            /// <summary>
            /// Suffixes for output names: a base name X gives X.csv, or X_HAD.csv for the HAD
            /// variant.
            /// </summary>
            public const string CSV = ".csv";
            public const string CSVHAD = "_HAD.csv";
            /// <summary>Séparateur FINESS / identifiant des clés de séjour (celui de TRASrv).</summary>
            public const string SeparateurCleSejour = "#";
        }

        public static class Fichiers
        {
            /// <summary>
            /// Some titles hold the same text: FICHIER_STRUCTURE_SEJOUR_MCO and
            /// FICHIER_STRUCTURE_SEJOUR_SSR_MCO are both "Identification des séjours", so a
            /// comparison by title can't tell them apart.
            /// </summary>
            public const string FICHIER_STRUCTURE_PMSI = "Données PMSI";
            public const string FICHIER_STRUCTURE_SEJOUR_MCO = "Identification des séjours";
            public const string FICHIER_STRUCTURE_SEJOUR_SSR = "Identification des séjours SSR";
            public const string FICHIER_STRUCTURE_SEJOUR_HAD = "Identification des séjours HAD";
            public const string FICHIER_STRUCTURE_SEJOUR_SSR_MCO = "Identification des séjours";
            public const string FICHIER_STRUCTURE_AUTORISATION_MCO = "Correspondance UM / SAC";
            public const string FICHIER_AUTORISATION_MCO = "Fichier de correspondance UM / SAC";
            public const string FICHIER_STRUCTURE_ORGANISATION_MCO = "Consommations des UO";
            public const string FICHIER_ORGANISATION_MCO = "Consommations SAMT hors laboratoire";
            public const string FICHIER4_STRUCTURE_ORGANISATION_MCO = "Consommations SAMX réanimation";
            public const string FICHIER_STRUCTURE_COURRIER_MCO = "Fichiers de charges et annexes";
            public const string FICHIER1_COURRIER_MCO = "Consommations SIIPS";
            /// <summary>
            /// The titles Charges 7, 8 and 9 carry the file numbers 7, 8 and 9 that ucCharges
            /// imports, although the constants themselves are numbered 2, 3 and 5.
            /// </summary>
            public const string FICHIER2_COURRIER_MCO = "Charges 7";
            public const string FICHIER3_COURRIER_MCO = "Charges 8";
            public const string FICHIER5_COURRIER_MCO = "Charges 9";
            public const string FICHIER7_COURRIER_MCO = "Fichier annexe";
            public const string FICHIER_STRUCTURE_AUTORISATION_SSR = "Autorisations SSR";
            public const string FICHIER_AUTORISATION_SSR = "Fichier des autorisations SSR";
            public const string FICHIER_STRUCTURE1_AUTORISATION_SSR = "Autorisations SSR 1";
            public const string FICHIER_STRUCTURE2_AUTORISATION_SSR = "Autorisations SSR 2";
            public const string FICHIER_STRUCTURE5_AUTORISATION_SSR = "Autorisations SSR 5";
            public const string FICHIER_STRUCTURE6_AUTORISATION_SSR = "Autorisations SSR 6";
            public const string FICHIER_STRUCTURE_ORGANISATION_SSR = "Organisation SSR";
            public const string FICHIER_ORGANISATION_SSR = "Fichier d'organisation SSR";
            public const string FICHIER_STRUCTURE_COURRIER_SSR = "Courrier SSR";
            public const string FICHIER_STRUCTURE1_COURRIER_SSR = "Courrier SSR 1";
            public const string FICHIER_STRUCTURE2_COURRIER_SSR = "Courrier SSR 2";
            public const string FICHIER_STRUCTURE3_COURRIER_SSR = "Courrier SSR 3";
            public const string FICHIER_STRUCTURE_PHYSIO_SSR = "Physiothérapie SSR";
            public const string FICHIER_STRUCTURE1_PHYSIO_SSR = "Physiothérapie SSR 1";
            public const string FICHIER_STRUCTURE2_PHYSIO_SSR = "Physiothérapie SSR 2";
            public const string FICHIER_STRUCTURE1_HAD = "HAD 1";
            public const string FICHIER_STRUCTURE2_HAD = "HAD 2";
            public const string FICHIER_STRUCTURE3_HAD = "HAD 3";
            public const string FICHIER_STRUCTURE4_HAD = "HAD 4";
            public const string FICHIER_STRUCTURE5_HAD = "HAD 5";
            public const string FICHIER_STRUCTURE6_HAD = "HAD 6";
            public const string FICHIER_STRUCTURE7_HAD = "HAD 7";
            public const string FICHIER_STRUCTURE8_HAD = "HAD 8";
            public const string FICHIER_STRUCTURE9_HAD = "HAD 9";
        }

        /// <summary>
        /// Inside Constantes this nested Erreurs hides the namespace-level Erreurs class, so code
        /// in Constantes must qualify that one; the values here are message texts, not codes.
        /// </summary>
        public static class Erreurs
        {
            public const string ERR_ANNULER_IMPORTER_FICHIER = "Erreur à l'annulation du fichier importé";
            public const string ERR_BLOQUER_FICH_IMPORTE = "Erreur au blocage des fichiers importés";
            public const string ERR_ENREGISTRER_FICH_IMPORTER = "Erreur à l'enregistrement du fichier importé";
            public const string ERR_LISTEFICHIERIMPORTHAD = "Erreur à la lecture de la liste des fichiers HAD";
            public const string ERR_LISTEFICHIERIMPORTMCO = "Erreur à la lecture de la liste des fichiers MCO";
            public const string ERR_LISTEFICHIERIMPORTSSR = "Erreur à la lecture de la liste des fichiers SSR";
            public const string ERR_RECUPERATION_LISTE_FICH_IMPORTER = "Erreur à la lecture des fichiers importés";
            public const string ERR_RECUPFICHIERIMPORTER = "Erreur à la lecture du fichier importé";
            public const string ERR_RECUPFICHIERIMPORTERPARID = "Erreur à la lecture du fichier importé par son numéro";
            public const string ERR_SUPPRIMER_TOUS_FICHIER_IMPORTER = "Erreur à la suppression des fichiers importés";
            public const string ERR_VERIF_FICHIER_IMPORT_EXIST = "Erreur à la vérification du fichier importé";
            public const string ERR_VERIF_IMPORT_TOUT_OK = "Erreur à la vérification des fichiers importés";
        }
    }

    /// <summary>
    /// Codes d'erreur des contrôles de fichiers.
    /// </summary>
    public static class Erreurs
    {
        /// <summary>
        /// Same values as Service.Constante in the MCO program for GP_CG001, GP_CG004 and GP_CG006;
        /// GP_CG008 has no counterpart there.
        /// </summary>
        public const string MAUVAIS_FORMAT = "GP_CG001";
        public const string CHAMP_NON_NUMERIQUE = "GP_CG004";
        public const string IDENTIFIANT_ABSENT = "GP_CG006";
        public const string FINESS_ETAB_INVALIDE = "GP_CG008";
        /// <summary>
        /// The spaces on both sides let it sit between two texts: a message, this text and a file
        /// name read as "... dans le fichier name".
        /// </summary>
        public const string DANS_LE_FICHIER = " dans le fichier ";
    }

    /// <summary>
    /// Noms des fichiers de l'archive de paramétrage.
    /// </summary>
    public static class NamingConvention
    {
        public const string NOM_FICHIER_DESCRIPTION = "DESCRIPTION.txt";
        public const string NOM_FICHIER_NOT_PUBLI_MOIS_COURRANT = "LISTE_SA.txt";
        public const string NOM_FICHIER_CODE_MO = "CONTROLE.txt";
    }

    /// <summary>
    /// Environnements de la plateforme e-PMSI : vide = production.
    /// </summary>
    public static class ConstANTS
    {
        /// <summary>
        /// Aramis.CalcCtlVersion appends the environment name after a dash to the application
        /// signature, so QUALIFICATION yields signature-QUALIFICATION.
        /// </summary>
        public const string ENV_EPMSI_PRODUCTION = "";
        public const string ENV_EPMSI_QUALIFICATION = "QUALIFICATION";
    }
}
