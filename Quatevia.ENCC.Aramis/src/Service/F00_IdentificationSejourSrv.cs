#region
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

using Quatevia.ENCC.Aramis.DOMAINE;

using Quatevia.ENCC.AramisBase.Common;

using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
#endregion

namespace Quatevia.ENCC.Aramis.Service
{
    public class F00_IdentificationSejourSrv : FichierEntreeMCOSrv
    {
        protected List<CorrespSejour> _lstCorrespSejour = new List<CorrespSejour>();

        protected List<string> _lstFinessFichier = new List<string>();

        protected Dictionary<string, RSS> _lstIdentifiantSejourPMSI;

        /// <summary>
        /// Méthode de contrôle du fichier (ou du répertoire) de correspondance des identifiants séjours
        /// </summary> 
        /// <param name="nomfichierOURep">Fichier ou répertoire à contrôler en entrée</param>
        /// <returns>Dataset de contrôle contenant les erreurs détectées</returns>
        public dsControle ControleCorrespIdentSejour(string nomfichierOURep)
        {
            bool isError = false;

            _idfichier = 0;

            //Initialisation du dataset de contrôle    
            _dsControl = new dsControle();

            //détails du fichier à controler            
            _dsControl.FichierEnControl = new FichierImport(_idfichier, nomfichierOURep);

            //Création du fichier Json pour l'affichage du bilan
            string fichierJson = Constantes.JSON + Utils.NomFichierControleBilan(DateTime.Now);

            PreControlesAvantImportFichier(nomfichierOURep, _nomRepFichiers + fichierJson);

            RSSSrv _RSSsrv = new RSSSrv();
            RSF_Srv _RSFsrv = new RSF_Srv();

            try
            {
                //Drop de la table des correspondance sejour s'il en existe.
                if (Etat.BaseEtab.VerificationTableExist(Requete.TABLE_CORRESP_SEJOUR)
                    && !Etat.BaseEtab.DropTable(String.Format(Requete.DROP_TABLE, Requete.TABLE_CORRESP_SEJOUR)))
                    throw new Exception(String.Format(Message.ERREUR_DROP_TABLE, Requete.TABLE_CORRESP_SEJOUR));

                //Creation de la table des correspondances séjours et des index
                if (!Etat.BaseEtab.CreationNouvelleTable(Requete.CREATION_TABLE_CORRESP_SEJOUR))
                    throw new Exception(String.Format(Message.ERREUR_CREATION_TABLE, Requete.TABLE_CORRESP_SEJOUR));

                _lstCorrespSejour = new List<CorrespSejour>();
                _lstFinessFichier = new List<string>();

                // IdentSej is switched to NumSejourPMSI only while ListIdentifiantPMSI is read, so
                // the PMSI stay numbers come from the database. It is then set to NumSejInterne for
                // the rest of the import.
                Etat.EtabEnCours.IdentSej = TypeIdentSejour.NumSejourPMSI;
                _lstIdentifiantSejourPMSI = ListIdentifiantPMSI;//On recupère les identifiants sejour PMSI en base
                Etat.EtabEnCours.IdentSej = TypeIdentSejour.NumSejInterne;

                TRASrv _traSrv = new TRASrv();

                //Initialisation du nombre de lignes du corpus en cours
                Nbligne = 0;
                int intIdErreur;
                if (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier)
                {
                    // ImportMultiFichiers is true only when the directory holds more than one
                    // file. This decides whether a bad first-line delimiter skips the file instead
                    // of being reported per line.
                    ImportMultiFichiers = new DirectoryInfo(nomfichierOURep).GetFiles().Length > 1;
                    foreach (FileInfo fichierCourant in new DirectoryInfo(nomfichierOURep).GetFiles())
                    {
                        if (!ControleFichierIdentSejour(fichierCourant.FullName))
                            isError = true;
                    }
                }
                else
                {
                    ImportMultiFichiers = false;
                    isError = !ControleFichierIdentSejour(nomfichierOURep);
                }

                // This is cleared after all files are read, so later errors are not tagged with
                // the last file's name.
                NomFichierImportEnCours = null;

                //Enregistrement des correspondances sejours
                EnregisrerCorrespSejour(_lstCorrespSejour);

                //intIdErreur est décrémenté à chaque erreur détectée (donc négatif)
                intIdErreur = 0;
                //On controle que tous les finess déclarés existe dans le fichier !
                foreach (EtablissementGeo etabGeo in Etat.EtabEnCours.ListEtabGeoDialyse)
                {
                    // Every dialysis site listed for the establishment must appear at least once
                    // in the imported lines. Sites that never appear get negative error ids (-1,
                    // -2, ...).
                    if (!_lstFinessFichier.Contains(etabGeo.FinessGeo))
                    {
                        intIdErreur--;
                        isError = true;
                        AjouterErreurDsControl(ref _dsControl, Constantes.BILIRI, Controle.LIB_F0_C09, etabGeo.FinessGeo, true, intIdErreur);
                    }
                }

                //On controle que ne pas un séjour commence dans une période et un autre finit dans la période suivante ex: 12/03/2016 au 02/04/2016
                intIdErreur = 0;
                foreach (EtablissementGeo etabGeo in Etat.EtabEnCours.ListEtabGeoDialyse)
                {
                    Format formatParam = new Format();
                    formatParam.ChampFormat.Add(new ChampFormat(Constantes.STRFINESSGEO, 0, 0, DbType.String, etabGeo.FinessGeo));

                    // For sites flagged as dialysis without a stay, the missing-period check runs
                    // against billing data instead of stay data, and uses its own error label.
                    if (etabGeo.EstDialyseSansSejour)
                    {
                        //Controle : period absente dans correspondance sejour
                        foreach (List<object> lstParamsRes in Etat.BaseEtab.Selection(RequeteMCO.SELECT_CORRESP_FACTURE_ABSENT_CORRESP, formatParam))
                        {
                            intIdErreur--;
                            isError = true;
                            AjouterErreurDsControl(ref _dsControl, Constantes.BILIRI, Controle.LIB_F0_C02_FACTURE
                                    , etabGeo.FinessGeo + Message.SEPARATEUR_DATE + lstParamsRes[1].ToString(), true, intIdErreur);
                        }
                    }
                    else
                    {
                        //Controle : period absente dans correspondance sejour
                        foreach (List<object> lstParamsRes in Etat.BaseEtab.Selection(RequeteMCO.SELECT_CORRESP_SEJOUR_ABSENT_CORRESP, formatParam))
                        {
                            intIdErreur--;
                            isError = true;
                            AjouterErreurDsControl(ref _dsControl, Constantes.BILIRI, Controle.LIB_F0_C02
                                    , etabGeo.FinessGeo + Message.SEPARATEUR_DATE + lstParamsRes[1].ToString(), true, intIdErreur);
                        }
                    }
                }

                /* Attention, on pourrait vérifier que le pas d'une seule période pour un séjour ou il est repéré comme hors période !
                 * Or, celle-ci peut être dans le changement de période ex: on cherche un novembre et le séjour va du 28 octobre au 09 novembre 
                 * ce qui fausserait la requete ! 
                 */
                intIdErreur = 0;
                //Pour chaque numéro de séjour présent dans la correspondance des séjours, on vérifie qu'il existe bien dans le fichier rsa.
                foreach (List<object> lstParamsRes in Etat.BaseEtab.Selection(Requete.SELECT_CC4_NUMSEJ_PMSI))
                {
                    intIdErreur--;
                    isError = true;
                    AjouterErreurDsControl(ref _dsControl, Constantes.BILIRI, Controle.LIB_F0_C05
                                        , lstParamsRes[0].ToString() + Message.SEPARATEUR_DATE + lstParamsRes[1].ToString(), true, intIdErreur);
                }

                //Pour chaque numéro de séjour dans le fichier rss, on vérifie qu'il existe bien dans le fichier en cours.
                foreach (List<object> lstParamsRes in Etat.BaseEtab.Selection(Requete.SELECT_CC4_NUMSEJ_INTERNE))
                {
                    intIdErreur--;
                    isError = true;
                    AjouterErreurDsControl(ref _dsControl, Constantes.BILIRI, Controle.LIB_F0_C06
                                        , lstParamsRes[0].ToString() + Message.SEPARATEUR_DATE + lstParamsRes[1].ToString(), true, intIdErreur);
                    
                }

                // If there is any error, the table just filled is dropped, so a partial mapping is
                // never kept. Internal stay numbers are written to the temporary RSS only when the
                // whole import has no error.
                if (isError)
                {
                    if (Etat.BaseEtab.VerificationTableExist(Requete.TABLE_CORRESP_SEJOUR)
                        && !Etat.BaseEtab.DropTable(String.Format(Requete.DROP_TABLE, Requete.TABLE_CORRESP_SEJOUR)))
                        throw new Exception(Message.ERREUR_DROP_TABLE);
                }
                else
                {
                    //MAJ du numéro sejour interne dans Aramis RSS temporaire (phase d'identification des séjours).
                    _traSrv.MiseAjourNumSejourInterneAramis(_lstCorrespSejour);
                }
            }
            catch (AnnulationImportException)
            {
                // A cancelled import is reported as an error but not rethrown. The finally block
                // still saves the control report.
                isError = true;
            }
            #region Gestion des exceptions
            catch (Exception e)
            {
                isError = true;
                throw new AramisException(e, "Méthode ControleFichierIdentSejour");
            }
            finally
            {
                // The report is always saved, whether the import succeeds, fails or is cancelled.
                // It records the error flag and the number of non-blank lines counted.
                EnregistrerDsControl(_dsControl, isError, Nbligne, fichierJson);
            }
            #endregion

            return _dsControl;
        }


