/*
 * Checks and imports a semicolon-separated file of laboratory SAMT consumption lines, either a
 * single file or every file in a folder, and produces a control dataset of errors, warnings and
 * four total reports. ControleConsoSAMTLabo resets the shared instance state (collected lines,
 * smoothing entries, per-SA totals, SA codes seen), then passes each file to
 * ControleFichierConsoSAMTLabo, which validates every line and fills that state. Only when no file
 * reported an error are the smoothing entries and consumption rows written to the establishment
 * database and the reports built. The remaining methods rebuild the tables, write rows, and read
 * stored rows back as lists or keyed dictionaries for export and smoothing.
 */
using System.Collections.Generic;
using System.IO;
using Quatevia.ENCC.Aramis.DOMAINE;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using System.Data;
using System;
using System.Text.RegularExpressions;

namespace Quatevia.ENCC.Aramis.Service
{
    /// <summary>
    /// Inherits the shared file-import helpers (error recording, PMSI and FINESS checks, line
    /// counters) from FichierEntreeMCOSrv; the fields below are working state for one control run
    /// and are reset at the start of ControleConsoSAMTLabo, so one instance should not run two
    /// controls at once.
    /// </summary>
    public class F04_ConsoSAMT_LaboSrv : FichierEntreeMCOSrv
    {
        public F04_ConsoSAMT_LaboSrv() { }

        /// <summary>
        /// Name of the error-detail file, taken from resources at the start of each control and
        /// passed to EnregistrerDsControl at the end.
        /// </summary>
        public string nomFicDetailErreurs = string.Empty;
        /// <summary>
        /// Valid lines collected across all files of one run; saved by Enregistrer only when the
        /// whole run is free of errors.
        /// </summary>
        private List<ConsoSAMT_Labo> _lstConsoUOSAMTLabo = new List<ConsoSAMT_Labo>();
        /// <summary>
        /// Smoothing entries kept for saving, filled from _lstLissage with only the entries whose
        /// Compteur is 1.
        /// </summary>
        private List<LissageConso> _lstLis = new List<LissageConso>();
        /// <summary>
        /// Smoothing entries keyed by PMSI FINESS, admin number and SA code joined with '¤';
        /// Compteur counts how many valid lines hit the same key.
        /// </summary>
        private Dictionary<string, LissageConso> _lstLissage = new Dictionary<string, LissageConso>(); 
        /// <summary>
        /// Duplicate stays loaded once per run from ControleDoublonSrv; a valid line whose FINESS
        /// and stay number match one of them produces a smoothing entry.
        /// </summary>
        private List<SejourDoublon> _listeSejourDoublon28 = new List<SejourDoublon>();
        /// <summary>
        /// Per-SA running totals for the four amount columns, keyed by SA number and started at
        /// zero for each SA in _lstSAMTOK.
        /// </summary>
        private Dictionary<string, decimal> _totalPB = new Dictionary<string, decimal>();
        private Dictionary<string, decimal> _totalRIHN = new Dictionary<string, decimal>();
        private Dictionary<string, decimal> _totalValActe = new Dictionary<string, decimal>();
        private Dictionary<string, decimal> _totalASN = new Dictionary<string, decimal>();
        /// <summary>
        /// All SAMT laboratory SAs from the database; _lstSAMTOK holds the subset that lines are
        /// checked against.
        /// </summary>
        private List<SA> _lstSAMT = new List<SA>();
        private List<SA> _lstSAMTOK = new List<SA>();
        /// <summary>
        /// SA codes met in the file (trimmed, duplicates kept), later compared with _lstSAMTOK to
        /// report expected SAs that never appear.
        /// </summary>
        private List<string> _lstSAMT_fichier;

        #region Control fichier C4

