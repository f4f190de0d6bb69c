/*
 * Groups the fixed names, error codes, report codes and message texts that the MCO services share,
 * each in a small static class reached as ClassName.MEMBER. Most members are literal constants.
 * The members of Champ, Table and RequeteBase are instead read-only properties that return a
 * member of RequeteMCO or of the base Requete class, so they are read from those classes at each
 * access. The codes tag lines of control reports and the texts title errors, so changing a value
 * changes what reports and dialogs show.
 */
namespace Quatevia.ENCC.Aramis.Service
{
    /// <summary>
    /// Noms des paramètres de l'insertion du lissage des consommations (F05) :
    /// les mêmes que ceux de F04 (RequeteMCO.CHAMP_*_LISSAGE_CONSO).
    /// </summary>
    public static class Champ
    {
        /// <summary>
        /// ID_FICHIER forwards to a TABLE_ member of RequeteMCO while the others forward to CHAMP_
        /// members; since F05 reuses the F04 names, renaming any of these RequeteMCO members
        /// renames the F05 parameter too.
        /// </summary>
        public static string ID_FICHIER { get { return RequeteMCO.TABLE_IDFICHIER_LISSAGE_CONSO; } }
        public static string NUM_FINESS { get { return RequeteMCO.CHAMP_FINESS_LISSAGE_CONSO; } }
        /// <summary>
        /// NUM_SEJOUR forwards to the NODOS field and NUM_ADMINISTRATIF to the NOSEJOUR field, so
        /// the names here don't match the RequeteMCO suffixes one for one: when binding a value,
        /// follow the forwarded member, not the name.
        /// </summary>
        public static string NUM_SEJOUR { get { return RequeteMCO.CHAMP_NODOS_LISSAGE_CONSO; } }
        public static string NUM_ADMINISTRATIF { get { return RequeteMCO.CHAMP_NOSEJOUR_LISSAGE_CONSO; } }
        public static string TYPE_SA { get { return RequeteMCO.CHAMP_TYPE_LISSAGE_CONSO; } }
        public static string NB_LISSAGE1 { get { return RequeteMCO.CHAMP_NBLIS1_LISSAGE_CONSO; } }
        public static string NB_LISSAGE2 { get { return RequeteMCO.CHAMP_NBLIS2_LISSAGE_CONSO; } }
        public static string NB_LISSAGE3 { get { return RequeteMCO.CHAMP_NBLIS3_LISSAGE_CONSO; } }
        public static string NB_LISSAGE4 { get { return RequeteMCO.CHAMP_NBLIS4_LISSAGE_CONSO; } }
        public static string AFFECTATION_INITIALE { get { return RequeteMCO.CHAMP_CPTAI_LISSAGE_CONSO; } }
    }

    /// <summary>
    /// Codes d'erreur des consommations communes : "&lt;IdFichier&gt;" est remplacé par le numéro du fichier.
    /// </summary>
    public static class CodeControle
    {
        /// <summary>
        /// Each code keeps a literal &lt;IdFichier&gt; token that a caller must replace before
        /// writing the code; only the suffix after the underscore differs between them.
        /// </summary>
        public const string FCONSO_C01 = "F<IdFichier>_C01";
        public const string FCONSO_C02 = "F<IdFichier>_C02";
        public const string FCONSO_C03 = "F<IdFichier>_C03";
        public const string FCONSO_C04 = "F<IdFichier>_C04";
        public const string FCONSO_C05 = "F<IdFichier>_C05";
        public const string FCONSO_C06 = "F<IdFichier>_C06";
        /// <summary>
        /// FGEO_C08 ends in _CG008, the shape of the general codes, unlike the _C0n suffixes above.
        /// </summary>
        public const string FGEO_C08 = "F<IdFichier>_CG008";
    }

    /// <summary>
    /// Codes des contrôles généraux (mêmes valeurs que Common.Erreurs).
    /// </summary>
    public static class Constante
    {
        /// <summary>
        /// Each code equals a member of Common.Erreurs (GP_CG001 is MAUVAIS_FORMAT, GP_CG004 is
        /// CHAMP_NON_NUMERIQUE, GP_CG006 is IDENTIFIANT_ABSENT), so the two classes must change
        /// together; GP_CG002 has no match there.
        /// </summary>
        public const string GP_CG001 = "GP_CG001";
        public const string GP_CG002 = "GP_CG002";
        public const string GP_CG004 = "GP_CG004";
        public const string GP_CG006 = "GP_CG006";
    }

    public static class SectionControle
    {
        public const string CONTROLE_LIGNE = "CONTROLE_LIGNE";
    }

