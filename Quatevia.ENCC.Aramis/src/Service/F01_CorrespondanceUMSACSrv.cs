/*
 * Checks a CSV that maps care units to sections, read from one file or from every file in a
 * folder, against the establishment database and the lists of authorised sections, and saves the
 * mapping only when no blocking error is found. ControleUMSAC loads the reference lists into
 * fields and calls ControlerFichierUMSA on each file. That method fills the lists of units and
 * sections read while logging line errors into the shared _dsControl. ControleUMSAC then checks
 * that every expected unit and section appeared. ControleSaisieManuelle runs the same completeness
 * checks on a list entered by hand, with no file and no database write.
 */
using System.Collections.Generic;
using System.IO;
using Quatevia.ENCC.Aramis.DOMAINE;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.Aramis.Service;

namespace Quatevia.ENCC.Aramis.Service
{
    public  class F01_CorrespondanceUMSACSrv : FichierEntreeMCOSrv
    {
        // Nom du fichier détail des erreurs (aussi code des contrôles de rapprochement) et code des contrôles de ligne
        private const string FICHIER_CSV = "F01_CorrespondanceUMSAC.csv";
        private const string TITRECONTROLE_CSV = "F01_CONTROLE_LIGNE";
        /// <summary>
        /// Every line that passed the field-count check, as (section, unit, site) objects; written
        /// to the database only if the whole import has no blocking error.
        /// </summary>
        private List<SA> _listeUMSAFichier;
        /// <summary>
        /// Keys "site;unit" read so far across all files of one import; used to detect duplicates
        /// and to find expected units that are missing.
        /// </summary>
        private List<string> _lstum_fic;
        /// <summary>
        /// Section numbers read from the file; matched exactly against the authorised SAC and SAMT
        /// lists after reading.
        /// </summary>
        private List<string> _lstsac_fic;
        /// <summary>
        /// Expected units with their site codes, loaded from RSS data; each one must appear in the
        /// file.
        /// </summary>
        private List<RSS_UM> _lstUM_totRSS;
        private List<SA> _lstSAC_Autorise;
        private List<SA> _lstSAMT_Autorise;
        public  F01_CorrespondanceUMSACSrv()
        {
            _listeUMSAFichier = new List<SA>();
            _idfichier = 1;
        }

        /// <summary>
        /// Keeps the SAT-type sections whose number starts with one of the current establishment's
        /// three prefixes (TYPE_PUM, TYPE_REA, TYPE_SC). Builds a new list on each call, which is
        /// empty if none match.
        /// </summary>
        public List<SA> ListeSAMTAutorise()
        {
            var lstSAT = new Quatevia.ENCC.AramisBase.SERVICE.SaSrv().RecupererSAParType(TypeSA.SAT);
            var lstSAMT = new List<SA>();
            foreach (SA sa in lstSAT)
            {
                if (sa.Numero.StartsWith(Etat.EtabEnCours.TYPE_PUM) || sa.Numero.StartsWith(Etat.EtabEnCours.TYPE_REA) || sa.Numero.StartsWith(Etat.EtabEnCours.TYPE_SC))
                {
                    lstSAMT.Add(sa);
                }
            }
            return lstSAMT;
        }


