/*
 * Pairs one PMSI field with an ordered list of format field descriptions. The string constants are
 * shared names that other code can use instead of repeating the literals.
 */
using System.Collections.Generic;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    public class Format : IFormat
    {
        #region Constantes
        // Noms des paramètres de l'insertion du lissage des consommations (colonnes de LISSAGE_CONSO)
        public const string _CODE_ID_FICHIER = "IdFichier";
        public const string _CODE_FINESS = "Finess";
        public const string _CODE_IDENT_SEJOUR = "NumSejour";
        public const string _CODE_NUM_ADMIN = "NumAdmin";
        public const string _CODE_TYPE_SA = "TypeSA";
        public const string _CODE_NB_LIS1 = "NbLis1";
        public const string _CODE_NB_LIS2 = "NbLis2";
        public const string _CODE_NB_LIS3 = "NbLis3";
        public const string _CODE_NB_LIS4 = "NbLis4";
        public const string _CODE_AFFECTATION_INITIALE = "AffectationInitiale";
        #endregion

        #region Attributs
        private IChampPMSI _champpmsi;
        private List<IChampFormat> _champFormat;
        #endregion

        #region Accesseurs
        public IChampPMSI ChampPMSI
        {
            get { return _champpmsi; }
            set { _champpmsi = value; }
        }
        public List<IChampFormat> ChampFormat
        {
            get { return _champFormat; }
            set { _champFormat = value; }
        }
        #endregion

        #region Constructeur
        /// <summary>
        /// Starts with an empty list so entries can be added right away. ChampPMSI stays null until
        /// it is assigned, and the setter can still replace the list with null.
        /// </summary>
        public Format()
        {
            _champFormat = new List<IChampFormat>();
        }
        #endregion
    }
}