    /// <summary>
    /// Codes et libellés des rapports de contrôle (RSS en erreur de format, actes ASN).
    /// Le contrôle des UM non renseignées (RSSSrv) écrit le code "RSS" et le libellé "B - ...".
    /// </summary>
    public static class CstRapport
    {
        /// <summary>
        /// The A label here and the B label written by RSSSrv share the RSS code, so the letter
        /// prefix is what tells the two blocks apart.
        /// </summary>
        public const string BLOC_SEJOURS_ERREUR_FORMAT = "RSS";
        public const string NOM_SEJOUR_ERREUR_FORMAT = "A - Séjour en erreur de format";
        /// <summary>
        /// STRUCT_FICH_IMPORT begins with the BLOC_TYPE_LIGNE prefix F4b_, so that prefix followed
        /// by CG001 gives the same code.
        /// </summary>
        public const string STRUCT_FICH_IMPORT = "F4b_CG001";
        public const string BLOC_TYPE_LIGNE = "F4b_";
    }

    /// <summary>
    /// Messages des charges communes.
    /// </summary>
    public static class Title
    {
        public const string IMPORT_FICHIERS = "Import des fichiers";
        public const string CONTROLE_ERREUR_FICHIER = "Erreur lors du contrôle des fichiers de charges communes";
        public const string CONTROLE_FICHIER = "Erreur lors du contrôle du fichier";
        public const string ERREUR_FORMATION = "Erreur lors de la création de la table de lissage des charges";
        public const string EXPORT_DONNEES_ACCOUCHEMENT = "Erreur lors de l'export des charges communes";
        public const string TRANSFORME_EN_LIST_OBJ_FICHIER_CHARGE_COMMUN = "Erreur lors de la lecture des charges communes";
    }

    public static class LocalMsgID
    {
        public const string ERREUR_CHARGES_COMMUN = "Erreur lors de l'enregistrement des charges communes";
        public const string ERREUR_TABLE_CHARGES_COMMUN = "Erreur lors de la création de la table des charges communes";
    }

    public static class ErrSRV
    {
        public const string ACTES_ASNO_OBSO_CREATION_TABLE = "Erreur lors de la création de la table des actes ASN obsolètes";
        public const string ACTES_ASNO_OBSO_ENREGISTREMENT = "Erreur lors de l'enregistrement des actes ASN obsolètes";
        public const string ERREUR_INCONNUE = "Erreur inconnue";
    }

    /// <summary>
    /// Codes, libellés et messages du contrôle des consommations SAMT labo (F04).
    /// </summary>
    public static class MessageResource
    {
        public const string F04_ConsoSAMT_Labo_NomFicDetailErr = "ConsoSAMT_Labo_DetailErreursCtrLog.csv";
        /// <summary>
        /// The F04_CG00n codes reuse the numbers of the general GP_CG00n codes with F04 in place of
        /// GP, and F04_CG008 pairs with Common.Erreurs.FINESS_ETAB_INVALIDE.
        /// </summary>
        public const string Constante_CodeC1C2ErrDelimiteur = "F04_CG001";
        public const string Constante_CodeC1C2ErrNbrChamps = "F04_CG002";
        public const string Constante_CodeC04ErrPbRIHNValActeNonValide = "F04_CG004";
        public const string Constante_CodeC1C2ErrIdSejourVideDialyseNonValide = "F04_CG006";
        public const string Constante_CodeF04ErrFinessnonAutorise = "F04_CG008";
        /// <summary>
        /// Line controls use F04_C0n codes; C05 and C07 have descriptive member names but keep the
        /// same numbering.
        /// </summary>
        public const string F04_C01_ErreurF4 = "F04_C01";
        public const string F04_C02_ErreurF4 = "F04_C02";
        public const string F04_C03_ErreurF4 = "F04_C03";
        public const string F04_C04_ErreurF4 = "F04_C04";
        public const string Controle_LigneSAManquanteConsoInstrumentalTroisQuatre = "F04_C05";
        public const string F04_C06_ErreurF4 = "F04_C06";
        public const string Avertissement_ConsoSamt_ActeTarifInvlide = "F04_C07";
        public const string Avertissement_ConsoSamt_ActeTarifInvlideDetail = "Code acte invalide : plus de 4 caractères";
        /// <summary>
        /// Each report comes as a code F4#000n followed by its title; the code has the same shape
        /// as the F&lt;id&gt;#0001 report numbers that ucCharges builds for files 7 to 9.
        /// </summary>
        public const string Rapport_4_11_1 = "F4#0001";
        public const string Rapport_4_11 = "Total des valeurs PB par SAMT labo";
        public const string Rapport_4_12_2 = "F4#0002";
        public const string Rapport_4_12 = "Total des valeurs RIHN par SAMT labo";
        public const string Rapport_4_13_3 = "F4#0003";
        public const string Rapport_4_13 = "Total des valeurs d'actes complémentaires par SAMT labo";
        public const string Rapport_4_14_4 = "F4#0004";
        public const string Rapport_4_14 = "Total des cotations ASN par SAMT labo";
        public const string Rapport_AlgoLib_COL_SA = "SA";
        public const string F04_Erreur_ControleFichierConsoUOSAMTLabo_Exception = "Erreur lors du contrôle des consommations SAMT labo";
        public const string F04_Erreur_ControlerFichierConsoSAMTLabo = "Erreur lors du contrôle du fichier des consommations SAMT labo";
        public const string F04_Erreur_RenvoyerListeUniteOperationnelles = "Erreur lors de la lecture de la liste des SAMT labo";
        public const string FichierEntree_Exception = "Erreur lors de la vérification du caractère obligatoire du fichier des consommations SAMT labo";
        public const string PhaseMCONew_Erreur_insert_MCOVER_RECUPERER = "Erreur lors de l'enregistrement des consommations SAMT labo";
        public const string PhaseMCONew_ERREUR_CREATION = "Erreur lors de la création de la table des consommations SAMT labo";
        public const string PhaseMCONew_ERREUR_CREATION_INDEX = "Erreur lors de la création de l'index des consommations SAMT labo";
        public const string F04_Erreur_LissageConso = "Erreur lors de l'enregistrement du lissage des consommations SAMT labo";
        public const string COLLECT_ERROR_DATAEXPORTATION = "Erreur lors de l'export des consommations SAMT labo";
        public const string F04_LISTE_DOUBLONS_I_EXISTANTS = "Erreur lors de la lecture des doublons pour le lissage";
        public const string F04_Erreur_TransformeEnDIcoConsoLissage = "Erreur lors de la lecture des consommations SAMT labo à lisser";
        public const string COLLECT_ERROR_CONSU_UO_MED = "Erreur lors de la lecture des consommations SAMT labo";
    }