        /// <summary>
        /// Takes a folder path or a file path, depending on the establishment's import type.
        /// Returns the control dataset with every error found.
        /// </summary>
        public dsControle ControleUMSAC(string nomfichierOURep)
        {
            bool erreurfichier = false;
            _dsControl = new dsControle();
            _dsControl.FichierEnControl = new FichierImport(Idfichier, nomfichierOURep);
            // Runs before the try block, so an exception here escapes without the errors being
            // saved in finally.
            PreControlesAvantImportFichier(nomfichierOURep, _nomRepFichiers + FICHIER_CSV);
            try
            {
                bool bretour = false;             
              
                // The lists are reset on every call so that keys from an earlier import can't hide
                // duplicates or missing entries.
                _lstum_fic = new List<string>();
                _lstsac_fic = new List<string>();
                _listeUMSAFichier = new List<SA>();
                RSSSrv _rsssrv = new RSSSrv();
                _lstUM_totRSS = _rsssrv.RecupererFinessGeo_UM_String();
               
                var _comsrvSA = new Quatevia.ENCC.AramisBase.SERVICE.SaSrv();
                _lstSAC_Autorise = _comsrvSA.RecupererSAParType(TypeSA.SAC);
                _lstSAMT_Autorise = ListeSAMTAutorise();
                Nbligne = 0;
                if(Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier)
                {
                    // ImportMultiFichiers is true only for a folder with more than one file; it
                    // lets ControlerFichierUMSA skip a file whose first line has no valid
                    // delimiter. Every file is read even after one fails, so all errors are
                    // collected.
                    ImportMultiFichiers = (new DirectoryInfo(nomfichierOURep).GetFiles().Length > 1);
                    foreach (FileInfo fi in new DirectoryInfo(nomfichierOURep).GetFiles())
                    {
                        if (!ControlerFichierUMSA(fi.FullName))
                            erreurfichier = true;
                    }
                }
                else
                {
                    ImportMultiFichiers = false;
                    erreurfichier = !ControlerFichierUMSA(nomfichierOURep);
                }
                
                //Controle de la correspondance entre les UM RSA et rôle du fichier UMSA
                   NomFichierImportEnCours = null;

                // Errors not tied to a file line get negative indexes. Here i starts at 0, so the
                // first missing unit gets -1 and the next gets -2. The two later loops reset i to
                // -1, so their first error gets -2.
                int i = 0;
                foreach (RSS_UM aRSS in _lstUM_totRSS)
                {
                    // The key must be built exactly as in ControlerFichierUMSA ("site;unit"), or
                    // every unit would be reported missing.
                    if (!_lstum_fic.Contains(aRSS.FinessGeo + ";" + aRSS.UM))
                    {
                        i -= 1;
                        AjouterErreurDsControl(ref _dsControl, FICHIER_CSV, Controle.LIB_F1_C05, aRSS.UM + " (" + aRSS.FinessGeo + ")", true, i);
                        bretour = true;
                    }
                }
                //Contrôle les SAC habilités qui ne figurent pas dans le fichier CSV
                i = -1;
                foreach (SA saAutor in _lstSAC_Autorise)
                {
                    if (!_lstsac_fic.Contains(saAutor.Numero))
                    {
                        i -= 1;
                        AjouterErreurDsControl(ref _dsControl, FICHIER_CSV, Controle.LIB_F1_C07, saAutor.Numero, true, i);
                        bretour = true;
                    }
                }
                //Contrôle les SAMT qui ne figurent pas dans le fichier CSV
                i = -1;
                // A missing SAMT is logged as non-blocking (false) and leaves bretour unchanged,
                // so it never stops the update.
                foreach (SA samtAutorise in _lstSAMT_Autorise)
                {
                    if (!_lstsac_fic.Contains(samtAutorise.Numero))
                    {
                        i -= 1;
                        AjouterErreurDsControl(ref _dsControl, FICHIER_CSV, Controle.LIB_F1_C09, samtAutorise.Numero, false, i);
                    }
                }
                // The mapping is saved only when every file passed and no expected unit or SAC is
                // missing.
                erreurfichier = erreurfichier || bretour;
                if (!erreurfichier)
                {
                    _comsrvSA.MAJUmSAC(_listeUMSAFichier);
                }
            }
            catch(ControlerSrv.AnnulationImportException)
            {
                erreurfichier = true;
            }
            catch (System.Exception e)
            {
                erreurfichier = true;
                throw new AramisException(e, "Erreur dans ControleUMSAC");
            }
            finally
            {
                // Runs on every path, so errors found before an exception are still saved;
                // ValiderEtapFichier always follows.
                EnregistrerDsControl(_dsControl, erreurfichier, Nbligne, FICHIER_CSV);
                ValiderEtapFichier();
            }

            return _dsControl;
        }

