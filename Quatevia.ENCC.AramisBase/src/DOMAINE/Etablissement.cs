/*
 * Holds one establishment's settings and derives its working folders from three values: the shared
 * Etat working path, its FINESS and its year. CheminEtablissement rebuilds the base folder on each
 * read. It adds a year subfolder when the year equals Etat.ANNEE_EN_COURS + 1. The export and
 * import folder properties append configured subpaths to that base folder. Setting RepSauvegarde
 * also saves the value to the application settings. The list of geographic dialysis sites supports
 * lookups by FINESS and the multi-site checks.
 */
using System;
using System.Collections.Generic;
using Quatevia.Outils.ParamRep.Properties;
using System.Configuration;
using Quatevia.ENCC.AramisBase.SERVICE;
namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    public class Etablissement
    {
        #region variables privees
        private int _Id;
        private string _finess;
        private string _raisonSoc;
        private Statut _statut;
        private bool _etabCourant;
        private string _annee;
        private TypeIdentSejour _identsej;
        private TypeImport _typeImportFichiers;
        private int _periodeMois;
        private int _periodeAnnee;
        private bool? _periodeModeTest;
        private string _fichierParam;
        private string _repImportPMSI;
        private string _repSauvegarde;
        private string _signaturePmsi;
        private bool _participationEnc;
        private string _cheminEtab;
        private List<DOMAINE.EtablissementGeo> _listEtabGeoDialyse;
        #endregion

        #region accesseurs
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public string FINESS
        {
            get { return _finess; }
            set
            {
                _finess = value;
                // Refreshes the cached path at once, but this year test reads Etat.EtabEnCours
                // rather than this instance's _annee. CheminEtablissement rebuilds _cheminEtab
                // from _annee on every read anyway.
                if (Etat.EtabEnCours.Annee == Convert.ToString(Etat.ANNEE_EN_COURS + 1))
                    _cheminEtab = Etat.CheminTravail + _finess + @"\" + (Etat.ANNEE_EN_COURS + 1) + @"\";
                else
                    _cheminEtab = Etat.CheminTravail + _finess + @"\";
            }
        }

        public string RaisonSociale
        {
            get { return _raisonSoc; }
            set { _raisonSoc = value; }
        }

        public Statut Statut
        {
            get { return _statut; }
            set { _statut = value; }
        }

        public bool EtabCourant
        {
            get { return _etabCourant; }
            set { _etabCourant = value; }
        }

        public string Annee
        {
            get { return _annee; }
            set { _annee = value; }
        }

        public TypeIdentSejour IdentSej
        {
            get { return _identsej; }
            set { _identsej = value; } 
        }

        public TypeImport TypeImportFichiers
        {
            get { return _typeImportFichiers; }
            set { _typeImportFichiers = value; }
        }

        public int PeriodeMois
        {
            get { return _periodeMois; }
            set { _periodeMois = value; }
        }

        public int PeriodeAnnee
        {
            get { return _periodeAnnee; }
            set { _periodeAnnee = value; }
        }

        public bool? PeriodeModeTest
        {
            get { return _periodeModeTest; }
            set { _periodeModeTest = value; }
        }

        public string FichierParam
        {
            get { return _fichierParam; }
            set { _fichierParam = value; }
        }

        public string RepImportPMSI
        {
            get { return _repImportPMSI; }
            set { _repImportPMSI = value; }
        }
        public string RepSauvegarde
        {
            get { return _repSauvegarde; }
            set
            {
                // The value is written to the application settings and saved before the field is
                // updated, so each assignment persists it. If Save throws, the field keeps its old
                // value.
                Settings.Default.RepertoireSauvegarde = value;
                Settings.Default.Save();
                _repSauvegarde = value; 
            }
        }

        public string SignaturePmsi
        {
            get { return _signaturePmsi; }
            set { _signaturePmsi = value; }
        }

        /// <summary>
        /// Préfixes des numéros des sections médico-techniques autorisées (PUM, réanimation, soins
        /// critiques). Aucun préfixe n'est connu : toute section SAT est retenue.
        /// </summary>
        public string TYPE_PUM { get; set; } = "";
        public string TYPE_REA { get; set; } = "";
        public string TYPE_SC { get; set; } = "";

        public bool ParticipationEnc
        {
            get { return _participationEnc; }
            set { _participationEnc = value; }
        }

        public string CheminEtablissement
        {
            get {
                // Fails when no working path is set, since every derived folder starts from it.
                if (string.IsNullOrEmpty(Etat.CheminTravail))
                    throw new Exception("Le chemin de travail n'est pas défini");
                #region Verif
                // Adds a trailing backslash to the shared Etat.CheminTravail itself, so the
                // concatenations below and in the folder properties get their separator.
                if (!Etat.CheminTravail.EndsWith(@"\"))
                    Etat.CheminTravail = Etat.CheminTravail + @"\";

                // Example: with CheminTravail "C:\Travail\" and FINESS "X", a year equal to
                // ANNEE_EN_COURS + 1 gives "C:\Travail\X\<that year>\". Any other year, including
                // an empty one, gives "C:\Travail\X\".
                if (_annee == Convert.ToString(Etat.ANNEE_EN_COURS + 1))
                    _cheminEtab = Etat.CheminTravail + _finess + @"\" + (Etat.ANNEE_EN_COURS + 1) + @"\";
                else
                    _cheminEtab = Etat.CheminTravail + _finess + @"\";

                #endregion
                return _cheminEtab; 
            }
        }

        public string RepExportENC
        {
            // Leading backslashes are trimmed from the configured subpath because
            // CheminEtablissement already ends with one. A missing EXP_ENC key makes AppSettings
            // return null, and TrimStart then throws.
            get { return CheminEtablissement + (ConfigurationManager.AppSettings["EXP_ENC"]).TrimStart('\\'); }
        }

        public string RepFichiersPMSI
        {
            get { return CheminEtablissement + (ConfigurationManager.AppSettings["ARCHI_PMSI"]).TrimStart('\\'); }
        }

        public string CheminFichiers
        {
            get { return CheminEtablissement + (ConfigurationManager.AppSettings["FICHIERS"]).TrimStart('\\'); }
        }

        public List<DOMAINE.EtablissementGeo> ListEtabGeoDialyse
        {
            get { return _listEtabGeoDialyse; }
            set { _listEtabGeoDialyse = value; }
        }

        public bool EstMultiFinessDialyse
        {
            // True only with two or more sites; zero or one site counts as single FINESS.
            get { return _listEtabGeoDialyse.Count > 1; }
        }

        public DOMAINE.EtablissementGeo ObtenirEtabGeoDialyse(string finess)
        {
            // Returns an empty EtablissementGeo rather than null, both for an empty list and when
            // nothing matches, so callers can read the result without a null check. With duplicate
            // FinessGeo values, the first one in list order wins.
            if (_listEtabGeoDialyse.Count == 0)
            {
                return new EtablissementGeo();
            }
            foreach (EtablissementGeo etabGeoDial in _listEtabGeoDialyse)
            {
                if (etabGeoDial.FinessGeo == finess)
                {
                    return etabGeoDial;
                }
            }
            return new EtablissementGeo();
        }

        /// <summary>
        /// Verifie s'il existe des établissements au sein du multi-finess qui n'ont pas de sejours
        /// </summary>
        public bool AvecEtabDialyseSansSejour
        {
            get
            {
                // Stops at the first site flagged EstDialyseSansSejour; an empty list gives false.
                foreach (EtablissementGeo etabGeoDial in _listEtabGeoDialyse)
                {
                    if (etabGeoDial.EstDialyseSansSejour)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion

        #region constructeurs
        public Etablissement()
        {
            // -1 marks Id and the period month and year as not yet set. Participation defaults to
            // true. The site list starts empty so the list members work before any assignment,
            // while the other strings, such as FichierParam, stay null.
            this._Id = -1;
            this._finess = "";
            this._raisonSoc = "";
            this._annee = "";
            this._periodeMois = -1;
            this._periodeAnnee = -1;
            this._participationEnc = true;
            this._listEtabGeoDialyse = new List<EtablissementGeo>();

        }
        #endregion
    }
}