        /// <summary>
        /// Méthode de contrôle d'un fichier de correspondance des identifiants séjours sur les points suivants: <br />
        /// - contrôle de la conformité des lignes
        /// </summary> 
        /// <param name="fichierCtrl">Fichier à contrôler</param> 
        /// <returns>Vrai si aucune erreur n'a été détectée</returns>
        private bool ControleFichierIdentSejour(string fichierCtrl)
        {
            const int NB_LIGNE_FICHIER_AVEC_FINESS = 3;

            StreamReader fichierStreamReader = null;
            bool isError = false;
            bool isErrorInteg = false;
            int iNbLigneFichier = NB_LIGNE_FICHIER_AVEC_FINESS;
            int iFinessFichier = 0;
            int iNumSejPmsi = 1;
            int iNumSejInterne = 2;
            string line;
            int lineNumber = 0;
            try
            {
                fichierStreamReader = new StreamReader(fichierCtrl);
                NomFichierImportEnCours = new FileInfo(fichierCtrl);

                //Lecture du fichier ligne par ligne avec condition d'arret lecture
                while ((line = fichierStreamReader.ReadLine()) != null)
                {
                    lineNumber++;
                    // The error flag is reset for each line, and isErrorInteg collects the result
                    // across all lines of the file.
                    isError = false;

                    //controle sur la ligne a blanc
                    if (!(string.IsNullOrEmpty(line.Trim())))
                    {
                        //Incrémentation du nombre de lignes du corpus en cours
                        Nbligne++;
                        //controle le délimiteur de separation de ligne
                        if (!controledelimiteur(line))
                        {
                            // If the first line of one file among several has a bad delimiter,
                            // that file is skipped by returning true. Its error is logged with id
                            // -1 and the file name, and the remaining files are still processed.
                            if (lineNumber == 1 && ImportMultiFichiers)
                            {
                                AjouterErreurDsControl(ref _dsControl, Constantes.BILIRI, Controle.LIB_CG001 + Message.NOM_DU_FICHIER + NomFichierImportEnCours.Name, line, true, -1);
                                #region Annulation Import
                                // Returning true here means this skipped file does not set the
                                // global error flag on its own.
                                return true;
                                #endregion
                            }
                            AjouterErreurDsControl(ref _dsControl, Constantes.BILIRI, Controle.LIB_CG001, line, true, lineNumber);
                            isErrorInteg = true;
                        }
                        else
                        {
                            string[] lstchpscourant = line.Split(';');
                            // Multiple mode accepts only three fields (FINESS;PMSI;internal).
                            // Simple mode also accepts two fields (PMSI;internal). Any other count
                            // is a format error, and the rest of the line is not checked.
                            if ((Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier && lstchpscourant.Length != iNbLigneFichier)
                                || (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Fichier && lstchpscourant.Length != iNbLigneFichier && lstchpscourant.Length != iNbLigneFichier - 1))
                            {
                                AjouterErreurDsControl(ref _dsControl, Constantes.BILIRI, Controle.LIB_CG002, line, true, lineNumber);
                                isError = true;
                            }

                            // In Simple mode a two-field line carries no FINESS, so the field
                            // indexes shift down by one for that line only.
                            if (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Fichier && lstchpscourant.Length == iNbLigneFichier - 1)
                            {
                                iNumSejPmsi = 0; // car dans le fichier, il n'y a pas les champs Finess
                                iNumSejInterne = 1;
                            }
                            else
                            {
                                iNumSejPmsi = 1;
                                iNumSejInterne = 2;
                            }

                            if (!isError)
                            {
                                //Mise en majuscule du numéro de sejour
                                Utils.TransformationParametre(ref lstchpscourant, ref line);

                                CorrespSejour correspSejour = new CorrespSejour();

                                //Controle(i) finess
                                if (lstchpscourant.Length == iNbLigneFichier && !ControlerFinessAutorise(lstchpscourant[iFinessFichier]))
                                {
                                    AjouterErreurDsControl(ref _dsControl, Constantes.BILIRI, Controle.LIB_CG008, line, true, lineNumber);
                                    isError = true;
                                }
                                // When the line has no FINESS field, the current establishment's
                                // FINESS is used. This value is also the one used as the lookup
                                // key.
                                string strFiness = Etat.EtabEnCours.FINESS; // initialisation à l'entité de reprise 
                                if (lstchpscourant.Length == iNbLigneFichier) strFiness = lstchpscourant[iFinessFichier];
                                correspSejour.Finess = strFiness;
                                // Each FINESS is recorded only once. This list drives the check
                                // for sites missing from the file.
                                if (!_lstFinessFichier.Contains(strFiness))
                                    _lstFinessFichier.Add(strFiness);

                                //Controle(i) numero sejour pmsi
                                if (!controlChampNonNull(lstchpscourant[iNumSejPmsi]))
                                {
                                    if (Etat.EtabEnCours.AvecEtabDialyseSansSejour)
                                        AjouterErreurDsControl(ref _dsControl, Constantes.BILIRI, Controle.LIB_CG006_DIALYSE, line, true, lineNumber);
                                    else
                                        AjouterErreurDsControl(ref _dsControl, Constantes.BILIRI, Controle.LIB_CG006, line, true, lineNumber);
                                    isError = true;
                                }
                                else if (lstchpscourant[iNumSejPmsi].Length > 20)
                                {
                                    //Vérification que le numéro de sejour pmsi fait moins 20 caractères
                                    AjouterErreurDsControl(ref _dsControl, Constantes.BILIRI, Controle.LIB_F0_C07, line, true, lineNumber);
                                    isError = true;
                                }
                                else
                                {
                                    //Vérification que le numéro de séjour pmsi correspond bien à un numéro de séjour du fichier pmsi
                                    string libellePMSI = Controle.LIB_CG007;
                                    int longueurIdentSejPMSI = 20;
                                    if (Etat.EtabEnCours.AvecEtabDialyseSansSejour)
                                        libellePMSI = Controle.LIB_CG007_DIALYSE;
                                    // ObtenirEtabGeoDialyse is called for every FINESS, including
                                    // one that failed the allowed-site check above.
                                    if (Etat.EtabEnCours.ObtenirEtabGeoDialyse(strFiness).EstDialyseSansSejour)
                                        longueurIdentSejPMSI = 9;
                                    if (!_lstIdentifiantSejourPMSI.ContainsKey(strFiness + Message.SEPARATEUR_DATE_TIRET + lstchpscourant[iNumSejPmsi].ToUpper()))
                                    {
                                        // When the exact key is missing, a second lookup left-pads
                                        // the number with '0' to 20 characters, or to 9 when the
                                        // site is flagged as dialysis without a stay. For example,
                                        // "123" with the 9-character length becomes "000000123".
                                        // The stored number is the padded form, so it matches the
                                        // key in the PMSI stay list.
                                        if (!_lstIdentifiantSejourPMSI.ContainsKey(strFiness + Message.SEPARATEUR_DATE_TIRET + lstchpscourant[iNumSejPmsi].ToUpper().PadLeft(longueurIdentSejPMSI, '0')))
                                        {
                                            AjouterErreurDsControl(ref _dsControl, Constantes.BILIRI, libellePMSI, line, true, lineNumber);
                                            isError = true;
                                        }
                                        else
                                        {
                                            correspSejour.NumSejourPmsi = lstchpscourant[iNumSejPmsi].ToUpper().PadLeft(longueurIdentSejPMSI, '0');
                                            correspSejour.NumSequentiel = _lstIdentifiantSejourPMSI[strFiness + Message.SEPARATEUR_DATE_TIRET + lstchpscourant[iNumSejPmsi].ToUpper().PadLeft(longueurIdentSejPMSI, '0')].NumSequentiel;
                                        }
                                    }
                                    else
                                    {
                                        correspSejour.NumSejourPmsi = lstchpscourant[iNumSejPmsi].Trim().ToUpper();
                                        correspSejour.NumSequentiel = _lstIdentifiantSejourPMSI[strFiness + Message.SEPARATEUR_DATE_TIRET + lstchpscourant[iNumSejPmsi].Trim().ToUpper()].NumSequentiel;
                                    }
                                }

                                //Controle(i) numero sejour interne
                                if (!controlChampNonNull(lstchpscourant[iNumSejInterne]))
                                {
                                    AjouterErreurDsControl(ref _dsControl, Constantes.BILIRI, Controle.LIB_F0_C04, line, true, lineNumber);
                                    isError = true;
                                }
                                else if (lstchpscourant[iNumSejInterne].Length > 20)
                                {
                                    //Vérification que le numéro de sejour interne fait moins de 20 caractères
                                    AjouterErreurDsControl(ref _dsControl, Constantes.BILIRI, Controle.LIB_F0_C08, line, true, lineNumber);
                                    isError = true;
                                }
                                else
                                {
                                    correspSejour.NumSejourInterne = lstchpscourant[iNumSejInterne].Trim().ToUpper();
                                }

                                // Only a mapping with all three values filled is kept. A line that
                                // failed the PMSI or internal number check is left out but still
                                // counts as an error.
                                if (!String.IsNullOrEmpty(correspSejour.Finess)
                                && !String.IsNullOrEmpty(correspSejour.NumSejourPmsi)
                                && !String.IsNullOrEmpty(correspSejour.NumSejourInterne))
                                    _lstCorrespSejour.Add(correspSejour);
                            }
                            // This is outside the `if (!isError)` block, so a field-count error is
                            // also recorded in the file result.
                            isErrorInteg |= isError;
                        }//Fin de else du controle delimiteur
                    }//Fin du if ligne blanc
                }

                // Returns true only if no line of this file had a delimiter, field or content
                // error.
                return !isErrorInteg;
            }
            catch (AnnulationImportException)
            {
                return false;
            }
            #region Gestion des exceptions
            catch (Exception e)
            {
                throw new AramisException(e, "Méthode ControleFichierIdentSejour");
            }
            finally
            {
                if (fichierStreamReader != null)
                    fichierStreamReader.Close();
            }
            #endregion
        }

