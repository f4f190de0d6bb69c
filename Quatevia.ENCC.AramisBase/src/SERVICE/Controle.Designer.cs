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
    public class Controle {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="La fonction est utilisée par Visual Studio via un accès par réflexion, elle est donc i" +
            "gnorée par cette règle.")]
        internal Controle() {
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager memorisée en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quatevia.ENCC.AramisBase.SERVICE.Controle", typeof(Controle).Assembly);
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

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nombre de séjour = .
        /// </summary>
        public static string LIB_CG001 {
            get {
                return ResourceManager.GetString("LIB_CG001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nombre de séjour dans la table PMSI = .
        /// </summary>
        public static string LIB_CG002 {
            get {
                return ResourceManager.GetString("LIB_CG002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nombre de dossier administratif = .
        /// </summary>
        public static string LIB_CG003 {
            get {
                return ResourceManager.GetString("LIB_CG003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nombre de séjour sans R.U.M. = .
        /// </summary>
        public static string LIB_CG004 {
            get {
                return ResourceManager.GetString("LIB_CG004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nombre de RUM au total = .
        /// </summary>
        public static string LIB_CG005 {
            get {
                return ResourceManager.GetString("LIB_CG005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nombre de RUM autre que RSA au total = .
        /// </summary>
        public static string LIB_CG006 {
            get {
                return ResourceManager.GetString("LIB_CG006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nombre de RUM autre (séances dialyses ou exploration et autres séances) au total = .
        /// </summary>
        public static string LIB_CG006_DIALYSE {
            get {
                return ResourceManager.GetString("LIB_CG006_DIALYSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nombre de RUM au total = .
        /// </summary>
        public static string LIB_CG007 {
            get {
                return ResourceManager.GetString("LIB_CG007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nombre de RUM séance au total = .
        /// </summary>
        public static string LIB_CG007_DIALYSE {
            get {
                return ResourceManager.GetString("LIB_CG007_DIALYSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nombre de séjour sans aucune RUM = .
        /// </summary>
        public static string LIB_CG008 {
            get {
                return ResourceManager.GetString("LIB_CG008", resourceCulture);
            }
        }
    }
}
