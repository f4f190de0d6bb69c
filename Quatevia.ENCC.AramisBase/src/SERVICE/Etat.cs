using System;
using System.IO;
using System.Windows.Forms;
using System.Configuration;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.DAL;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    public static class Etat
    {
        #region Delegate
        public delegate void RoutineInitBase();
        public delegate void RoutineRechargeMenu();
        #endregion

        #region Champ
        public static String DernierCheminSelection;
        public static bool ConflitUtilisateur = false;
        public static String CheminApplication = new FileInfo(Application.ExecutablePath).DirectoryName + "\\";
        private static champPMSI _champPMSI;
        public static int ANNEE_EN_COURS;
        public static String CheminTravail = "";
        private static RoutineInitBase _eventInit = null;
        private static Etablissement _etabEnCours = null;
        private static String _menuXML;
        private static RoutineRechargeMenu _eventRechargeMenu = null;
        private static GestionBase _baseMain = null;
        private static GestionBase _baseEtab = null;

        private static DateTime _premJourPMSI_SSR_N = DateTime.MinValue;
        private static DateTime _premJourPMSI_SSR_Nplus1 = DateTime.MinValue;
        private static DateTime _derJourPMSI_SSR_N = DateTime.MinValue;
        private static DateTime _derJourPMSI_SSR_Nplus1 = DateTime.MinValue;
        #endregion
        
        #region Propriété

        /// <summary>
        /// Contient le champs PMSI. MCO, SSR, HAD, PSY
        /// </summary>
        public static champPMSI ChampPMSI
        {
            get
            {
                return _champPMSI;


            }
            set { _champPMSI = value; }
        }

        /// <summary>
        /// Chemin du répertoire de travail par défaut
        /// </summary>
        public static String RepTravailDefaut
        {
            get
            {
                // The default working folder is split by PMSI field and by year, so each field and
                // year keeps its own data.
                return Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\QUATEVIA\\" + ChampPMSI + "\\" + Etat.ANNEE_EN_COURS + "\\";
            }
        }

        /// <summary>
        /// Nom de base principal 
        /// </summary>
        public static String NomBDDPrincipale
        {
            get
            {
                // TrimEnd drops the trailing separator, so any separator before the base name must
                // come from the nom_base setting. For example, "C:\W\" with "\base" gives
                // "C:\W\base" followed by the extension.
                if (!String.IsNullOrEmpty(CheminTravail))
                    return CheminTravail.TrimEnd('\\') + ConfigurationManager.AppSettings["nom_base"] + ConfigurationManager.AppSettings["extension_base_bin"];
                else
                    return RepTravailDefaut.TrimEnd('\\') + ConfigurationManager.AppSettings["nom_base"] + ConfigurationManager.AppSettings["extension_base_bin"];
            }
        }

        /// <summary>
        /// Méthode d'initialisation de la base ( Méthode pointeur sur l'application principale )
        /// </summary>
        public static RoutineInitBase EventInit
        {
            get { return _eventInit; }
            set { _eventInit = value; }
        }

        /// <summary>
        /// Etablissement en cours
        /// </summary>
        public static Etablissement EtabEnCours
        {
            get
            {
                if (_etabEnCours == null)
                    _etabEnCours = new Etablissement();
                return Etat._etabEnCours;
            }
            set
            {
                // A reload is needed when the FINESS+year key changes or either side is null.
                // Setting the same facility and year again keeps the menu as it is.
                bool changeAnnee = value == null || _etabEnCours == null || _etabEnCours.FINESS + _etabEnCours.Annee != value.FINESS + value.Annee;
                Etat._etabEnCours = value;
                if (_etabEnCours != null)
                {
                    if (!string.IsNullOrEmpty(_etabEnCours.FINESS)) // l'établissement est renseigné
                    {
                        //Connexion à la base en fonction de l'établissement + année de l'établissement
                        String NomBase = _etabEnCours.CheminEtablissement + "BDD\\" + _etabEnCours.FINESS + ".bin";
                        // EventInit must be assigned before any facility with a FINESS is set.
                        if (_eventInit == null)
                            throw new Exception("Méthode EventInit pas initialisé");
                        // The previous facility's base is closed before the new one is opened, so
                        // only one facility base is held at a time.
                        if (_baseEtab != null)
                            _baseEtab.FermetureBase();
                        _baseEtab = new GestionBase(new FileInfo(NomBase));
                        // Initialisation runs after the new base is assigned and before the site
                        // lists are loaded, since those loads read BaseEtab.
                        _eventInit();//Execution de la delegation ( Méthode pointeur )


                        // Only MCO and HAD load a site list; any other field keeps whatever list
                        // the facility already carried.
                        if (ChampPMSI == champPMSI.MCO)
                            _etabEnCours.ListEtabGeoDialyse = new EtablissementGeoSrv().ObtenirListeEtabGeo(_etabEnCours.FINESS);
                        else if (ChampPMSI == champPMSI.HAD)
                            _etabEnCours.ListEtabGeoDialyse = new EtablissementGeoSrv().ObtenirListeEtabGeoHAD(_etabEnCours.FINESS);
                            
                        //Si changement d'année, recharg du menu XML
                        if (changeAnnee)
                            _eventRechargeMenu();
                    }
                }
                else //Pas d'etab en cours, drop des bases dynamiques.
                {
                    // With no facility, the facility base is closed and BaseEtab falls back to the
                    // main base.
                    if (_baseEtab != null)
                        _baseEtab.FermetureBase();
                    BaseEtab = null;
                }
            }
        }

        public static String MenuXMLDefinition
        {
            get { return _menuXML; }
            set { _menuXML = value; }
        }

        /// <summary>
        /// Méthode de recharge du Menu XML ( Méthode pointeur sur l'application principale )
        /// </summary>
        public static RoutineRechargeMenu EventRechargeMenu
        {
            get { return _eventRechargeMenu; }
            set { _eventRechargeMenu = value; }
        }

        /// <summary>
        /// Pointeur sur la base principale bin
        /// </summary>
        public static GestionBase BaseMain
        {
            get
            {
                if (_baseMain == null)
                    _baseMain = new GestionBase(new FileInfo(NomBDDPrincipale)); // Ne devrait pas passer ici !
                return _baseMain;
            }
            set { _baseMain = value; }
        }

        /// <summary>
        /// Pointeur sur la base de l'établissement en cours
        /// </summary>
        public static GestionBase BaseEtab
        {
            get
            {
                // While no facility base is open, queries go to the main base instead of returning
                // null.
                if (_baseEtab == null)
                    return _baseMain; // pointe sur la base principale en cas d'absence de la base entab.
                return _baseEtab;
            }
            set { _baseEtab = value; }
        }

        #endregion
        /// <summary>
        /// All four bounds derive from the current year. They must be recomputed if ANNEE_EN_COURS
        /// changes, because the getters only compute them while still unset.
        /// </summary>
        public static void SetJoursPMSI_SSR()
        {
            //Definition des jours en fonction de l'année
            _premJourPMSI_SSR_N = PremierJourAnneePMSI(Etat.ANNEE_EN_COURS);
            _premJourPMSI_SSR_Nplus1 = PremierJourAnneePMSI(Etat.ANNEE_EN_COURS + 1);
            // The last day of year N is the day before year N+1 starts; the same rule for N+2
            // gives the last day of N+1.
            _derJourPMSI_SSR_N = _premJourPMSI_SSR_Nplus1.AddDays(-1);
            _derJourPMSI_SSR_Nplus1 = PremierJourAnneePMSI(Etat.ANNEE_EN_COURS + 2).AddDays(-1);
        }

        /// <summary>
        /// Returns the Monday of the week containing 4 January, which is the start of ISO-8601 week
        /// 1. In 2016, 4 January is a Monday (DayOfWeek 1), so the offset is 0. In 2015, 4 January
        /// is a Sunday (DayOfWeek 0), so 6 days are subtracted, giving Monday 29 December 2014.
        /// </summary>
        private static DateTime PremierJourAnneePMSI(int annee)
        {
            DateTime result = DateTime.MinValue;
            DateTime dtTest = new DateTime(annee, 1, 4);
            // Sunday is DayOfWeek 0, and the general formula would move it forward one day to the
            // next Monday. It is handled separately so it goes back to the preceding Monday.
            if (dtTest.DayOfWeek != DayOfWeek.Sunday)
                result = dtTest.AddDays(-(int)dtTest.DayOfWeek + 1);
            else
                result = dtTest.AddDays(-6);           
            return result;
        }

        /// <summary>
        /// Gestion des jours par rapport à la campagne PMSI SSR N ou N+1 en cours
        /// </summary>
        public static DateTime PremJourPMSI_SSR
        {
            get
            {
                // DateTime.MinValue marks the dates as not yet computed, which triggers the lazy
                // first computation.
                if (_premJourPMSI_SSR_N == DateTime.MinValue)
                    SetJoursPMSI_SSR();
                // A facility whose period is the current year uses year N; any other period uses
                // year N+1.
                if (EtabEnCours == null || EtabEnCours.PeriodeAnnee == Etat.ANNEE_EN_COURS)
                    return _premJourPMSI_SSR_N;
                else
                    return _premJourPMSI_SSR_Nplus1;
            }
        }

        /// <summary>
        /// Gestion des jours par rapport à la campagne PMSI SSR N ou N+1 en cours
        /// </summary>
        public static DateTime DerJourPMSI_SSR
        {
            get
            {
                if (_derJourPMSI_SSR_N == DateTime.MinValue)
                    SetJoursPMSI_SSR();
                if (EtabEnCours == null || EtabEnCours.PeriodeAnnee == Etat.ANNEE_EN_COURS)
                    return _derJourPMSI_SSR_N;
                else
                    return _derJourPMSI_SSR_Nplus1;
            }
        }

    }
}
