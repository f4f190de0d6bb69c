/*
 * Describes one file selected for import and the results of its import. It records the file's path
 * and title, whether it is to be imported, whether the import succeeded, its line count, two error
 * counters and a status. Each constructor fills more of these than the one before it. Anything a
 * constructor does not take stays at its type default until it is set through the properties.
 */
namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    public class FichierImport : IFichierImport
    {
        #region attributs
        private int _id;
        private string _typeInformation;
        private string _titrefichier;
        private string _chemin;
        private bool _aImporter;
        private bool _importOK;
        /// <summary>
        /// Line count of the file, set either by the fullest constructor or through the property.
        /// </summary>
        private int _nbLignes;
        private int _nbErreurB;
        private int _nbErreurNB;
        private Statut _statutFichier;
        #endregion

        #region ATTRIBUTS
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string TypeInformation
        {
            get { return _typeInformation; }
            set { _typeInformation = value; }
        }

        public string TitreFichier
        {
            get { return _titrefichier; }
            set { _titrefichier = value; }
        }

        public string CheminFichier
        {
            get { return _chemin; }
            set { _chemin = value; }
        }

        public bool AImporter
        {
            get { return _aImporter; }
            set { _aImporter = value; }
        }

        public bool ImportOK
        {
            get { return _importOK; }
            set { _importOK = value; }
        }

        public int NbLignes
        {
            get { return _nbLignes; }
            set { _nbLignes = value; }
        }

        /// <summary>
        /// Two separate error counters; no constructor sets them, so they start at zero and change
        /// only through their setters.
        /// </summary>
        public int NbErreurB
        {
            get { return _nbErreurB; }
            set { _nbErreurB = value; }
        }

        public int NbErreurNB
        {
            get { return _nbErreurNB; }
            set { _nbErreurNB = value; }
        }

        public Statut StatutFichier
        {
            get { return _statutFichier; }
            set { _statutFichier = value; }
        }

        #endregion

        #region CONSTRUCTEURS
        /// <summary>
        /// Only the id and path are set here. TypeInformation and TitreFichier stay null, AImporter
        /// and ImportOK stay false, and the counts stay at zero.
        /// </summary>
        public FichierImport(int id, string cheminFichier)
        {
            this._id = id;
            this._chemin = cheminFichier;
        }
        /// <summary>
        /// Leaves StatutFichier at its default value, as the id-and-path constructor also does.
        /// </summary>
        public FichierImport(int id, string typeInformation, string titreFichier, string chemin, bool aImporter)
        {
            this._id = id;
            this._typeInformation = typeInformation;
            this._titrefichier = titreFichier;
            this._chemin = chemin;
            this._aImporter = aImporter;
        }

        public FichierImport(int id, string typeInformation, string titreFichier, string chemin, bool aImporter,Statut statut)
        {
            this._id = id;
            this._typeInformation = typeInformation;
            this._titrefichier = titreFichier;
            this._chemin = chemin;
            this._aImporter = aImporter;
            this._statutFichier = statut;
        }
        /// <summary>
        /// The only constructor that records an import outcome and a line count.
        /// </summary>
        public FichierImport(int id, string typeInformation, string titreFichier, string chemin, bool aImporter, Statut statut, bool importok , int nbligne)
        {
            this._id = id;
            this._typeInformation = typeInformation;
            this._titrefichier = titreFichier;
            this._chemin = chemin;
            this._aImporter = aImporter;
            this._statutFichier = statut;
            this._importOK = importok;
            this._nbLignes = nbligne;
        }
        #endregion
    }
}