        /// <summary>
        /// Controle du fichier des consommations SAMT Labo
        /// </summary>
        /// <param name="nomfichierOURep"></param>
        /// <returns></returns>
        public dsControle ControleConsoSAMTLabo(string nomfichierOURep)
        {
            // Idfichier and _dsControl are inherited state read by the error and save helpers, so
            // they must be set before PreControlesAvantImportFichier and any line check.
            Idfichier = (int)FichiersEntree.ConsoSAMT_Labo;
            var avecErreur = false;
            _dsControl = new dsControle();
            _dsControl.FichierEnControl = new FichierImport(Idfichier, nomfichierOURep);

            //nom du fichier des erreurs
            nomFicDetailErreurs = MessageResource.F04_ConsoSAMT_Labo_NomFicDetailErr;

            // Runs the shared pre-import checks with the full path of the error-detail file built
            // from the inherited files folder.
            PreControlesAvantImportFichier(nomfichierOURep, (_nomRepFichiers + nomFicDetailErreurs));
            
            try
            {
                // Resets every collection so that lines, totals and smoothing data from a previous
                // control on this instance are not carried over.
                _lstConsoUOSAMTLabo = new List<ConsoSAMT_Labo>();
                _listeSejourDoublon28 = new ControleDoublonSrv().RecupererTousLesDoublons28();
                _lstLissage = new Dictionary<string, LissageConso>();
                _lstLis = new List<LissageConso>();
                _lstSAMT_fichier = new List<string>();

                // on récupère la liste des types d'UO autorisés
                #region Récupérer la liste des types d'UO auorisés dans le fichier C4

                var SAsrv = new SaSrv();
                _lstSAMT = SAsrv.RecupererSAParType(TypeSA.SAMT_Labo);
                // Only SAs whose number starts with "S2" are kept here; any other SA code in the
                // file is rejected by check C04.
                _lstSAMTOK = RenvoieListeSAControler();

                _totalPB = new Dictionary<string, decimal>();
                _totalRIHN = new Dictionary<string, decimal>(); 
                _totalValActe = new Dictionary<string, decimal>();
                _totalASN = new Dictionary<string, decimal>();
                // Each allowed SA gets a zero entry in all four totals; the ContainsKey guards
                // keep a repeated SA number from making Add throw.
                foreach (var unType in _lstSAMTOK)
                {
                    if (!_totalPB.ContainsKey(unType.Numero))
                        _totalPB.Add(unType.Numero, Decimal.Zero);
                    if (!_totalRIHN.ContainsKey(unType.Numero))
                        _totalRIHN.Add(unType.Numero, Decimal.Zero);
                    if (!_totalValActe.ContainsKey(unType.Numero))
                        _totalValActe.Add(unType.Numero, Decimal.Zero);
                    if (!_totalASN.ContainsKey(unType.Numero))
                        _totalASN.Add(unType.Numero, Decimal.Zero);
                }

                #endregion

                // Nbligne counts lines over all files of the run and is handed to
                // EnregistrerDsControl; the per-file counter lives in
                // ControleFichierConsoSAMTLabo.
                Nbligne = 0;
                #region Multi Fichiers
                // In folder mode every file in the folder is checked, and one failing file is
                // enough to block the save below.
                if (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier)
                {
                    //Indique si l'import concerne plus d'un fichier
                    ImportMultiFichiers = new DirectoryInfo(nomfichierOURep).GetFiles().Length > 1;

                    foreach (var f in (new DirectoryInfo(nomfichierOURep)).GetFiles())
                    {
                        //fichier en erreur ou non
                        if (!ControleFichierConsoSAMTLabo(f.FullName, Idfichier))
                            avecErreur = true;
                    }
                }
                #endregion
                #region Fichier Unique
                else
                {
                    //Indique si l'import concerne plus d'un fichier
                    ImportMultiFichiers = false;
                    // In single-file mode the given path is the file itself.
                    avecErreur = !ControleFichierConsoSAMTLabo(nomfichierOURep, Idfichier);
                }
                // Clears the file name set by ControleFichierConsoSAMTLabo once all files are
                // processed.
                NomFichierImportEnCours = null;
                #endregion

                #region Controler que tous les SAMT du fichier de controle sont bien dans le fichier C4

                // Errors for missing SAs have no file line, so they get distinct negative numbers
                // instead: -1, -2, -3 and so on, one per missing SA.
                var comptLigneErr = -1;

                foreach (var unConsoSAMT in _lstSAMTOK)
                {
                    // Each allowed SA that no line named is reported; avecErreur is not set here,
                    // so missing SAs alone do not stop the save below.
                    if (!_lstSAMT_fichier.Contains(unConsoSAMT.Numero))
                    {
                        AjouterErreurDsControl(ref _dsControl, MessageResource.Controle_LigneSAManquanteConsoInstrumentalTroisQuatre, Controle.LIB_F4_C05, unConsoSAMT.Numero, false, comptLigneErr);
                        comptLigneErr = comptLigneErr - 1;
                    }
                }
                #endregion

                // Nothing is written to the database if any line of any file had an error.
                if (!avecErreur)
                {
                    // An entry with Compteur above 1 was hit by several valid lines for the same
                    // FINESS, admin number and SA and is left out; for example two lines with SA
                    // S2xx for the same duplicate stay give Compteur 2 and no entry is saved.
                    foreach (var l in _lstLissage.Values)
                    {
                        if (l.Compteur == 1)
                            _lstLis.Add(l);
                    }
                    // Smoothing data is saved before the consumption table, which Enregistrer
                    // drops and rebuilds.
                    EnregistrerLissage(_lstLis, Idfichier);
                    Enregistrer(_lstConsoUOSAMTLabo);

                    #region ajout des rapports

                    // Each of the four reports has an SA column and a value column, with one row
                    // per SA whose total is strictly positive, so SAs with a total of zero are not
                    // listed.
                    var rapport = new Rapport
                    {
                        NumRapport = MessageResource.Rapport_4_11_1,
                        Description = MessageResource.Rapport_4_11
                    };
                    var tableRapportPB = new DataTable();
                    tableRapportPB.Columns.Add(MessageResource.Rapport_AlgoLib_COL_SA);
                    tableRapportPB.Columns.Add(Libelle.Rapport4_SAMT);
                    foreach (var lib in _totalPB.Keys)
                    {
                        if (_totalPB[lib] > 0)
                            tableRapportPB.Rows.Add(lib, _totalPB[lib]);
                    }
                    rapport.DonneesRapport = tableRapportPB;
                    AjouterRapportDsControl(ref _dsControl, rapport);

                    // Report of the RIHN totals per SA, built like the previous one.
                    var rapport1 = new Rapport
                    {
                        NumRapport = MessageResource.Rapport_4_12_2,
                        Description = MessageResource.Rapport_4_12
                    };
                    var tableRapportRIHN = new DataTable();
                    tableRapportRIHN.Columns.Add(MessageResource.Rapport_AlgoLib_COL_SA);
                    tableRapportRIHN.Columns.Add(Libelle.Rapport4_RIHN);
                    foreach (var lib in _totalRIHN.Keys)
                    {
                        if (_totalRIHN[lib] > 0)
                            tableRapportRIHN.Rows.Add(lib, _totalRIHN[lib]);
                    }
                    rapport1.DonneesRapport = tableRapportRIHN;
                    AjouterRapportDsControl(ref _dsControl, rapport1);

                    // Report of the complementary act value totals per SA.
                    var rapport2 = new Rapport
                    {
                        NumRapport = MessageResource.Rapport_4_13_3,
                        Description = MessageResource.Rapport_4_13
                    };
                    var tableRapportValActe = new DataTable();
                    tableRapportValActe.Columns.Add(MessageResource.Rapport_AlgoLib_COL_SA);
                    tableRapportValActe.Columns.Add(Libelle.Rapport4_ValActe);
                    foreach (var lib in _totalValActe.Keys)
                    {
                        if (_totalValActe[lib] > 0)
                            tableRapportValActe.Rows.Add(lib, _totalValActe[lib]);
                    }
                    rapport2.DonneesRapport = tableRapportValActe;
                    AjouterRapportDsControl(ref _dsControl, rapport2);

                    // Report of the ASN totals per SA.
                    var rapport3 = new Rapport
                    {
                        NumRapport = MessageResource.Rapport_4_14_4,
                        Description = MessageResource.Rapport_4_14
                    };
                    var tableRapportASN = new DataTable();
                    tableRapportASN.Columns.Add(MessageResource.Rapport_AlgoLib_COL_SA);
                    tableRapportASN.Columns.Add(Libelle.Rapport4_TotASN);
                    foreach (var lib in _totalASN.Keys)
                    {
                        if (_totalASN[lib] > 0)
                            tableRapportASN.Rows.Add(lib, _totalASN[lib]);
                    }
                    rapport3.DonneesRapport = tableRapportASN;
                    AjouterRapportDsControl(ref _dsControl, rapport3); 
                    #endregion
                }
            }
            catch (ControlerSrv.AnnulationImportException)
            {
                // An import cancellation marks the run as failed without raising further; the
                // control dataset is still saved in finally and returned.
                avecErreur = true;    //on ne veut pas de message de contrôle
            }
            catch (Exception ex)
            {
                avecErreur = true;
                // Any other failure is wrapped in an AramisException; finally still runs first and
                // saves the control state.
                throw new AramisException(ex, MessageResource.F04_Erreur_ControleFichierConsoUOSAMTLabo_Exception);
            }
            finally
            {
                // Runs on success, cancellation and exception, so the control result and the
                // import step are always recorded.
                EnregistrerDsControl(_dsControl, avecErreur, Nbligne, nomFicDetailErreurs);
                ValiderEtapFichier();
            }
            return _dsControl;
        }

