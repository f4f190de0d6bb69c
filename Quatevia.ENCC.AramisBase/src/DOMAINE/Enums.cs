namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    /// <summary>
    /// Champ du PMSI traité par le programme.
    /// </summary>
    public enum champPMSI { AUCUN = 0, MCO, SSR, HAD, PSY }

    /// <summary>
    /// Statut de financement de l'établissement (enregistré par son nom).
    /// </summary>
    public enum Statut { dgf = 1, oqn = 2, dgfoqn = 3, Definitif = 4 }

    /// <summary>
    /// Mode d'import des fichiers : un fichier ou un dossier de fichiers (enregistré par son nom).
    /// </summary>
    public enum TypeImport { INDEFINI = 0, Fichier = 1, Dossier = 2 }

    /// <summary>
    /// Identifiant des séjours choisi par l'établissement (enregistré par son nom).
    /// </summary>
    public enum TypeIdentSejour { INCONNU = 0, NumSejourPMSI = 1, NumAdminPMSI = 2, NumSejInterne = 3 }

    /// <summary>
    /// Type de section d'analyse.
    /// </summary>
    public enum TypeSA { SAC = 1, SAMT = 2, SAT = 3, SAMT_Labo = 4 }

    /// <summary>
    /// Etapes du déroulement, dans leur ordre : une étape est accessible quand toutes les
    /// précédentes sont valides.
    /// </summary>
    public enum EnumEtape
    {
        A_IDENT_ETAB = 1,
        B_IMPORT = 2,
        C_PARAM = 3,
        D_IDENT_SEJ = 4,
        E_UMSAC = 5,
        FichierEntree = 6,
        Cloture = 7,
        CalculGroupage = 8
    }
}
