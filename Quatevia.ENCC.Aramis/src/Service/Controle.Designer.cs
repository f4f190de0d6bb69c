namespace Quatevia.ENCC.Aramis.Service {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres choses, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Controle {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Controle() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quatevia.ENCC.Aramis.Service.Controle", typeof(Controle).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour tous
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
        
        public static string LIB_F0_C01 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(434), resourceCulture);
            }
        }
        
        public static string LIB_F0_C02 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(458), resourceCulture);
            }
        }
        
        public static string LIB_F0_C02_FACTURE {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(482), resourceCulture);
            }
        }
        
        public static string LIB_F0_C03 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(522), resourceCulture);
            }
        }
        
        public static string LIB_F0_C04 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(546), resourceCulture);
            }
        }
        
        public static string LIB_F0_C05 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(570), resourceCulture);
            }
        }
        
        public static string LIB_F0_C06 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(594), resourceCulture);
            }
        }
        
        public static string LIB_F0_C07 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(618), resourceCulture);
            }
        }
        
        public static string LIB_F0_C08 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(642), resourceCulture);
            }
        }
        
        public static string LIB_F0_C09 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(666), resourceCulture);
            }
        }
        
        public static string LIB_F1_C01 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(690), resourceCulture);
            }
        }
        
        public static string LIB_F1_C02 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(714), resourceCulture);
            }
        }
        
        public static string LIB_F1_C03 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(738), resourceCulture);
            }
        }
        
        public static string LIB_F1_C04 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(762), resourceCulture);
            }
        }
        
        public static string LIB_F1_C05 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(786), resourceCulture);
            }
        }
        
        public static string LIB_F1_C06 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(810), resourceCulture);
            }
        }
        
        public static string LIB_F1_C07 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(834), resourceCulture);
            }
        }
        
        public static string LIB_F1_C08 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(858), resourceCulture);
            }
        }
        
        public static string LIB_F1_C09 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(882), resourceCulture);
            }
        }
        
        public static string LIB_F1_C10 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(906), resourceCulture);
            }
        }
        
        public static string LIB_F2_C01 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(930), resourceCulture);
            }
        }
        
        public static string LIB_F2_C02 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(954), resourceCulture);
            }
        }
        
        public static string LIB_F2_C03 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(978), resourceCulture);
            }
        }
        
        public static string LIB_F2_C04 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1002), resourceCulture);
            }
        }
        
        public static string LIB_F2_C05 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1026), resourceCulture);
            }
        }
        
        public static string LIB_F2_C06 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1050), resourceCulture);
            }
        }
        
        public static string LIB_F2_C07 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1074), resourceCulture);
            }
        }
        
        public static string LIB_F2_C08 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1098), resourceCulture);
            }
        }
        
        public static string LIB_F2_C09 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1122), resourceCulture);
            }
        }
        
        public static string LIB_F2_C10 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1146), resourceCulture);
            }
        }
        
        public static string LIB_F2_C11 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1170), resourceCulture);
            }
        }
        
        public static string LIB_F2_C12 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1194), resourceCulture);
            }
        }
        
        public static string LIB_F2_C13 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1218), resourceCulture);
            }
        }
        
        public static string LIB_F2_C14 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1242), resourceCulture);
            }
        }
        
        public static string LIB_F2_C15 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1266), resourceCulture);
            }
        }
        
        public static string LIB_F2_C16 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1290), resourceCulture);
            }
        }
        
        public static string LIB_F20_C01 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1314), resourceCulture);
            }
        }
        
        public static string LIB_F20_C02 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1340), resourceCulture);
            }
        }
        
        public static string LIB_F20_C03 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1366), resourceCulture);
            }
        }
        
        public static string LIB_F20_C04 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1392), resourceCulture);
            }
        }
        
        public static string LIB_F20_C05 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1418), resourceCulture);
            }
        }
        
        public static string LIB_F20_C06 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1444), resourceCulture);
            }
        }
        
        public static string LIB_F20_C07 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1470), resourceCulture);
            }
        }
        
        public static string LIB_F20_C08 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1496), resourceCulture);
            }
        }
        
        public static string LIB_F20_C09 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1522), resourceCulture);
            }
        }
        
        public static string LIB_F20_C10 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1548), resourceCulture);
            }
        }
        
        public static string LIB_F20_C11 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1574), resourceCulture);
            }
        }
        
        public static string LIB_F3_C07 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1600), resourceCulture);
            }
        }
        
        public static string LIB_F3_C07_NA {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1624), resourceCulture);
            }
        }
        
        public static string LIB_F4_C01 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1654), resourceCulture);
            }
        }
        
        public static string LIB_F4_C02 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1678), resourceCulture);
            }
        }
        
        public static string LIB_F4_C03 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1702), resourceCulture);
            }
        }
        
        public static string LIB_F4_C04 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1726), resourceCulture);
            }
        }
        
        public static string LIB_F4_C05 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1750), resourceCulture);
            }
        }
        
        public static string LIB_F4_C06 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1774), resourceCulture);
            }
        }
        
        public static string LIB_F4_C07 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1798), resourceCulture);
            }
        }
        
        public static string LIB_F4_C07_NA {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1822), resourceCulture);
            }
        }
        
        public static string LIB_F4b_C01 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1852), resourceCulture);
            }
        }
        
        public static string LIB_F4b_C02 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1878), resourceCulture);
            }
        }
        
        public static string LIB_F4b_C03 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1904), resourceCulture);
            }
        }
        
        public static string LIB_F4b_C04 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1930), resourceCulture);
            }
        }
        
        public static string LIB_F4b_C05 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1956), resourceCulture);
            }
        }
        
        public static string LIB_F4b_C06 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(1982), resourceCulture);
            }
        }
        
        public static string LIB_F5_C01 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2008), resourceCulture);
            }
        }
        
        public static string LIB_F5_C02 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2032), resourceCulture);
            }
        }
        
        public static string LIB_F5_C03 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2056), resourceCulture);
            }
        }
        
        public static string LIB_F5_C04 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2080), resourceCulture);
            }
        }
        
        public static string LIB_F5_C05 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2104), resourceCulture);
            }
        }
        
        public static string LIB_F5_C06 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2128), resourceCulture);
            }
        }
        
        public static string LIB_F5_C07 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2152), resourceCulture);
            }
        }
        
        public static string LIB_F5_C08 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2176), resourceCulture);
            }
        }
        
        public static string LIB_F5_C09 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2200), resourceCulture);
            }
        }
        
        public static string LIB_F5_C09_NA {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2224), resourceCulture);
            }
        }
        
        public static string LIB_F6_C01 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2254), resourceCulture);
            }
        }
        
        public static string LIB_F6_C02 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2278), resourceCulture);
            }
        }
        
        public static string LIB_F6_C03 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2302), resourceCulture);
            }
        }
        
        public static string LIB_F6_C06 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2326), resourceCulture);
            }
        }
        
        public static string LIB_F6_C07 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2350), resourceCulture);
            }
        }
        
        public static string LIB_F6_C07_NA {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2374), resourceCulture);
            }
        }
        
        public static string LIB_F6_C08 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2404), resourceCulture);
            }
        }
        
        public static string LIB_F6_C09 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2428), resourceCulture);
            }
        }
        
        public static string LIB_F6_C10 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2452), resourceCulture);
            }
        }
        
        public static string LIB_F6_C11 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2476), resourceCulture);
            }
        }
        
        public static string LIB_F6_C12 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2500), resourceCulture);
            }
        }
        
        public static string LIB_F6_C13 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2524), resourceCulture);
            }
        }
        
        public static string LIB_F6_C14 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2548), resourceCulture);
            }
        }
        
        public static string LIB_F6_C15 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2572), resourceCulture);
            }
        }
        
        public static string LIB_F6_C16 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2596), resourceCulture);
            }
        }
        
        public static string LIB_F6_C17 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2620), resourceCulture);
            }
        }
        
        public static string LIB_F6_C18 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2644), resourceCulture);
            }
        }
        
        public static string LIB_F6_C19 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2668), resourceCulture);
            }
        }
        
        public static string LIB_F7_C02_DAF {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2692), resourceCulture);
            }
        }
        
        public static string LIB_F7_C02_OQN {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2724), resourceCulture);
            }
        }
        
        public static string LIB_F7_C08 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2756), resourceCulture);
            }
        }
        
        public static string LIB_F7_C11 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2780), resourceCulture);
            }
        }
        
        public static string LIB_F7_C12 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2804), resourceCulture);
            }
        }
        
        public static string LIB_F8_C02 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2828), resourceCulture);
            }
        }
        
        public static string LIB_F8_C08 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2852), resourceCulture);
            }
        }
        
        public static string LIB_F9_C02 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2876), resourceCulture);
            }
        }
        
        public static string LIB_FCHARGES_C01 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2900), resourceCulture);
            }
        }
        
        public static string LIB_FCHARGES_C03 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2936), resourceCulture);
            }
        }
        
        public static string LIB_FCHARGES_C04 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(2972), resourceCulture);
            }
        }
        
        public static string LIB_FCHARGES_C05 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(3008), resourceCulture);
            }
        }
        
        public static string LIB_FCHARGES_C06 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(3044), resourceCulture);
            }
        }
        
        public static string LIB_FCHARGES_C07 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(3080), resourceCulture);
            }
        }
        
        public static string LIB_FCONSO_C01 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(3116), resourceCulture);
            }
        }
        
        public static string LIB_FCONSO_C02 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(3148), resourceCulture);
            }
        }
        
        public static string LIB_FCONSO_C03 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(3180), resourceCulture);
            }
        }
        
        public static string LIB_FCONSO_C04 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(3212), resourceCulture);
            }
        }
        
        public static string LIB_FCONSO_C05 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(3244), resourceCulture);
            }
        }
        
        public static string LIB_FCONSO_C06 {
            get {
                return ResourceManager.GetString(StringProtection.StringDecoder.Decode(3276), resourceCulture);
            }
        }
        
        public static string CODE_ERREUR_PARAMETRIE {
            get {
                return ResourceManager.GetString("CODE_ERREUR_PARAMETRIE", resourceCulture);
            }
        }
        
        public static string CONTROLE_0 {
            get {
                return ResourceManager.GetString("CONTROLE_0", resourceCulture);
            }
        }
        
        public static string CONTROLE_10 {
            get {
                return ResourceManager.GetString("CONTROLE_10", resourceCulture);
            }
        }
        
        public static string CONTROLE_11 {
            get {
                return ResourceManager.GetString("CONTROLE_11", resourceCulture);
            }
        }
        
        public static string CSV_DETAIL_ERREUR_F5_SAMXREA {
            get {
                return ResourceManager.GetString("CSV_DETAIL_ERREUR_F5_SAMXREA", resourceCulture);
            }
        }
        
        public static string EB_MCO_F20_000201 {
            get {
                return ResourceManager.GetString("EB_MCO_F20_000201", resourceCulture);
            }
        }
        
        public static string EB_MCO_F20_000202 {
            get {
                return ResourceManager.GetString("EB_MCO_F20_000202", resourceCulture);
            }
        }
        
        public static string EB_MCO_F20_000203 {
            get {
                return ResourceManager.GetString("EB_MCO_F20_000203", resourceCulture);
            }
        }
        
        public static string EB_MCO_F20_000204 {
            get {
                return ResourceManager.GetString("EB_MCO_F20_000204", resourceCulture);
            }
        }
        
        public static string EB_MCO_F20_000205 {
            get {
                return ResourceManager.GetString("EB_MCO_F20_000205", resourceCulture);
            }
        }
        
        public static string EB_MCO_F20_000206 {
            get {
                return ResourceManager.GetString("EB_MCO_F20_000206", resourceCulture);
            }
        }
        
        public static string EB_MCO_F20_000207 {
            get {
                return ResourceManager.GetString("EB_MCO_F20_000207", resourceCulture);
            }
        }
        
        public static string EB_MCO_F20_000208 {
            get {
                return ResourceManager.GetString("EB_MCO_F20_000208", resourceCulture);
            }
        }
        
        public static string EB_MCO_F20_000209 {
            get {
                return ResourceManager.GetString("EB_MCO_F20_000209", resourceCulture);
            }
        }
        
        public static string EB_MCO_F20_000210 {
            get {
                return ResourceManager.GetString("EB_MCO_F20_000210", resourceCulture);
            }
        }
        
        public static string EB_MCO_F20_000211 {
            get {
                return ResourceManager.GetString("EB_MCO_F20_000211", resourceCulture);
            }
        }
        
        public static string F7_C12 {
            get {
                return ResourceManager.GetString("F7_C12", resourceCulture);
            }
        }
        
        public static string FCHARGES_C01 {
            get {
                return ResourceManager.GetString("FCHARGES_C01", resourceCulture);
            }
        }
        
        public static string FCHARGES_C02 {
            get {
                return ResourceManager.GetString("FCHARGES_C02", resourceCulture);
            }
        }
        
        public static string FCHARGES_C03 {
            get {
                return ResourceManager.GetString("FCHARGES_C03", resourceCulture);
            }
        }
        
        public static string FCHARGES_C04 {
            get {
                return ResourceManager.GetString("FCHARGES_C04", resourceCulture);
            }
        }
        
        public static string FCHARGES_C05 {
            get {
                return ResourceManager.GetString("FCHARGES_C05", resourceCulture);
            }
        }
        
        public static string FCHARGES_C06 {
            get {
                return ResourceManager.GetString("FCHARGES_C06", resourceCulture);
            }
        }
        
        public static string FCHARGES_C07 {
            get {
                return ResourceManager.GetString("FCHARGES_C07", resourceCulture);
            }
        }
        
        public static string FCHARGES_C08 {
            get {
                return ResourceManager.GetString("FCHARGES_C08", resourceCulture);
            }
        }
        
        public static string FCHARGES_C11 {
            get {
                return ResourceManager.GetString("FCHARGES_C11", resourceCulture);
            }
        }
        
        public static string FIC_CONSOCSAMXREA {
            get {
                return ResourceManager.GetString("FIC_CONSOCSAMXREA", resourceCulture);
            }
        }
        
        public static string GRP_ERR_CG000 {
            get {
                return ResourceManager.GetString("GRP_ERR_CG000", resourceCulture);
            }
        }
        
        public static string LIB_CG001 {
            get {
                return ResourceManager.GetString("LIB_CG001", resourceCulture);
            }
        }
        
        public static string LIB_CG002 {
            get {
                return ResourceManager.GetString("LIB_CG002", resourceCulture);
            }
        }
        
        public static string LIB_CG004 {
            get {
                return ResourceManager.GetString("LIB_CG004", resourceCulture);
            }
        }
        
        public static string LIB_CG006 {
            get {
                return ResourceManager.GetString("LIB_CG006", resourceCulture);
            }
        }
        
        public static string LIB_CG006_DIALYSE {
            get {
                return ResourceManager.GetString("LIB_CG006_DIALYSE", resourceCulture);
            }
        }
        
        public static string LIB_CG007 {
            get {
                return ResourceManager.GetString("LIB_CG007", resourceCulture);
            }
        }
        
        public static string LIB_CG007_DIALYSE {
            get {
                return ResourceManager.GetString("LIB_CG007_DIALYSE", resourceCulture);
            }
        }
        
        public static string LIB_CG008 {
            get {
                return ResourceManager.GetString("LIB_CG008", resourceCulture);
            }
        }
        
        public static string SAMCONSOREA {
            get {
                return ResourceManager.GetString("SAMCONSOREA", resourceCulture);
            }
        }
    }
}
