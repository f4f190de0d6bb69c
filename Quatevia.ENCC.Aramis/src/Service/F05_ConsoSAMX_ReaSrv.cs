/*
 * Checks one SAM-X REA consumption file, or each file of a folder, line by line. It records every
 * blocking and non-blocking quality error in a dsControle. When nothing blocks, it saves the valid
 * rows and the smoothing (lissage) data to the establishment database. ControlerConsoSAMXRea is
 * the entry point: it resets the shared lists, loads the reanimation SA and the duplicate stays,
 * runs ControlerFichierConsoSAMXRea on each file, then adds the SA-level check, the saves and a
 * per-SA OMEGA report. The per-file check fills the instance fields that the entry point reads
 * afterwards (valid rows, lissage entries, SA seen, OMEGA totals), so it depends on that setup
 * running first. The export methods read the saved table back into objects, and the two
 * FichierObligatoire methods tell whether the file is required while its import is unfinished.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data.Common;
using System.Data;

using Quatevia.ENCC.Aramis.DOMAINE;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;

namespace Quatevia.ENCC.Aramis.Service 
{
    /// <summary>
    /// Classe des services permettant de contrôler le fichier contenant les séjours pour la console SAMX REA 
    /// </summary>
    public class F05_ConsoSAMX_ReaSrv : FichierEntreeMCOSrv
    {
        #region Properties

        /// <summary>
        /// Divers properties crées pour l'import de Conso - SAM-X REA 
        /// </summary>
        public int IdFichier_renseigne;
        /// <summary>
        /// Name of the error-detail CSV. It is set at the start of each control and used both for
        /// the pre-control path and for the final save of the control results.
        /// </summary>
        public string nomFicDetailErreurs = string.Empty;

        /// <summary>
        /// Valid lines of the run, in reading order. Only lines with no error are added, and
        /// Enregistrer writes the whole list when no file blocked.
        /// </summary>
        private List<ConsoSAMX_Rea> _lstConsoSAMTX_Rea = new List<ConsoSAMX_Rea>();
        /// <summary>
        /// Lissage entries kept for saving: those of _lstLissage whose counter stayed at 1.
        /// </summary>
        private List<LissageConso> _lstLis = new List<LissageConso>();
        /// <summary>
        /// Lissage entries keyed "finess#administrative number#SA". A key met again only raises its
        /// counter, which later keeps that entry out of the save.
        /// </summary>
        private Dictionary<string, LissageConso> _lstLissage = new Dictionary<string, LissageConso>();

        /// <summary>
        /// SA of type SAC whose number starts with Controle.SAMCONSOREA. Lines must name one of
        /// these, and each one absent from the file gives a non-blocking error. Only
        /// ControlerConsoSAMXRea fills it; before that it is empty.
        /// </summary>
        public List<SA> _lstSAC_Rea = new List<SA>();

        /// <summary>
        /// Service SA
        /// </summary>
        private SaSrv _srvSA = new SaSrv();
        /// <summary>
        /// Liste de tous les SA
        /// </summary>
        private List<SA> _lstSAC = new List<SA>(); 
        /// <summary>
        /// Liste des SA du fichier pour 5_C07
        /// </summary>
        private List<string> _lstSAMTX_fichier;
        /// <summary>
        /// Total OMEGA
        /// </summary>
        private Dictionary<string, decimal> _totalOMEGA = new Dictionary<string, decimal>();

        /// <summary>
        /// Duplicate stays, loaded at the start of each control. A valid line whose finess and stay
        /// number match one of them feeds the lissage data.
        /// </summary>
        private List<SejourDoublon> _listeSejourDoublon28 = new List<SejourDoublon>();
        #endregion

        #region FonctionsControles
        /// <summary>
        /// Fonction d'import du fichier Conso SAMX-REA et de CTRL des controles qualité bloquants et non bloquants
        /// </summary>
        /// <param name="nomfichierOURep"></param>
        /// <param name="nomfichierOURep"></param>
        /// <returns></returns>
        public dsControle ControlerConsoSAMXRea(string nomfichierOURep)
        {
            #region Initialisation
            // File type id 5 is passed to each file check, stored in the lissage rows and used to
            // delete this file's earlier lissage rows.
            Idfichier = 5;
            var anyBloquant = false;
            _dsControl = new dsControle();
            _dsControl.FichierEnControl = new FichierImport(Idfichier, nomfichierOURep);
            nomFicDetailErreurs = Controle.CSV_DETAIL_ERREUR_F5_SAMXREA;
            #endregion

            // Receives the full path of the detail-error CSV, built from the working folder and
            // the name set just above.
            PreControlesAvantImportFichier(nomfichierOURep, _nomRepFichiers + nomFicDetailErreurs);
            try
            {
                #region Debut Import
                _lstConsoSAMTX_Rea = new List<ConsoSAMX_Rea>();
                // All working lists are rebuilt on each run, so nothing from a previous control is
                // carried over.
                _listeSejourDoublon28 = new ControleDoublonSrv().RecupererTousLesDoublons28();
                _lstLissage = new Dictionary<string, LissageConso>();
                _lstLis = new List<LissageConso>();
                _lstSAMTX_fichier = new List<string>();
                _lstSAC = _srvSA.RecupererSAParType(TypeSA.SAC);
                _lstSAC_Rea = new List<SA>();
                // Only SAC whose number starts with the reanimation prefix are kept. With prefix
                // "X", "X01" is kept and "Y01" is dropped.
                foreach (SA item in _lstSAC)
                {
                    if (item.Numero.StartsWith(Controle.SAMCONSOREA))
                    {
                        _lstSAC_Rea.Add(item);
                    }
                }

                // Every reanimation SA starts at 0, so an SA with no valid line still shows in the
                // report with 0. The ContainsKey check skips numbers listed twice.
                _totalOMEGA = new Dictionary<string, decimal>();
                foreach (SA item in _lstSAC_Rea)
                {
                    if (!_totalOMEGA.ContainsKey(item.Numero))
                    {
                       _totalOMEGA.Add(item.Numero, 0);
                    }
                }

                // Nbligne counts lines across all files of the run, blank ones included, and is
                // stored with the control results in the finally block.
                Nbligne = 0;
                // In folder mode every file of the folder is checked, whatever its extension. One
                // failing file makes the run blocking, but the loop still checks the remaining
                // files so all their errors are reported.
                if (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier)
                {
                    DirectoryInfo dir = new DirectoryInfo(nomfichierOURep);
                    var taille = dir.GetFiles().Length;
                    //si on a plusieurs fichiers dans le répertoire
                    ImportMultiFichiers = taille > 1;
                    foreach (var FichConso in dir.GetFiles())
                    {
                        if (!ControlerFichierConsoSAMXRea(FichConso.FullName, Idfichier))
                        {
                            anyBloquant = true;
                        }
                    }
                }
                else
                {
                    ImportMultiFichiers = false;
                    anyBloquant = !ControlerFichierConsoSAMXRea(nomfichierOURep, Idfichier);
                }

            // Cleared so the SA errors added below are not tied to the last file read.
            NomFichierImportEnCours = null;
            // These errors have no file line, so each one gets its own negative number (-1, then
            // -2, and so on), which keeps them apart from real line numbers.
            int n = -1;
            foreach (SA sa in _lstSAC_Rea)
            {
                // An SA counts as present if any line named it, even a line rejected for another
                // error. This check runs even when the run is already blocking.
                if (!_lstSAMTX_fichier.Contains(sa.Numero))
                {
                    //liste des SA n'existant pas dans le fichier
                    AjouterErreurDsControl(ref _dsControl, Controle.FIC_CONSOCSAMXREA, Controle.LIB_F5_C07, sa.Numero, false, n--);
                }
            }
            // Nothing is saved when a file had an error or the import was cancelled. The errors
            // are still recorded in the finally block.
            if (!anyBloquant)
            {
                // Only entries met once are saved. A key counted twice, for example two lines with
                // the same administrative number and SA, is dropped from lissage entirely.
                foreach (var item in _lstLissage.Values)
                {
                    if (item.Compteur == 1)
                    {
                        _lstLis.Add(item);
                    }
                }
                // Lissage is written first and outside the transaction that Enregistrer opens for
                // the consumption rows.
                EnregistrerLissage(_lstLis, Idfichier);
                Enregistrer(_lstConsoSAMTX_Rea);
                //Affichage des OMEGA totaux par SAM
                Rapport r = new Rapport();
                // The report is tagged Rapport.ERREUR and holds one row per reanimation SA with
                // the OMEGA total of its valid lines.
                r.NumRapport = Rapport.ERREUR;
                r.Description = "omega_sam";
                DataTable dt = new DataTable();
                dt.Columns.Add(Rapport.SAC);
                dt.Columns.Add("nb_omega");
                foreach (var item in _totalOMEGA.Keys)
                {
                    dt.Rows.Add(new object[] { item, _totalOMEGA[item] });
                }
                r.DonneesRapport = dt;
                AjouterRapportDsControl(ref _dsControl, r);
            }
                #endregion
            }
            catch (ControlerSrv.AnnulationImportException)
            {
                // A cancelled import is not rethrown: the run is marked blocking and the results
                // gathered so far are returned.
                anyBloquant = true;
            }
            catch (Exception x)
            {
                anyBloquant = true;
                // Any other error still passes through the finally block, so the control results
                // are saved before the wrapped exception leaves.
                throw new AramisException(x, Message.ERREUR_F05CSAMXREACTRL);
            }
            finally
            {
                // Runs on success, cancellation and failure alike, so the errors gathered so far
                // are saved and the step is validated on every path.
                EnregistrerDsControl(_dsControl, anyBloquant, Nbligne, nomFicDetailErreurs);
                ValiderEtapFichier();
            }

            return _dsControl;
        }

        //utilisé lors de l'alimentation de la table CONSOSAMX_REA et des controles qualite
        /// <summary>
        /// Fonction qui va controler les données et alimenter une liste pour chaque erreur trouvée pour le fichier CONSOSAMTX_REA
        /// </summary>
        /// <param name="fichierCtrl">Le fichier consoSAMX_Rea à controler, avec le chemin complet</param>
        /// <param name="IdFichier">Identifiant de son type</param>
        /// <returns>True s'il n'y a pas eu d'erreur True</returns> 
        private bool ControlerFichierConsoSAMXRea (string fichierCtrl, int IdFichier)
        {
            StreamReader sr = null;
            var isErreur = false;
            var isErreurLigne = false;
            string Ligne = null;
            var NumLigne = 0;
            // Column positions for a 4-field line: establishment finess, stay, OMEGA count, SA.
            // They are reset for each line below.
            int idxFinessEt = 0;
            int idxSej = 1;
            int idxOMEGA = 2;
            int idxSA = 3;
            try
            {
                sr = new StreamReader(fichierCtrl);
                // Kept on the instance so errors can name the file being read.
                NomFichierImportEnCours = new FileInfo(fichierCtrl);

                while ((Ligne = sr.ReadLine()) != null)
                {
                    // Nbligne keeps counting across files, while NumLigne restarts at 1 for each
                    // file and is the number reported with the line's errors.
                    Nbligne++;
                    NumLigne++;
                    isErreurLigne = false;
                    // Blank or whitespace-only lines are counted but not checked.
                    if (!String.IsNullOrEmpty(Ligne.Trim()))
                    {
                        ConsoSAMX_Rea consosam = new ConsoSAMX_Rea();
                        if (!controledelimiteur(Ligne))
                        {
                            // In folder mode, a first line without the expected delimiter marks
                            // the whole file as not a data file. One error naming the file is
                            // added, and the file is skipped by returning true, so this method
                            // does not report it as failed.
                            if (NumLigne == 1 && ImportMultiFichiers == true)
                            {
                                AjouterErreurDsControl(ref _dsControl, Erreurs.MAUVAIS_FORMAT, Controle.LIB_CG001 + Erreurs.DANS_LE_FICHIER + NomFichierImportEnCours.Name, Ligne, true, -1);
                                return true;
                            }
                            else
                            {
                                // A bad delimiter on any other line makes the file fail, but
                                // reading goes on so later lines are still checked.
                                AjouterErreurDsControl(ref _dsControl, Erreurs.MAUVAIS_FORMAT, Controle.LIB_CG001, Ligne, true, NumLigne);
                                isErreur = true;
                            }
                        }
                        else
                        {
                            string[] param = Ligne.Split(';');
                            // Folder mode needs exactly 4 fields, while single-file mode accepts 3
                            // or 4. "a;b;c;d" passes in both modes; "b;c;d" passes only in
                            // single-file mode.
                            if ((Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier && param.Length != 4) ||   //fichiers multiples
                                (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Fichier && param.Length != 4 && param.Length != 3) //monofichier
                                )   
                            {
                                AjouterErreurDsControl(ref _dsControl, Erreurs.MAUVAIS_FORMAT, Controle.LIB_CG002, Ligne, true, NumLigne);
                                // True means the line has an error, and it is then kept out of the
                                // saved rows and the lissage data.
                                isErreurLigne = true;
                            }
                            #region si le format de la ligne correspond
                            // With 3 fields every index moves down by one because the
                            // establishment column is absent, for that line only.
                            if (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Fichier && param.Length == 3)
                            {
                                idxSej = 0;
                                idxOMEGA = 1;
                                idxSA = 2;
                            }
                            else
                            {
                                idxSej = 1;
                                idxOMEGA = 2;
                                idxSA = 3;
                            }
                            // A line with a wrong field count skips all field checks, which also
                            // keeps the index reads below within the array.
                            if (!isErreurLigne)
                            {
                                //TRANSFORMATION DES CHAMPS VIDES EN STRING.EMPTY
                                Utils.TransformationParametre(ref param, ref Ligne);
                                // Only 4-field lines carry an establishment finess to check. An
                                // invalid one is reported, but the line is still checked further
                                // so all its errors are listed.
                                if (param.Length == 4 && !ControlerFinessAutorise(param[idxFinessEt]))
                                {
                                    AjouterErreurDsControl(ref _dsControl, Erreurs.FINESS_ETAB_INVALIDE, Controle.LIB_CG008, Ligne, true, NumLigne);
                                    isErreurLigne = true;
                                }
                                // 3-field lines use the current establishment's FINESS, so the
                                // stay lookup and the saved row are tied to it.
                                string finessPmsi = Etat.EtabEnCours.FINESS;
                                if (param.Length == 4)
                                {
                                    finessPmsi = param[idxFinessEt];
                                }
                                consosam.Finess = finessPmsi;
                                if (!controlChampNonNull(param[idxSej]))
                                {
                                    // The missing-stay message depends on whether the
                                    // establishment is in dialysis mode without stays.
                                    if (Etat.EtabEnCours.AvecEtabDialyseSansSejour == true)
                                        AjouterErreurDsControl(ref _dsControl, Erreurs.IDENTIFIANT_ABSENT, Controle.LIB_CG006_DIALYSE, Ligne, true, NumLigne); //n° aramis absent en dialyse
                                    else
                                        AjouterErreurDsControl(ref _dsControl, Erreurs.IDENTIFIANT_ABSENT, Controle.LIB_CG006, Ligne, true, NumLigne); //n° aramis absent en hors dialyse
                                    isErreurLigne = true;
                                }
                                else
                                {
                                    //on est soit au format pmsi soit en dialyse établissement
                                    var res = ControlerIdentifiantPMSI(finessPmsi, param[idxSej].ToUpper(), Ligne, NumLigne, ref _dsControl, ref isErreurLigne); //format numero aramis et test sejour correct
                                    if (!string.IsNullOrEmpty(res))
                                    {
                                        consosam.IdSejour = res;
                                        consosam.NumSequentiel = ListIdentifiantPMSI[finessPmsi + "#" + res].NumSequentiel;
                                    }
                                }
                                if (!controlChampNonNull(param[idxOMEGA]))
                                {
                                    AjouterErreurDsControl(ref _dsControl, Controle.FIC_CONSOCSAMXREA, Controle.LIB_F5_C02, Ligne, true, NumLigne); //MANQUANT
                                    isErreurLigne = true;
                                }
                                else
                                {
                                    decimal omega = 0;
                                    // A value that controlDecimal cannot read is reported as
                                    // non-numeric and checked no further.
                                    if (!controlDecimal(param[idxOMEGA], ref omega))
                                    {
                                        AjouterErreurDsControl(ref _dsControl, Erreurs.CHAMP_NON_NUMERIQUE, Controle.LIB_CG004, Ligne, true, NumLigne); //non numérique
                                        isErreurLigne = true;
                                    }
                                    else
                                    {
                                        // An OMEGA of 0 gives the zero error and a value below 0
                                        // the negative error. Either way the value is stored on
                                        // the object, but the line's error keeps it out of the
                                        // saved rows and totals.
                                        if (omega == 0)
                                        {
                                            AjouterErreurDsControl(ref _dsControl, Controle.FIC_CONSOCSAMXREA, Controle.LIB_F5_C05, Ligne, true, NumLigne); //ZERO
                                            isErreurLigne = true;
                                        }
                                        else if (omega < 0)
                                        {
                                            AjouterErreurDsControl(ref _dsControl, Controle.FIC_CONSOCSAMXREA, Controle.LIB_F5_C03, Ligne, true, NumLigne); //NEGATIF
                                            isErreurLigne = true;
                                        }
                                        consosam.Nb_OMEGA = omega;

                                    }
                                }
                                if (!controlChampNonNull(param[idxSA]))
                                {
                                    AjouterErreurDsControl(ref _dsControl, Controle.FIC_CONSOCSAMXREA, Controle.LIB_F5_C08, Ligne, true, NumLigne);
                                    isErreurLigne = true;
                                }
                                else
                                {
                                    //s'il n'existe pas on envoi l'erreur
                                    if (!_lstSAC_Rea.Exists(f => f.Numero == param[idxSA].Trim()))
                                    {
                                        AjouterErreurDsControl(ref _dsControl, Controle.FIC_CONSOCSAMXREA, Controle.LIB_F5_C06, Ligne, true, NumLigne);
                                        isErreurLigne = true;
                                    }
                                    // The trimmed SA is recorded as seen even when it is unknown
                                    // or the line has other errors; the missing-SA check in
                                    // ControlerConsoSAMXRea reads this list.
                                    consosam.SAC_Rea = param[idxSA].Trim();
                                    _lstSAMTX_fichier.Add(consosam.SAC_Rea);
                                }
                                // Only fully valid lines reach lissage, the saved rows and the
                                // OMEGA totals.
                                if (!isErreurLigne)
                                {
                                    // Each duplicate stay record with the same finess and stay
                                    // number adds one count to its key. Two matching records with
                                    // the same administrative number therefore give a counter of
                                    // 2, and the entry is dropped at save time.
                                    foreach (var item in _listeSejourDoublon28)
                                    {
                                        if ((consosam.Finess == item.FinessPMSI) && (item.NumSejour == consosam.IdSejour))
                                        {
                                            // The SA part of the key is the field as left by
                                            // TransformationParametre, not the trimmed SAC_Rea.
                                            var cle = item.FinessPMSI + "#" + item.NumAdmin + "#" + param[idxSA];
                                            if (!_lstLissage.ContainsKey(cle))
                                            {
                                                LissageConso lc = new LissageConso();
                                                lc.IdFichier = IdFichier;
                                                lc.Finess = item.FinessPMSI;
                                                lc.NumSejour = item.NumSejour;
                                                lc.NumAdmin = item.NumAdmin;
                                                lc.TypeSA = consosam.SAC_Rea;
                                                // The line's OMEGA count becomes the second lissage
                                                // value; the initial assignment and the counter both
                                                // start at 1.
                                                lc.NbLis2 = consosam.Nb_OMEGA;
                                                lc.AffectationInitiale = 1;
                                                lc.Compteur = 1;
                                                _lstLissage.Add(cle, lc);
                                            }
                                            else
                                            {
                                                _lstLissage[cle].Compteur++;
                                            }
                                        }
                                    }
                                    _lstConsoSAMTX_Rea.Add(consosam);
                                    //total pour le rapport d'avertissement
                                    if (_totalOMEGA.ContainsKey(consosam.SAC_Rea))
                                    {
                                        _totalOMEGA[consosam.SAC_Rea] += consosam.Nb_OMEGA;
                                    }
                                }
                            }
                            #endregion
                            // One line error makes the whole file fail, while reading still goes
                            // on to the end.
                            isErreur |= isErreurLigne;
                        }
                    }
                }
                // True only when no line had a delimiter, format or field error.
                return !isErreur;
            }
            catch (ControlerSrv.AnnulationImportException)
            {
                // A cancellation is reported as a failed file, which the caller treats as
                // blocking.
                return false;
            }
            catch (Exception x)
            {
                throw new AramisException(x, Message.ERREUR_F05CSAMXREACTRL);
            }
            finally
            {
                // The reader is closed on every exit, including the early return for a bad first
                // line.
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }

        #endregion

        #region Fonction de vérification si le fichier est obligatoire
        /// <summary>
        /// Returns true while import record 5 is not marked finished and at least one reanimation
        /// SA is known, otherwise false. _lstSAC_Rea is filled by ControlerConsoSAMXRea, so on an
        /// instance where that has not run the list is empty and the result is false. The record is
        /// fetched before the try, so errors from that call are not wrapped.
        /// </summary>
        public bool FichierObligatoire1()
        {
            var rslt = false;
            FichierImport f = new FichierImportSrv().RecupererFichierImportParId(5);
            try
            {
                if (!f.ImportOK)//si l'import n'a pas était terminé
                {
                    //si les SA de REANIMATION sont déclarés le fichier est obligatiore
                    if ((_lstSAC_Rea != null) && (_lstSAC_Rea.Count != 0))
                    {
                        rslt = true;
                    }
                    return rslt;
                }
                return rslt;
            }
            catch (Exception x)
            {
                throw new AramisException(x, Message.ERREUR_F5SAMXREA_TESTOBLIG);
            }
        }

        /// <summary>
        /// Returns true while import record 5 is not marked finished and UMSrv reports a
        /// reanimation authorisation type, otherwise false. As in FichierObligatoire1, the record
        /// is fetched before the try.
        /// </summary>
        public bool FichierObligatoire2()
        {
            var rslt = false;
            FichierImport f = new FichierImportSrv().RecupererFichierImportParId(5);
            try
            {
                if (!f.ImportOK)//si l'import n'a pas était terminé
                {
                    //pour les types d'autorisation en réanimation obligatoire
                    UMSrv u = new UMSrv();
                    rslt = u.ExisteTypeAutReanimation();
                   
                }
                return rslt;
            }
            catch (Exception x)
            {
                throw new AramisException(x, Message.ERREUR_F5SAMXREA_TESTOBLIG);
            }
        }

        #endregion

        #region Fonction pour la gestion de ma table CONSO_SAM-X REA

        /// <summary>
        /// Enregistrer en base le contenu de la liste
        /// </summary>
        /// <param name="list">la liste à enregistrer en base</param>
        public void Enregistrer(List<ConsoSAMX_Rea> lstConsoSAMX_Rea)
        {
            try
            {
                // The table is dropped and recreated, so each import replaces all the rows from
                // earlier imports; within the transaction, so a failed import leaves them.
                Etat.BaseEtab.DemarrerTransaction();
                CreationTable();
                string req = "";
                // Each row builds its own SQL text from the template. The stay, finess and
                // sequential number have their apostrophes doubled and are wrapped in quotes,
                // SAC_REA is escaped but not wrapped, and the OMEGA count is written with
                // decimal.ToString().
                foreach (var consosamX in lstConsoSAMX_Rea)
                {
                    //Mise au format de la requête
                    req = RequeteMCO.INSERTION_CONSO_SAMX_REA.Replace("%NUM_SEJOUR%", "'" + EchapperQuotes(consosamX.IdSejour) + "'").
                                                            Replace("%NUM_ETABLISSEMENT%", "'" + EchapperQuotes(consosamX.Finess) + "'").
                                                            Replace("%NUM_SEQUENTIEL%", "'" + EchapperQuotes(consosamX.NumSequentiel) + "'").
                                                            Replace("%NB_OMEGA%", consosamX.Nb_OMEGA.ToString()).
                                                            Replace("%SAC_REA%", EchapperQuotes(consosamX.SAC_Rea));
                    // The first failed insert throws, and the catch below rolls back the whole
                    // batch.
                    if (!Etat.BaseEtab.Insertion(req))
                    {
                        throw new Exception(String.Format(Message.ERREUR_INSERTION_TABLE, RequeteMCO.INSERTION_CONSO_SAMX_REA));
                    }
                }
                Etat.BaseEtab.ValiderTransaction();
                // Indexes are built only after the commit, through CreationIndexTableCommun.
                CreationIndexTableCommun();
            }
            catch (Exception x)
            {
                // Any error from table creation, insertion or index creation leads here; the
                // rollback is requested and the error is rethrown wrapped.
                Etat.BaseEtab.AnnulerTransaction();
                throw new AramisException(x, Message.ERREUR_IMPORT_CONSO_SAMX_REA_);
            }
        }

        /// <summary>
        /// Double les apostrophes d'une valeur insérée dans une requête
        /// </summary>
        private static string EchapperQuotes(string valeur)
        {
            // Doubles each apostrophe, so l'unite becomes l''unite. A null stays null, and placed
            // between quotes by string concatenation it gives '' in the request.
            return valeur == null ? null : valeur.Replace("'", "''");
        }

        /// <summary>
        /// Création de la table accueillant les objets à enregistrer
        /// </summary>
        private void CreationTable()
        {
            try
            {
                // Any existing table is dropped first so the new one holds only this import's
                // rows. A failed creation throws and is wrapped below.
                if (Etat.BaseEtab.VerificationTableExist(RequeteMCO.TABLE_CONSO_SAMX_REA))
                {
                    Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteMCO.TABLE_CONSO_SAMX_REA));
                }
                if (!Etat.BaseEtab.CreationNouvelleTable(RequeteMCO.CREATION_TABLE_CONSO_SAMX_REA))
                {
                    throw new Exception(String.Format(Message.ERREUR_CREATION_TABLE, RequeteMCO.TABLE_CONSO_SAMX_REA));
                }
            }
            catch (Exception x)
            {
                throw new AramisException(x, Message.ERREUR__CREATION_TABLE);
            }
        }

        /// <summary>
        /// Création des index
        /// </summary>
        private void CreationIndexTableCommun()
        {
            try
            {
                // Closes the shared connection, then runs the index creation request; any error is
                // wrapped as an index creation error.
                Etat.BaseEtab._connexion.Close();
                Etat.BaseEtab.ExecuterRequete(RequeteMCO.CREATION_INDEX_CONSO_SAMX_REA);
            }
            catch (Exception x)
            {
                throw new AramisException(x, Message.ERREUR_CREA_INDEX);
            }
        }

        /// <summary>
        /// Enregistrer en base le contenu de la liste
        /// </summary>
        /// <param name="list">la liste à enregistrer en base</param>
        public void EnregistrerLissage(List<LissageConso> lstLissage, int Ident)
        {
            try
            {
                // Unlike the consumption table, the lissage table is kept across imports. Only
                // rows with this file id are deleted, so lissage rows of other files stay.
                CreationTableLissage();
                List<Format> lstFormats = new List<Format>();
                // The delete request is sent through Selection and its result is not read.
                Etat.BaseEtab.Selection(string.Format(RequeteMCO.DELETE_LISSAGE_CONSO, Ident));

                // Each entry becomes one row of ten typed parameters, and all rows go through the
                // single Insertion call after the loop. This class's control sets only NbLis2; the
                // other lissage values are whatever the LissageConso objects hold.
                foreach (var item in lstLissage)
                {
                    Format ligneFormat = new Format();
                    ligneFormat.ChampFormat.Add(new ChampFormat(Champ.ID_FICHIER, 0, 0, DbType.Int32, item.IdFichier));
                    ligneFormat.ChampFormat.Add(new ChampFormat(Champ.NUM_FINESS, 0, 0, DbType.String, item.Finess));
                    ligneFormat.ChampFormat.Add(new ChampFormat(Champ.NUM_SEJOUR, 0, 0, DbType.String, item.NumSejour));
                    ligneFormat.ChampFormat.Add(new ChampFormat(Champ.NUM_ADMINISTRATIF, 0, 0, DbType.String, item.NumAdmin));
                    ligneFormat.ChampFormat.Add(new ChampFormat(Champ.TYPE_SA, 0, 0, DbType.String, item.TypeSA));
                    ligneFormat.ChampFormat.Add(new ChampFormat(Champ.NB_LISSAGE1, 0, 0, DbType.Decimal, item.NbLis1));
                    ligneFormat.ChampFormat.Add(new ChampFormat(Champ.NB_LISSAGE2, 0, 0, DbType.Decimal, item.NbLis2));
                    ligneFormat.ChampFormat.Add(new ChampFormat(Champ.NB_LISSAGE3, 0, 0, DbType.Decimal, item.NbLis3));
                    ligneFormat.ChampFormat.Add(new ChampFormat(Champ.NB_LISSAGE4, 0, 0, DbType.Decimal, item.NbLis4));
                    ligneFormat.ChampFormat.Add(new ChampFormat(Champ.AFFECTATION_INITIALE, 0, 0, DbType.Int32, item.AffectationInitiale));
                    lstFormats.Add(ligneFormat);
                }

                // A false result throws and is wrapped below as a lissage error.
                if (!Etat.BaseEtab.Insertion(string.Format(RequeteMCO.INSERTION_LISSAGE_CONSO, RequeteMCO.TABLE_LISSAGE_CONSO), lstFormats))
                {
                    throw new Exception(String.Format(Message.ERREUR_INSERTION_TABLE, string.Format(RequeteMCO.INSERTION_LISSAGE_CONSO, RequeteMCO.TABLE_LISSAGE_CONSO)));
                }
            }
            catch (Exception x)
            {
                throw new AramisException(x, Message.MSG_ERREUR_EXPORT_CONSO_SAM_LISSAGE);
            }
      }

        /// <summary>
        /// Création de la table accueillant les objets à enregistrer
        /// </summary>
        private void CreationTableLissage()
        {
            try
            {
                // Created only when missing; the result of the creation call is not checked here.
                if (!Etat.BaseEtab.VerificationTableExist(RequeteMCO.TABLE_LISSAGE_CONSO))
                {
                    Etat.BaseEtab.CreationNouvelleTable(RequeteMCO.CREATION_TABLE_LISSAGE_CONSO);
                }
            }
            catch (Exception x)
            {
                throw new AramisException(x, Message.ERREUR__CREATION_TABLE);
            }
        }
        
        #endregion

        #region Fonction pour l'export de tous les séjours
        /// <summary>
        /// Export des données de la table 
        /// </summary>
        /// <returns></returns>
        public List<ConsoSAMX_Rea> ExportDonnees()
        {
            try
            {
                // Without the table, an empty list is returned instead of querying.
                if (Etat.BaseEtab.VerificationTableExist(RequeteMCO.TABLE_CONSO_SAMX_REA))
                {
                    String req = String.Format(RequeteMCO.SELECT_EXPORT_CONSO_SAMX_REA);
                    return TransformeEnListObj(Etat.BaseEtab.Selection(req));
                }
                return new List<ConsoSAMX_Rea>();
            }
            catch (Exception x)
            {
                throw new AramisException(x, Message.MSG_ERREUR_EXPORT_CONSO_SAM_REA);
            }
        }

        /// <summary>
        ///  Export des données de la table a partir d'un idFichier
        /// </summary>
        /// <param name="idFichiers"></param>
        /// <returns></returns>
        public Dictionary<string, ConsoSAMX_Rea> ExportTousDoublonsPourLissage(int idFichier)
        {
            try
            {
                // idFichier fills the query's placeholder, and the rows are mapped into a
                // dictionary keyed by finess, stay and SA.
                String req = String.Format(RequeteMCO.SELECT_EXPORT_Tous_DOUBLON_LISSAGE_CONSO, idFichier);
                return TransformeEnDicoConsoLissage(Etat.BaseEtab.Selection(req));
            }
            catch (Exception x)
            {
                throw new AramisException(x, Message.ERREUR_EXPORT_DOUBLON_TOUS);
            }
        }

        /// <summary>
        /// Transformer un dictionnaire en liste d'objet
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private Dictionary<string, ConsoSAMX_Rea> TransformeEnDicoConsoLissage(List<List<object>> list)
        {
            Dictionary<string, ConsoSAMX_Rea> dico = new Dictionary<string, ConsoSAMX_Rea>();
            var delimiter = "||";
            try
            {
                foreach (List<object> item in list)
                {
                    ConsoSAMX_Rea o = new ConsoSAMX_Rea();
                    // Columns are read by position: 0 finess, 1 stay, 2 administrative number, 3
                    // sequential number, 5 OMEGA count, 8 SA; columns 4, 6 and 7 are ignored.
                    // Convert.ToString turns a DBNull into an empty string, while
                    // Convert.ToDecimal throws on one and the error is wrapped below.
                    o.Finess = Convert.ToString(item[0]);
                    o.IdSejour = Convert.ToString(item[1]);
                    o.NumAdmin = Convert.ToString(item[2]);
                    o.NumSequentiel = Convert.ToString(item[3]);
                    o.Nb_OMEGA = Convert.ToDecimal (item[5]);
                    o.SAC_Rea = Convert.ToString(item[8]);
                    // The key is finess||stay||unit. Two rows with the same key make Add throw,
                    // which is reported as an export error.
                    var cle = o.Finess + delimiter + o.IdSejour + delimiter + o.SAC_Rea;
                    dico.Add(cle, o);
               }
                return dico;
            }
            catch (Exception x)
            {
                throw new AramisException(x, Message.MSG_ERREUR_EXPORT_CONSO_SAMIMREA);
            }
        }

        /// <summary>
        /// Transformer une liste de liste d'objet en liste d'objet
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private List<ConsoSAMX_Rea> TransformeEnListObj(List<List<object>> list)
        {
            List<ConsoSAMX_Rea> lstconso = new List<ConsoSAMX_Rea>();
            try
            {
                
                foreach (List<object> item in list)
                {
                    ConsoSAMX_Rea o = new ConsoSAMX_Rea();
                    // Columns are read by position: 0 finess, 1 stay, 2 sequential number, 3 OMEGA
                    // count, 4 SA.
                    o.Finess = Convert.ToString(item[0]);
                    o.IdSejour = Convert.ToString(item[1]);
                    o.NumSequentiel = Convert.ToString(item[2]);
                    o.Nb_OMEGA = Convert.ToDecimal(item[3]);
                    o.SAC_Rea = Convert.ToString(item[4]);
 
                    lstconso.Add(o);
                }
            }
            catch (Exception x)
            {
                // The first conversion error stops the mapping and is rethrown wrapped, so no
                // partial list is returned.
                throw new AramisException(x, Message.MSG_ERREUR_EXPORT_CONSO_IMREA);
            }
            return lstconso;
        }
        #endregion
    }
}
