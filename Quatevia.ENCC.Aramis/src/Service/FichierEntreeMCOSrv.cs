/*
 * Validates and supports the import of input files for the facility held in EtabEnCours, around a
 * static cache of stay identifiers keyed by facility code and identifier, plus a list of facility
 * codes read from RSS units. The cache fields are static, so every instance and derived class
 * shares them; the accessors compare the facility, identifier type and (for the dictionary) import
 * type recorded at the last load with EtabEnCours and drop the caches when they differ.
 * PreControlesAvantImportFichier checks prerequisites, ControlerIdentifiantPMSI and
 * ControlerFinessAutorise check single values and record errors in the dsControle made by the
 * constructor, and ValiderEtapFichier updates the step state. SupprimerDonneesFichierEntree resets
 * the dictionary, drops charge and consumption tables and deletes exported CSV files.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using Quatevia.ENCC.Aramis.DOMAINE;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.IHM;
using Quatevia.ENCC.AramisBase.SERVICE;
using static Quatevia.ENCC.AramisBase.SERVICE.Etat;

namespace Quatevia.ENCC.Aramis.Service
{
    public class FichierEntreeMCOSrv : ControlerSrv
    {
        protected int _idfichier;
        protected string _nomfichier;
        /// <summary>
        /// Set in the constructor from the facility path followed by the FICIN application setting.
        /// </summary>
        protected string _nomRepFichiers;
        /// <summary>
        /// Collects control errors through AjouterErreurDsControl; read through DsControl.
        /// </summary>
        protected dsControle _dsControl;

        /// <summary>
        /// These three fields record which facility, identifier type and import type the cached
        /// data was loaded for. ListIdentifiantPMSI sets all three after a load, and
        /// ControlerFinessAutorise sets only the first two.
        /// </summary>
        protected static string _finessEnCoursIdentifiantSejour = "";
        protected static TypeIdentSejour _typeIdentEnCoursIdentifiantSejour = TypeIdentSejour.INCONNU;
        protected static TypeImport _typeImportEnCoursIdentifiantSejour = TypeImport.INDEFINI;
        /// <summary>
        /// Keys are built from the facility code, SeparateurCleSejour and the identifier, and map
        /// to an RSS. The dictionary is filled through TRASrv by ref, so several calls add to the
        /// same dictionary.
        /// </summary>
        protected static Dictionary<string, RSS> _listIdentifiantPMSI = null;
        protected static List<string> _listFinessGeres = null;

        /// <summary>
        /// Loaded together with the identifier dictionary and cleared with it; they select which
        /// facility codes are loaded in folder import.
        /// </summary>
        private static List<SejourDoublon> _lstDoublonTous = null;
        private static List<SejourDoublon> _lstDoublBloquant = null;

        public static Dictionary<string, RSS> ListIdentifiantPMSI
        {
            get
            {
                // If any one of the three recorded values differs from the current facility
                // settings, all four caches are cleared so the block below rebuilds them.
                if (_finessEnCoursIdentifiantSejour != EtabEnCours.FINESS ||
                    _typeIdentEnCoursIdentifiantSejour != EtabEnCours.IdentSej ||
                    _typeImportEnCoursIdentifiantSejour != EtabEnCours.TypeImportFichiers)
                {
                    _listIdentifiantPMSI = null;
                    _listFinessGeres = null;
                    _lstDoublonTous = null;
                    _lstDoublBloquant = null;
                }

                // An empty dictionary also triggers a reload, so a facility with no identifiers
                // queries the database again on every access.
                if (_listIdentifiantPMSI == null || _listIdentifiantPMSI.Count <= 0)
                {
                    TRASrv servTRA = new TRASrv();
                    _listIdentifiantPMSI = new Dictionary<string, RSS>();
                    ControleDoublonSrv doblSrv = new ControleDoublonSrv();
                    _lstDoublonTous = doblSrv.RecupererTousLesDoublonsRSS();
                    _lstDoublBloquant = doblSrv.RecupererTousLesDoublonsBloquant();


                    // In multi-facility dialysis mode, the identifiers of every geographic
                    // dialysis facility are merged into the one dictionary.
                    if (EtabEnCours.EstMultiFinessDialyse)
                    {
                        foreach (EtablissementGeo edia in EtabEnCours.ListEtabGeoDialyse)
                        {
                            servTRA.RecupererIdentifiant_Par_TypeIdSejour(ref _listIdentifiantPMSI, edia.FinessGeo,
                                EtabEnCours.IdentSej);
                        }
                    }
                    else
                    {
                        if (EtabEnCours.TypeImportFichiers == TypeImport.Dossier)
                        {
                            // This branch needs a folder import, at least one duplicate and no
                            // blocking duplicate, with NumSejourPMSI identifiers. It then loads
                            // the identifiers of every code in ListFinessGeoRSS except the current
                            // FINESS.
                            if (_lstDoublonTous != null && _lstDoublonTous.Count > 0 && _lstDoublBloquant.Count <= 0 && EtabEnCours.IdentSej == TypeIdentSejour.NumSejourPMSI)
                            {
                                foreach (string finessGeoAGerer in ListFinessGeoRSS)
                                {
                                    if (finessGeoAGerer != EtabEnCours.FINESS)
                                        servTRA.RecupererIdentifiant_Par_TypeIdSejour(ref _listIdentifiantPMSI,
                                                finessGeoAGerer, EtabEnCours.IdentSej);
                                }
                                // ListFinessGeoRSS drops the dictionary while the key above is not
                                // yet recorded; with no other code in the list, none is reloaded.
                                if (_listIdentifiantPMSI == null)
                                    _listIdentifiantPMSI = new Dictionary<string, RSS>();
                            }
                            else
                            {
                                // When the duplicate condition does not hold, only the current
                                // FINESS is loaded.
                                servTRA.RecupererIdentifiant_Par_TypeIdSejour(ref _listIdentifiantPMSI,
                                    EtabEnCours.FINESS, EtabEnCours.IdentSej);
                            }
                        }
                        else
                        {
                            servTRA.RecupererIdentifiant_Par_TypeIdSejour(ref _listIdentifiantPMSI,
                                    EtabEnCours.FINESS, EtabEnCours.IdentSej);
                        }
                    }

                    // The key is recorded only after the load, so later accesses reuse the
                    // dictionary until the facility, identifier type or import type changes.
                    _finessEnCoursIdentifiantSejour = EtabEnCours.FINESS;
                    _typeIdentEnCoursIdentifiantSejour = EtabEnCours.IdentSej;
                    _typeImportEnCoursIdentifiantSejour = EtabEnCours.TypeImportFichiers;
                }

                return _listIdentifiantPMSI;
            }
            // Replaces the dictionary without updating the recorded key fields.
            set { _listIdentifiantPMSI = value; }
        }

        protected static List<string> ListFinessGeoRSS
        {
            get
            {
                // Only the facility and identifier type are compared here, not the import type,
                // and the duplicate lists are left as they are.
                if (_finessEnCoursIdentifiantSejour != EtabEnCours.FINESS ||
                    _typeIdentEnCoursIdentifiantSejour != EtabEnCours.IdentSej)
                {
                    _listIdentifiantPMSI = null;
                    _listFinessGeres = null;
                }

                if (_listFinessGeres == null)
                {
                    _listFinessGeres = new List<string>();

                    // The current facility comes first. Unit codes are then added once each, for
                    // example current A with units A, B, B gives [A, B].
                    _listFinessGeres.Add(EtabEnCours.FINESS);

                    RSSSrv rssSrv = new RSSSrv();

                    List<RSS_UM> listUM = rssSrv.RecupererFinessGeo_UM_String();

                    foreach (RSS_UM um in listUM)
                    {
                        if (!_listFinessGeres.Contains(um.FinessGeo))
                        {
                            _listFinessGeres.Add(um.FinessGeo);
                        }
                    }
                }

                return _listFinessGeres;
            }
        }

        public int Idfichier
        {
            get { return _idfichier; }
            set { _idfichier = value; }
        }

        public string Nomfichier
        {
            get { return _nomfichier; }
            set { _nomfichier = value; }
        }

        /// <summary>
        /// Returns the identifier in the form found in ListIdentifiantPMSI: first the upper-cased
        /// value, then the same value left-padded with zeros to lg. If neither form is found, it
        /// adds a blocking error and returns an empty string. With lg 9, "123" is looked up as
        /// "000000123".
        /// </summary>
        protected string ControlerIdentifiantPMSI(string finess, string ident, string ligne, int numeroligne,
            ref dsControle dsControl, ref bool bBloquant)
        {
            string libErreur = Controle.LIB_CG007;
            // The padding width is 20 by default and 9 when the facility is a dialysis facility
            // without stays.
            int lg = 20;

            if (EtabEnCours.AvecEtabDialyseSansSejour)
            {
                libErreur = Controle.LIB_CG007_DIALYSE;
            }

            if (EtabEnCours.ObtenirEtabGeoDialyse(finess).EstDialyseSansSejour)
            {
                lg = 9;
            }

            // Keys are the facility code, '#' and the upper-cased identifier. The first lookup
            // does not trim, although the returned value is trimmed.
            if (!ListIdentifiantPMSI.ContainsKey(finess + Constantes.ConstantesString.SeparateurCleSejour + ident.ToUpper()))
            {
                if (!ListIdentifiantPMSI.ContainsKey(finess + Constantes.ConstantesString.SeparateurCleSejour + ident.ToUpper().PadLeft(lg, '0')))
                {
                    // The error carries the raw line and its number. bBloquant is only ever set to
                    // true here, so the caller's flag builds up over several calls.
                    AjouterErreurDsControl(ref dsControl, Controle.GRP_ERR_CG000, libErreur, ligne, true, numeroligne);
                    bBloquant = true;
                }
                else
                {
                    return ident.ToUpper().PadLeft(lg, '0');
                }
            }
            else
            {
                return ident.Trim().ToUpper();
            }
            return "";
        }

        /// <summary>
        /// Returns true when the code belongs to a geographic dialysis facility (multi-dialysis
        /// mode) or appears in ListFinessGeoRSS. It applies the same invalidation as
        /// ListFinessGeoRSS, then records the facility and identifier type itself.
        /// </summary>
        protected bool ControlerFinessAutorise(string finessAVerif)
        {
            if (_finessEnCoursIdentifiantSejour != EtabEnCours.FINESS ||
                _typeIdentEnCoursIdentifiantSejour != EtabEnCours.IdentSej)
            {
                _listIdentifiantPMSI = null;
                _listFinessGeres = null;
            }

            // Because the key is recorded here, ListFinessGeoRSS below does not clear again; it
            // rebuilds the list only if the list was set to null above.
            _finessEnCoursIdentifiantSejour = EtabEnCours.FINESS;
            _typeIdentEnCoursIdentifiantSejour = EtabEnCours.IdentSej;

            if (EtabEnCours.EstMultiFinessDialyse)
            {
                foreach (EtablissementGeo edia in EtabEnCours.ListEtabGeoDialyse)
                {
                    if (edia.FinessGeo == finessAVerif) return true;
                }
            }
            else
            {
                if (ListFinessGeoRSS.Contains(finessAVerif)) return true;
            }

            return false;
        }
        
        public dsControle DsControl
        {
            get { return _dsControl; }
        }

        public int NbLigne
        {
            // Exposes the inherited Nbligne counter.
            get { return Nbligne; }
        }

        /// <summary>
        /// Marks the FichierEntree step as validated when every import is reported correct, and
        /// otherwise stores the step as not validated. In both cases the tree menu display is
        /// refreshed afterwards.
        /// </summary>
        protected void ValiderEtapFichier()
        {
            EtapeSrv servEtap = new EtapeSrv();
            FichierImportSrv servFIC = new FichierImportSrv();
            if (servFIC.VerifImportToutOk())
            {
                servEtap.ValiderEtape(EnumEtape.FichierEntree);
            }
            else
            {
                servEtap.MAJEtape(new Etape(EnumEtape.FichierEntree, false));
            }
            TreeViewMenu menu = TreeViewMenu.GetInstance();
            menu.GererAffichageMenu();
        }

        /// <summary>
        /// The import type is checked first, so an undefined type raises an information exception
        /// before RepertoireVide or VerifierFichierDetailErreurOuvert run.
        /// </summary>
        protected void PreControlesAvantImportFichier(string nomFicOuDossier, string nomFichierDetailCSV)
        {
            if (EtabEnCours.TypeImportFichiers == TypeImport.INDEFINI)
            {
                throw new AramisInfoException(Message.ERREUR_IMPORT_TYPEFICHIER, Message.TITRE_INFORMATION);
            }

            RepertoireVide(nomFicOuDossier);
            VerifierFichierDetailErreurOuvert(nomFichierDetailCSV);
        }

        /// <summary>
        /// Genere un nom unique (date et heure) pour le fichier detail des erreurs d'un controle
        /// </summary>
        public static string GenererIdentifiant()
        {
            // The timestamp goes down to the second, so two calls within the same second return
            // the same name.
            return "DetailErreurs" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv";
        }

        /// <summary>
        /// Clears the identifier dictionary (not the key fields or the other lists), drops the
        /// charge and consumption tables, and deletes the MCO export CSV. The HAD CSV is deleted
        /// only at the CalculGroupage step. Any failure is rethrown as an AramisException.
        /// </summary>
        public static void SupprimerDonneesFichierEntree(EnumEtape etapeEnCours)
        {
            try
            {
                // Setting the dictionary to null forces the next ListIdentifiantPMSI read to
                // reload it through the null check.
                _listIdentifiantPMSI = null;
                SuppressionToutesCharge();
                SupprimerTouteConso();

                // The path is the export folder, the file prefix from FichierSortieMCOSrv and the
                // CSV extension constant.
                string fileCSV_MCO = EtabEnCours.RepExportENC + new FichierSortieMCOSrv().PrefFichierENC + Constantes.ConstantesString.CSV;

                if (File.Exists(fileCSV_MCO))
                {
                    File.Delete(fileCSV_MCO);
                }

                if (etapeEnCours == EnumEtape.CalculGroupage)
                {
                    string fileCSV_HAD = EtabEnCours.RepExportENC + new FichierSortieMCOSrv().PrefFichierENC + Constantes.ConstantesString.CSVHAD;

                    if (File.Exists(fileCSV_HAD))
                    {
                        File.Delete(fileCSV_HAD);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, Message.ERREUR_SUPPRIMER_DONNEES_FICHIERENTREE);
            }
        }

        /// <summary>
        /// Drops each charge table only if it exists. A false result from DropTable throws, and the
        /// exception is wrapped. Tables dropped before the failure stay dropped.
        /// </summary>
        private static void SuppressionToutesCharge()
        {
            try
            {
                if (BaseEtab.VerificationTableExist(RequeteMCO.TABLE_CHARGES_COMPTE_TIERS))
                {
                    if (!BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteMCO.TABLE_CHARGES_COMPTE_TIERS)))
                    {
                        throw new Exception(string.Format(Message.ERREUR_DROP_TABLE,RequeteMCO.TABLE_CHARGES_COMPTE_TIERS));
                    }
                }

                if (BaseEtab.VerificationTableExist(RequeteMCO.TABLE_CHARGES_HONORAIRES))
                {
                    if (!BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteMCO.TABLE_CHARGES_HONORAIRES)))
                    {
                        throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, RequeteMCO.TABLE_CHARGES_HONORAIRES));
                    }
                }

                if (BaseEtab.VerificationTableExist(RequeteMCO.TABLE_CHARGES_MED_COMPTA_EXPLOIT))
                {
                    if (!BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteMCO.TABLE_CHARGES_MED_COMPTA_EXPLOIT)))
                    {
                        throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, RequeteMCO.TABLE_CHARGES_MED_COMPTA_EXPLOIT));
                    }
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, Message.ERREUR_SUPPRIMER_DONNEES_CONSOSTAY);
            }
        }

        /// <summary>
        /// Same pattern as SuppressionToutesCharge, for the three consumption tables.
        /// </summary>
        private static void SupprimerTouteConso()
        {
            try
            {
                if (BaseEtab.VerificationTableExist(RequeteMCO.TABLE_CONSO_SAMT_HORS_LABO))
                {
                    if (!BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteMCO.TABLE_CONSO_SAMT_HORS_LABO)))
                    {
                        throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, RequeteMCO.TABLE_CONSO_SAMT_HORS_LABO));
                    }
                }

                if (BaseEtab.VerificationTableExist(RequeteMCO.TABLE_CONSO_SAMT_LABO))
                {
                    if (!BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteMCO.TABLE_CONSO_SAMT_LABO)))
                    {
                        throw new Exception(string.Format(Message.ERREUR_DROP_TABLE,RequeteMCO.TABLE_CONSO_SAMT_LABO));
                    }
                }

                if (BaseEtab.VerificationTableExist(RequeteMCO.TABLE_CONSO_SAMX_HORS_REA))
                {
                    if (!BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteMCO.TABLE_CONSO_SAMX_HORS_REA)))
                    {
                        throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, RequeteMCO.TABLE_CONSO_SAMX_HORS_REA));
                    }
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, Message.ERREUR_SUPPRIMER_DONNEES_CONSOSTAY);
            }
        }

        public FichierEntreeMCOSrv()
        {
            _nomRepFichiers = EtabEnCours.CheminEtablissement + ConfigurationManager.AppSettings["FICIN"];
            _dsControl = new dsControle();
        }
    }
}