        /// <summary>
        /// Méthode qui écrit dans la base SQLite la correspondance des identifiants sejours
        /// </summary> 
        /// <param name="lstCorrespSejour">Liste d'objet correspondance sejour à enregistrer</param>
        private void EnregisrerCorrespSejour(List<CorrespSejour> lstCorrespSejour)
        {
            try
            {
                List<Format> lstFormatParam = new List<Format>();
                //Construction des formats d'insertion des nouvelles lignes dans la table des correspondances séjours
                foreach (CorrespSejour csCourant in lstCorrespSejour)
                {
                    Format formatParam = new Format();
                    formatParam.ChampFormat.Add(new ChampFormat(Constantes.STRFINESSGEO, 0, 0, DbType.String, csCourant.Finess));
                    formatParam.ChampFormat.Add(new ChampFormat(Constantes.STRNUMSEJOURPMSI, 0, 0, DbType.String, csCourant.NumSejourPmsi));
                    formatParam.ChampFormat.Add(new ChampFormat(Constantes.STRNUMSEJOURINTERNE, 0, 0, DbType.String, csCourant.NumSejourInterne));
                    lstFormatParam.Add(formatParam);
                }

                // Every row is sent in a single Insertion call. A false result is turned into an
                // exception with the mapping update failure message.
                if (!Etat.BaseEtab.Insertion(Requete.INSERTION_CORRESP_SEJOUR, lstFormatParam))
                    throw new Exception(Message.ECHEC_MAJ_CORRESP_SEJOUR);
            }
            #region Gestion des exceptions
            catch (Exception e)
            {
                throw new AramisException(e, "Méthode EnregisrerCorrespSejour");
            }
            #endregion
        }
    }
    public class CorrespSejour
    {
        public string Finess;
        public string NumSejourPmsi;
        public string NumSejourInterne;
        public string NumSequentiel;
    }
}
