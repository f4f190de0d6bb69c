/*
 * Checks a semicolon-separated consumption file, or every file in a folder, line by line. Each
 * rejected line is recorded in a control dataset, and on a clean run the rows and a per-SA summary
 * report are saved to the establishment database. ControlerConsoCOMMUM resets the shared run state
 * and then calls ControlerFichierConsoCOMMUN once per file. That method fills the consumption
 * list, the per-SA unit totals, the smoothing dictionary and the list of SAs seen, which the
 * caller reads afterwards. The SA lists come from virtual methods whose base versions throw, and
 * the export and smoothing methods read the stored tables back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;

using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.Aramis.DOMAINE;


namespace Quatevia.ENCC.Aramis.Service
{
    /// <summary>
    /// Callers fill the public fields below before calling ControlerConsoCOMMUM, and a derived
    /// class overrides the two SA list methods.
    /// </summary>
    public class F0X_ConsoCOMMUNSrv : FichierEntreeMCOSrv
    {
        #region -------Attributs-----------

        /// <summary>
        /// Name of the destination table; it is dropped and recreated on each save and is also
        /// appended to the CG001 message for a skipped file.
        /// </summary>
        public string NomTABLE;
        /// <summary>
        /// Identifier of the file being imported; it is copied into Idfichier at the start of a run
        /// and replaces the &lt;IdFichier&gt; placeholder in error codes.
        /// </summary>
        public int IdFichier_renseigne;
        /// <summary>
        /// File name for the error detail; it is appended to the files directory for the pre-checks
        /// and passed to EnregistrerDsControl.
        /// </summary>
        public string nomFicDetailErreurs;
        public string RegexSA_OK;
        public string RegexSA_Exclu;
        public List<SA> lstSA;
        public List<SA> lstSA_Arcanh;
        /// <summary>
        /// Label that replaces &lt;NomTypeSA&gt; in the SA-related messages C04, C05 and C06.
        /// </summary>
        public string NomTypeSALibelle;
        /// <summary>
        /// Report number and description; the description also picks the first report column name.
        /// </summary>
        public string NumRAPPORT;
        public string LibRAPPORT;
        /// <summary>
        /// Fully valid lines of the current run; they are saved in one transaction, and only when
        /// no file had an error.
        /// </summary>
        private List<ConsoCOMMUN> _lstConsoCommun;
        /// <summary>
        /// Entries from _lstLissage whose Compteur is 1; these are the only smoothing rows saved.
        /// </summary>
        private List<LissageConso> _lstLis;
        /// <summary>
        /// Smoothing candidates keyed by FINESS-NumAdmin-SA; Compteur counts how many valid lines
        /// hit the same key.
        /// </summary>
        private Dictionary<string, LissageConso> _lstLissage;
        /// <summary>
        /// Sum of units per SA number, seeded at 0 for every SA to control.
        /// </summary>
        private Dictionary<string, decimal> _totalUO;
        /// <summary>
        /// Duplicate stays, loaded once per run; each valid line is compared against every entry.
        /// </summary>
        private List<SejourDoublon> _listeSejourDoublon28;
        /// <summary>
        /// SA numbers read from the files, with repeats; after parsing, this list is used to flag
        /// controlled SAs that never appeared.
        /// </summary>
        private List<string> _lstSA_fichier;
        #endregion

        /// <summary>
        /// Only gives non-null defaults; _lstLis and _lstSA_fichier stay null until
        /// ControlerConsoCOMMUM builds them.
        /// </summary>
        public F0X_ConsoCOMMUNSrv()
        {
            NomTABLE = string.Empty;
            nomFicDetailErreurs = string.Empty;
            RegexSA_OK = string.Empty;
            RegexSA_Exclu = string.Empty;
            lstSA = new List<SA>();
            lstSA_Arcanh = new List<SA>();
            NomTypeSALibelle = string.Empty;
            NumRAPPORT = string.Empty;
            LibRAPPORT = string.Empty;

            _lstConsoCommun = new List<ConsoCOMMUN>();
            _lstLissage = new Dictionary<string, LissageConso>();
            _totalUO = new Dictionary<string, decimal>();
            _listeSejourDoublon28 = new List<SejourDoublon>();
        }

        /// <summary>
        /// Controle le fichier conso commun
        /// </summary>
        /// <param name="nomfichierOURep">nom du fichier à controler</param>
        /// <returns>dataset d'erreur</returns>
        public dsControle ControlerConsoCOMMUM(string nomfichierOURep)
        {
            // Idfichier must be set before the control dataset and the smoothing rows are built,
            // because both take it.
            Idfichier = IdFichier_renseigne;
            bool avecErreur = false;
            _dsControl = new dsControle();
            _dsControl.FichierEnControl = new FichierImport(Idfichier, nomfichierOURep);
            // The pre-checks run before the try, so an exception here bypasses the finally block
            // and no control result is saved.
            PreControlesAvantImportFichier(nomfichierOURep, _nomRepFichiers + nomFicDetailErreurs);
            try
            {
                // Rebuilding these collections keeps the results of an earlier call on the same
                // instance out of this run.
                _lstConsoCommun = new List<ConsoCOMMUN>();
                _listeSejourDoublon28 = new ControleDoublonSrv().RecupererTousLesDoublons28();
                _lstLissage = new Dictionary<string, LissageConso>();
                _lstLis = new List<LissageConso>();
                _lstConsoCommun = new List<ConsoCOMMUN>();
                _lstSA_fichier = new List<string>();
                // The base versions of both list methods throw, so unless a subclass overrides
                // them the run stops here with an AramisException.
                lstSA_Arcanh = RenvoieListeSAArcanh();
                lstSA = RenvoieListeSAControler();
                _totalUO = new Dictionary<string, decimal>();
                // Seeding a zero total for each controlled SA means lines with any other SA can
                // never add to a total.
                foreach (SA sa in lstSA)
                {
                    if (!_totalUO.ContainsKey(sa.Numero))
                        _totalUO.Add(sa.Numero, 0);
                }

                // Nbligne counts lines across all files of the run, and this count is what the
                // finally block passes to EnregistrerDsControl.
                Nbligne = 0;

                if (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier)
                {
                    // ImportMultiFichiers is true only when the folder holds more than one file;
                    // it lets a file whose first line has no delimiter be skipped instead of
                    // flagged. Every file is checked even after one fails, so all errors are
                    // collected.
                    ImportMultiFichiers = new DirectoryInfo(nomfichierOURep).GetFiles().Length > 1;
                    foreach (FileInfo finfo in new DirectoryInfo(nomfichierOURep).GetFiles())
                    {
                        if (ControlerFichierConsoCOMMUN(finfo.FullName) == false)
                        {
                            avecErreur = true;
                        }
                    }
                }
                else
                {
                    ImportMultiFichiers = false;
                    avecErreur = !ControlerFichierConsoCOMMUN(nomfichierOURep);
                }

                // Reset after parsing, since the missing-SA checks below concern the whole run
                // rather than one file.
                NomFichierImportEnCours = null;


                // Missing-SA errors are not tied to a line, so they get the negative indices -1,
                // -2 and so on in turn. An SA counts as present if any line that passed the
                // delimiter and field-count checks had a non-empty SA field with that number, even
                // a line rejected for another field.
                int idx = -1;
                foreach (SA sa in lstSA)
                {
                    if (!_lstSA_fichier.Contains(sa.Numero))
                    {
                        AjouterErreurDsControl(ref _dsControl, CodeErreur(CodeControle.FCONSO_C05), (Controle.LIB_FCONSO_C05 ?? string.Empty).Replace("<NomTypeSA>", NomTypeSALibelle), sa.Numero, false, idx);
                        idx--;
                    }
                }

                // Saving depends only on the file checks; the missing-SA errors above leave
                // avecErreur unchanged and do not block it.
                if (!avecErreur)
                {

                    // Only keys hit exactly once are kept. If two valid lines share FINESS, admin
                    // number and SA, Compteur reaches 2 and no smoothing row is written for that
                    // key.
                    foreach (KeyValuePair<string, LissageConso> kp in _lstLissage)
                    {
                        if (kp.Value.Compteur == 1)
                        { _lstLis.Add(kp.Value); }
                    }

                    // Smoothing rows are written first, then Enregistrer drops, recreates and
                    // fills the consumption table.
                    EnregistrerLissage(_lstLis, IdFichier_renseigne);
                    Enregistrer(_lstConsoCommun);
                    Rapport rapport = new Rapport();
                    rapport.NumRapport = NumRAPPORT;
                    rapport.Description = LibRAPPORT;
                    // The first column is named RAPPORT1 or RAPPORT2 when LibRAPPORT contains that
                    // text (checked in that order), and RAPPORT4 otherwise.
                    DataTable donnees1 = new DataTable();
                    if (LibRAPPORT.Contains("RAPPORT1"))
                    {
                        donnees1.Columns.Add("RAPPORT1");
                    }
                    else if (LibRAPPORT.Contains("RAPPORT2"))
                    {
                        donnees1.Columns.Add("RAPPORT2");
                    }
                    else
                    {
                        donnees1.Columns.Add("RAPPORT4");
                    }
                    donnees1.Columns.Add("Nb LIS");
                    // Only SAs with a positive total get a row; for example, totals {A: 0, B:
                    // 12.5} give the single row B, 12.5.
                    foreach (string key in _totalUO.Keys)
                    {
                        if (_totalUO[key] > 0)
                        {
                            donnees1.Rows.Add(new object[] { key, _totalUO[key] });
                        }
                    }
                    rapport.DonneesRapport = donnees1;
                    AjouterRapportDsControl(ref _dsControl, rapport);
                }
            }
            catch (ControlerSrv.AnnulationImportException)
            {
                // A cancellation marks the run as failed without rethrowing, so the caller still
                // receives the dataset.
                avecErreur = true;
            }
            catch (AramisException ex)
            {
                avecErreur = true;
                throw ex;
            }
            catch (Exception ex)
            {
                avecErreur = true;
                // Any other exception is wrapped, so callers see only AramisException.
                throw new AramisException(ex, "Erreur dans la procédure ControlerConso (Service)");
            }
            finally
            {
                // Runs whatever happened in the try, saving the control dataset with the error
                // flag and then validating the step.
                EnregistrerDsControl(_dsControl, avecErreur, Nbligne, nomFicDetailErreurs);
                ValiderEtapFichier();
            }
            return _dsControl;
        }

        /// <summary>
        /// Controle le fichier conso commun : 1 fois suivant le type d'import (fichier stat ou Multi fichier)
        /// </summary>
        /// <param name="fichierCtrl">Nom du fichier à controler</param>
        /// <returns>True/False</returns>
        private bool ControlerFichierConsoCOMMUN(string fichierCtrl)
        {
            // Returns false when any line of this file failed. Errors go into _dsControl, and
            // valid lines feed _lstConsoCommun, _totalUO, _lstLissage and _lstSA_fichier.
            StreamReader sr = null;
            bool boolErreur = false;
            bool ligneErreur = false;
            // A line has four fields, FINESS;stay;units;SA. In single-file import it may instead
            // have three fields, stay;units;SA, with the FINESS taken from the current
            // establishment.
            const int inbParam = 4;
            const int idxFinessGeo = 0;
            int idxIDSej = 1;
            int idxLIS = 2;
            int idxSA = 3;
            string ligne = null;

            int numLigne = 0;
            try
            {
                sr = new StreamReader(fichierCtrl);
                NomFichierImportEnCours = new FileInfo(fichierCtrl);

                while ((ligne = sr.ReadLine()) != null)
                {
                    // Nbligne counts for the whole run, while numLigne restarts for each file and
                    // is the line number reported in errors.
                    Nbligne++;
                    numLigne++;
                    ligneErreur = false;
                    // Blank lines are counted but never checked or stored.
                    if (!string.IsNullOrEmpty(ligne.Trim()))
                    {
                        ConsoCOMMUN conso = new ConsoCOMMUN();

                        if (!controledelimiteur(ligne))
                        {
                            // In a multi-file folder, a first line without the expected delimiter
                            // reports the whole file once, with table and file name at index -1.
                            // Returning true then leaves the file unread without failing the run.
                            if (numLigne == 1 && ImportMultiFichiers)
                            {
                                AjouterErreurDsControl(ref _dsControl, Constante.GP_CG001, AramisBase.SERVICE.Controle.LIB_CG001 + NomTABLE + NomFichierImportEnCours.Name, ligne, true, -1);
                                return true;
                            }
                            // Outside that case, a delimiter error rejects only this line and
                            // reading goes on.
                            AjouterErreurDsControl(ref _dsControl, Constante.GP_CG001, AramisBase.SERVICE.Controle.LIB_CG001, ligne, true, numLigne);
                            boolErreur = true;
                            continue;
                        }

                        string[] param = ligne.Split(new char[] { ';' });

                        // Folder imports require exactly four fields; single-file imports accept
                        // four or three.
                        if ((Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier && param.Length != inbParam)
                            || (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Fichier && param.Length != inbParam && param.Length != inbParam - 1))
                        {
                            AjouterErreurDsControl(ref _dsControl, Constante.GP_CG002, AramisBase.SERVICE.Controle.LIB_CG002, ligne, true, numLigne);
                            ligneErreur = true;
                        }

                        // For a three-field line the positions shift left by one, so '123;4.5;SA1'
                        // reads stay 123, units 4.5 and SA SA1. The positions are reset on every
                        // line, so one file can mix both forms.
                        if (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Fichier && param.Length == inbParam - 1)
                        {
                            idxIDSej = 0;
                            idxLIS = 1;
                            idxSA = 2;
                        }
                        else
                        {
                            idxIDSej = 1;
                            idxLIS = 2;
                            idxSA = 3;
                        }

                        if (!ligneErreur)
                        {
                            Utils.TransformationParametre(ref param, ref ligne);

                            // FINESS authorisation is checked only when the line carries its own
                            // FINESS.
                            if ((param.Length == inbParam) && !ControlerFinessAutorise(param[idxFinessGeo]))
                            {
                                AjouterErreurDsControl(ref _dsControl, CodeErreur(CodeControle.FGEO_C08), AramisBase.SERVICE.Controle.LIB_CG008, ligne, true, numLigne);
                                ligneErreur = true;
                            }

                            // Three-field lines take the establishment's FINESS, which then keys
                            // the PMSI lookup and the duplicate-stay match.
                            string finessGeo = Etat.EtabEnCours.FINESS;
                            if (param.Length == inbParam)
                            {
                                finessGeo = param[idxFinessGeo];
                            }
                            conso.Finess = finessGeo;

                            if (!controlChampNonNull(param[idxIDSej]))
                            {
                                // Establishments flagged as dialysis without stay get a different
                                // message when the stay id is missing.
                                if (Etat.EtabEnCours.AvecEtabDialyseSansSejour)
                                {
                                    AjouterErreurDsControl(ref _dsControl, Constante.GP_CG006, AramisBase.SERVICE.Controle.LIB_CG006_DIALYSE, ligne, true, numLigne);
                                }
                                else
                                {
                                    AjouterErreurDsControl(ref _dsControl, Constante.GP_CG006, AramisBase.SERVICE.Controle.LIB_CG006, ligne, true, numLigne);
                                }
                                ligneErreur = true;
                            }
                            else
                            {
                                // The PMSI identifier check adds its own errors through the ref
                                // arguments. When it returns an id, the sequential number is read
                                // under the key finess#id.
                                string idSejourPmsi = ControlerIdentifiantPMSI(finessGeo, param[idxIDSej].ToUpper(), ligne, numLigne, ref _dsControl, ref ligneErreur);

                                if (!string.IsNullOrEmpty(idSejourPmsi))
                                {
                                    conso.IdSejour = idSejourPmsi;
                                    conso.NumSequentiel = ListIdentifiantPMSI[finessGeo + "#" + idSejourPmsi].NumSequentiel;
                                }

                            }
                            if (!controlChampNonNull(param[idxLIS]))
                            {
                                AjouterErreurDsControl(ref _dsControl, CodeErreur(CodeControle.FCONSO_C01), Controle.LIB_FCONSO_C01, ligne, true, numLigne);
                                ligneErreur = true;
                            }
                            else
                            {
                                // Units must parse as a decimal and be strictly positive: 0 gives
                                // C03 and a negative value gives C02. Only positive values are
                                // stored in NbUO.
                                decimal nbuo = new decimal();
                                if (!controlDecimal(param[idxLIS], ref nbuo))
                                {
                                    AjouterErreurDsControl(ref _dsControl, Constante.GP_CG004, AramisBase.SERVICE.Controle.LIB_CG004, ligne, true, numLigne);
                                    ligneErreur = true;
                                }
                                else
                                {
                                    if (nbuo == 0)
                                    {
                                        AjouterErreurDsControl(ref _dsControl, CodeErreur(CodeControle.FCONSO_C03), Controle.LIB_FCONSO_C03, ligne, true, numLigne);
                                        ligneErreur = true;
                                    }
                                    else if (nbuo < 0)
                                    {
                                        AjouterErreurDsControl(ref _dsControl, CodeErreur(CodeControle.FCONSO_C02), Controle.LIB_FCONSO_C02, ligne, true, numLigne);
                                        ligneErreur = true;
                                    }
                                    else
                                    {
                                        conso.NbUO = nbuo;
                                    }
                                }
                            }
                            if (!controlChampNonNull(param[idxSA]))
                            {
                                AjouterErreurDsControl(ref _dsControl, CodeErreur(CodeControle.FCONSO_C06), (Controle.LIB_FCONSO_C06 ?? string.Empty).Replace("<NomTypeSA>", NomTypeSALibelle), ligne, true, numLigne);
                                ligneErreur = true;
                            }
                            else
                            {
                                // The SA must match the number of a controlled SA after trimming.
                                // It is still added to _lstSA_fichier when unknown or when an
                                // earlier field failed.
                                if (!lstSA.Exists(f => f.Numero == param[idxSA].Trim()))
                                {
                                    AjouterErreurDsControl(ref _dsControl, CodeErreur(CodeControle.FCONSO_C04), (Controle.LIB_FCONSO_C04 ?? string.Empty).Replace("<NomTypeSA>", NomTypeSALibelle), ligne, true, numLigne);
                                    ligneErreur = true;
                                }
                                conso.SA = param[idxSA].Trim();
                                _lstSA_fichier.Add(conso.SA);
                            }
                        }



                        // Only fully valid lines reach the smoothing, the consumption list and the
                        // totals.
                        if (!ligneErreur)
                        {
                            //Pour le lissage consommation commune
                            foreach (SejourDoublon sejDoublon in _listeSejourDoublon28)
                            {
                                // A line matches a duplicate stay by stay number and FINESS.
                                // Because the key uses the admin number, stays with the same admin
                                // number and SA share one entry. The first match stores this
                                // line's units as NbLis1 with AffectationInitiale 1.
                                if (sejDoublon.NumSejour == conso.IdSejour && sejDoublon.FinessPMSI == conso.Finess)
                                {
                                    string key = sejDoublon.FinessPMSI + "-" + sejDoublon.NumAdmin + "-" + param[idxSA];

                                    if (!_lstLissage.ContainsKey(key))
                                    {
                                        LissageConso L = new LissageConso();
                                        L.IdFichier = Idfichier;
                                        L.Finess = sejDoublon.FinessPMSI;
                                        L.NumSejour = sejDoublon.NumSejour;
                                        L.NumAdmin = sejDoublon.NumAdmin;
                                        L.TypeSA = conso.SA;
                                        L.NbLis1 = conso.NbUO;
                                        L.AffectationInitiale = 1;
                                        L.Compteur = 1;
                                        _lstLissage.Add(key, L);
                                    }
                                    else
                                    {
                                        _lstLissage[key].Compteur++;
                                    }
                                }
                            }

                            _lstConsoCommun.Add(conso);

                            // Adds this line's units to its SA total, which feeds the report rows.
                            if (_totalUO.ContainsKey(conso.SA))
                            {
                                _totalUO[conso.SA] += conso.NbUO;
                            }
                        }
                        // One bad line marks the file as failed, but reading continues so every
                        // error is collected.
                        boolErreur |= ligneErreur;
                    }
                }
                return !boolErreur;
            }
            catch (ControlerSrv.AnnulationImportException)
            {
                // A cancellation while reading makes the file fail without throwing.
                return false;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur dans la procédure ControlerFichierConsoCOMMUN (Service)");
            }
            finally
            {
                // The reader is closed on every path, including the early return for a skipped
                // file.
                if (sr != null)
                    sr.Close();
            }
        }
        /// <summary>
        /// fonction permettant de remplacer l'identifiant du fichier dans le code d'erreur
        /// </summary>
        /// <param name="CodeAChanger">chaine a changer</param>
        /// <returns>string controle </returns>
        private string CodeErreur(string CodeAChanger)
        {
            try
            {
                // Replaces the <IdFichier> placeholder with IdFichier_renseigne; for example, with
                // id 7, "C<IdFichier>" becomes "C7". A null code throws and is wrapped.
                return CodeAChanger.Replace("<IdFichier>", IdFichier_renseigne.ToString());
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur dans la procédure CodeError (Service)");
            }
        }
        /// <summary>
        /// Fichier obligatoire
        /// </summary>
        /// <returns>True fichier obligatoire si on a un sa</returns>
        public bool FichierObligatoire()
        {
            // The file is required when its previous import did not succeed and at least one SA is
            // to be controlled. The lookup on the next line runs outside the try, so its
            // exceptions are not wrapped.
            bool fichierObligatoire = false;
            FichierImport fichierPrec = new FichierImportSrv().RecupererFichierImportParId(IdFichier_renseigne);
            try
            {
                if (fichierPrec.ImportOK == false && RenvoieListeSAControler().Count != 0)
                {
                    fichierObligatoire = true;
                }
                return fichierObligatoire;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur dans la procédure FichierObligatoire (Service)");
            }
        }
        /// <summary>
        /// Enregistrer lissage
        /// </summary>
        /// <param name="lstLissage">liste lissage</param>
        public void EnregistrerLissage(List<LissageConso> lstLissage, int Ident)
        {
            try
            {
                // The table is created if missing, the rows already stored for Ident are deleted,
                // and then all the given rows are inserted as one batch. NbLis2 to NbLis4 are
                // written as they stand; objects built in this class set only NbLis1.
                CreationTableLissage();

                List<Format> lstFormats = new List<Format>();
                Etat.BaseEtab.Selection(string.Format(RequeteMCO.DELETE_LISSAGE_CONSO, Ident));
                foreach (LissageConso L in lstLissage)
                {
                    Format format = new Format();
                    format.ChampFormat.Add(new ChampFormat(Format._CODE_ID_FICHIER, 0, 0, DbType.Int32, L.IdFichier, null));
                    format.ChampFormat.Add(new ChampFormat(Format._CODE_FINESS, 0, 0, DbType.String, L.Finess, null));
                    format.ChampFormat.Add(new ChampFormat(Format._CODE_IDENT_SEJOUR, 0, 0, DbType.String, L.NumSejour, null));
                    format.ChampFormat.Add(new ChampFormat(Format._CODE_NUM_ADMIN, 0, 0, DbType.String, L.NumAdmin, null));
                    format.ChampFormat.Add(new ChampFormat(Format._CODE_TYPE_SA, 0, 0, DbType.String, L.TypeSA, null));
                    format.ChampFormat.Add(new ChampFormat(Format._CODE_NB_LIS1, 0, 0, DbType.Decimal, L.NbLis1, null));
                    format.ChampFormat.Add(new ChampFormat(Format._CODE_NB_LIS2, 0, 0, DbType.Decimal, L.NbLis2, null));
                    format.ChampFormat.Add(new ChampFormat(Format._CODE_NB_LIS3, 0, 0, DbType.Decimal, L.NbLis3, null));
                    format.ChampFormat.Add(new ChampFormat(Format._CODE_NB_LIS4, 0, 0, DbType.Decimal, L.NbLis4, null));
                    format.ChampFormat.Add(new ChampFormat(Format._CODE_AFFECTATION_INITIALE, 0, 0, DbType.Int32, L.AffectationInitiale, null));
                    lstFormats.Add(format);
                }
                // A failed batch insert becomes an exception naming the insert query, which the
                // catch below wraps.
                if (!Etat.BaseEtab.Insertion(string.Format(RequeteMCO.INSERTION_LISSAGE_CONSO, NomTABLE), lstFormats))
                {
                    throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, string.Format(RequeteMCO.INSERTION_LISSAGE_CONSO, NomTABLE)));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur dans la procédure EnregisterLissage (Service)");
            }
        }
        /// <summary>
        /// Création de la table de lissage si elle n'existe pas
        /// </summary>
        private void CreationTableLissage()
        {
            try
            {
                // The table is created only when missing, so stored smoothing rows survive between
                // runs until EnregistrerLissage deletes them by file id.
                if (!Etat.BaseEtab.VerificationTableExist(RequeteMCO.TABLE_LISSAGE_CONSO))
                {
                    Etat.BaseEtab.CreationNouvelleTable(RequeteMCO.CREATION_TABLE_LISSAGE_CONSO);
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur dans la procédure EnregisterLissage (Service)");
            }
        }
        /// <summary>
        /// Vérification de l'existence de lissage dans une fichier
        /// </summary>
        /// <param name="IdFichier"></param>
        /// <returns>bool</returns>
        public static bool LissageConsoExiste(int IdFichier)
        {
            try
            {
                // Returns false without querying when the table does not exist yet; otherwise
                // returns true if any row belongs to the file.
                bool Result = false;
                if (Etat.BaseEtab.VerificationTableExist(RequeteMCO.TABLE_LISSAGE_CONSO))
                {
                    return Etat.BaseEtab.SelectionCount(RequeteMCO.SELECT_LISSAGE_CONSO_COUNT_FICHIER.Replace("<IdFichier>", IdFichier.ToString())) > 0;
                }
                return Result;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur dans la procédure LissageConsoExiste (Service)");
            }
        }

        #region -------Export-----------
        /// <summary>
        /// Export
        /// </summary>
        /// <returns>liste de consocommun</returns>
        public List<ConsoCOMMUN> ExportDonnees()
        {
            try
            {
                // Returns an empty list when the consumption table has not been created yet.
                if (Etat.BaseEtab.VerificationTableExist(NomTABLE))
                {
                    return TransformeEnListObj(Etat.BaseEtab.Selection(string.Format(RequeteMCO.SELECT_EXPORT_CONSOSOMMUN, NomTABLE)));
                }
                return new List<ConsoCOMMUN>();
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur dans la procédure ExportDonnees (Service)");
            }
        }

        /// <summary>
        /// Reads every stored duplicate row of a file for smoothing and indexes the rows by
        /// FINESS||stay||SA.
        /// </summary>
        public Dictionary<string, ConsoCOMMUN> ExportTousDoublonsPourLissage(int idFichier)
        {
            try
            {
                string reqSql = string.Format(RequeteMCO.SELECT_EXPORT_Tous_DOUBLON_LISSAGE_CONSO, idFichier);

                return TransformeEnDicoConsoLissage(Etat.BaseEtab.Selection(reqSql));
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur dans la procédure ExportTousDoublonsPourLissage (Service)");
            }
        }

        /// <summary>
        /// Transforme en Dictionnaire de ConsoCommun
        /// </summary>
        /// <param name="list">liste d'objets</param>
        /// <returns>dictionnaire de ConsoCommun</returns>
        private Dictionary<string, ConsoCOMMUN> TransformeEnDicoConsoLissage(List<List<object>> list)
        {
            Dictionary<string, ConsoCOMMUN> Result = new Dictionary<string, ConsoCOMMUN>();
            try
            {
                // Reads columns 0 to 5 and 8, and a DBNull in column 5 gives a null NbLis2.
                // Dictionary.Add throws on a repeated FINESS||stay||SA key, which ends the
                // conversion with an AramisException.
                foreach (List<object> row in list)
                {
                    ConsoCOMMUN C = new ConsoCOMMUN
                            {
                                Finess = Convert.ToString(row[0]),
                                IdSejour = Convert.ToString(row[1]),
                                NumAdmin = Convert.ToString(row[2]),
                                NumSequentiel = Convert.ToString(row[3]),
                                NbUO = Convert.ToDecimal(row[4]),
                                NbLis2 = row[5].Equals(DBNull.Value) ? (decimal?)null : Convert.ToDecimal(row[5]),
                                SA = Convert.ToString(row[8])
                            };
                    string key = C.Finess + "||" + C.IdSejour + "||" + C.SA;
                    Result.Add(key, C);
                }
                return Result;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, Quatevia.ENCC.Aramis.Service.Message.ERREUR_TRANSFORMATION_SQLITE);
            }
        }

        /// <summary>
        /// Transforme en liste d'objet
        /// </summary>
        /// <param name="list">liste d'objet</param>
        /// <returns>list d'objets ConsoCOMMUN</returns>
        private List<ConsoCOMMUN> TransformeEnListObj(List<List<object>> list)
        {
            List<ConsoCOMMUN> listObj = new List<ConsoCOMMUN>();

            try
            {
                // Column order: 0 FINESS, 1 stay, 2 sequential number, 3 units, 4 NbLis2 (null on
                // DBNull), 5 SA. A conversion failure on any row discards the whole list.
                foreach (List<object> row in list)
                {
                    ConsoCOMMUN L = new ConsoCOMMUN()
                            {
                                Finess = Convert.ToString(row[0]),
                                IdSejour = Convert.ToString(row[1]),
                                NumSequentiel = Convert.ToString(row[2]),
                                NbUO = Convert.ToDecimal(row[3]),
                                NbLis2 = row[4].Equals(DBNull.Value) ? (decimal?)null : Convert.ToDecimal(row[4]),
                                SA = Convert.ToString(row[5])
                            };
                    listObj.Add(L);
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, Quatevia.ENCC.Aramis.Service.Message.ERREUR_TRANSFORMATION_SQLITE);
            }
            return listObj;
        }


        #endregion

        #region --------Enregistrement de ConsoCOMMUN-------------
        /// <summary>
        /// Renvoie de la liste des SA à contrôler
        /// </summary>
        /// <returns>Liste des SA à contrôler</returns>
        public virtual List<SA> RenvoieListeSAControler()
        {
            try
            {
                // The base version always throws, so ControlerConsoCOMMUM and FichierObligatoire
                // work only through a subclass that overrides it.
                throw new NotSupportedException();
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur dans la procédure RenvoieListeSA (Service)");
            }
        }

        /// <summary>
        /// Retourne la liste des SA Arcanh
        /// </summary>
        /// <returns>Liste des SA Arcanh</returns>
        public virtual List<SA> RenvoieListeSAArcanh()
        {
            try
            {
                // Same rule as RenvoieListeSAControler: the base version always throws and must be
                // overridden.
                throw new NotSupportedException();
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur dans la procédure RenvoieListeSA (Service)");
            }
        }
        /// <summary>
        /// enregistrement des consocommun
        /// </summary>
        /// <param name="lstConso">liste des consocommun</param>
        public void Enregistrer(List<ConsoCOMMUN> lstConso)
        {
            try
            {
                // The table is dropped and recreated inside the transaction, so each save replaces
                // all rows. On any failure the transaction is rolled back and the error is
                // wrapped.
                Etat.BaseEtab.DemarrerTransaction();
                CreationTable();
                string ReqSql = "";
                foreach (ConsoCOMMUN conso in lstConso)
                {
                    // Text values are quoted, with apostrophes doubled by EchapperSql; units are
                    // inserted through decimal.ToString, and the SA is inserted as it stands.
                    ReqSql = RequeteMCO.INSERTION_CONSOCOMMUN.Replace("<NomTABLE>", NomTABLE).Replace("<FinessPMSI>", "'" + EchapperSql(conso.Finess) + "'").Replace("<NumSejour>", "'" + EchapperSql(conso.IdSejour) + "'").Replace("<NumSequentiel>", "'" + EchapperSql(conso.NumSequentiel) + "'").Replace("<NbUO>", conso.NbUO.ToString()).Replace("<NbLIS2>", "'" + conso.NbLis2.ToString() + "'").Replace("<SA>", conso.SA);
                    if (!Etat.BaseEtab.Insertion(ReqSql))
                    {
                        throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, string.Format(RequeteMCO.INSERTION_CONSOCOMMUN, NomTABLE)));
                    }
                }
                Etat.BaseEtab.ValiderTransaction();
                // The indexes are built only after the commit.
                CreationIndexTableCommun();
            }
            catch(Exception ex)
            {
                Etat.BaseEtab.AnnulerTransaction();
                throw new AramisException(ex, "Erreur dans la procédure Enregistrer (Service)");
            }
        }
        /// <summary>
        /// Double les apostrophes d'une valeur texte insérée dans une requête
        /// </summary>
        /// <param name="valeur">valeur à échapper</param>
        /// <returns>valeur échappée</returns>
        private static string EchapperSql(string valeur)
        {
            // Doubles each apostrophe, so O'B becomes O''B; null stays null.
            return valeur == null ? null : valeur.Replace("'", "''");
        }
        /// <summary>
        /// Création de la table avec son nom alias
        /// </summary>
        private void CreationTable()
        {
            try
            {
                // Any table of that name is dropped first; if the new table cannot be created, an
                // exception is raised.
                if (Etat.BaseEtab.VerificationTableExist(NomTABLE))
                {
                    Etat.BaseEtab.DropTable(string.Format(AramisBase.SERVICE.Requete.DROP_TABLE, NomTABLE));
                }
                if (!Etat.BaseEtab.CreationNouvelleTable(string.Format(RequeteMCO.CREATION_TABLE_CONSO_COMMUN, NomTABLE)))
                {
                    throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, NomTABLE));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur dans la procédure CreationTable (Service)");
            }
        }
        /// <summary>
        /// Création des index sur la table des conso commun
        /// </summary>
        private void CreationIndexTableCommun()
        {
            try
            {
                // Runs after Enregistrer commits; the connection is closed before the index query
                // is executed.
                Etat.BaseEtab._connexion.Close();
                Etat.BaseEtab.ExecuterRequete(string.Format(RequeteMCO.CREATION_INDEX_CONSO_COMMUN, NomTABLE));
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur dans la procédure CreationIndexTableCommun (Service)");
            }
        }

        #endregion

    }
}
