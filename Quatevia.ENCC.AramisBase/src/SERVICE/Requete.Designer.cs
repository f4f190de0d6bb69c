namespace Quatevia.ENCC.AramisBase.SERVICE {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Requete {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="La fonction est utilisée par Visual Studio via un accès par réflexion, elle est donc i" +
            "gnorée par cette règle.")]
        internal Requete() {
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager memorisée en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quatevia.ENCC.AramisBase.SERVICE.Requete", typeof(Requete).Assembly);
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

        public static string CREATION_TABLE_CORRESP_SEJOUR {
            get {
                return ResourceManager.GetString("CREATION_TABLE_CORRESP_SEJOUR", resourceCulture);
            }
        }
        
        public static string CREATION_TABLE_ERREUR {
            get {
                return ResourceManager.GetString("CREATION_TABLE_ERREUR", resourceCulture);
            }
        }
        
        public static string CREATION_TABLE_ETABLISSEMENT {
            get {
                return ResourceManager.GetString("CREATION_TABLE_ETABLISSEMENT", resourceCulture);
            }
        }
        
        public static string CREATION_TABLE_ETAB_GEO {
            get {
                return ResourceManager.GetString("CREATION_TABLE_ETAB_GEO", resourceCulture);
            }
        }
        
        public static string CREATION_TABLE_ETAPE {
            get {
                return ResourceManager.GetString("CREATION_TABLE_ETAPE", resourceCulture);
            }
        }
        
        public static string CREATION_TABLE_FICHIER {
            get {
                return ResourceManager.GetString("CREATION_TABLE_FICHIER", resourceCulture);
            }
        }
        
        public static string CREATION_TABLE_PARAM {
            get {
                return ResourceManager.GetString("CREATION_TABLE_PARAM", resourceCulture);
            }
        }
        
        public static string CREATION_TABLE_SA {
            get {
                return ResourceManager.GetString("CREATION_TABLE_SA", resourceCulture);
            }
        }
        
        public static string CREATION_TABLE_UMSA {
            get {
                return ResourceManager.GetString("CREATION_TABLE_UMSA", resourceCulture);
            }
        }
        
        public static string DELETE_ERREUR_PAR_IDFICHIER {
            get {
                return ResourceManager.GetString("DELETE_ERREUR_PAR_IDFICHIER", resourceCulture);
            }
        }
        
        public static string DELETE_ETABLISSEMENT {
            get {
                return ResourceManager.GetString("DELETE_ETABLISSEMENT", resourceCulture);
            }
        }
        
        public static string DELETE_UMSA {
            get {
                return ResourceManager.GetString("DELETE_UMSA", resourceCulture);
            }
        }
        
        public static string DROP_TABLE {
            get {
                return ResourceManager.GetString("DROP_TABLE", resourceCulture);
            }
        }
        
        public static string FORMAT_FINESS {
            get {
                return ResourceManager.GetString("FORMAT_FINESS", resourceCulture);
            }
        }
        
        public static string FORMAT_IPM {
            get {
                return ResourceManager.GetString("FORMAT_IPM", resourceCulture);
            }
        }
        
        public static string FORMAT_NBR_JOUR {
            get {
                return ResourceManager.GetString("FORMAT_NBR_JOUR", resourceCulture);
            }
        }
        
        public static string FORMAT_NSEQ {
            get {
                return ResourceManager.GetString("FORMAT_NSEQ", resourceCulture);
            }
        }
        
        public static string FORMAT_NUMSA {
            get {
                return ResourceManager.GetString("FORMAT_NUMSA", resourceCulture);
            }
        }
        
        public static string FORMAT_NUM_ORDRE {
            get {
                return ResourceManager.GetString("FORMAT_NUM_ORDRE", resourceCulture);
            }
        }
        
        public static string INSERTION_CORRESP_SEJOUR {
            get {
                return ResourceManager.GetString("INSERTION_CORRESP_SEJOUR", resourceCulture);
            }
        }
        
        public static string INSERTION_ERREUR {
            get {
                return ResourceManager.GetString("INSERTION_ERREUR", resourceCulture);
            }
        }
        
        public static string INSERTION_ETABLISSEMENT {
            get {
                return ResourceManager.GetString("INSERTION_ETABLISSEMENT", resourceCulture);
            }
        }
        
        public static string INSERTION_ETAB_GEO {
            get {
                return ResourceManager.GetString("INSERTION_ETAB_GEO", resourceCulture);
            }
        }
        
        public static string INSERTION_ETAPE {
            get {
                return ResourceManager.GetString("INSERTION_ETAPE", resourceCulture);
            }
        }
        
        public static string INSERTION_FICHIER {
            get {
                return ResourceManager.GetString("INSERTION_FICHIER", resourceCulture);
            }
        }
        
        public static string INSERTION_PARAM {
            get {
                return ResourceManager.GetString("INSERTION_PARAM", resourceCulture);
            }
        }
        
        public static string INSERTION_SA {
            get {
                return ResourceManager.GetString("INSERTION_SA", resourceCulture);
            }
        }
        
        public static string INSERTION_UMSA {
            get {
                return ResourceManager.GetString("INSERTION_UMSA", resourceCulture);
            }
        }
        
        public static string SELECT_CC4_NUMSEJ_INTERNE {
            get {
                return ResourceManager.GetString("SELECT_CC4_NUMSEJ_INTERNE", resourceCulture);
            }
        }
        
        public static string SELECT_CC4_NUMSEJ_PMSI {
            get {
                return ResourceManager.GetString("SELECT_CC4_NUMSEJ_PMSI", resourceCulture);
            }
        }
        
        public static string SELECT_ERREUR_SYNTHESE {
            get {
                return ResourceManager.GetString("SELECT_ERREUR_SYNTHESE", resourceCulture);
            }
        }
        
        public static string SELECT_ETABLISSEMENT {
            get {
                return ResourceManager.GetString("SELECT_ETABLISSEMENT", resourceCulture);
            }
        }
        
        public static string SELECT_ETAB_GEO {
            get {
                return ResourceManager.GetString("SELECT_ETAB_GEO", resourceCulture);
            }
        }
        
        public static string SELECT_ETAPE {
            get {
                return ResourceManager.GetString("SELECT_ETAPE", resourceCulture);
            }
        }
        
        public static string SELECT_FICHIER {
            get {
                return ResourceManager.GetString("SELECT_FICHIER", resourceCulture);
            }
        }
        
        public static string SELECT_FICHIER_PAR_ID {
            get {
                return ResourceManager.GetString("SELECT_FICHIER_PAR_ID", resourceCulture);
            }
        }
        
        public static string SELECT_PARAM {
            get {
                return ResourceManager.GetString("SELECT_PARAM", resourceCulture);
            }
        }
        
        public static string SELECT_SA {
            get {
                return ResourceManager.GetString("SELECT_SA", resourceCulture);
            }
        }
        
        public static string SELECT_SA_PAR_TYPE {
            get {
                return ResourceManager.GetString("SELECT_SA_PAR_TYPE", resourceCulture);
            }
        }
        
        public static string SELECT_SA_PAR_UM {
            get {
                return ResourceManager.GetString("SELECT_SA_PAR_UM", resourceCulture);
            }
        }
        
        public static string SELECT_UMSA {
            get {
                return ResourceManager.GetString("SELECT_UMSA", resourceCulture);
            }
        }
        
        public static string SELECT_UPDATE_ETAB_COURANT {
            get {
                return ResourceManager.GetString("SELECT_UPDATE_ETAB_COURANT", resourceCulture);
            }
        }
        
        public static string TABLE_CORRESP_SEJOUR {
            get {
                return ResourceManager.GetString("TABLE_CORRESP_SEJOUR", resourceCulture);
            }
        }
        
        public static string TABLE_ETABLISSEMENT {
            get {
                return ResourceManager.GetString("TABLE_ETABLISSEMENT", resourceCulture);
            }
        }
        
        public static string TABLE_ETAB_GEO {
            get {
                return ResourceManager.GetString("TABLE_ETAB_GEO", resourceCulture);
            }
        }
        
        public static string TABLE_FICHIER {
            get {
                return ResourceManager.GetString("TABLE_FICHIER", resourceCulture);
            }
        }
        
        public static string TABLE_SA {
            get {
                return ResourceManager.GetString("TABLE_SA", resourceCulture);
            }
        }
        
        public static string TABLE_UMSA {
            get {
                return ResourceManager.GetString("TABLE_UMSA", resourceCulture);
            }
        }
        
        public static string UPDATE_ETAB_GEO_SIGNATURE_PMSI {
            get {
                return ResourceManager.GetString("UPDATE_ETAB_GEO_SIGNATURE_PMSI", resourceCulture);
            }
        }
        
        public static string UPDATE_FICHIER_ANNULER_PARID {
            get {
                return ResourceManager.GetString("UPDATE_FICHIER_ANNULER_PARID", resourceCulture);
            }
        }
        
        public static string UPDATE_FICHIER_ETAPE_HAD {
            get {
                return ResourceManager.GetString("UPDATE_FICHIER_ETAPE_HAD", resourceCulture);
            }
        }
        
        public static string UPDATE_FICHIER_ETAPE_SSR_MCO {
            get {
                return ResourceManager.GetString("UPDATE_FICHIER_ETAPE_SSR_MCO", resourceCulture);
            }
        }
        
        public static string VARIABLE_NOMTABLE {
            get {
                return ResourceManager.GetString("VARIABLE_NOMTABLE", resourceCulture);
            }
        }
    }
}