    /// <summary>
    /// En-têtes des colonnes de totaux des rapports F04.
    /// </summary>
    public static class Libelle
    {
        /// <summary>
        /// One header per report, in the order of the four MessageResource reports: PB, RIHN,
        /// complementary act value, ASN.
        /// </summary>
        public const string Rapport4_SAMT = "Total PB";
        public const string Rapport4_RIHN = "Total RIHN";
        public const string Rapport4_ValActe = "Total valeur acte complémentaire";
        public const string Rapport4_TotASN = "Total ASN";
    }

    public static class ConstantBD
    {
        public const string GuillemetSimple = "'";
    }

    public static class Table
    {
        public static string T_MCO_RSA_UM { get { return RequeteMCO.TABLE_RSA_UM; } }
        public const string T_MCO_FICHSUP = "FICHSUP";
    }

    /// <summary>
    /// Numéros des fichiers d'entrée (table FICHIER).
    /// </summary>
    public enum FichiersEntree
    {
        /// <summary>
        /// The value 4 is the file number, the same as the 04 in the F04 codes; casting the member
        /// to int gives it.
        /// </summary>
        ConsoSAMT_Labo = 4
    }

    /// <summary>
    /// Jeton du nom de table des requêtes MCO : celui de la requête de base.
    /// </summary>
    public static class RequeteBase
    {
        /// <summary>
        /// Read from the base Requete class, so MCO query texts carry the same table-name token as
        /// the base queries.
        /// </summary>
        public static string VARIABLE_NOMTABLE { get { return Quatevia.ENCC.AramisBase.SERVICE.Requete.VARIABLE_NOMTABLE; } }
    }

    /// <summary>
    /// Nom du paramètre du code de la table des actes ASN obsolètes.
    /// </summary>
    public static class AttributCim10MCOFactory
    {
        public static class CIM10
        {
            public const string NAME_CODE = "CODE";
        }
    }

    /// <summary>
    /// Noms des rapports de contrôle HTML des écrans.
    /// </summary>
    public static class Nommage
    {
        /// <summary>
        /// Report names share one pattern, ARAMIS_0310_0n, a subject, then
        /// -0000-RAPPORT_CONTROLE.htm, with n = 0 for Parametrage, 1 and 2 here, and 7 to 9 for the
        /// charge files named in ucCharges.
        /// </summary>
        public const string FICHIER_UMSAC_LOG = "ARAMIS_0310_01-CorrespondanceUMSAC-0000-RAPPORT_CONTROLE.htm";
        public const string FICHIER_DSP_LOG = "ARAMIS_0310_02-DSP-0000-RAPPORT_CONTROLE.htm";
    }

    public static class Parametrage
    {
        public const string NOM_EXPORT_HTM_IDENT_SEJ = "ARAMIS_0310_00-IdentificationSejour-0000-RAPPORT_CONTROLE.htm";
    }
}

namespace Quatevia.ENCC.Aramis.DOMAINE
{
    /// <summary>
    /// Séparateurs des lignes des fichiers de sortie.
    /// </summary>
    public static class PARAMETRE
    {
        /// <summary>
        /// Fields are joined with a semicolon; with InvariantCulture as format provider, decimals
        /// take a point whatever the user's culture, so 1.5 is written 1.5, not 1,5 under French
        /// settings.
        /// </summary>
        public const string FormaterSeparateurTexte = ";";
        public static readonly System.IFormatProvider FormaterSeparateurDecimal = System.Globalization.CultureInfo.InvariantCulture;
    }
}
