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
    internal class Message {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Message() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quatevia.ENCC.AramisBase.SERVICE.Message", typeof(Message).Assembly);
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
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune archive n&apos;a été trouvée en base..
        /// </summary>
        internal static string ARCHIVE_INTROUVABLE {
            get {
                return ResourceManager.GetString("ARCHIVE_INTROUVABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Avertissement.
        /// </summary>
        internal static string AVERTISSEMENT_TITRE_FEN {
            get {
                return ResourceManager.GetString("AVERTISSEMENT_TITRE_FEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le dossier de sauvegarde PMSI choisi est introuvable..
        /// </summary>
        internal static string DOSSIER_INTROUVABLE {
            get {
                return ResourceManager.GetString("DOSSIER_INTROUVABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun dossier de sauvegarde PMSI n&apos;a été choisi..
        /// </summary>
        internal static string DOSSIERS_CHOISIE_VIDE {
            get {
                return ResourceManager.GetString("DOSSIERS_CHOISIE_VIDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors du chargement des informations PMSI.
        /// </summary>
        internal static string ERREUR_CHARGEMENT_INFO_PMSI {
            get {
                return ResourceManager.GetString("ERREUR_CHARGEMENT_INFO_PMSI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de lire la configuration de connexion ePop : .
        /// </summary>
        internal static string ERREUR_CONFIG_EPMSI {
            get {
                return ResourceManager.GetString("ERREUR_CONFIG_EPMSI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de creer la {0}.
        /// </summary>
        internal static string ERREUR_CREATION_TABLE {
            get {
                return ResourceManager.GetString("ERREUR_CREATION_TABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de supprimer la {0}.
        /// </summary>
        internal static string ERREUR_DROP_TABLE {
            get {
                return ResourceManager.GetString("ERREUR_DROP_TABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur pendant l&apos;insertion en base : &apos;{0}&apos;.
        /// </summary>
        internal static string ERREUR_INSERTION_TABLE {
            get {
                return ResourceManager.GetString("ERREUR_INSERTION_TABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de lecture du fichier : .
        /// </summary>
        internal static string ERREUR_LECTURE_FICHIER {
            get {
                return ResourceManager.GetString("ERREUR_LECTURE_FICHIER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de lecture du fichier.
        /// </summary>
        internal static string ERREUR_LECTURE_FICHIER_TITRE {
            get {
                return ResourceManager.GetString("ERREUR_LECTURE_FICHIER_TITRE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur.
        /// </summary>
        internal static string ERROR {
            get {
                return ResourceManager.GetString("ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;export des paramètres a échoué..
        /// </summary>
        internal static string EXPORT_PARAM_KO {
            get {
                return ResourceManager.GetString("EXPORT_PARAM_KO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les paramètres ont été exportés dans le fichier {0}.
        /// </summary>
        internal static string EXPORT_PARAM_OK {
            get {
                return ResourceManager.GetString("EXPORT_PARAM_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier de paramétrage est incomplet ou corrompu..
        /// </summary>
        internal static string FICHIER_CORROMPU {
            get {
                return ResourceManager.GetString("FICHIER_CORROMPU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier de paramétrage a été modifié depuis sa création : son code de contrôle est incorrect..
        /// </summary>
        internal static string FICHIER_CORROMPU_DONNE_CHANGEE {
            get {
                return ResourceManager.GetString("FICHIER_CORROMPU_DONNE_CHANGEE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichier introuvable.
        /// </summary>
        internal static string FICHIER_INTROUVABLE {
            get {
                return ResourceManager.GetString("FICHIER_INTROUVABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier de paramétrage ne correspond pas à l&apos;établissement en cours. FINESS du fichier : .
        /// </summary>
        internal static string FICHIERS_PARAMETRE_ERRONE {
            get {
                return ResourceManager.GetString("FICHIERS_PARAMETRE_ERRONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier de paramétrage ne correspond pas au statut de l&apos;établissement en cours. Statut du fichier : .
        /// </summary>
        internal static string FICHIERS_PARAMETRE_ERRONE_STATUT {
            get {
                return ResourceManager.GetString("FICHIERS_PARAMETRE_ERRONE_STATUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le FINESS ou le statut (DGF / OQN) de l&apos;établissement n&apos;est pas renseigné..
        /// </summary>
        internal static string FINESS_OU_STATUT_NON_POSITIONNE {
            get {
                return ResourceManager.GetString("FINESS_OU_STATUT_NON_POSITIONNE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;import des paramètres a échoué..
        /// </summary>
        internal static string IMPORT_PARAM_KO {
            get {
                return ResourceManager.GetString("IMPORT_PARAM_KO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les paramètres ont été importés..
        /// </summary>
        internal static string IMPORT_PARAM_OK {
            get {
                return ResourceManager.GetString("IMPORT_PARAM_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de récupérer l&apos;archive PMSI : .
        /// </summary>
        internal static string IMPOSIBLE_RECUPERER_ARCHIVE {
            get {
                return ResourceManager.GetString("IMPOSIBLE_RECUPERER_ARCHIVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;enregistrer les spécialités (SA) du fichier de paramétrage..
        /// </summary>
        internal static string IMPOSSIBLE_ME_RENDRE_SPACIALITE {
            get {
                return ResourceManager.GetString("IMPOSSIBLE_ME_RENDRE_SPACIALITE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous n&apos;avez pas les droits d&apos;écriture sur ce dossier..
        /// </summary>
        internal static string NOT_AUTHORISATION {
            get {
                return ResourceManager.GetString("NOT_AUTHORISATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les paramètres ont été enregistrés..
        /// </summary>
        internal static string PARAM_ENREGISTRER_OK {
            get {
                return ResourceManager.GetString("PARAM_ENREGISTRER_OK", resourceCulture);
            }
        }
    }
}