        /// <summary>
        /// Methode control du fichier de entrée
        /// </summary>
        /// <OUT result>
        ///             > true        -> la mise en forme du fichier s'est deroulee correctement. 
        ///             > false        -> la mise en forme du fichier c'est deroulee avec des erreurs.
        /// </OUT>
        /// <EXCEPTION>
        ///		-> impossible de lire le fichier.
		///	-> error lors de la construction des parametres.
        /// </EXCEPTION>
        private Boolean ControleFichierConsoSAMTLabo(String fichierCtrl, int IdFichier)
        {
            {
                #region declaration
                // Declared outside the try so that finally can close the reader whatever happens.
                StreamReader fichier = null;

                //booleens             
                var erreursTotal = false;
                // Reset for each line; erreursTotal keeps the OR of all lines of this file.
                var erreursLigne = false;

                //indices
                const int nbchampsTotal    = 8; //f4
                // A full line has 8 fields: FINESS, stay id, PB, RIHN, act value, ASN, SA code,
                // act code.
                const int idxFiness        = 0;
                // The other indexes are variables because in single-file mode a 7-field line
                // without FINESS shifts each of them down by one.
                var idxIdSejour            = 1;
                var idxPB                  = 2;
                var idxRIHN                = 3;
                var idxValActe             = 4;
                var idxCodeASN             = 5;
                
                var      idxSA = 6;
                var idxCodActe             = 7;

                //Informations autres
                string ligneFichier = null;
                // Line number inside the current file, used in error messages and for the
                // first-line test in multi-file mode.
                var compteurLigne = 0;

                #endregion

                try
                {
                    //Ouverture du fichier                    
                    fichier = new StreamReader(fichierCtrl);
                    NomFichierImportEnCours = new FileInfo(fichierCtrl);

                    // Blank lines are counted in both counters but are otherwise skipped.
                    while (( ligneFichier = fichier.ReadLine()) != null)
                    {
                        Nbligne++;
                        compteurLigne++;

                        erreursLigne = false;

                        //control ligne vide
                        if (String.IsNullOrEmpty(ligneFichier.Trim()))
                            continue;

                        // Holds the fields of this line as they are checked; it is kept only if no
                        // error was found on the line.
                        var thConsoSamT = new ConsoSAMT_Labo();

                        //Controle des delimiteurs
                        if (!controledelimiteur(ligneFichier))
                        {
                            // In a multi-file folder a first line with bad delimiters means the
                            // file is not of this kind: one error naming the file is recorded and
                            // true is returned, so the rest of the file is not read and the run is
                            // not failed because of it.
                            if (compteurLigne == 1 && ImportMultiFichiers)
                            {
                                //Mauvais fichier dans le dossier plusieurs fichiers
                                AjouterErreurDsControl(ref _dsControl, MessageResource.Constante_CodeC1C2ErrDelimiteur,
                                                       Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG001 + @" : " + NomFichierImportEnCours.Name, ligneFichier, true, -1);
                                return true;
                            }

                            // Elsewhere a delimiter failure is recorded against the line, the file
                            // is marked in error and the next line is read without splitting this
                            // one.
                            AjouterErreurDsControl(ref _dsControl, MessageResource.Constante_CodeC1C2ErrDelimiteur, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG001, ligneFichier,
                                                   true, compteurLigne);
                            erreursTotal = true;
                            continue;
                        }
                        // Fields are split on ';' with no handling of quoting.
                        var param = ligneFichier.Split(';');

                        //Controle du nombre de champs
                        if ((Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier && param.Length != nbchampsTotal)
                            || (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Fichier && (param.Length != nbchampsTotal && param.Length != nbchampsTotal - 1)))
                        {
                            // In folder mode exactly 8 fields are accepted; in single-file mode 8
                            // or 7 are accepted, 7 meaning the FINESS column is absent.
                            AjouterErreurDsControl(ref _dsControl, MessageResource.Constante_CodeC1C2ErrNbrChamps, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG002,
                                                   ligneFichier, true, compteurLigne);
                            erreursLigne = true;
                        }

                        // Indexes are set again on every line because they are shared across
                        // lines; the else branch restores the 8-field layout after a 7-field line.
                        // For example the line "X;1;0;0;0;S2xx;" in single-file mode has 7 fields,
                        // so the stay id is read from index 0 and the SA from index 5.
                        if (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Fichier && param.Length == (nbchampsTotal -1))
                        {
                            idxIdSejour = 0;
                            idxPB = 1;
                            idxRIHN = 2;
                            idxValActe = 3;
                            idxCodeASN = 4;
                            idxSA = 5;
                            idxCodActe = 6;
                        }
                        else
                        {
                            idxIdSejour = 1;
                            idxPB = 2;
                            idxRIHN = 3;
                            idxValActe = 4;
                            idxCodeASN = 5;
                            idxSA = 6;
                            idxCodActe = 7;
                        }


                        // A line with a wrong field count gets no further checks, which also
                        // avoids reading indexes past the end of the array.
                        if (!erreursLigne)
                        {
                            //Transformation du tableau de paramètres
                            Utils.TransformationParametre(ref param, ref ligneFichier);

                            #region 03-FINESS
                            if (param.Length == nbchampsTotal)
                            {
                                if (!ControlerFinessAutorise(param[idxFiness]))
                                {
                                    AjouterErreurDsControl(ref _dsControl, MessageResource.Constante_CodeF04ErrFinessnonAutorise, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG008,
                                                          ligneFichier, true, compteurLigne);
                                    erreursLigne = true;
                                }
                            }
                            var paramFiness = Etat.EtabEnCours.FINESS;
                            if (param.Length == nbchampsTotal)
                            {
                                paramFiness = param[idxFiness];
                            }
                            thConsoSamT.Finess = paramFiness;
                            #endregion

                            #region 04-ID-SEJOUR
                            // An empty stay id is an error; the message detail differs when the
                            // establishment is flagged for dialysis without stays.
                            if (!controlChampNonNull(param[idxIdSejour]))
                            {
                                if (Etat.EtabEnCours.AvecEtabDialyseSansSejour)
                                {                                
                                    AjouterErreurDsControl(ref _dsControl, MessageResource.Constante_CodeC1C2ErrIdSejourVideDialyseNonValide,
                                                           Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG006_DIALYSE, ligneFichier, true, compteurLigne);
                                }
                                else
                                {
                                    AjouterErreurDsControl(ref _dsControl, MessageResource.Constante_CodeC1C2ErrIdSejourVideDialyseNonValide,
                                                           Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG006, ligneFichier, true, compteurLigne);
                                }
                                erreursLigne = true;
                            }
                            else
                            {
                                // The stay id is upper-cased before the PMSI lookup, which records
                                // its own errors and sets erreursLigne by reference; on an empty
                                // result IdSejour and NumSequentiel stay unset.
                                var numsejourPmsi = ControlerIdentifiantPMSI(paramFiness, param[idxIdSejour].ToUpper(),
                                                                            ligneFichier, compteurLigne, ref _dsControl, ref erreursLigne);
                                if (!string.IsNullOrEmpty(numsejourPmsi))
                                {
                                    thConsoSamT.IdSejour = numsejourPmsi;                             
                                    // The sequence number is read from the inherited PMSI
                                    // identifier map with the key FINESS + "#" + stay number.
                                    thConsoSamT.NumSequentiel = ListIdentifiantPMSI[paramFiness + "#" + numsejourPmsi].NumSequentiel;
                                }                       
                            }
                            #endregion

                            #region 06-VALEUR PB + 07-RIHN + 08-VAL ACTE + 09-ASN

                            // ex : PB null, RIHN 80, val acte null, asn null => cumul dans RIHN 80

                            // aucune des p de var sont renseigné alors message erreur
                             if (string.IsNullOrEmpty(param[idxPB]) && string.IsNullOrEmpty(param[idxRIHN]) &&
                                 string.IsNullOrEmpty(param[idxValActe]) && string.IsNullOrEmpty(param[idxCodeASN]))
                            {
                                AjouterErreurDsControl(ref _dsControl, MessageResource.F04_C01_ErreurF4, Controle.LIB_F4_C01,
                                                            ligneFichier, true, compteurLigne);
                                erreursLigne = true;
                             }
                            else
                            {       // si au moins une var > 0 on procede 

                                decimal valeurActeNomenclature = 0;
                                decimal valeurActeRIHN = 0;                            
                                decimal valeurActeComplement = 0;
                                decimal cotationASN = 0;

                                // Any field that ControlerDecimal does not accept fails the whole
                                // group with one CG004 error; the short-circuit OR stops at the
                                // first failing field.
                                if (!ControlerDecimal(param[idxPB], ref valeurActeNomenclature, true) ||
                                    !ControlerDecimal(param[idxRIHN], ref valeurActeRIHN, true) ||
                                    !ControlerDecimal(param[idxCodeASN], ref cotationASN, true) ||
                                    !ControlerDecimal(param[idxValActe], ref valeurActeComplement, true)
                                    )
                                {
                                    AjouterErreurDsControl(ref _dsControl, MessageResource.Constante_CodeC04ErrPbRIHNValActeNonValide,
                                                            Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG004, ligneFichier, true, compteurLigne);
                                    erreursLigne = true;

                                }
                                else
                                {

                                    // Check C03 rejects a line whose four amounts are all zero;
                                    // check C02 then rejects any negative amount. For example PB
                                    // 0, RIHN 80, act value 0, ASN 0 passes both and later adds 80
                                    // to that SA's RIHN total.
                                    if (valeurActeNomenclature== 0 && valeurActeRIHN == 0 && valeurActeComplement == 0 && cotationASN == 0)
                                    {
                                        AjouterErreurDsControl(ref _dsControl, MessageResource.F04_C03_ErreurF4, Controle.LIB_F4_C03,
                                                               ligneFichier, true, compteurLigne);
                                        erreursLigne = true;
                                    }
                                    else  if (valeurActeNomenclature < 0 || valeurActeRIHN < 0 || valeurActeComplement < 0 || cotationASN < 0)
                                    {
                                        AjouterErreurDsControl(ref _dsControl, MessageResource.F04_C02_ErreurF4, Controle.LIB_F4_C02,
                                                               ligneFichier, true, compteurLigne);
                                        erreursLigne = true;
                                    }
                                
                                    // The parsed values are stored even when C03 or C02 failed;
                                    // erreursLigne keeps such a line from being saved or totalled.
                                    thConsoSamT.ValeurActeNomenclature = valeurActeNomenclature;       
                                    thConsoSamT.ValeurActeRIHN = valeurActeRIHN;
                                    thConsoSamT.CotationASN = cotationASN;
                                    thConsoSamT.ValeurActeComplement = valeurActeComplement;

                                }
                            }
                            #endregion

                            #region 10-CD-UO                           
          
                            // Check C06: the SA code must not be empty.
                            if (!controlChampNonNull(param[idxSA]))
                            {
                                AjouterErreurDsControl(ref _dsControl, MessageResource.F04_C06_ErreurF4, Controle.LIB_F4_C06,
                                                     ligneFichier, true, compteurLigne);
                                erreursLigne = true;                              
                            }
                            else
                            {
                                // Check C04: the trimmed SA code must be one of the "S2" SAs in
                                // _lstSAMTOK.
                                if (!_lstSAMTOK.Exists(f => f.Numero == param[idxSA].Trim()))
                                {
                                    AjouterErreurDsControl(ref _dsControl, MessageResource.F04_C04_ErreurF4, Controle.LIB_F4_C04,
                                                         ligneFichier, true, compteurLigne);
                                    erreursLigne = true;
                                }

                                // Recorded even when C04 fails, so an unknown code still counts as
                                // seen in the file.
                                thConsoSamT.SAMT_Labo = param[idxSA].Trim();
                                _lstSAMT_fichier.Add(thConsoSamT.SAMT_Labo);
                            }

                            // An act code over 4 characters only adds a warning (the false flag)
                            // and leaves erreursLigne unchanged, so the line can still be saved
                            // with that code.
                            if (param[idxCodActe] != string.Empty && param[idxCodActe].Length > 4)
                            {
                                AjouterErreurDsControl(ref _dsControl, MessageResource.Avertissement_ConsoSamt_ActeTarifInvlide,
                                                        MessageResource.Avertissement_ConsoSamt_ActeTarifInvlideDetail, ligneFichier, false, compteurLigne);
                            }
                            thConsoSamT.CodeActe = param[idxCodActe]; 


                            #endregion

                            #region Insertion Bdd
                            // Only lines with no error reach smoothing, the save list and the
                            // totals.
                            if (!erreursLigne)
                            {
                                //contrôle de la table des doublons (je veux malgré tout associer les volumes pour le lissage)
                                foreach (var sejD in _listeSejourDoublon28)
                                {
                                    // Every duplicate stay matching this line's FINESS and stay
                                    // number adds or updates a smoothing entry, so several
                                    // duplicate records for the same stay can each produce an
                                    // entry.
                                    if (thConsoSamT.Finess == sejD.FinessPMSI && sejD.NumSejour == thConsoSamT.IdSejour)
                                    {
                                        // The key uses the untrimmed SA field, while the entry's
                                        // TypeSA uses the trimmed code.
                                        var cle = sejD.FinessPMSI + '¤' + sejD.NumAdmin + '¤' + param[idxSA];
                                        if (!_lstLissage.ContainsKey(cle))
                                        {
                                            var l = new LissageConso
                                            {
                                                IdFichier = IdFichier,
                                                Finess = sejD.FinessPMSI,
                                                NumSejour = sejD.NumSejour,
                                                NumAdmin = sejD.NumAdmin,
                                                TypeSA = thConsoSamT.SAMT_Labo,
                                                NbLis1 = thConsoSamT.ValeurActeNomenclature,
                                                NbLis2 = thConsoSamT.ValeurActeRIHN,
                                                NbLis3 = thConsoSamT.ValeurActeComplement,
                                                NbLis4 = thConsoSamT.CotationASN,
                                                AffectationInitiale = 1,
                                                Compteur = 1
                                            };
                                            _lstLissage.Add(cle, l);
                                        }
                                        else
                                        {
                                            _lstLissage[cle].Compteur++;                                            
                                        }
                                        
                                    }
                                }


                                _lstConsoUOSAMTLabo.Add(thConsoSamT);
                                // The ContainsKey guards always succeed here, because C04 already
                                // rejected any SA missing from _lstSAMTOK, whose numbers are the
                                // keys of all four totals.
                                if (_totalPB.ContainsKey(thConsoSamT.SAMT_Labo))
                                    _totalPB[thConsoSamT.SAMT_Labo] = _totalPB[thConsoSamT.SAMT_Labo] + thConsoSamT.ValeurActeNomenclature;
                                if (_totalValActe.ContainsKey(thConsoSamT.SAMT_Labo))
                                    _totalValActe[thConsoSamT.SAMT_Labo] = _totalValActe[thConsoSamT.SAMT_Labo] + thConsoSamT.ValeurActeComplement;
                                if (_totalASN.ContainsKey(thConsoSamT.SAMT_Labo))
                                    _totalASN[thConsoSamT.SAMT_Labo] = _totalASN[thConsoSamT.SAMT_Labo] + thConsoSamT.CotationASN;
                                if (_totalRIHN.ContainsKey(thConsoSamT.SAMT_Labo))
                                    _totalRIHN[thConsoSamT.SAMT_Labo] = _totalRIHN[thConsoSamT.SAMT_Labo] + thConsoSamT.ValeurActeRIHN;
                            }
                            #endregion

                        }

                        // One failing line marks the whole file as failed, but reading goes on so
                        // that every line gets checked.
                        erreursTotal |= erreursLigne;

                    }
                    // true only when no line of this file had an error.
                    return !erreursTotal;
                }
                catch (ControlerSrv.AnnulationImportException)
                {
                    // A cancellation ends reading of this file and reports it as failed without
                    // raising.
                    return false;
                }
                catch (Exception ex)
                {
                    // Other failures, such as an unreadable file, are wrapped in an
                    // AramisException for the caller.
                    throw new AramisException(ex, MessageResource.F04_Erreur_ControlerFichierConsoSAMTLabo);
                }
                finally
                {
                    //fermeture du fichier
                    if (fichier != null)
                        fichier.Close();
                }
            }
        }

