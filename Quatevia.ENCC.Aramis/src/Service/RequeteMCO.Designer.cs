namespace Quatevia.ENCC.Aramis.Service {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class RequeteMCO {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RequeteMCO() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quatevia.ENCC.Aramis.Service.RequeteMCO", typeof(RequeteMCO).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string CHAMP_CPTAI_LISSAGE_CONSO {
            get {
                return ResourceManager.GetString("CHAMP_CPTAI_LISSAGE_CONSO", resourceCulture);
            }
        }

        public static string CHAMP_FINESS_LISSAGE_CONSO {
            get {
                return ResourceManager.GetString("CHAMP_FINESS_LISSAGE_CONSO", resourceCulture);
            }
        }

        public static string CHAMP_NBLIS1_LISSAGE_CONSO {
            get {
                return ResourceManager.GetString("CHAMP_NBLIS1_LISSAGE_CONSO", resourceCulture);
            }
        }

        public static string CHAMP_NBLIS2_LISSAGE_CONSO {
            get {
                return ResourceManager.GetString("CHAMP_NBLIS2_LISSAGE_CONSO", resourceCulture);
            }
        }

        public static string CHAMP_NBLIS3_LISSAGE_CONSO {
            get {
                return ResourceManager.GetString("CHAMP_NBLIS3_LISSAGE_CONSO", resourceCulture);
            }
        }

        public static string CHAMP_NBLIS4_LISSAGE_CONSO {
            get {
                return ResourceManager.GetString("CHAMP_NBLIS4_LISSAGE_CONSO", resourceCulture);
            }
        }

        public static string CHAMP_NODOS_LISSAGE_CONSO {
            get {
                return ResourceManager.GetString("CHAMP_NODOS_LISSAGE_CONSO", resourceCulture);
            }
        }

        public static string CHAMP_NOSEJOUR_LISSAGE_CONSO {
            get {
                return ResourceManager.GetString("CHAMP_NOSEJOUR_LISSAGE_CONSO", resourceCulture);
            }
        }

        public static string CHAMP_NUMADMIN_TRA {
            get {
                return ResourceManager.GetString("CHAMP_NUMADMIN_TRA", resourceCulture);
            }
        }

        public static string CHAMP_NUMINTERNE_TRA {
            get {
                return ResourceManager.GetString("CHAMP_NUMINTERNE_TRA", resourceCulture);
            }
        }

        public static string CHAMP_NUMPATIENT_TRA {
            get {
                return ResourceManager.GetString("CHAMP_NUMPATIENT_TRA", resourceCulture);
            }
        }

        public static string CHAMP_NUMSEJOUR_TRA {
            get {
                return ResourceManager.GetString("CHAMP_NUMSEJOUR_TRA", resourceCulture);
            }
        }

        public static string CHAMP_TYPE_LISSAGE_CONSO {
            get {
                return ResourceManager.GetString("CHAMP_TYPE_LISSAGE_CONSO", resourceCulture);
            }
        }

        public static string CREATE_TABLE_SEJOUR_DOUBLON {
            get {
                return ResourceManager.GetString("CREATE_TABLE_SEJOUR_DOUBLON", resourceCulture);
            }
        }

        public static string CREATION_INDEX_CHARGES_COMMUN {
            get {
                return ResourceManager.GetString("CREATION_INDEX_CHARGES_COMMUN", resourceCulture);
            }
        }

        public static string CREATION_INDEX_CONSO_COMMUN {
            get {
                return ResourceManager.GetString("CREATION_INDEX_CONSO_COMMUN", resourceCulture);
            }
        }

        public static string CREATION_INDEX_CONSO_SAMT_LABO {
            get {
                return ResourceManager.GetString("CREATION_INDEX_CONSO_SAMT_LABO", resourceCulture);
            }
        }

        public static string CREATION_INDEX_CONSO_SAMX_REA {
            get {
                return ResourceManager.GetString("CREATION_INDEX_CONSO_SAMX_REA", resourceCulture);
            }
        }

        public static string CREATION_INDEX_CONSO_SIIPS {
            get {
                return ResourceManager.GetString("CREATION_INDEX_CONSO_SIIPS", resourceCulture);
            }
        }

        public static string CREATION_INDEX_TABLE_DSP {
            get {
                return ResourceManager.GetString("CREATION_INDEX_TABLE_DSP", resourceCulture);
            }
        }

        public static string CREATION_INDEX_TABLE_RSA {
            get {
                return ResourceManager.GetString("CREATION_INDEX_TABLE_RSA", resourceCulture);
            }
        }

        public static string CREATION_INDEX_TABLE_RSA_UM {
            get {
                return ResourceManager.GetString("CREATION_INDEX_TABLE_RSA_UM", resourceCulture);
            }
        }

        public static string CREATION_INDEX_TABLE_RSS {
            get {
                return ResourceManager.GetString("CREATION_INDEX_TABLE_RSS", resourceCulture);
            }
        }

        public static string CREATION_INDEX_TABLE_TRA {
            get {
                return ResourceManager.GetString("CREATION_INDEX_TABLE_TRA", resourceCulture);
            }
        }

        public static string CREATION_TABLE_ACTES_ASN_OBSO {
            get {
                return ResourceManager.GetString("CREATION_TABLE_ACTES_ASN_OBSO", resourceCulture);
            }
        }

        public static string CREATION_TABLE_CHARGES_COMMUN {
            get {
                return ResourceManager.GetString("CREATION_TABLE_CHARGES_COMMUN", resourceCulture);
            }
        }

        public static string CREATION_TABLE_CHARGES_COMPTE_TIERS {
            get {
                return ResourceManager.GetString("CREATION_TABLE_CHARGES_COMPTE_TIERS", resourceCulture);
            }
        }

        public static string CREATION_TABLE_CHARGES_HONORAIRES {
            get {
                return ResourceManager.GetString("CREATION_TABLE_CHARGES_HONORAIRES", resourceCulture);
            }
        }

        public static string CREATION_TABLE_CONSO_COMMUN {
            get {
                return ResourceManager.GetString("CREATION_TABLE_CONSO_COMMUN", resourceCulture);
            }
        }

        public static string CREATION_TABLE_CONSO_SAMT_LABO {
            get {
                return ResourceManager.GetString("CREATION_TABLE_CONSO_SAMT_LABO", resourceCulture);
            }
        }

        public static string CREATION_TABLE_CONSO_SAMX_REA {
            get {
                return ResourceManager.GetString("CREATION_TABLE_CONSO_SAMX_REA", resourceCulture);
            }
        }

        public static string CREATION_TABLE_CONSO_SIIPS {
            get {
                return ResourceManager.GetString("CREATION_TABLE_CONSO_SIIPS", resourceCulture);
            }
        }

        public static string CREATION_TABLE_DSP {
            get {
                return ResourceManager.GetString("CREATION_TABLE_DSP", resourceCulture);
            }
        }

        public static string CREATION_TABLE_INFO_PROG {
            get {
                return ResourceManager.GetString("CREATION_TABLE_INFO_PROG", resourceCulture);
            }
        }

        public static string CREATION_TABLE_LISSAGE_CHARGE {
            get {
                return ResourceManager.GetString("CREATION_TABLE_LISSAGE_CHARGE", resourceCulture);
            }
        }

        public static string CREATION_TABLE_LISSAGE_CONSO {
            get {
                return ResourceManager.GetString("CREATION_TABLE_LISSAGE_CONSO", resourceCulture);
            }
        }

        public static string CREATION_TABLE_RECUEIL_ACTES_ASN {
            get {
                return ResourceManager.GetString("CREATION_TABLE_RECUEIL_ACTES_ASN", resourceCulture);
            }
        }

        public static string CREATION_TABLE_RSA {
            get {
                return ResourceManager.GetString("CREATION_TABLE_RSA", resourceCulture);
            }
        }

        public static string CREATION_TABLE_RSA_UM {
            get {
                return ResourceManager.GetString("CREATION_TABLE_RSA_UM", resourceCulture);
            }
        }

        public static string CREATION_TABLE_RSS {
            get {
                return ResourceManager.GetString("CREATION_TABLE_RSS", resourceCulture);
            }
        }

        public static string CREATION_TABLE_TRA {
            get {
                return ResourceManager.GetString("CREATION_TABLE_TRA", resourceCulture);
            }
        }

        public static string CREATION_TABLE_VERPMSI {
            get {
                return ResourceManager.GetString("CREATION_TABLE_VERPMSI", resourceCulture);
            }
        }

        public static string DELETE_LISSAGE_CHARGE {
            get {
                return ResourceManager.GetString("DELETE_LISSAGE_CHARGE", resourceCulture);
            }
        }

        public static string DELETE_LISSAGE_CONSO {
            get {
                return ResourceManager.GetString("DELETE_LISSAGE_CONSO", resourceCulture);
            }
        }

        public static string DELETE_RSS_ERR_FORMAT {
            get {
                return ResourceManager.GetString("DELETE_RSS_ERR_FORMAT", resourceCulture);
            }
        }

        public static string DELETE_TRA_NRSS {
            get {
                return ResourceManager.GetString("DELETE_TRA_NRSS", resourceCulture);
            }
        }

        public static string FICHIER_ACTES_ASN_OBSO {
            get {
                return ResourceManager.GetString("FICHIER_ACTES_ASN_OBSO", resourceCulture);
            }
        }

        public static string FINESS_OUTILS {
            get {
                return ResourceManager.GetString("FINESS_OUTILS", resourceCulture);
            }
        }

        public static string INSERTION_CHARGESCOMMUN {
            get {
                return ResourceManager.GetString("INSERTION_CHARGESCOMMUN", resourceCulture);
            }
        }

        public static string INSERTION_CONSO_SAMT_LABO {
            get {
                return ResourceManager.GetString("INSERTION_CONSO_SAMT_LABO", resourceCulture);
            }
        }

        public static string INSERTION_CONSO_SAMX_REA {
            get {
                return ResourceManager.GetString("INSERTION_CONSO_SAMX_REA", resourceCulture);
            }
        }

        public static string INSERTION_CONSO_SIIPS {
            get {
                return ResourceManager.GetString("INSERTION_CONSO_SIIPS", resourceCulture);
            }
        }

        public static string INSERTION_CONSOCOMMUN {
            get {
                return ResourceManager.GetString("INSERTION_CONSOCOMMUN", resourceCulture);
            }
        }

        public static string INSERTION_DSP {
            get {
                return ResourceManager.GetString("INSERTION_DSP", resourceCulture);
            }
        }

        public static string INSERTION_INFOPROG {
            get {
                return ResourceManager.GetString("INSERTION_INFOPROG", resourceCulture);
            }
        }

        public static string INSERTION_LISSAGE_CHARGE {
            get {
                return ResourceManager.GetString("INSERTION_LISSAGE_CHARGE", resourceCulture);
            }
        }

        public static string INSERTION_LISSAGE_CONSO {
            get {
                return ResourceManager.GetString("INSERTION_LISSAGE_CONSO", resourceCulture);
            }
        }

        public static string INSERTION_RECUEIL_ACTES_ASN {
            get {
                return ResourceManager.GetString("INSERTION_RECUEIL_ACTES_ASN", resourceCulture);
            }
        }

        public static string INSERTION_RSA {
            get {
                return ResourceManager.GetString("INSERTION_RSA", resourceCulture);
            }
        }

        public static string INSERTION_RSA_UM {
            get {
                return ResourceManager.GetString("INSERTION_RSA_UM", resourceCulture);
            }
        }

        public static string INSERTION_RSS {
            get {
                return ResourceManager.GetString("INSERTION_RSS", resourceCulture);
            }
        }

        public static string INSERTION_SEJOUR_DOUBLON {
            get {
                return ResourceManager.GetString("INSERTION_SEJOUR_DOUBLON", resourceCulture);
            }
        }

        public static string INSERTION_SEJOUR_DOUBLON_VIA_RSS {
            get {
                return ResourceManager.GetString("INSERTION_SEJOUR_DOUBLON_VIA_RSS", resourceCulture);
            }
        }

        public static string INSERTION_SEJOUR_DOUBLON_VIA_TRA {
            get {
                return ResourceManager.GetString("INSERTION_SEJOUR_DOUBLON_VIA_TRA", resourceCulture);
            }
        }

        public static string INSERTION_TABLE_ACTES_ASN_OBSO {
            get {
                return ResourceManager.GetString("INSERTION_TABLE_ACTES_ASN_OBSO", resourceCulture);
            }
        }

        public static string INSERTION_TRA {
            get {
                return ResourceManager.GetString("INSERTION_TRA", resourceCulture);
            }
        }

        public static string INSERTION_VERPMSI {
            get {
                return ResourceManager.GetString("INSERTION_VERPMSI", resourceCulture);
            }
        }

        public static string NUMRSA_FICHIER {
            get {
                return ResourceManager.GetString("NUMRSA_FICHIER", resourceCulture);
            }
        }

        public static string SELECT_CORRESP_FACTURE_ABSENT_CORRESP {
            get {
                return ResourceManager.GetString("SELECT_CORRESP_FACTURE_ABSENT_CORRESP", resourceCulture);
            }
        }

        public static string SELECT_CORRESP_SEJOUR_ABSENT_CORRESP {
            get {
                return ResourceManager.GetString("SELECT_CORRESP_SEJOUR_ABSENT_CORRESP", resourceCulture);
            }
        }

        public static string SELECT_DSP_SEANCE_PAR_FACTURE {
            get {
                return ResourceManager.GetString("SELECT_DSP_SEANCE_PAR_FACTURE", resourceCulture);
            }
        }

        public static string SELECT_DSP_SEANCE_PAR_IDSEJOUR {
            get {
                return ResourceManager.GetString("SELECT_DSP_SEANCE_PAR_IDSEJOUR", resourceCulture);
            }
        }

        public static string SELECT_DSP_SEJOUR_PAR_IDSEJOUR {
            get {
                return ResourceManager.GetString("SELECT_DSP_SEJOUR_PAR_IDSEJOUR", resourceCulture);
            }
        }

        public static string SELECT_DUREE_HORSEANCES_PAR_RUM_SA {
            get {
                return ResourceManager.GetString("SELECT_DUREE_HORSEANCES_PAR_RUM_SA", resourceCulture);
            }
        }

        public static string SELECT_DUREE_HORSEANCES_PAR_RUM_UM {
            get {
                return ResourceManager.GetString("SELECT_DUREE_HORSEANCES_PAR_RUM_UM", resourceCulture);
            }
        }

        public static string SELECT_DUREE_SEANCES_PAR_RUM_SA {
            get {
                return ResourceManager.GetString("SELECT_DUREE_SEANCES_PAR_RUM_SA", resourceCulture);
            }
        }

        public static string SELECT_DUREE_SEANCES_PAR_RUM_UM {
            get {
                return ResourceManager.GetString("SELECT_DUREE_SEANCES_PAR_RUM_UM", resourceCulture);
            }
        }

        public static string SELECT_EXPORT_CHARGESCOMMUN {
            get {
                return ResourceManager.GetString("SELECT_EXPORT_CHARGESCOMMUN", resourceCulture);
            }
        }

        public static string SELECT_EXPORT_CONSO_SAMT_LABO {
            get {
                return ResourceManager.GetString("SELECT_EXPORT_CONSO_SAMT_LABO", resourceCulture);
            }
        }

        public static string SELECT_EXPORT_CONSO_SAMX_REA {
            get {
                return ResourceManager.GetString("SELECT_EXPORT_CONSO_SAMX_REA", resourceCulture);
            }
        }

        public static string SELECT_EXPORT_CONSO_SIIPS {
            get {
                return ResourceManager.GetString("SELECT_EXPORT_CONSO_SIIPS", resourceCulture);
            }
        }

        public static string SELECT_EXPORT_CONSOSOMMUN {
            get {
                return ResourceManager.GetString("SELECT_EXPORT_CONSOSOMMUN", resourceCulture);
            }
        }

        public static string SELECT_EXPORT_DATE_RUM {
            get {
                return ResourceManager.GetString("SELECT_EXPORT_DATE_RUM", resourceCulture);
            }
        }

        public static string SELECT_EXPORT_DSP {
            get {
                return ResourceManager.GetString("SELECT_EXPORT_DSP", resourceCulture);
            }
        }

        public static string SELECT_EXPORT_Fichier7_DSP_NUMADMIN {
            get {
                return ResourceManager.GetString("SELECT_EXPORT_Fichier7_DSP_NUMADMIN", resourceCulture);
            }
        }

        public static string SELECT_EXPORT_Fichier7_DSP_NUMINTERN {
            get {
                return ResourceManager.GetString("SELECT_EXPORT_Fichier7_DSP_NUMINTERN", resourceCulture);
            }
        }

        public static string SELECT_EXPORT_Fichier7_DSP_NUMSEJRSS {
            get {
                return ResourceManager.GetString("SELECT_EXPORT_Fichier7_DSP_NUMSEJRSS", resourceCulture);
            }
        }

        public static string SELECT_EXPORT_Fichier7_PourArcanh {
            get {
                return ResourceManager.GetString("SELECT_EXPORT_Fichier7_PourArcanh", resourceCulture);
            }
        }

        public static string SELECT_EXPORT_Fichier7_UMSA_NUMADMIN {
            get {
                return ResourceManager.GetString("SELECT_EXPORT_Fichier7_UMSA_NUMADMIN", resourceCulture);
            }
        }

        public static string SELECT_EXPORT_Fichier7_UMSA_NUMINTERN {
            get {
                return ResourceManager.GetString("SELECT_EXPORT_Fichier7_UMSA_NUMINTERN", resourceCulture);
            }
        }

        public static string SELECT_EXPORT_Fichier7_UMSA_NUMSEJRSS {
            get {
                return ResourceManager.GetString("SELECT_EXPORT_Fichier7_UMSA_NUMSEJRSS", resourceCulture);
            }
        }

        public static string SELECT_EXPORT_INFOPROG {
            get {
                return ResourceManager.GetString("SELECT_EXPORT_INFOPROG", resourceCulture);
            }
        }

        public static string SELECT_EXPORT_RECUEIL_ACTES_ASN {
            get {
                return ResourceManager.GetString("SELECT_EXPORT_RECUEIL_ACTES_ASN", resourceCulture);
            }
        }

        public static string SELECT_EXPORT_Tous_DOUBLON_LISSAGE_CHARGE {
            get {
                return ResourceManager.GetString("SELECT_EXPORT_Tous_DOUBLON_LISSAGE_CHARGE", resourceCulture);
            }
        }

        public static string SELECT_EXPORT_Tous_DOUBLON_LISSAGE_CONSO {
            get {
                return ResourceManager.GetString("SELECT_EXPORT_Tous_DOUBLON_LISSAGE_CONSO", resourceCulture);
            }
        }

        public static string SELECT_EXPORT_UMSAC {
            get {
                return ResourceManager.GetString("SELECT_EXPORT_UMSAC", resourceCulture);
            }
        }

        public static string SELECT_FINESS_GEO_UM_RSS {
            get {
                return ResourceManager.GetString("SELECT_FINESS_GEO_UM_RSS", resourceCulture);
            }
        }

        public static string SELECT_IDRSF_TYPE_NUMINTERNE {
            get {
                return ResourceManager.GetString("SELECT_IDRSF_TYPE_NUMINTERNE", resourceCulture);
            }
        }

        public static string SELECT_IDRSF_TYPE_NUMSEJOUR {
            get {
                return ResourceManager.GetString("SELECT_IDRSF_TYPE_NUMSEJOUR", resourceCulture);
            }
        }

        public static string SELECT_IDRSS_TYPE_NUMADMIN {
            get {
                return ResourceManager.GetString("SELECT_IDRSS_TYPE_NUMADMIN", resourceCulture);
            }
        }

        public static string SELECT_IDRSS_TYPE_NUMINTERNE {
            get {
                return ResourceManager.GetString("SELECT_IDRSS_TYPE_NUMINTERNE", resourceCulture);
            }
        }

        public static string SELECT_IDRSS_TYPE_NUMSEJOUR {
            get {
                return ResourceManager.GetString("SELECT_IDRSS_TYPE_NUMSEJOUR", resourceCulture);
            }
        }

        public static string SELECT_LISSAGE_CONSO_COUNT_FICHIER {
            get {
                return ResourceManager.GetString("SELECT_LISSAGE_CONSO_COUNT_FICHIER", resourceCulture);
            }
        }

        public static string SELECT_RSS_ERR_FORMAT {
            get {
                return ResourceManager.GetString("SELECT_RSS_ERR_FORMAT", resourceCulture);
            }
        }

        public static string SELECT_RUM_DSP_FINESS {
            get {
                return ResourceManager.GetString("SELECT_RUM_DSP_FINESS", resourceCulture);
            }
        }

        public static string SELECT_RUM_RSS_FINESS {
            get {
                return ResourceManager.GetString("SELECT_RUM_RSS_FINESS", resourceCulture);
            }
        }

        public static string SELECT_SA_DSP_FINESS {
            get {
                return ResourceManager.GetString("SELECT_SA_DSP_FINESS", resourceCulture);
            }
        }

        public static string SELECT_SAC {
            get {
                return ResourceManager.GetString("SELECT_SAC", resourceCulture);
            }
        }

        public static string SELECT_SEJOUR_DOUBLON_28 {
            get {
                return ResourceManager.GetString("SELECT_SEJOUR_DOUBLON_28", resourceCulture);
            }
        }

        public static string SELECT_SEJOUR_DOUBLON_RSS {
            get {
                return ResourceManager.GetString("SELECT_SEJOUR_DOUBLON_RSS", resourceCulture);
            }
        }

        public static string SELECT_SEJOUR_MANQUANT_CORRESP_SEJOUR {
            get {
                return ResourceManager.GetString("SELECT_SEJOUR_MANQUANT_CORRESP_SEJOUR", resourceCulture);
            }
        }

        public static string SELECT_SEJOUR_MANQUANT_PMSI {
            get {
                return ResourceManager.GetString("SELECT_SEJOUR_MANQUANT_PMSI", resourceCulture);
            }
        }

        public static string SELECT_TABLE_ACTES_ASN_OBSO {
            get {
                return ResourceManager.GetString("SELECT_TABLE_ACTES_ASN_OBSO", resourceCulture);
            }
        }

        public static string SELECT_TRA_FINESS {
            get {
                return ResourceManager.GetString("SELECT_TRA_FINESS", resourceCulture);
            }
        }

        public static string SELECT_TYPE_AUT_UM {
            get {
                return ResourceManager.GetString("SELECT_TYPE_AUT_UM", resourceCulture);
            }
        }

        public static string SELECT_UM_NULL {
            get {
                return ResourceManager.GetString("SELECT_UM_NULL", resourceCulture);
            }
        }

        public static string SELECT_UM_PARNUM {
            get {
                return ResourceManager.GetString("SELECT_UM_PARNUM", resourceCulture);
            }
        }

        public static string SELECT_UM_RSS_FINESS {
            get {
                return ResourceManager.GetString("SELECT_UM_RSS_FINESS", resourceCulture);
            }
        }

        public static string SELECT_VERPMSI {
            get {
                return ResourceManager.GetString("SELECT_VERPMSI", resourceCulture);
            }
        }

        public static string TABLE_ACTES_ASN_OBSO {
            get {
                return ResourceManager.GetString("TABLE_ACTES_ASN_OBSO", resourceCulture);
            }
        }

        public static string TABLE_CHARGES_COMPTE_TIERS {
            get {
                return ResourceManager.GetString("TABLE_CHARGES_COMPTE_TIERS", resourceCulture);
            }
        }

        public static string TABLE_CHARGES_HONORAIRES {
            get {
                return ResourceManager.GetString("TABLE_CHARGES_HONORAIRES", resourceCulture);
            }
        }

        public static string TABLE_CHARGES_MED_COMPTA_EXPLOIT {
            get {
                return ResourceManager.GetString("TABLE_CHARGES_MED_COMPTA_EXPLOIT", resourceCulture);
            }
        }

        public static string TABLE_CONSO_SAMT_HORS_LABO {
            get {
                return ResourceManager.GetString("TABLE_CONSO_SAMT_HORS_LABO", resourceCulture);
            }
        }

        public static string TABLE_CONSO_SAMT_LABO {
            get {
                return ResourceManager.GetString("TABLE_CONSO_SAMT_LABO", resourceCulture);
            }
        }

        public static string TABLE_CONSO_SAMX_HORS_REA {
            get {
                return ResourceManager.GetString("TABLE_CONSO_SAMX_HORS_REA", resourceCulture);
            }
        }

        public static string TABLE_CONSO_SAMX_REA {
            get {
                return ResourceManager.GetString("TABLE_CONSO_SAMX_REA", resourceCulture);
            }
        }

        public static string TABLE_CONSO_SIIPS {
            get {
                return ResourceManager.GetString("TABLE_CONSO_SIIPS", resourceCulture);
            }
        }

        public static string TABLE_DSP {
            get {
                return ResourceManager.GetString("TABLE_DSP", resourceCulture);
            }
        }

        public static string TABLE_ERR_FORMAT {
            get {
                return ResourceManager.GetString("TABLE_ERR_FORMAT", resourceCulture);
            }
        }

        public static string TABLE_FICHIER {
            get {
                return ResourceManager.GetString("TABLE_FICHIER", resourceCulture);
            }
        }

        public static string TABLE_IDFICHIER_LISSAGE_CONSO {
            get {
                return ResourceManager.GetString("TABLE_IDFICHIER_LISSAGE_CONSO", resourceCulture);
            }
        }

        public static string TABLE_INFO_PROG {
            get {
                return ResourceManager.GetString("TABLE_INFO_PROG", resourceCulture);
            }
        }

        public static string TABLE_LISSAGE_CHARGE {
            get {
                return ResourceManager.GetString("TABLE_LISSAGE_CHARGE", resourceCulture);
            }
        }

        public static string TABLE_LISSAGE_CONSO {
            get {
                return ResourceManager.GetString("TABLE_LISSAGE_CONSO", resourceCulture);
            }
        }

        public static string TABLE_RECUEIL_ACTES_ASN {
            get {
                return ResourceManager.GetString("TABLE_RECUEIL_ACTES_ASN", resourceCulture);
            }
        }

        public static string TABLE_RSA {
            get {
                return ResourceManager.GetString("TABLE_RSA", resourceCulture);
            }
        }

        public static string TABLE_RSA_UM {
            get {
                return ResourceManager.GetString("TABLE_RSA_UM", resourceCulture);
            }
        }

        public static string TABLE_RSS {
            get {
                return ResourceManager.GetString("TABLE_RSS", resourceCulture);
            }
        }

        public static string TABLE_SA {
            get {
                return ResourceManager.GetString("TABLE_SA", resourceCulture);
            }
        }

        public static string TABLE_SEJOURDOUBLON {
            get {
                return ResourceManager.GetString("TABLE_SEJOURDOUBLON", resourceCulture);
            }
        }

        public static string TABLE_TRA {
            get {
                return ResourceManager.GetString("TABLE_TRA", resourceCulture);
            }
        }

        public static string TABLE_VERPMSI {
            get {
                return ResourceManager.GetString("TABLE_VERPMSI", resourceCulture);
            }
        }

        public static string UPDATE_IDSEJOUR_CORRESP_SEJOUR {
            get {
                return ResourceManager.GetString("UPDATE_IDSEJOUR_CORRESP_SEJOUR", resourceCulture);
            }
        }

        public static string UPDATE_TRA_NUM_INTERNE {
            get {
                return ResourceManager.GetString("UPDATE_TRA_NUM_INTERNE", resourceCulture);
            }
        }

        public static string VARIABLE_ADMIS2008 {
            get {
                return ResourceManager.GetString("VARIABLE_ADMIS2008", resourceCulture);
            }
        }

        public static string VARIABLE_DIMANCHE {
            get {
                return ResourceManager.GetString("VARIABLE_DIMANCHE", resourceCulture);
            }
        }

        public static string VARIABLE_FINESS {
            get {
                return ResourceManager.GetString("VARIABLE_FINESS", resourceCulture);
            }
        }

        public static string VARIABLE_ID_PATIENT {
            get {
                return ResourceManager.GetString("VARIABLE_ID_PATIENT", resourceCulture);
            }
        }

        public static string VARIABLE_NUM_SEQUENTIEL {
            get {
                return ResourceManager.GetString("VARIABLE_NUM_SEQUENTIEL", resourceCulture);
            }
        }

        public static string VARIABLE_TYPEHOSPIT {
            get {
                return ResourceManager.GetString("VARIABLE_TYPEHOSPIT", resourceCulture);
            }
        }

        public static string VARIABLE_TYPEPATIENT {
            get {
                return ResourceManager.GetString("VARIABLE_TYPEPATIENT", resourceCulture);
            }
        }

        public static string VARIABLE_TYPESEJOUR {
            get {
                return ResourceManager.GetString("VARIABLE_TYPESEJOUR", resourceCulture);
            }
        }
    }
}
