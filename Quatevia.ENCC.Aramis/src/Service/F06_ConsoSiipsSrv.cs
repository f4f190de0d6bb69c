/*
 * Validates an F06 consumption file, or every file of a directory, and when nothing blocking was
 * found replaces the ConsoSiips table with one ConsoSiips record per well-formed line.
 * ControleConsoSiips first loads reference data from the establishment database into fields: the
 * allowed UM or SA numbers, the hors-séances and séances day durations per RUM key, and the
 * UM-to-SA code map. ControleFichierConsoSiips then reads each file line by line, needs those
 * fields already loaded, adds errors to the shared _dsControl, appends records to _lstConsoSiips
 * and sums day counts per RUM key in _totalJourRumFic6. Once every file is read, the sums are
 * checked against the loaded durations, and Enregistrer writes the records inside a transaction
 * only if no error flag was raised. ExportDonnees reads the stored rows back, and
 * FichierObligatoire tells whether the file must be supplied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;

using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DAL;
using Quatevia.ENCC.AramisBase.SERVICE;
using static Quatevia.ENCC.AramisBase.SERVICE.Etat;
using Quatevia.ENCC.AramisBase.DOMAINE;

using Quatevia.ENCC.Aramis.DOMAINE;

namespace Quatevia.ENCC.Aramis.Service
{
    /// <summary>
    /// Classe de controle du Fichier F06_I
    /// </summary>
    public class F06_ConsoSiipsSrv : FichierEntreeMCOSrv
    {
        #region Attributs
        /// <summary>
        /// Nom du fichier comportant les lignes en erreur pour le fichier F06_I
        /// </summary>
        public string nomFicDetailErreurs = string.Empty;

        /// <summary>
        /// Liste des structures d'informations Conso Siips
        /// </summary>
        private List<ConsoSiips> _lstConsoSiips = new List<ConsoSiips>();

        /// <summary>
        /// Liste des UM ou SA en vigueur
        /// </summary>
        private List<string> _lstUMSA = new List<string>();

        /// <summary>
        /// Cle = identifianttechnique, Valeur = dp/annee/mois
        /// </summary>
        private Dictionary<string, string> _dicoRUM = new Dictionary<string, string>();

        /// <summary>
        /// Renvoie un dico entre numSejour_NumUMSA (si pas d'originaire annee_Mois_NumUMSA si pas de nummois) et le code SA correspondant
        /// </summary>
        private Dictionary<string, string> _dicoSA_UMSA = new Dictionary<string, string>();

        /// <summary>
        /// Allocation de la durée hors séances dans les RUM selon la donnée cumulée dans F06
        /// </summary>
        private Dictionary<string, int> _dicoDureeHorsSeances = new Dictionary<string, int>();

        /// <summary>
        /// Allocation de la durée des séances dans les RUM selon la donnée cumulée dans le FICHIER F06
        /// </summary>
        private Dictionary<string, int> _dicoDureeSeances = new Dictionary<string, int>();

        /// <summary>
        /// Type d'import en cours du fichier F06
        /// </summary>
        private VerPMSISRV.TypeImportUMSAC _typeImport;

        /// <summary>
        /// Dictionnaire permettant de controler la distribution des jours A participation Honoraires
        /// </summary>
        private Dictionary<string, int?> _totalJourRumFic6 = new Dictionary<string, int?>();
        #endregion

        /// <summary>
        /// Lance le controle des données du fichier F06_I
        /// </summary>
        /// <param name="nomfichierOURep">Emplacement du fichier ou du répertoire à controler</param>
        /// <returns>Le résultat du controle</returns>
        public dsControle ControleConsoSiips(string nomfichierOURep)
        {
            // Set first because the FichierImport created below is built from this identifier.
            Idfichier = 6;

            bool erreur = false;
            // Création d'une nouvelle table de contrôle
            _dsControl = new dsControle();
            _dsControl.FichierEnControl = new FichierImport(Idfichier, nomfichierOURep);


            // Bare name of the error-detail file: it is joined to _nomRepFichiers for the
            // pre-controls but passed without a folder to EnregistrerDsControl in the finally
            // block.
            nomFicDetailErreurs = "DetailErreurs" + "06567" + ".txt";

            PreControlesAvantImportFichier(nomfichierOURep, _nomRepFichiers + nomFicDetailErreurs);

            try
            {
                // Reset so that records kept from an earlier call on the same instance are not
                // saved again.
                _lstConsoSiips = new List<ConsoSiips>();

                VerPMSISRV verPmsiService = new VerPMSISRV();
                // The import type decides whether the UM or the SA queries are used in three of
                // the four lookups below and which message several line checks report, so it must
                // be set before those calls.
                _typeImport = verPmsiService.ObtenirTypeUmSac();

                // Reference data used by every line check, loaded once per call before any file is
                // read.
                _lstUMSA = RecupererUMouSA();

                _dicoDureeHorsSeances = RecupererDureeRUMHorsSeancesControle();

                _dicoDureeSeances = RecupererDureeRUMSeancesControle();

                _dicoSA_UMSA = RecupererSA_UMSA();

                // Day totals are summed across every file of this run, so they are reset here and
                // not for each file.
                _totalJourRumFic6 = new Dictionary<string, int?>();

                int ligneEnCours = 0;

                // Nbligne counts lines over all files and is what EnregistrerDsControl receives;
                // per-file numbering is kept separately in ControleFichierConsoSiips.
                Nbligne = 0;

                // In directory mode every file that GetFiles returns (top level only) is checked
                // in the order returned; a failing file sets erreur, but the remaining files are
                // still read.
                if (EtabEnCours.TypeImportFichiers == TypeImport.Dossier)
                {
                    //je recupere la liste des fichier du repertoire
                    DirectoryInfo dir = new DirectoryInfo(nomfichierOURep);
                    FileInfo[] fic = dir.GetFiles();
                    // This flag changes how a bad first line is handled in
                    // ControleFichierConsoSiips.
                    ImportMultiFichiers = fic.Length > 1;

                    foreach (FileInfo fi in fic) // Pour chaque fichier du repertoire
                    {
                        // Appel du controle fichier
                        if (!ControleFichierConsoSiips(fi.FullName))
                        {
                            erreur = true;
                        }
                    }

                }
                else // Fichier unitaire (cumul ou standard)
                {
                    ImportMultiFichiers = false;
                    // A single file may also use the 7-field layout without FINESS, which
                    // directory mode rejects.
                    erreur = !ControleFichierConsoSiips(nomfichierOURep);
                }

                // Cleared after reading, because each file sets it while it is being read.
                NomFichierImportEnCours = null;

                // Controle de la durée totale des jours par DP With Prestation A
                //Somme des jours
                foreach (string key in _totalJourRumFic6.Keys)
                {
                    // A null total compares as false in C#, so keys with a null total are skipped
                    // like keys with zero days.
                    if ((_totalJourRumFic6[key] > 0))
                    {
                        // Each key with days gets its own negative pseudo line number (-1, -2, and
                        // so on) for the error rows added below, in place of a file line.
                        ligneEnCours = ligneEnCours - 1;
                        if (_dicoDureeHorsSeances.ContainsKey(key))
                        {
                            // Example: 5 days in the file against 3 hors-séances days in the RUM
                            // gives C06; against 0 days, a total of 3 gives C07, while a total of
                            // 1 gives only C08, which is added with false and leaves erreur
                            // unchanged, so it does not stop the save.
                            if ((_totalJourRumFic6[key] > _dicoDureeHorsSeances[key]) && _dicoDureeHorsSeances[key] > 0)
                            {
                                this.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_GENE_F06_C06, Controle.LIB_F6_C06, key, true, ligneEnCours);
                                erreur = true;
                            }
                            if ((_totalJourRumFic6[key] > 1) && _dicoDureeHorsSeances[key] == 0)
                            {
                                this.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_GENE_F06_C07, Controle.LIB_F6_C07, key, true, ligneEnCours);
                                erreur = true;
                            }
                            if ((_totalJourRumFic6[key] == 1) && _dicoDureeHorsSeances[key] == 0)
                            {
                                this.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_GENE_F06_C08, Controle.LIB_F6_C08, key, false, ligneEnCours);
                            }
                        }
                        // A key can appear in both duration maps and so get both kinds of error;
                        // unlike the hors-séances check, this one applies even when the séances
                        // duration is 0.
                        if (_dicoDureeSeances.ContainsKey(key))
                        {
                            if ((_totalJourRumFic6[key] > _dicoDureeSeances[key]))
                            {
                                this.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_GENE_F06_C09, Controle.LIB_F6_C09, key, true, ligneEnCours);
                                erreur = true;
                            }
                        }
                    }
                }

                // Rows with errors are also in _lstConsoSiips, so this gate is what keeps them out
                // of the table: nothing is saved unless every file and every total passed.
                if (erreur == false)
                {
                    Enregistrer(_lstConsoSiips);
                }

            }
            catch (ControlerSrv.AnnulationImportException)
            {
                // A cancelled import is not rethrown; the finally block still records the result
                // and _dsControl is returned.
                erreur = true;
            }
            catch (Exception ex)
            {
                erreur = true;
                // Other failures are wrapped and rethrown, and the finally block records the
                // control result before the exception leaves the method.
                throw new AramisException(ex, Message.ERREUR_CONTROL_F06I);
            }
            finally
            {
                // Enregistrement des resultats dans la table dsControl
                EnregistrerDsControl(_dsControl, erreur, Nbligne, nomFicDetailErreurs);
                // Runs on every path: success, cancellation or exception.
                ValiderEtapFichier();
            }

            return _dsControl;
        }

        /// <summary>
        /// Recupere les durée en fonction du identifianttech/umac
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, int> RecupererDureeRUMHorsSeancesControle()
        {
            Dictionary<string, int> ret = new Dictionary<string, int>();
            List<List<object>> lstObj = new List<List<object>>();

            try
            {

                // SA or UM variant of the same query, both formatted with the stay-identifier
                // column that RecupererChampIdSejour returns for the establishment's IdentSej
                // setting.
                if (_typeImport.Equals(VerPMSISRV.TypeImportUMSAC.FichierPatient))
                {
                    lstObj = Etat.BaseEtab.Selection(String.Format(RequeteMCO.SELECT_DUREE_HORSEANCES_PAR_RUM_SA
                                                                                            , TRASrv.RecupererChampIdSejour(EtabEnCours.IdentSej)));
                }
                else
                {
                    lstObj = Etat.BaseEtab.Selection(String.Format(RequeteMCO.SELECT_DUREE_HORSEANCES_PAR_RUM_UM
                                                                                           , TRASrv.RecupererChampIdSejour(EtabEnCours.IdentSej)));
                }

                foreach (var list in lstObj)
                {
                    string cle = "";

                    // The key is the first four columns, each followed by '_': for example F1,
                    // S12, 2 and U3 give "F1_S12_2_U3_". Each line builds its lookup key in this
                    // form from finess, stay id, order number and UM or SA, so the query must
                    // return its columns in that order, with the day count in column 4.
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (i <= 3)
                        {
                            cle += list[i].ToString() + "_";
                        }
                    }

                    int jour_Hors_Seances = 0;
                    // A value that does not parse as an integer, such as an empty field, is stored
                    // as 0, which the total checks then treat as a RUM with no hors-séances days.
                    int.TryParse(list[4].ToString(), out jour_Hors_Seances);
                    // Add throws on a repeated key, and the catch turns that into an
                    // AramisException, so the query must return one row per key.
                    ret.Add(cle, jour_Hors_Seances);
                }
                return ret;
            }
            catch (Exception err)
            {
                throw new AramisException(err,Message.ERREUR_CONTROL_F06I);
            }

        }

        /// <summary>
        /// Built the same way as the hors-séances map but from the séances queries: the key is the
        /// first four columns joined with '_', the value is column 4 parsed as an integer (0 when
        /// it cannot be parsed), and a repeated key aborts with an AramisException.
        /// </summary>
        private Dictionary<string, int> RecupererDureeRUMSeancesControle()
        {
            Dictionary<string, int> ret = new Dictionary<string, int>();
            List<List<object>> lstObj = new List<List<object>>();

            try
            {
                if (_typeImport.Equals(VerPMSISRV.TypeImportUMSAC.FichierPatient))
                {
                    lstObj = Etat.BaseEtab.Selection(String.Format(RequeteMCO.SELECT_DUREE_SEANCES_PAR_RUM_SA
                                                                                             , TRASrv.RecupererChampIdSejour(EtabEnCours.IdentSej)));
                }
                else
                {
                    lstObj = Etat.BaseEtab.Selection(String.Format(RequeteMCO.SELECT_DUREE_SEANCES_PAR_RUM_UM
                                                                                             , TRASrv.RecupererChampIdSejour(EtabEnCours.IdentSej)));
                }

                foreach (var list in lstObj)
                {
                    string cle = "";

                    for (int i = 0; i < list.Count; i++)
                    {
                        if (i <= 3)
                        {
                            cle += list[i].ToString() + "_";
                        }
                    }

                    int jour_Seances = 0;
                    int.TryParse(list[4].ToString(), out jour_Seances);
                    ret.Add(cle, jour_Seances);
                }
                return ret;
            }
            catch (Exception err)
            {
                throw new AramisException(err, Message.ERREUR_CONTROL_F06I);
            }

        }

        /// <summary>
        /// Recupére la liste des sa avec finess en clé
        /// </summary>
        public List<string> RecupererUMouSA()
        {
            try
            {
                List<string> ret = new List<string>();
                List<List<object>> lstObj = new List<List<object>>();

                // Depends on _typeImport, which ControleConsoSiips sets just before calling this.
                if (_typeImport.Equals(VerPMSISRV.TypeImportUMSAC.FichierPatient))
                {
                    lstObj = Etat.BaseEtab.Selection(RequeteMCO.SELECT_SA_DSP_FINESS);
                }
                else
                {
                    lstObj = Etat.BaseEtab.Selection(RequeteMCO.SELECT_UM_RSS_FINESS);
                }

                foreach (var list in lstObj)
                {
                    // Entries have no trailing underscore: F1 and U3 give "F1_U3", the form each
                    // line's UM or SA field is checked against.
                    ret.Add(list[0].ToString() + "_" + list[1].ToString());
                }

                return ret;
            }
            catch (Exception err)
            {
                throw new AramisException(err, Message.ERREUR_CONTROL_F06I);
            }
        }

        /// <summary>
        /// Recupere le code sa pour l'umsa
        /// key finess + num rum + annee + mois 
        /// </summary>
        public Dictionary<string, string> RecupererSA_UMSA()
        {
            Dictionary<string, string> ret = new Dictionary<string, string>();
            List<List<object>> lstObj = new List<List<object>>();

            try
            {
                // When the UMSA table is absent the map stays empty, so for the non-patient import
                // the per-line RHSO check and the SA substitution then do nothing.
                if (Etat.BaseEtab.VerificationTableExist(Requete.TABLE_UMSA))
                {
                    lstObj = Etat.BaseEtab.Selection(String.Format(Requete.SELECT_UMSA));
                }

                foreach (var list in lstObj)
                {
                    string key = "";
                    // The key is the first two columns, each followed by '_', for example
                    // "F1_U3_", the form each line looks up from finess and UM or SA number; the
                    // value is the SA code in the third column, and a repeated key throws from
                    // Add.
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (i <= 1)
                        {
                            key = key + list[i].ToString() + "_";
                        }
                    }

                    ret.Add(key, list[2].ToString());
                }

                return ret;
            }
            catch (Exception err)
            {
                throw new AramisException(err, Message.ERREUR_CONTROL_F06I);
            }

        }


        /// <summary>
        /// Controle le fichier des consommations SIIPS.
        /// </summary>
        /// <param name="fichierCtrl">fichier pmsi à controler</param>
        /// <returns>true si ok, false sinon</returns>
        private bool ControleFichierConsoSiips(string fichierCtrl)
        {
            StreamReader fichier = null;
            bool erreur = false;
            bool erreurLigne = false;

            // Expected field count for a full line; the *Col variables hold each field's index in
            // that layout and are reassigned for every line that passes the count check.
            int nbdelimiteurstd = 8;
            int FinessCol = 0;
            int NumOrdreCol = 2;
            int NumSequentielCol = 1;
            int NumUmOuSaCol = 3;
            int Nb_JourSeanceCol = 4;
            int Siips_BaseCol = 5;
            int Siips_TechCol = 6;
            int Siips_RelationCol = 7;

            string ligne = null;

            int nbLigneTrait = 0;



            #region Ajout X9
            // Local copy of the inherited flag, read only by the first-line delimiter check.
            bool ImportMultiFichiers = this.ImportMultiFichiers;
            #endregion

            try
            {
                fichier = new StreamReader(fichierCtrl);

                #region Ajout F06X9
                // Set for each file so that error messages can name it; ControleConsoSiips clears
                // it after all files are read.
                NomFichierImportEnCours = new FileInfo(fichierCtrl);
                #endregion

                while ((ligne = fichier.ReadLine()) != null)
                {
                    //Numéro de ligne cumulé sur l'ensemble des fichiers,
                    //sinon le numéro de ligne est le même pour plusieurs fichiers
                    Nbligne++;

                    // nbLigneTrait restarts at 0 for each file and is the line number in this
                    // file's error rows; blank lines are counted too, so the numbers match the
                    // file's own lines.
                    nbLigneTrait++;

                    erreurLigne = false;
                    // Blank or whitespace-only lines are skipped and raise no error.
                    if (ligne.Trim() != "")
                    {
                        ConsoSiips beanF06 = new ConsoSiips();

                        // Contrôle de l'encadré de la ligne par le délimiteur
                        if (this.controledelimiteur(ligne) == false)
                        {
                            // In a multi-file import, a first line that fails the delimiter check
                            // is reported with the file's name, and the file is dropped at once
                            // with a true result, so it does not set erreur in the caller. In
                            // every other case the line is reported with its number and reading
                            // goes on.
                            if (nbLigneTrait == 1 && ImportMultiFichiers == true)
                            {
                                this.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_GENE_F06_C01, Controle.LIB_CG001 + "Fichier moité " + NomFichierImportEnCours.Name, ligne, true, -1);
                                return true;
                            }
                            else
                                this.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_GENE_F06_C01, Controle.LIB_CG001, ligne, true, nbLigneTrait);
                            erreur = true;

                        }
                        else
                        {
                            // Split on ';' with no quoting, so a ';' inside a value changes the
                            // field count and shifts every later field.
                            string[] tabChampLigne = ligne.Split(';');

                            // Directory mode accepts only 8 fields; single-file mode accepts 8 or
                            // 7. A line rejected here is skipped entirely: it produces no record
                            // and adds no day total.
                            if ((EtabEnCours.TypeImportFichiers == TypeImport.Dossier &&
                                tabChampLigne.Length != nbdelimiteurstd) ||
                                (EtabEnCours.TypeImportFichiers == TypeImport.Fichier &&
                                (tabChampLigne.Length != nbdelimiteurstd && tabChampLigne.Length != (nbdelimiteurstd - 1))))
                            {
                                this.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_STRU_F06_C02, Controle.LIB_CG002, ligne, true, nbLigneTrait);
                                erreurLigne = true;
                            }
                            else
                            {
                                if (EtabEnCours.TypeImportFichiers == TypeImport.Fichier &&
                                    tabChampLigne.Length == (nbdelimiteurstd - 1))
                                {
                                    // A cumulative file may omit the FINESS column: every later
                                    // field shifts one place left, for that row only. FinessCol
                                    // stays 0 but is only read when the row has all 8 fields.
                                    NumSequentielCol = 0;
                                    NumOrdreCol = 1;
                                    NumUmOuSaCol = 2;
                                    Nb_JourSeanceCol = 3;
                                    Siips_BaseCol = 4;
                                    Siips_TechCol = 5;
                                    Siips_RelationCol = 6;
                                }
                                else
                                {
                                    NumSequentielCol = 1;
                                    NumOrdreCol = 2;
                                    NumUmOuSaCol = 3;
                                    Nb_JourSeanceCol = 4;
                                    Siips_BaseCol = 5;
                                    Siips_TechCol = 6;
                                    Siips_RelationCol = 7;
                                }
                            }

                            if (!erreurLigne)
                            {
                                // Both the fields and the raw line are passed by reference, so the
                                // checks and error messages below use whatever values this call
                                // leaves.
                                Utils.TransformationParametre(ref tabChampLigne, ref ligne);

                                // FINESS is checked only when the line carries it; a 7-field line
                                // takes the establishment's FINESS below and is not checked here.
                                if (tabChampLigne.Length == nbdelimiteurstd && !ControlerFinessAutorise(tabChampLigne[FinessCol]))
                                {
                                    this.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_GENE_F06_C02, Controle.LIB_CG008, ligne, true, nbLigneTrait);
                                    erreurLigne = true;
                                }

                                string finessGeo = EtabEnCours.FINESS;
                                if (tabChampLigne.Length == nbdelimiteurstd)
                                {
                                    finessGeo = tabChampLigne[FinessCol];
                                }
                                beanF06.Finess = finessGeo;


                                //controle IdSejour ou IdSejourAghate, IPAD/Dialyse
                                if (!this.controlChampNonNull(tabChampLigne[NumSequentielCol]))
                                {
                                    if (EtabEnCours.AvecEtabDialyseSansSejour)
                                    {
                                        this.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_GENE_F06_C03, Controle.LIB_CG006_DIALYSE, ligne, true, nbLigneTrait);
                                    }
                                    else
                                    {
                                        this.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_GENE_F06_C03, Controle.LIB_CG006, ligne, true, nbLigneTrait);
                                    }
                                    erreurLigne = true;
                                }
                                else
                                {
                                    // Upper-cased before lookup. ControlerIdentifiantPMSI can add
                                    // its own errors and set erreurLigne through the ref
                                    // arguments, and the sequential number is then taken from the
                                    // RSS found under "finess#id".
                                    string identifiantSej = ControlerIdentifiantPMSI(finessGeo, tabChampLigne[NumSequentielCol].ToUpper(), ligne, nbLigneTrait, ref _dsControl, ref erreurLigne);
                                    if (!string.IsNullOrEmpty(identifiantSej))
                                    {
                                        beanF06.IdSejour = identifiantSej;
                                        // Assumes ControlerIdentifiantPMSI returns a non-empty id
                                        // only when finess#id is a key of ListIdentifiantPMSI;
                                        // otherwise the indexer throws and the whole control
                                        // aborts.
                                        RSS beanPmsi = ListIdentifiantPMSI[finessGeo + "#" + identifiantSej];
                                        beanF06.NumSequentiel = beanPmsi.NumSequentiel;
                                    }
                                }


                                //controle NumUmOuSa
                                if (!this.controlChampNonNull(tabChampLigne[NumUmOuSaCol]) ||
                                    !_lstUMSA.Contains(finessGeo + "_" + tabChampLigne[NumUmOuSaCol]))
                                {
                                    if (_typeImport.Equals(VerPMSISRV.TypeImportUMSAC.FichierPatient))
                                    {
                                        this.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_GENE_F06_C11, Controle.LIB_F6_C11, ligne, true, nbLigneTrait);
                                        erreurLigne = true;
                                    }
                                    else
                                    {
                                        this.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_GENE_F06_C10, Controle.LIB_F6_C10, ligne, true, nbLigneTrait);
                                        erreurLigne = true;
                                    }

                                }
                                else
                                {
                                    beanF06.NumUmOuSa = tabChampLigne[NumUmOuSaCol];
                                }


                                //controle NumOrdre
                                int NumOrdre = 0;
                                // The order number must be a strictly positive integer: "3"
                                // passes, while "0", "-2", "3a" or an empty field fail.
                                if (!this.controlChampNonNull(tabChampLigne[NumOrdreCol]) || !Int32.TryParse(tabChampLigne[NumOrdreCol], out NumOrdre) || NumOrdre <= 0)
                                {
                                    this.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_GENE_F06_C04, Controle.LIB_F2_C04, ligne, true, nbLigneTrait);
                                    erreurLigne = true;
                                }
                                else
                                {
                                    beanF06.NumOrdre = NumOrdre;
                                }

                                ///Controle que la durée des seances et hors seances est allouer en rum
                                string mClef = finessGeo + "_" + beanF06.IdSejour + "_" + beanF06.NumOrdre + "_" + beanF06.NumUmOuSa + "_";
                                if (!erreurLigne)
                                {
                                    // Checked only when the line has no error so far; the RUM must
                                    // exist in at least one of the two duration maps.
                                    if (!_dicoDureeSeances.ContainsKey(mClef) && !_dicoDureeHorsSeances.ContainsKey(mClef))
                                    {
                                        if (_typeImport.Equals(VerPMSISRV.TypeImportUMSAC.FichierPatient))
                                        {
                                            this.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_GENE_F06_C12, Controle.LIB_F6_C02, ligne, true, nbLigneTrait);
                                            erreurLigne = true;
                                        }
                                        else
                                        {
                                            this.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_GENE_F06_C11, Controle.LIB_F6_C01, ligne, true, nbLigneTrait);
                                            erreurLigne = true;
                                        }
                                    }
                                    else
                                    {
                                        beanF06.NumUmOuSa = tabChampLigne[NumUmOuSaCol];
                                    }
                                }


                                //controle Nb_JourSeances
                                int Nb_JourSeance = 0;
                                // The day count must be an integer of 0 or more, so "0" is
                                // accepted.
                                if (!this.controlChampNonNull(tabChampLigne[Nb_JourSeanceCol]) || !Int32.TryParse(tabChampLigne[Nb_JourSeanceCol], out Nb_JourSeance) || Nb_JourSeance < 0)
                                {
                                    this.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_GENE_F06_C05, Controle.LIB_F2_C05, ligne, true, nbLigneTrait);
                                    erreurLigne = true;
                                }
                                else
                                {
                                    beanF06.Nb_JourSeances = Nb_JourSeance;
                                }
                                //somme du nb jour seance pour chaque dp faisant une rhs A
                                if (!_totalJourRumFic6.ContainsKey(mClef))
                                {
                                    _totalJourRumFic6.Add(mClef, beanF06.Nb_JourSeances);
                                }
                                else
                                {
                                    _totalJourRumFic6[mClef] += beanF06.Nb_JourSeances;
                                }

                                //controle Siips_Base
                                if (!this.controlChampNonNull(tabChampLigne[Siips_BaseCol]))
                                {
                                    this.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_GENE_F06_C12, Controle.LIB_F6_C12, ligne, false, nbLigneTrait);

                                }
                                else if (tabChampLigne[Siips_BaseCol] != "X" & tabChampLigne[Siips_BaseCol] != "R" & tabChampLigne[Siips_BaseCol] != "P" & tabChampLigne[Siips_BaseCol] != "F")
                                {
                                    this.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_GENE_F06_C13, Controle.LIB_F6_C13, ligne, true, nbLigneTrait);
                                    erreurLigne = true;
                                }
                                else if (!string.IsNullOrEmpty(tabChampLigne[Siips_BaseCol]))
                                {
                                    beanF06.Siips_Base = tabChampLigne[Siips_BaseCol];
                                }

                                //controle Siips_Tech
                                if (!this.controlChampNonNull(tabChampLigne[Siips_TechCol]))
                                {
                                    this.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_GENE_F06_C14, Controle.LIB_F6_C14, ligne, false, nbLigneTrait);

                                }
                                else if (tabChampLigne[Siips_TechCol] != "X" &
                                         tabChampLigne[Siips_TechCol] != "R" &
                                         tabChampLigne[Siips_TechCol] != "P" &
                                         tabChampLigne[Siips_TechCol] != "F" &
                                         tabChampLigne[Siips_TechCol] != "H" &
                                         tabChampLigne[Siips_TechCol] != "C")
                                {
                                    this.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_GENE_F06_C15, Controle.LIB_F6_C15, ligne, true, nbLigneTrait);
                                    erreurLigne = true;
                                }
                                else if (!string.IsNullOrEmpty(tabChampLigne[Siips_TechCol]))
                                {
                                    beanF06.Siips_Tech = tabChampLigne[Siips_TechCol];
                                }

                                ///Controle SSR Seances O/N si Siips tech H ou C alors le sa doit être de type CS
                                if (EtabEnCours.ParticipationEnc == true)
                                {
                                    if (tabChampLigne[Siips_TechCol] == "H" || tabChampLigne[Siips_TechCol] == "C")
                                    {
                                        if (_typeImport.Equals(VerPMSISRV.TypeImportUMSAC.FichierPatient))
                                        {
                                            if (!tabChampLigne[NumUmOuSaCol].StartsWith("RHSO"))
                                            {
                                                this.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_GENE_F06_C18, Controle.LIB_F6_C18, ligne, true, nbLigneTrait);
                                                erreurLigne = true;
                                            }
                                        }
                                        else
                                        {
                                            string mCle = finessGeo + "_" + beanF06.NumUmOuSa + "_";
                                            if (_dicoSA_UMSA.ContainsKey(mCle) && !_dicoSA_UMSA[mCle].StartsWith("RHSO"))
                                            {
                                                this.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_GENE_F06_C19, Controle.LIB_F6_C19, ligne, true, nbLigneTrait);
                                                erreurLigne = true;
                                            }
                                        }
                                    }
                                }

                                //controle Siips_Relation
                                if (!this.controlChampNonNull(tabChampLigne[Siips_RelationCol]))
                                {
                                    this.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_GENE_F06_C16, Controle.LIB_F6_C16, ligne, false, nbLigneTrait);

                                }
                                else if (tabChampLigne[Siips_RelationCol] != "X" & tabChampLigne[Siips_RelationCol] != "R" & tabChampLigne[Siips_RelationCol] != "P" & tabChampLigne[Siips_RelationCol] != "F")
                                {
                                    this.AjouterErreurDsControl(ref _dsControl, Message.ERREUR_GENE_F06_C17, Controle.LIB_F6_C17, ligne, true, nbLigneTrait);
                                    erreurLigne = true;
                                }
                                else if (!string.IsNullOrEmpty(tabChampLigne[Siips_RelationCol]))
                                {
                                    beanF06.Siips_Relation = tabChampLigne[Siips_RelationCol];
                                }

                                // With ParticipationEnc, the stored NumUmOuSa is replaced by its
                                // mapped SA code: if "F1_U3_" maps to "S9", the record stores S9,
                                // so the saved value can differ from the file.
                                if (EtabEnCours.ParticipationEnc && _dicoSA_UMSA.ContainsKey(beanF06.Finess + "_" + beanF06.NumUmOuSa + "_"))
                                {
                                    beanF06.NumUmOuSa = _dicoSA_UMSA[beanF06.Finess + "_" + beanF06.NumUmOuSa + "_"];
                                }

                                //insertion dans la structure
                                _lstConsoSiips.Add(beanF06);
                            }
                            // Once any line fails, erreur stays true for the rest of the file.
                            erreur = erreur || erreurLigne;
                        }
                    }
                }

                // True only when no line of this file had a blocking error.
                return !erreur;

            }
            catch (ControlerSrv.AnnulationImportException)
            {

                // Cas où le controle a été globalement annulé, 
                // toutes les données sont supprimées et le controle s'arrete donc ici !                
                return false;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, Message.ERREUR_CONTROL_F06I);
            }
            finally
            {
                if (fichier != null)
                {
                    // Runs on every path, including the early return from the first-line check and
                    // exceptions.
                    fichier.Close();
                }
            }
        }

        /// <summary>
        /// Recupère les Structures Administratives
        /// </summary>
        /// <returns>Renvoie la liste des Structures Administratives</returns>
        public List<SA> RenvoieListeSAControler()
        {
            try
            {
                SaSrv saSrv = new SaSrv();
                List<SA> listrecup = new List<SA>();

                List<SA> lstRetour = new List<SA>();

                // The list is fetched twice so that items can be removed from lstRetour while
                // listrecup is enumerated; removing from the list being enumerated would throw.
                listrecup = saSrv.RecupererSAParType(TypeSA.SAC);

                lstRetour = saSrv.RecupererSAParType(TypeSA.SAC);

                foreach (SA sacurr in listrecup)
                {
                    // Keeps only the SAC structures whose Numero matches Message.EXPRESSION_IPAD;
                    // Find removes the first entry with the same Numero.
                    if (!Regex.IsMatch(sacurr.Numero,Message.EXPRESSION_IPAD))                        
                        lstRetour.Remove(lstRetour.Find(f => f.Numero == sacurr.Numero));                        
                }



                return lstRetour;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, Message.CONTROL_LISTESA);
            }
           
        }

        /// <summary>
        /// Est-ce que le fichier F06 est obligatoire ?
        /// </summary>
        /// <returns></returns>
        public bool FichierObligatoire()
        {
            bool retour = false;
            // Called before the try, so a failure here is not wrapped in an AramisException.
            FichierImport fichierImport = new FichierImportSrv().RecupererFichierImportParId(4);
            try
            {
                // Returns true only when file 4's ImportOK is false and at least one SAC structure
                // passes the filter in RenvoieListeSAControler.
                if (!fichierImport.ImportOK && RenvoieListeSAControler().Count != 0)
                {
                    retour = true;
                }

                return retour;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, Message.CONTROL_LISTESA);
            }
        }

        /// <summary>
        /// Enregistre les informations du LOG F06 dans la table F06_protoMCO
        /// </summary>
        /// <param name="lstConsoSiips">La structure contenant les informations FO6 d'un dossier</param>
        public void Enregistrer(List<ConsoSiips> lstConsoSiips)
        {
            try
            {
                // DEBUT SI TRANSACTION
                Etat.BaseEtab.DemarrerTransaction();
                // The table is dropped and recreated, so each successful import replaces earlier
                // data entirely. This happens within the transaction and is rolled back on
                // failure.
                CreationTable();

                string requete = "";
                foreach (ConsoSiips conso in lstConsoSiips)
                {
                    // Each placeholder is replaced as text: strings are quoted after EchapperSql,
                    // NumOrdre is quoted too, and the day count goes in unquoted. Example: a
                    // NumUmOuSa of l'UM becomes 'l''UM', and a null string becomes '' because
                    // concatenating null in C# yields an empty string.
                    requete = RequeteMCO.INSERTION_CONSO_SIIPS.Replace("@FINESS", "'" + EchapperSql(conso.Finess) + "'")
                                                                .Replace("@IDSEJOUR", "'" + EchapperSql(conso.IdSejour) + "'")
                                                                .Replace("@NUMSEQUENTIEL", "'" + EchapperSql(conso.NumSequentiel) + "'")
                                                                .Replace("@NUMORDRE", "'" + conso.NumOrdre + "'")
                                                                .Replace("@NUMUMOUSA", "'" + EchapperSql(conso.NumUmOuSa) + "'")
                                                                .Replace("@NB_JOUR_SEANCE", conso.Nb_JourSeances.ToString())
                                                                .Replace("@SIIPS_BASE", "'" + EchapperSql(conso.Siips_Base) + "'")
                                                                .Replace("@SIIPS_TECH", "'" + EchapperSql(conso.Siips_Tech) + "'")
                                                                .Replace("@SIIPS_RELATION", "'" + EchapperSql(conso.Siips_Relation) + "'");

                    // A false result becomes an exception, so the catch rolls back the whole
                    // import, including the table recreation.
                    if (!Etat.BaseEtab.Insertion(requete))
                    {
                        throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, RequeteMCO.INSERTION_CONSO_SIIPS));
                    }
                }

                // Valide la transaction courante
                Etat.BaseEtab.ValiderTransaction();

                // Runs after the commit, so the index is built on the filled table outside the
                // transaction.
                CreationIndexTableCommun();/// Creation indexes pour commun
                // FIN SI TRANSACTION
            }
            catch (Exception ex)
            {
                // Défait la transaction courante
                Etat.BaseEtab.AnnulerTransaction();
                throw new AramisException(ex, Message.ENREGISTRER_FICHIER);
            }
        }

        /// <summary>
        /// Double les apostrophes d'une valeur insérée dans une requête SQL
        /// </summary>
        private static string EchapperSql(string valeur)
        {
            // Doubling apostrophes keeps a value inside its SQL string literal: l'UM becomes
            // l''UM. A null value stays null.
            return valeur == null ? null : valeur.Replace("'", "''");
        }


        /// <summary>
        /// Creation de la table ConsoSiips
        /// </summary>
        private void CreationTable()
        {
            try
            {
                // Test l'existence de la table et la supprime si elle existe
                if (Etat.BaseEtab.VerificationTableExist(RequeteMCO.TABLE_CONSO_SIIPS))
                {
                    Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteMCO.TABLE_CONSO_SIIPS));
                }

                // Crée une nouvelle table passée en paramètre
                if (!Etat.BaseEtab.CreationNouvelleTable(RequeteMCO.CREATION_TABLE_CONSO_SIIPS))
                {
                    // A failed creation becomes an exception, wrapped as ERREUR_CREATION_BD, and
                    // Enregistrer's catch then rolls the transaction back.
                    throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteMCO.TABLE_CONSO_SIIPS));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, Message.ERREUR_CREATION_BD);
            }
        }

        /// <summary>
        /// Création d'index table commun
        /// </summary>
        private void CreationIndexTableCommun()
        {
            try
            {
                // Called only from Enregistrer, after ValiderTransaction; the base's connection is
                // closed before the index statement runs.
                Etat.BaseEtab._connexion.Close();
                // Création d'un index pour la table ConsoSiips
                Etat.BaseEtab.ExecuterRequete(RequeteMCO.CREATION_INDEX_CONSO_SIIPS);
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, Message.INITIALISER_INDEX_CONSO_SIIPS);
            }
        }



        /// <summary>
        /// Recupére du resultat du control dans la table ConsoSiips
        /// </summary>
        public List<ConsoSiips> ExportDonnees()
        {
            try
            {
                // When the table has never been created, an empty list is returned instead of an
                // error.
                if (Etat.BaseEtab.VerificationTableExist(RequeteMCO.TABLE_CONSO_SIIPS))
                {
                    return this.TransformeEnListObj(Etat.BaseEtab.Selection(string.Format(RequeteMCO.SELECT_EXPORT_CONSO_SIIPS)));
                }
                else
                {
                    return new List<ConsoSiips>();
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, Message.EXPORT_TABLE + "ConsoSiips");
            }
        }

        /// <summary>
        /// Méthode transformant les données ou objet :ConsoSiips
        /// </summary>        
        /// <returns>La liste de donnée ou objet sous formeet liste paramètres</returns>
        private List<ConsoSiips> TransformeEnListObj(List<List<object>> list)
        {
            List<ConsoSiips> lstconsoSisp = new List<ConsoSiips>();
            try
            {
                foreach (List<object> obj in list)
                {
                    ConsoSiips bean = new ConsoSiips();

                    // Columns are read by position, so SELECT_EXPORT_CONSO_SIIPS must return them
                    // in this order: FINESS, sequential number, order number, UM or SA, day count,
                    // then the three SIIPS values. IdSejour is not filled by this mapping.
                    bean.Finess = Convert.ToString(obj[0]);
                    bean.NumSequentiel = Convert.ToString(obj[1]);
                    // Convert.ToInt32 throws on text that is not a number, and the catch wraps
                    // that as an export error.
                    bean.NumOrdre = Convert.ToInt32(obj[2]);
                    bean.NumUmOuSa = Convert.ToString(obj[3]);
                    bean.Nb_JourSeances = Convert.ToInt32(obj[4]);
                    bean.Siips_Base = Convert.ToString(obj[5]);
                    bean.Siips_Tech = Convert.ToString(obj[6]);
                    bean.Siips_Relation = Convert.ToString(obj[7]);

                    lstconsoSisp.Add(bean);
                }

                return lstconsoSisp;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, Message.EXPORT_TABLE + "ConsoSiips");
            }
        }

    }
}
