/*
 * Carries one report: its number, a file id, a description and its rows as a DataTable.
 */
using System.Data;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    public class Rapport
    {
        #region Constantes
        // Numéro du rapport des totaux OMEGA par SAC (F05) et en-tête de sa colonne des SAC
        public const string ERREUR = "F5#0001";
        public const string SAC = "SAC";
        #endregion

        #region Variables privées
        private string _NumRapport;
        private int _idFichier;
        private string _description;
        private DataTable _data;
        #endregion

        /// <summary>
        /// Leaves every member unset: the strings and the table are null and IdFichier is zero, so
        /// callers fill them through the properties.
        /// </summary>
        public Rapport()
        {
        }

        #region Propriétés
        public string NumRapport
        {
            get { return _NumRapport; }
            set { _NumRapport = value; }
        }
        public int IdFichier
        {
            get { return _idFichier; }
            set { _idFichier = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// The table is stored and returned as the same reference that was passed in, not a copy.
        /// </summary>
        public DataTable DonneesRapport
        {
            get { return _data; }
            set { _data = value; }
        }
        #endregion
    }
}