        /// <summary>
        /// Methode qui renvoie la liste des UOs à controler à partir de la bdd (à cause des niveaux d'habilitation   )
        /// </summary>
        /// <returns> Liste des UOs à controler</returns>
        public List<SA> RenvoieListeSAControler()
        {
            // Returns the SAMT laboratory SAs whose number starts with "S2", read from the
            // database through SaSrv.
            try
            {
                var SAsrv = new SaSrv();
                var _lstSAMTToutes = new List<SA>();
                var _lstSAOKRenvoyee = new List<SA>();
                _lstSAMTToutes = SAsrv.RecupererSAParType(TypeSA.SAMT_Labo);

                // A second list is loaded so that entries can be removed from it while the first
                // one is iterated.
                _lstSAOKRenvoyee = SAsrv.RecupererSAParType(TypeSA.SAMT_Labo);

                foreach (var unConsoSATT in _lstSAMTToutes)
                {
                    // Every SA whose number does not start with "S2" is found by number in the
                    // second list and removed; for example of "S2a" and "T1b" only "S2a" is left.
                    if (!Regex.IsMatch(unConsoSATT.Numero, @"^S2"))
                        _lstSAOKRenvoyee.Remove(_lstSAOKRenvoyee.Find(sacurr => sacurr.Numero == unConsoSATT.Numero));
                }

                return _lstSAOKRenvoyee;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, MessageResource.F04_Erreur_RenvoyerListeUniteOperationnelles);
            }
        }
        #endregion

