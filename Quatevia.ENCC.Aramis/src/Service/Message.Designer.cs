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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quatevia.ENCC.Aramis.Service.Message", typeof(Message).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Aucun établissement n&apos;a pu être chargé pour cette période : le nom de l&apos;archive PMSI n&apos;est pas renseigné..
        /// </summary>
        internal static string AUCUN_ETAB_PROBLEME {
            get {
                return ResourceManager.GetString("AUCUN_ETAB_PROBLEME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun fichier de ce type, veuillez vérifier le type du fichier ou votre dossier source..
        /// </summary>
        internal static string AUCUN_FICHIER {
            get {
                return ResourceManager.GetString("AUCUN_FICHIER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors du contrôle de la liste des SA.
        /// </summary>
        internal static string CONTROL_LISTESA {
            get {
                return ResourceManager.GetString("CONTROL_LISTESA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Echec de la mise à jour de la correspondance des séjours..
        /// </summary>
        internal static string ECHEC_MAJ_CORRESP_SEJOUR {
            get {
                return ResourceManager.GetString("ECHEC_MAJ_CORRESP_SEJOUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de l&apos;enregistrement des consommations SIIPS.
        /// </summary>
        internal static string ENREGISTRER_FICHIER {
            get {
                return ResourceManager.GetString("ENREGISTRER_FICHIER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Signature doit être renseigné pour le fichier : {0}.
        /// </summary>
        internal static string ERR_SIGNATURE_NULL {
            get {
                return ResourceManager.GetString("ERR_SIGNATURE_NULL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de la création de la table.
        /// </summary>
        internal static string ERREUR__CREATION_TABLE {
            get {
                return ResourceManager.GetString("ERREUR__CREATION_TABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur bloquante.
        /// </summary>
        internal static string ERREUR_BLOQUANTE {
            get {
                return ResourceManager.GetString("ERREUR_BLOQUANTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F02_C08.
        /// </summary>
        internal static string ERREUR_CLEF_ALERTE {
            get {
                return ResourceManager.GetString("ERREUR_CLEF_ALERTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F02_C06.
        /// </summary>
        internal static string ERREUR_CLEF_B {
            get {
                return ResourceManager.GetString("ERREUR_CLEF_B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Séjour .
        /// </summary>
        internal static string ERREUR_CLEF_LIB1 {
            get {
                return ResourceManager.GetString("ERREUR_CLEF_LIB1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  : nombre de jours dans le fichier = .
        /// </summary>
        internal static string ERREUR_CLEF_LIB2 {
            get {
                return ResourceManager.GetString("ERREUR_CLEF_LIB2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F02_C07.
        /// </summary>
        internal static string ERREUR_CLEF_RSA_NONNUL {
            get {
                return ResourceManager.GetString("ERREUR_CLEF_RSA_NONNUL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le code d&apos;accès saisi ne correspond pas à la signature PMSI de l&apos;établissement..
        /// </summary>
        internal static string ERREUR_CODE_ACCES_M0 {
            get {
                return ResourceManager.GetString("ERREUR_CODE_ACCES_M0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F02_CG001.
        /// </summary>
        internal static string ERREUR_CODE_CG001 {
            get {
                return ResourceManager.GetString("ERREUR_CODE_CG001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F02_CG002.
        /// </summary>
        internal static string ERREUR_CODE_CG002 {
            get {
                return ResourceManager.GetString("ERREUR_CODE_CG002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F02_CG006.
        /// </summary>
        internal static string ERREUR_CODE_CG006 {
            get {
                return ResourceManager.GetString("ERREUR_CODE_CG006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F02_CG014.
        /// </summary>
        internal static string ERREUR_CODE_CG014 {
            get {
                return ResourceManager.GetString("ERREUR_CODE_CG014", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  - fichier concerné : .
        /// </summary>
        internal static string ERREUR_CODE_CONCERNE {
            get {
                return ResourceManager.GetString("ERREUR_CODE_CONCERNE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors du contrôle du fichier des consommations SIIPS.
        /// </summary>
        internal static string ERREUR_CONTROL_F06I {
            get {
                return ResourceManager.GetString("ERREUR_CONTROL_F06I", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F02_C01.
        /// </summary>
        internal static string ERREUR_CORR_SEJ_F2 {
            get {
                return ResourceManager.GetString("ERREUR_CORR_SEJ_F2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant de dialyse présent dans le PMSI et absent du fichier.
        /// </summary>
        internal static string ERREUR_CORR_SEJ_F2_DIALYSE {
            get {
                return ResourceManager.GetString("ERREUR_CORR_SEJ_F2_DIALYSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de la création de l&apos;index des consommations SAMX Réa.
        /// </summary>
        internal static string ERREUR_CREA_INDEX {
            get {
                return ResourceManager.GetString("ERREUR_CREA_INDEX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de la création de la table des consommations SIIPS.
        /// </summary>
        internal static string ERREUR_CREATION_BD {
            get {
                return ResourceManager.GetString("ERREUR_CREATION_BD", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Erreur lors de la lecture des doublons pour le lissage.
        /// </summary>
        internal static string ERREUR_EXPORT_DOUBLON_TOUS {
            get {
                return ResourceManager.GetString("ERREUR_EXPORT_DOUBLON_TOUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors du contrôle du fichier des consommations SAMX Réa.
        /// </summary>
        internal static string ERREUR_F05CSAMXREACTRL {
            get {
                return ResourceManager.GetString("ERREUR_F05CSAMXREACTRL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de la vérification du caractère obligatoire du fichier SAMX Réa.
        /// </summary>
        internal static string ERREUR_F5SAMXREA_TESTOBLIG {
            get {
                return ResourceManager.GetString("ERREUR_F5SAMXREA_TESTOBLIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de charger le fichier  {0} car il est en cours d&apos;utilisation, vérifier votre dossier source ou fermez le fichier et reprenez les opérations..
        /// </summary>
        internal static string ERREUR_FICHIER_IMPORT_INTROUVABLE {
            get {
                return ResourceManager.GetString("ERREUR_FICHIER_IMPORT_INTROUVABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F02_C16.
        /// </summary>
        internal static string ERREUR_FINAL_SAC {
            get {
                return ResourceManager.GetString("ERREUR_FINAL_SAC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F06_C01.
        /// </summary>
        internal static string ERREUR_GENE_F06_C01 {
            get {
                return ResourceManager.GetString("ERREUR_GENE_F06_C01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F06_C02.
        /// </summary>
        internal static string ERREUR_GENE_F06_C02 {
            get {
                return ResourceManager.GetString("ERREUR_GENE_F06_C02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F06_C03.
        /// </summary>
        internal static string ERREUR_GENE_F06_C03 {
            get {
                return ResourceManager.GetString("ERREUR_GENE_F06_C03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F06_C04.
        /// </summary>
        internal static string ERREUR_GENE_F06_C04 {
            get {
                return ResourceManager.GetString("ERREUR_GENE_F06_C04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F06_C05.
        /// </summary>
        internal static string ERREUR_GENE_F06_C05 {
            get {
                return ResourceManager.GetString("ERREUR_GENE_F06_C05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F06_C06.
        /// </summary>
        internal static string ERREUR_GENE_F06_C06 {
            get {
                return ResourceManager.GetString("ERREUR_GENE_F06_C06", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F06_C07.
        /// </summary>
        internal static string ERREUR_GENE_F06_C07 {
            get {
                return ResourceManager.GetString("ERREUR_GENE_F06_C07", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F06_C08.
        /// </summary>
        internal static string ERREUR_GENE_F06_C08 {
            get {
                return ResourceManager.GetString("ERREUR_GENE_F06_C08", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F06_C09.
        /// </summary>
        internal static string ERREUR_GENE_F06_C09 {
            get {
                return ResourceManager.GetString("ERREUR_GENE_F06_C09", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F06_C10.
        /// </summary>
        internal static string ERREUR_GENE_F06_C10 {
            get {
                return ResourceManager.GetString("ERREUR_GENE_F06_C10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F06_C11.
        /// </summary>
        internal static string ERREUR_GENE_F06_C11 {
            get {
                return ResourceManager.GetString("ERREUR_GENE_F06_C11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F06_C12.
        /// </summary>
        internal static string ERREUR_GENE_F06_C12 {
            get {
                return ResourceManager.GetString("ERREUR_GENE_F06_C12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F06_C13.
        /// </summary>
        internal static string ERREUR_GENE_F06_C13 {
            get {
                return ResourceManager.GetString("ERREUR_GENE_F06_C13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F06_C14.
        /// </summary>
        internal static string ERREUR_GENE_F06_C14 {
            get {
                return ResourceManager.GetString("ERREUR_GENE_F06_C14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F06_C15.
        /// </summary>
        internal static string ERREUR_GENE_F06_C15 {
            get {
                return ResourceManager.GetString("ERREUR_GENE_F06_C15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F06_C16.
        /// </summary>
        internal static string ERREUR_GENE_F06_C16 {
            get {
                return ResourceManager.GetString("ERREUR_GENE_F06_C16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F06_C17.
        /// </summary>
        internal static string ERREUR_GENE_F06_C17 {
            get {
                return ResourceManager.GetString("ERREUR_GENE_F06_C17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F06_C18.
        /// </summary>
        internal static string ERREUR_GENE_F06_C18 {
            get {
                return ResourceManager.GetString("ERREUR_GENE_F06_C18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F06_C19.
        /// </summary>
        internal static string ERREUR_GENE_F06_C19 {
            get {
                return ResourceManager.GetString("ERREUR_GENE_F06_C19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Echec de la récuperation des parametre Base ID..
        /// </summary>
        internal static string ERREUR_IDENTIFICATION_INTROUVABLE {
            get {
                return ResourceManager.GetString("ERREUR_IDENTIFICATION_INTROUVABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de l&apos;enregistrement des consommations SAMX Réa.
        /// </summary>
        internal static string ERREUR_IMPORT_CONSO_SAMX_REA_ {
            get {
                return ResourceManager.GetString("ERREUR_IMPORT_CONSO_SAMX_REA_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez choisir le type d&apos;import des fichiers (fichier ou dossier) à l&apos;étape d&apos;identification des séjours..
        /// </summary>
        internal static string ERREUR_IMPORT_TYPEFICHIER {
            get {
                return ResourceManager.GetString("ERREUR_IMPORT_TYPEFICHIER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de la création de l&apos;index de la table des charges.
        /// </summary>
        internal static string ERREUR_INSERTION_INDEX_TABLE {
            get {
                return ResourceManager.GetString("ERREUR_INSERTION_INDEX_TABLE", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à F02_C05.
        /// </summary>
        internal static string ERREUR_IT_NBRE_JOUR_SEJ {
            get {
                return ResourceManager.GetString("ERREUR_IT_NBRE_JOUR_SEJ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F02_C04.
        /// </summary>
        internal static string ERREUR_IT_NUM_ORDRE_NON_VIDE {
            get {
                return ResourceManager.GetString("ERREUR_IT_NUM_ORDRE_NON_VIDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F02_C10.
        /// </summary>
        internal static string ERREUR_IT_SA_NON_VIDE {
            get {
                return ResourceManager.GetString("ERREUR_IT_SA_NON_VIDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F02_C11.
        /// </summary>
        internal static string ERREUR_IT_SA_VALID {
            get {
                return ResourceManager.GetString("ERREUR_IT_SA_VALID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F02_C09.
        /// </summary>
        internal static string ERREUR_NB_JOURS_SEANCES {
            get {
                return ResourceManager.GetString("ERREUR_NB_JOURS_SEANCES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F02_CG008.
        /// </summary>
        internal static string ERREUR_NON_CORRESPONDANCE_FINESS {
            get {
                return ResourceManager.GetString("ERREUR_NON_CORRESPONDANCE_FINESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F02_C03.
        /// </summary>
        internal static string ERREUR_NUM_ORDRE_CROIS {
            get {
                return ResourceManager.GetString("ERREUR_NUM_ORDRE_CROIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F02_C02.
        /// </summary>
        internal static string ERREUR_NUM_ORDRE_DOUBLON {
            get {
                return ResourceManager.GetString("ERREUR_NUM_ORDRE_DOUBLON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F02_C13.
        /// </summary>
        internal static string ERREUR_PAS_SAC_FICHIER {
            get {
                return ResourceManager.GetString("ERREUR_PAS_SAC_FICHIER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F02_C14.
        /// </summary>
        internal static string ERREUR_SAMT_NON_IMPORTE__DSP {
            get {
                return ResourceManager.GetString("ERREUR_SAMT_NON_IMPORTE__DSP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F06_STRU_C02.
        /// </summary>
        internal static string ERREUR_STRU_F06_C02 {
            get {
                return ResourceManager.GetString("ERREUR_STRU_F06_C02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de la suppression des données de consommations et de charges.
        /// </summary>
        internal static string ERREUR_SUPPRIMER_DONNEES_CONSOSTAY {
            get {
                return ResourceManager.GetString("ERREUR_SUPPRIMER_DONNEES_CONSOSTAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de la suppression des données des fichiers d&apos;entrée.
        /// </summary>
        internal static string ERREUR_SUPPRIMER_DONNEES_FICHIERENTREE {
            get {
                return ResourceManager.GetString("ERREUR_SUPPRIMER_DONNEES_FICHIERENTREE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de la lecture des données en base.
        /// </summary>
        internal static string ERREUR_TRANSFORMATION_SQLITE {
            get {
                return ResourceManager.GetString("ERREUR_TRANSFORMATION_SQLITE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Echec de la mise a jour du fichier d&apos;identification.
        /// </summary>
        internal static string ERREUR_UPDATE_IDENT {
            get {
                return ResourceManager.GetString("ERREUR_UPDATE_IDENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de mettre à jour l&apos;enregistrement dans la table RSA..
        /// </summary>
        internal static string ERREUR_UPDATE_RSA {
            get {
                return ResourceManager.GetString("ERREUR_UPDATE_RSA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de mettre à jour l&apos;enregistrement dans la table RSS..
        /// </summary>
        internal static string ERREUR_UPDATE_RSS {
            get {
                return ResourceManager.GetString("ERREUR_UPDATE_RSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de mettre à jour l&apos;enregistrement dans la table TRA..
        /// </summary>
        internal static string ERREUR_UPDATE_TRA {
            get {
                return ResourceManager.GetString("ERREUR_UPDATE_TRA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de charger les informations PMSI de l&apos;établissement pour la période en cours..
        /// </summary>
        internal static string ERROR_INFO_SRV {
            get {
                return ResourceManager.GetString("ERROR_INFO_SRV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;archive {0} a été créée dans le dossier :{1}.
        /// </summary>
        internal static string EXPORT_OK {
            get {
                return ResourceManager.GetString("EXPORT_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de l&apos;export de la table .
        /// </summary>
        internal static string EXPORT_TABLE {
            get {
                return ResourceManager.GetString("EXPORT_TABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ^.+$.
        /// </summary>
        internal static string EXPRESSION_IPAD {
            get {
                return ResourceManager.GetString("EXPRESSION_IPAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez choisir le fichier de paramétrage à importer..
        /// </summary>
        internal static string FIC_IMPORT_OBLIGATOIRE {
            get {
                return ResourceManager.GetString("FIC_IMPORT_OBLIGATOIRE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  - fichier ignoré : .
        /// </summary>
        internal static string FICHIER_IGNORE {
            get {
                return ResourceManager.GetString("FICHIER_IGNORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Opération terminée.
        /// </summary>
        internal static string FINESS_IMPORT_OK {
            get {
                return ResourceManager.GetString("FINESS_IMPORT_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à #.
        /// </summary>
        internal static string FINESS_SEPARATEUR_IPM {
            get {
                return ResourceManager.GetString("FINESS_SEPARATEUR_IPM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il est proposé de traiter d&apos;abord les points ci-dessous :.
        /// </summary>
        internal static string ILEST_PROPOSE_CI_DESSOUS {
            get {
                return ResourceManager.GetString("ILEST_PROPOSE_CI_DESSOUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier de paramétrage a été importé..
        /// </summary>
        internal static string IMPORT_ARCANH_OK {
            get {
                return ResourceManager.GetString("IMPORT_ARCANH_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Import terminé avec succès..
        /// </summary>
        internal static string IMPORT_OK {
            get {
                return ResourceManager.GetString("IMPORT_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de dézipper le fichier {0} Verifier que le fichier est complet.
        /// </summary>
        internal static string IMPOSSIBLE_DEZIPPER {
            get {
                return ResourceManager.GetString("IMPOSSIBLE_DEZIPPER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez choisir l&apos;identifiant de séjour utilisé dans vos fichiers..
        /// </summary>
        internal static string INFOIDENTSEJNONRENSEIGNER {
            get {
                return ResourceManager.GetString("INFOIDENTSEJNONRENSEIGNER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de la création de l&apos;index des consommations SIIPS.
        /// </summary>
        internal static string INITIALISER_INDEX_CONSO_SIIPS {
            get {
                return ResourceManager.GetString("INITIALISER_INDEX_CONSO_SIIPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier RSA est introuvable..
        /// </summary>
        internal static string INTROUVABLE_LEG {
            get {
                return ResourceManager.GetString("INTROUVABLE_LEG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier RSS est introuvable :.
        /// </summary>
        internal static string INTROUVABLE_RSS {
            get {
                return ResourceManager.GetString("INTROUVABLE_RSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Information.
        /// </summary>
        internal static string LABEL_MESSAGE_INFORMATION {
            get {
                return ResourceManager.GetString("LABEL_MESSAGE_INFORMATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retour à la transmission.
        /// </summary>
        internal static string LBL_RETURN_TO_TRANSMISSION {
            get {
                return ResourceManager.GetString("LBL_RETURN_TO_TRANSMISSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Afficher les paramètres de connexion ePop.
        /// </summary>
        internal static string LBL_SHOW_PARAM_EPOP {
            get {
                return ResourceManager.GetString("LBL_SHOW_PARAM_EPOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez choisir le type d&apos;import : un seul fichier ou un dossier..
        /// </summary>
        internal static string MESSAGETYPEIMPORT {
            get {
                return ResourceManager.GetString("MESSAGETYPEIMPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de la lecture des consommations SAMX Réa.
        /// </summary>
        internal static string MSG_ERREUR_EXPORT_CONSO_IMREA {
            get {
                return ResourceManager.GetString("MSG_ERREUR_EXPORT_CONSO_IMREA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de l&apos;enregistrement du lissage des consommations SAMX Réa.
        /// </summary>
        internal static string MSG_ERREUR_EXPORT_CONSO_SAM_LISSAGE {
            get {
                return ResourceManager.GetString("MSG_ERREUR_EXPORT_CONSO_SAM_LISSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de l&apos;export des consommations SAMX Réa.
        /// </summary>
        internal static string MSG_ERREUR_EXPORT_CONSO_SAM_REA {
            get {
                return ResourceManager.GetString("MSG_ERREUR_EXPORT_CONSO_SAM_REA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de la lecture des consommations SAMX Réa à lisser.
        /// </summary>
        internal static string MSG_ERREUR_EXPORT_CONSO_SAMIMREA {
            get {
                return ResourceManager.GetString("MSG_ERREUR_EXPORT_CONSO_SAMIMREA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le type d&apos;import (fichier ou dossier) n&apos;est pas renseigné..
        /// </summary>
        internal static string NOM_ARBO_NON_FOURNI {
            get {
                return ResourceManager.GetString("NOM_ARBO_NON_FOURNI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  - nom du fichier : .
        /// </summary>
        internal static string NOM_DU_FICHIER {
            get {
                return ResourceManager.GetString("NOM_DU_FICHIER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Numéro de séjour PMSI ou numéro de facture (dialyse).
        /// </summary>
        internal static string NUMEROSEJOUR_A_PARTIR_DU_1711_ET_D11 {
            get {
                return ResourceManager.GetString("NUMEROSEJOUR_A_PARTIR_DU_1711_ET_D11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Numéro de séjour PMSI.
        /// </summary>
        internal static string NUMEROSEJOURPREDIAG {
            get {
                return ResourceManager.GetString("NUMEROSEJOURPREDIAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Synthèse des montants par type de dépense.
        /// </summary>
        internal static string RAPPORT_SYNTHETSE {
            get {
                return ResourceManager.GetString("RAPPORT_SYNTHETSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez choisir le fichier de correspondance des séjours..
        /// </summary>
        internal static string REMPLIR_FICHIER_CORRESPONDANCE {
            get {
                return ResourceManager.GetString("REMPLIR_FICHIER_CORRESPONDANCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à /.
        /// </summary>
        internal static string SEPARATEUR_DATE {
            get {
                return ResourceManager.GetString("SEPARATEUR_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à #.
        /// </summary>
        internal static string SEPARATEUR_DATE_TIRET {
            get {
                return ResourceManager.GetString("SEPARATEUR_DATE_TIRET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Période de test : simulation pour l&apos;année .
        /// </summary>
        internal static string SIMULATION_OTD {
            get {
                return ResourceManager.GetString("SIMULATION_OTD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à . Les fichiers produits en mode test ne sont pas transmis..
        /// </summary>
        internal static string SIMULATION_SUITE {
            get {
                return ResourceManager.GetString("SIMULATION_SUITE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Attention.
        /// </summary>
        internal static string TITRE_ATTENTION {
            get {
                return ResourceManager.GetString("TITRE_ATTENTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rapport d&apos;erreurs - identification des séjours.
        /// </summary>
        internal static string TITRE_ERREUR_IDENTSEJ {
            get {
                return ResourceManager.GetString("TITRE_ERREUR_IDENTSEJ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Anomalies LEG.
        /// </summary>
        internal static string TITRE_ERREUR_LEG {
            get {
                return ResourceManager.GetString("TITRE_ERREUR_LEG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rapport d&apos;erreurs - parcours patient.
        /// </summary>
        internal static string TITRE_ERREUR_PARCOURS {
            get {
                return ResourceManager.GetString("TITRE_ERREUR_PARCOURS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rapport d&apos;erreurs - correspondance UM / SAC.
        /// </summary>
        internal static string TITRE_ERREUR_UMSAC {
            get {
                return ResourceManager.GetString("TITRE_ERREUR_UMSAC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Information.
        /// </summary>
        internal static string TITRE_INFO {
            get {
                return ResourceManager.GetString("TITRE_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Information.
        /// </summary>
        internal static string TITRE_INFORMATION {
            get {
                return ResourceManager.GetString("TITRE_INFORMATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Message.
        /// </summary>
        internal static string TITRE_MESSAGE {
            get {
                return ResourceManager.GetString("TITRE_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identification des séjours (établissement de dialyse).
        /// </summary>
        internal static string TITRE_UTILISATION_DE_UN_DIALYSE {
            get {
                return ResourceManager.GetString("TITRE_UTILISATION_DE_UN_DIALYSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Etapes non validées.
        /// </summary>
        internal static string TITREERREURIMPORTAPPLICATIF {
            get {
                return ResourceManager.GetString("TITREERREURIMPORTAPPLICATIF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importer votre fichier de correspondance des séjours :.
        /// </summary>
        internal static string TITREIMPORTFICHIERIDENTSEJ {
            get {
                return ResourceManager.GetString("TITREIMPORTFICHIERIDENTSEJ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Information.
        /// </summary>
        internal static string TITREINFONC {
            get {
                return ResourceManager.GetString("TITREINFONC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les fichiers ont été transmis..
        /// </summary>
        internal static string TRANSMISSION_OK {
            get {
                return ResourceManager.GetString("TRANSMISSION_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune anomalie : la correspondance UM / SAC a été importée..
        /// </summary>
        internal static string UM_SAC_OK {
            get {
                return ResourceManager.GetString("UM_SAC_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libellés des boutons radio de l'identifiant de séjour.
        /// </summary>
        internal static class RDB {
            /// <summary>
            ///   Recherche une chaîne localisée semblable à Numéro de séjour interne (fichier de correspondance).
            /// </summary>
            internal static string IDENTSEJOURFICHIER {
                get {
                    return ResourceManager.GetString("RDB.IDENTSEJOURFICHIER", resourceCulture);
                }
            }
            
            /// <summary>
            ///   Recherche une chaîne localisée semblable à Numéro de séjour interne (fichier de correspondance, hors dialyse).
            /// </summary>
            internal static string IDENTSEJOURFICHIER_EXCEPT_DIALYSE {
                get {
                    return ResourceManager.GetString("RDB.IDENTSEJOURFICHIER_EXCEPT_DIALYSE", resourceCulture);
                }
            }
        }
    }
}