        /// <summary>
        /// Returns true when no line in the file has an error. Nbligne counts lines across all
        /// files of the import, while i counts lines within this file and is used as the error row
        /// number.
        /// </summary>
        private bool ControlerFichierUMSA(string fichierCtrl)
        {
            StreamReader f = null;
            bool bErreurBase = false;
            bool erreur = false;
            // Column positions for a full line (site;unit;section); iUM and iSAC are changed for
            // each line below.
            int nbchamp = 3;
            int iFinessEtabGeo = 0;
            int iUM = 1;
            int iSAC = 2;
            string chaineLigne = null;
            int i = 0;
            try
            {
                f = new StreamReader(fichierCtrl);
               NomFichierImportEnCours = new FileInfo(fichierCtrl);
                while ((chaineLigne = f.ReadLine()) != null)
                {
                    Nbligne++;
                    i++;
                    erreur = false;
                    // Blank lines are counted in Nbligne and i but are not checked.
                    if (string.IsNullOrEmpty(chaineLigne.Trim()))
                    {
                        continue;
                    }
                    if (!controledelimiteur(chaineLigne))
                    {
                        // When several files are imported, a bad delimiter on the first line logs
                        // a non-blocking error naming the file. The rest of that file is skipped,
                        // and the file counts as passing.
                        if (i == 1 && ImportMultiFichiers)
                        {
                            AjouterErreurDsControl(ref _dsControl, TITRECONTROLE_CSV, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG001 + NomFichierImportEnCours.Name, chaineLigne, false, -1);
                            return true;
                        }
                        AjouterErreurDsControl(ref _dsControl, TITRECONTROLE_CSV, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG001, chaineLigne, true, i);
                        bErreurBase = true;
                        continue;
                    }
                    var tValeursLigne = chaineLigne.Split(';');
                    // Folder mode needs exactly three fields. File mode also accepts two. For
                    // example, "U1;S1" is rejected in folder mode but accepted in file mode.
                    if ((Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier && tValeursLigne.Length != nbchamp) ||
                        (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Fichier && tValeursLigne.Length != nbchamp && tValeursLigne.Length != (nbchamp - 1)))
                    {
                        AjouterErreurDsControl(ref _dsControl, TITRECONTROLE_CSV, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG002, chaineLigne, true, i);
                        erreur = true;
                    }

                    // In establishment mode a two-field line carries no site code, so the unit and
                    // section indexes shift down by one for that line only.
                    if (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Fichier && tValeursLigne.Length == (nbchamp - 1))
                    {
                        iUM = 0;
                        iSAC = 1;
                    }
                    else
                    {
                        // Reset on every line because an earlier two-field line may have moved the
                        // indexes.
                        iUM = 1;
                        iSAC = 2;
                    }
                    // A field-count error skips every other check, and the line is neither stored
                    // nor counted as a read section.
                    if (!erreur)
                    {
                        // Both values are passed by ref, so the split fields and the line text
                        // used in later messages may be replaced.
                        Utils.TransformationParametre(ref tValeursLigne, ref chaineLigne);
                        if (tValeursLigne.Length == nbchamp && !ControlerFinessAutorise(tValeursLigne[iFinessEtabGeo]))
                        {
                            AjouterErreurDsControl(ref _dsControl, TITRECONTROLE_CSV, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG008, chaineLigne, true, i);
                            erreur = true;
                        }
                        // Two-field lines take the establishment's own FINESS as the site code.
                        string finesstouse = Etat.EtabEnCours.FINESS;
                        if (tValeursLigne.Length == nbchamp)
                        {
                            finesstouse = tValeursLigne[iFinessEtabGeo];
                        }
                        if (!controlChampNonNull(tValeursLigne[iUM]))
                        {
                            AjouterErreurDsControl(ref _dsControl, TITRECONTROLE_CSV, Controle.LIB_F1_C01, chaineLigne, true, i);
                            erreur = true;
                        }
                        if (!controlChampNonNull(tValeursLigne[iSAC]))
                        {
                            AjouterErreurDsControl(ref _dsControl, TITRECONTROLE_CSV, Controle.LIB_F1_C02, chaineLigne, true, i);
                            erreur = true;
                        }
                        // The key is added even when the line is a duplicate or has other errors,
                        // so a later repeat of it is still reported as a duplicate.
                        if (_lstum_fic.Contains(finesstouse + ";" + tValeursLigne[iUM]))
                        {
                            AjouterErreurDsControl(ref _dsControl, TITRECONTROLE_CSV, Controle.LIB_F1_C03, chaineLigne, true, i);
                            erreur = true;
                        }
                        _lstum_fic.Add(finesstouse + ";" + tValeursLigne[iUM]);
                        // Controle de l'UM
                        Format fUM = new Format();
                        fUM.ChampFormat.Add(new ChampFormat("FinessGeo", 0, 0, System.Data.DbType.String, finesstouse));
                        fUM.ChampFormat.Add(new ChampFormat("Numum", 0, 0, System.Data.DbType.String, tValeursLigne[iUM]));
                        // The database lookup is skipped for an empty unit, since C01 has already
                        // reported it.
                        if (controlChampNonNull(tValeursLigne[iUM]) &&
                            Etat.BaseEtab.SelectionCount(RequeteMCO.SELECT_UM_PARNUM, fUM) == 0)
                        {
                            AjouterErreurDsControl(ref _dsControl, TITRECONTROLE_CSV, Controle.LIB_F1_C04, chaineLigne, true, i);
                            erreur = true;
                        }

                        if (controlChampNonNull(tValeursLigne[iSAC]))
                        {
                            Format fSAC = new Format();
                            fSAC.ChampFormat.Add(new ChampFormat("Numsa", 0, 0, System.Data.DbType.String, tValeursLigne[iSAC]));
                            // The section must exist in the base. It must then start with an
                            // authorised SAC number, or failing that an authorised SAMT number.
                            // For example, an authorised "AB" accepts "AB12".
                            if (Etat.BaseEtab.SelectionCount(RequeteMCO.SELECT_SAC, fSAC) == 0)
                            {
                                AjouterErreurDsControl(ref _dsControl, TITRECONTROLE_CSV, Controle.LIB_F1_C06, chaineLigne, true, i);
                                erreur = true;
                            }
                            else
                            {
                                // Controle SAC parmi les SA autorisés de l'établissement
                                bool SACPresentpartype = false;
                                if (_lstSAC_Autorise.Count > 0)
                                {
                                    foreach (SA saa in _lstSAC_Autorise)
                                    {
                                        if (tValeursLigne[iSAC].StartsWith(saa.Numero))
                                        {
                                            SACPresentpartype = true;
                                            break;
                                        }
                                    }
                                }
                                if (!SACPresentpartype)
                                {
                                    bool SAMTPresent = false;
                                    if (_lstSAMT_Autorise.Count > 0)
                                    {
                                        foreach (SA saa in _lstSAMT_Autorise)
                                        {
                                            if (tValeursLigne[iSAC].StartsWith(saa.Numero))
                                            {
                                                SAMTPresent = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (!SAMTPresent)
                                    {
                                        AjouterErreurDsControl(ref _dsControl, TITRECONTROLE_CSV, Controle.LIB_F1_C10, chaineLigne, true, i);
                                        erreur = true;
                                    }
                                }
                            }
                        }
                        // Stored even when later checks on this line failed; the update list is
                        // only used if the whole import has no blocking error.
                        _lstsac_fic.Add(tValeursLigne[iSAC]);
                        // Sauvegarde des UM pour les maj
                        _listeUMSAFichier.Add(new SA(tValeursLigne[iSAC], tValeursLigne[iUM], finesstouse));
                    }
                    // Once any line fails, the file's result stays false.
                    bErreurBase = bErreurBase || erreur;
                }
                return !bErreurBase;
            }
            catch (ControlerSrv.AnnulationImportException)
            {
                // A cancellation while reading makes the file count as failed, without an
                // exception reaching the caller.
                return false;
            }
            catch (System.Exception e)
            {
                throw new AramisException(e, "Erreur dans ControleUMSAC");
            }
            finally
            {
                // Closes the reader on every path, including the early return for a skipped file.
                if (f != null)
                    f.Close();
            }
        }

        /// <summary>
        /// Checks a hand-entered list: empty section numbers, authorised SACs that are missing
        /// (blocking) and authorised SAMTs that are missing (non-blocking). Nothing is written, and
        /// Nbligne is saved as it stands, without being reset here.
        /// </summary>
        public dsControle ControleSaisieManuelle(List<SA> lstSACControle)
        {
            _dsControl = new dsControle();
            bool bErreurBase = false;
            _dsControl.FichierEnControl = new FichierImport(_idfichier, _nomfichier);
            try
            {
                var _comsrvSA = new Quatevia.ENCC.AramisBase.SERVICE.SaSrv();
                var lstSAC_Autorise = _comsrvSA.RecupererSAParType(TypeSA.SAC);
                var lstSAMT_Autorise = ListeSAMTAutorise();
                int i = 0;
                foreach (SA saVerif in lstSACControle)
                {
                    // Empty section numbers are reported with the unit's site code and number,
                    // since there is no file line to show.
                    if (saVerif.Numero == null || string.IsNullOrEmpty(saVerif.Numero.Trim()))
                    {
                        i -= 1;
                        AjouterErreurDsControl(ref _dsControl, TITRECONTROLE_CSV, Controle.LIB_F1_C02, saVerif.Finess_UM + " - " + saVerif.NumUm, true, i);
                        bErreurBase = true;
                    }
                }
                i = -1;
                foreach (SA saVerif in lstSAC_Autorise)
                {
                    // Matching here is exact equality on the number, unlike the prefix check
                    // applied to file lines.
                    if (!lstSACControle.Exists(delegate(SA sa) { return sa.Numero == saVerif.Numero; }))
                    {
                        i -= 1;
                        AjouterErreurDsControl(ref _dsControl, FICHIER_CSV, Controle.LIB_F1_C07, saVerif.Numero, true, i);
                        bErreurBase = true;
                    }
                }
                i = -1;
                foreach (SA samtAutorise in lstSAMT_Autorise)
                {
                    if (!lstSACControle.Exists(delegate(SA sa) { return sa.Numero == samtAutorise.Numero; }))
                    {
                        i -= 1;
                        AjouterErreurDsControl(ref _dsControl, FICHIER_CSV, Controle.LIB_F1_C09, samtAutorise.Numero, false, i);
                    }
                }
            }
            catch (ControlerSrv.AnnulationImportException)
            {
                bErreurBase = true;
            }
            catch (System.Exception e)
            {
                bErreurBase = true;
                throw new AramisException(e, "Erreur dans ControleUMSAC");
            }
            finally
            {
                EnregistrerDsControl(_dsControl, bErreurBase, Nbligne, FICHIER_CSV);
            }
            return _dsControl;
        }

    }
}