        #region Obligatoire
        /// <summary>
        /// Renvoi true si le fichier est obligatoire
        /// </summary>
        /// <returns></returns>
        public bool FichierObligatoire()
        {
            // The file is required only while its import has not succeeded and at least one "S2"
            // SA exists; otherwise false is returned.
            var estObligatoire = false;
            var fiSrv = new FichierImportSrv();
            // This lookup is outside the try, so its exceptions are not wrapped in
            // FichierEntree_Exception.
            var fichier = fiSrv.RecupererFichierImportParId((int)FichiersEntree.ConsoSAMT_Labo);
            try
            {
                if (!(fichier.ImportOK) && RenvoieListeSAControler().Count != 0)
                {
                    estObligatoire = true;
                }
                return estObligatoire;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, MessageResource.FichierEntree_Exception);
            }
        }
       
        #endregion


        /// <summary>
        /// Methode d'enregistrement des donnees dans la base
        /// </summary>
        /// <param name="lstConsoSAMTLabo"> Liste des consommations SAMT Labo</param>
        public void Enregistrer(List<ConsoSAMT_Labo> lstConsoSAMTLabo)
        {
            try
            {
                // The transaction spans the table rebuild and all inserts; any failure rolls it
                // back in the catch.
                Etat.BaseEtab.DemarrerTransaction();

                //Constucton des donnees
                CreationTable();
                string strValeursListPrinc = "";
                foreach (var conso in lstConsoSAMTLabo)
                {
                    // Each row is built by replacing placeholders in the insert template: FINESS,
                    // stay number and sequence number are escaped and wrapped in single quotes,
                    // the four decimals use decimal.ToString() with the current culture, and the
                    // SA code is escaped but not quoted here.
                    strValeursListPrinc = RequeteMCO.INSERTION_CONSO_SAMT_LABO
                    .Replace(@"{FINESS}", ConstantBD.GuillemetSimple + EchapperSql(conso.Finess) + ConstantBD.GuillemetSimple)
                    .Replace(@"{NODOS}", ConstantBD.GuillemetSimple + EchapperSql(conso.IdSejour) + ConstantBD.GuillemetSimple)
                    .Replace(@"{NOSEQ}", ConstantBD.GuillemetSimple + EchapperSql(conso.NumSequentiel) + ConstantBD.GuillemetSimple)
                    .Replace(@"{ValeurActeNomenclature}", conso.ValeurActeNomenclature.ToString())
                    .Replace(@"{VALEURACTERIHN}", conso.ValeurActeRIHN.ToString())
                    .Replace(@"{VALEURACTECOMPL}", conso.ValeurActeComplement.ToString())
                    .Replace(@"{COTATIONASN}", conso.CotationASN.ToString())
                    .Replace(@"{SAMT}", EchapperSql(conso.SAMT_Labo));
                    // The first failed insert throws, which rolls back every row already inserted
                    // for this file.
                    if (!Etat.BaseEtab.Insertion(strValeursListPrinc))
                    {
                        throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, RequeteMCO.INSERTION_CONSO_SAMT_LABO));
                    }
                }
                Etat.BaseEtab.ValiderTransaction();
                // The index is created after the commit; if that step fails, the catch calls
                // AnnulerTransaction after the commit has already been done.
                CreationIndexTableCommun();
            }
            catch (Exception ex)
            {
                Etat.BaseEtab.AnnulerTransaction();
                throw new AramisException(ex, MessageResource.PhaseMCONew_Erreur_insert_MCOVER_RECUPERER);
            }
        }

        /// <summary>
        /// Double les apostrophes d'une valeur inseree dans une requete
        /// </summary>
        private static string EchapperSql(string valeur)
        {
            // Doubles each single quote, for example O'Neil becomes O''Neil; a null value is
            // returned as null.
            return valeur == null ? null : valeur.Replace("'", "''");
        }

        /// <summary>
        /// Methode pour la creation de la table ConsoUOSAMTLabo
        /// </summary>
        private void CreationTable()
        {
            // The existing table is dropped before the create, so CREATION_TABLE_CONSO_SAMT_LABO
            // always starts from an empty table.
            try
            {
                // on supprime la table si elle existe
                if (Etat.BaseEtab.VerificationTableExist(RequeteMCO.TABLE_CONSO_SAMT_LABO))
                    Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteMCO.TABLE_CONSO_SAMT_LABO));

                // on cree la table
                if (!Etat.BaseEtab.CreationNouvelleTable(RequeteMCO.CREATION_TABLE_CONSO_SAMT_LABO))
                {
                    // A failed create raises an error, which Enregistrer turns into a rollback.
                    throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteMCO.TABLE_CONSO_SAMT_LABO));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, MessageResource.PhaseMCONew_ERREUR_CREATION);
            }
        }

        /// <summary>
        /// Methode pour la creation des index sur la table des consommations SAMT Labo
        /// </summary>
        private void CreationIndexTableCommun()
        {
            try
            {
                // Closes the inherited database connection before running the index query.
                Etat.BaseEtab._connexion.Close();
                //creation index
                Etat.BaseEtab.ExecuterRequete(RequeteMCO.CREATION_INDEX_CONSO_SAMT_LABO);
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, MessageResource.PhaseMCONew_ERREUR_CREATION_INDEX);
            }
        }

        #region Lissage

        /// <summary>
        /// Replaces the stored smoothing rows for the file id Ident with the given entries, in one
        /// batch insert.
        /// </summary>
        public void EnregistrerLissage(List<LissageConso> lstLissage , int Ident)
        {
            try
            {
                // The smoothing table is created only when missing; rows of other file ids are
                // kept.
                CreationTableLissage();
                //requête préalable d'effacement des lignes avec cet idfichier
                Etat.BaseEtab.Selection(string.Format(RequeteMCO.DELETE_LISSAGE_CONSO, Ident));
                // Each entry becomes a Format of ten typed fields: file id and initial assignment
                // as Int32, the four NbLis amounts as Decimal, and the identifiers and SA as
                // String.
                var lstChampFormat = new List<Format>();
                foreach (var l in lstLissage)
                {
                    var ligneFormat = new Format();
                    ligneFormat.ChampFormat.Add(new ChampFormat(RequeteMCO.TABLE_IDFICHIER_LISSAGE_CONSO, 0, 0,
                                                                DbType.Int32, l.IdFichier, null));
                    ligneFormat.ChampFormat.Add(new ChampFormat(RequeteMCO.CHAMP_FINESS_LISSAGE_CONSO, 0, 0,
                                                                DbType.String, l.Finess, null));
                    ligneFormat.ChampFormat.Add(new ChampFormat(RequeteMCO.CHAMP_NODOS_LISSAGE_CONSO, 0, 0,
                                                                DbType.String, l.NumSejour, null));
                    ligneFormat.ChampFormat.Add(new ChampFormat(RequeteMCO.CHAMP_NOSEJOUR_LISSAGE_CONSO, 0, 0,
                                                                DbType.String, l.NumAdmin, null));
                    ligneFormat.ChampFormat.Add(new ChampFormat(RequeteMCO.CHAMP_TYPE_LISSAGE_CONSO, 0, 0,
                                                                DbType.String, l.TypeSA, null));
                    ligneFormat.ChampFormat.Add(new ChampFormat(RequeteMCO.CHAMP_NBLIS1_LISSAGE_CONSO, 0, 0,
                                                                DbType.Decimal, l.NbLis1, null));
                    ligneFormat.ChampFormat.Add(new ChampFormat(RequeteMCO.CHAMP_NBLIS2_LISSAGE_CONSO, 0, 0,
                                                                DbType.Decimal, l.NbLis2, null));
                    ligneFormat.ChampFormat.Add(new ChampFormat(RequeteMCO.CHAMP_NBLIS3_LISSAGE_CONSO, 0, 0,
                                                                DbType.Decimal, l.NbLis3, null));
                    ligneFormat.ChampFormat.Add(new ChampFormat(RequeteMCO.CHAMP_NBLIS4_LISSAGE_CONSO, 0, 0,
                                                                DbType.Decimal, l.NbLis4, null));
                    ligneFormat.ChampFormat.Add(new ChampFormat(RequeteMCO.CHAMP_CPTAI_LISSAGE_CONSO, 0, 0,
                                                                DbType.Int32, l.AffectationInitiale, null));
                    lstChampFormat.Add(ligneFormat);
                }
                // All rows go in one Insertion call against the insert template filled with the
                // smoothing table name; a false result is raised as an error.
                if (!Etat.BaseEtab.Insertion(string.Format(RequeteMCO.INSERTION_LISSAGE_CONSO,
                                                           RequeteMCO.TABLE_LISSAGE_CONSO), lstChampFormat))
                {
                    throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, string.Format(RequeteMCO.INSERTION_LISSAGE_CONSO,
                                                           RequeteMCO.TABLE_LISSAGE_CONSO)));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, MessageResource.F04_Erreur_LissageConso);
            }
        }

        /// <summary>
        /// Creates the smoothing table if it does not exist; the result of CreationNouvelleTable is
        /// not checked, unlike in CreationTable.
        /// </summary>
        private void CreationTableLissage()
        {
            try
            {
                // on cree la table
                if (!Etat.BaseEtab.VerificationTableExist(RequeteMCO.TABLE_LISSAGE_CONSO))
                {
                    Etat.BaseEtab.CreationNouvelleTable(RequeteMCO.CREATION_TABLE_LISSAGE_CONSO);
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, MessageResource.F04_Erreur_LissageConso);
            }
        }
        #endregion

        #region Export Données
        /// <summary>
        /// Methode d'export des donnees consommations SAMT Labo
        /// </summary>
        /// <returns> Liste des consommations SAMT Labo </returns>
        public List<ConsoSAMT_Labo> ExportDonnees()
        {
            // Returns an empty list, not an error, when the consumption table has not been created
            // yet.
            try
            {
                if (Etat.BaseEtab.VerificationTableExist(RequeteMCO.TABLE_CONSO_SAMT_LABO))
                {
                    return TransformeEnListObj(
                        Etat.BaseEtab.Selection(string.Format(RequeteMCO.SELECT_EXPORT_CONSO_SAMT_LABO))
                    );
                }
                return new List<ConsoSAMT_Labo>();
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, MessageResource.COLLECT_ERROR_DATAEXPORTATION);
            }
        }
        /// <summary>
        /// Methode d'export des tous les doublons parmis les données consommations SAMT Labo
        /// </summary>
        /// <param name="idFichier"> Id fichier</param>
        /// <returns> Dictionnaire des consommations SAMT Labo </returns>
        public Dictionary<string,ConsoSAMT_Labo> ExportTousDoublonsPourLissage(int idFichier)
        {
            try
            {
                // Fills the file id into the duplicate-smoothing query; the rows must have the
                // nine-column layout that TransformeEnDicoConsoLissage reads.
                string requete = string.Format(RequeteMCO.SELECT_EXPORT_Tous_DOUBLON_LISSAGE_CONSO, idFichier);
                return TransformeEnDicoConsoLissage(
                    Etat.BaseEtab.Selection(requete)
                );
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, MessageResource.F04_LISTE_DOUBLONS_I_EXISTANTS);
            }
        }

        /// <summary>
        /// Methode de transformation de la liste des donnees en dictionnaire de structures (Conso SAMT Labo)
        /// </summary>
        /// <param name="list"> Liste de donnees a transformer</param>
        /// <returns> Dictionnaire des consommations SAMT Labo</returns>
        // on a bessoin d'un dictionnaire pour appliquer ensuite le lissage sur plusieurs rangées
        private Dictionary<string,ConsoSAMT_Labo> TransformeEnDicoConsoLissage(List<List<object>> list)
        {
            // Keys are FINESS + "||" + stay id + "||" + SA code; two rows with the same key make
            // Dictionary.Add throw, and that is wrapped in an AramisException.
            var listeConso = new Dictionary<string,ConsoSAMT_Labo>();
            try
            {
                foreach (var ligneList in list)
                {
                    var thConso = new ConsoSAMT_Labo();
                    thConso.Finess = Convert.ToString(ligneList[0]);
                    thConso.IdSejour = Convert.ToString(ligneList[1]);
                    // This layout has NumAdmin at column 2, so each later column sits one place
                    // further than in TransformeEnListObj.
                    thConso.NumAdmin = Convert.ToString(ligneList[2]);
                    thConso.NumSequentiel = Convert.ToString(ligneList[3]);
                    thConso.ValeurActeNomenclature = Convert.ToDecimal(ligneList[4]);
                    thConso.ValeurActeRIHN = Convert.ToDecimal(ligneList[5]);
                    thConso.ValeurActeComplement = Convert.ToDecimal(ligneList[6]);
                    thConso.CotationASN = Convert.ToDecimal(ligneList[7]);
                    thConso.SAMT_Labo = Convert.ToString(ligneList[8]);
                    var cle = thConso.Finess + "||" + thConso.IdSejour + "||" + thConso.SAMT_Labo;
                    listeConso.Add(cle, thConso);
                }
                return listeConso;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, MessageResource.F04_Erreur_TransformeEnDIcoConsoLissage);
            }
        }

        /// <summary>
        /// Methode de transformation de la liste des donnees en liste de structures (Conso SAMT Labo)
        /// </summary>
        /// <param name="list"> Liste de donnees a transformer</param>
        /// <returns> Liste des consommations SAMT Labo</returns>
        private List<ConsoSAMT_Labo> TransformeEnListObj(List<List<object>> list)
        {
            // Reads the eight export columns in order: FINESS, stay id, sequence number, four
            // amounts, SA; a null decimal cell becomes 0 through Convert.ToDecimal.
            var listeConso = new List<ConsoSAMT_Labo>();
            try
            {
                foreach (var ligneList in list)
                {
                    var thConso = new ConsoSAMT_Labo();
                    thConso.Finess = Convert.ToString(ligneList[0]);
                    thConso.IdSejour = Convert.ToString(ligneList[1]);
                    thConso.NumSequentiel = Convert.ToString(ligneList[2]);
                    thConso.ValeurActeNomenclature = Convert.ToDecimal(ligneList[3]);
                    thConso.ValeurActeRIHN = Convert.ToDecimal(ligneList[4]);
                    thConso.ValeurActeComplement = Convert.ToDecimal(ligneList[5]);
                    thConso.CotationASN = Convert.ToDecimal(ligneList[6]);
                    thConso.SAMT_Labo = Convert.ToString(ligneList[7]);
                    listeConso.Add(thConso);
                }
            }
            catch (Exception ex)
            {
                // Any conversion or indexing failure is wrapped, and the list built so far is not
                // returned.
                throw new AramisException(ex, MessageResource.COLLECT_ERROR_CONSU_UO_MED);
            }
            return listeConso;
        }


        #endregion
    }
}
