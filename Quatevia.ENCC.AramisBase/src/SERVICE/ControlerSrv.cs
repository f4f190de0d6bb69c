/*
 * Validates the lines and fields of imported text files and gathers the failures and reports into
 * a dsControle dataset, which it then writes out as CSV files and database records. Each check
 * method returns true or false and stores the rejected line or value in the shared _erreur field.
 * Unexpected exceptions are wrapped in AramisException with a localized message.
 * AjouterErreurDsControl and AjouterRapportDsControl fill the dataset while the file is being
 * controlled. EnregistrerDsControl then writes the error detail file, replaces the stored errors
 * for the file id and rebuilds the synthesis table, which GenererCSVStandard can later export
 * together with the reports.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Quatevia.ENCC.AramisBase;
using Quatevia.ENCC.AramisBase.ISERVICE;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using System.Data;
using System.Xml;
using System.IO;
using Quatevia.ENCC.AramisBase.COMMON;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    public class ControlerSrv:IControlerSrv
    {
        #region Variables

        /// <summary>
        /// Created as fr-FR in the constructor and used only by ControlerDate, so its exact-format
        /// parsing does not depend on the machine's culture.
        /// </summary>
        private System.Globalization.CultureInfo _cultureInfoFR;
        private int _nbligne;
        /// <summary>
        /// Holds the text of the last line or value a check rejected. Each failing check overwrites
        /// it, so it only reflects the most recent failure.
        /// </summary>
        private string _erreur;
        /// <summary>
        /// Folder that receives the error detail files. EnregistrerDsControl appends the detail
        /// file name to it directly, so the value must end with a path separator.
        /// </summary>
        private string _repTravailFichiers;
        /// <summary>
        /// When true, the error detail file gets a NomFichier column in its header and in each
        /// error line. When false, that column is left out of both.
        /// </summary>
        public bool ImportMultiFichiers = false;
        /// <summary>
        /// Read by AjouterErreurDsControl to fill each error row's file name. If it is null, the
        /// name is stored as an empty string.
        /// </summary>
        private System.IO.FileInfo _nomFichierImport;
        
        #endregion

        #region Propriétés

        public int Nbligne
        {
            get { return _nbligne; }
            set { _nbligne = value; }
        }
         public string RepTravailFichiers
        {
            get { return _repTravailFichiers; }
            set { _repTravailFichiers = value; }
        }
         /// <summary>
         /// Retourne le nom du fichier en cours d'import.
         /// </summary>
         public System.IO.FileInfo NomFichierImportEnCours
         {
             // Must be set before errors are added for a file, because each error row copies the
             // Name of this FileInfo at the moment it is added.
             get { return _nomFichierImport; }
             set { _nomFichierImport = value; }
         }        
        #endregion

        #region méthodes

        /// <summary>
        /// Checks that the line is exactly longueur characters long, so a line one character short
        /// or long fails. A null line throws and is wrapped as AramisException.
        /// </summary>
        public bool controleformat(string ligne, int longueur)
        {
            bool resultat = true;
            try
            {
                if (ligne.Length != longueur)
                {
                    _erreur = ligne;
                    resultat = false;
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, Langue.ObtenirString("ControlerSrvControlerFormat"));
            }

            return resultat;
        }
        /// <summary>
        /// Passes when the line contains at least one ';' anywhere, including as its first or last
        /// character.
        /// </summary>
        public bool controledelimiteur(string ligne)
        {
            bool resultat = true;
            try
            {
                if (ligne.IndexOf(";") < 0)
                {
                    _erreur = ligne;
                    resultat = false;
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, Langue.ObtenirString("ControlerSrvControlerDelimiteurs"));
            }

            return resultat;
        }
        /// <summary>
        /// Counts fields by splitting on ';', so the count is the number of separators plus one.
        /// For example, "a;b;" gives 3 fields: "a", "b" and an empty one.
        /// </summary>
        public bool controleNombreChamp(string ligne, int nombrechamp)
        {
            bool resultat = true;
            try
            {
                string[] tabligne;
                tabligne = ligne.Split(';');
                
                if (tabligne.Length != nombrechamp)
                {
                    _erreur = ligne;
                    resultat = false;
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, Langue.ObtenirString("ControlerSrvControlerNbChamp"));
            }

            return resultat;
        }
        /// <summary>
        /// Regex.IsMatch succeeds if the pattern matches any part of the value. A Controle pattern
        /// without ^ and $ anchors therefore accepts values that only contain a match.
        /// </summary>
        public bool controlechamp(ChampFormat champ)
        {
            bool resultat = true;
            try
            {
                if (!Regex.IsMatch(champ.Valeur.ToString(), champ.Controle))
                {
                    _erreur = champ.Valeur.ToString();
                    resultat = false;
                }

            }
            catch (Exception ex)
            {
                throw new AramisException(ex, Langue.ObtenirString("ControlerSrvControlerChamp"));
            }
            return resultat;
        }
        /// <summary>
        /// Used for fixed-width lines: each field is cut at its zero-based Position for Longueur
        /// characters and tested against its own pattern. The loop keeps going after a failure, so
        /// every field is tested, but the result only says whether any field failed. A line too
        /// short for a field makes Substring throw, which is wrapped as AramisException.
        /// </summary>
        public bool controletousChamps(Format format,string ligne)
        {
            bool resultat = true;
            try
            {
                foreach (ChampFormat champ in format.ChampFormat)
                {
                    if (!Regex.IsMatch(ligne.Substring(champ.Position, champ.Longueur), champ.Controle))
                    {
                        _erreur = ligne;
                        resultat = false;
                    }
                }

            }
            catch (Exception ex)
            {
                throw new AramisException(ex, Langue.ObtenirString("ControlerSrvControlerChamps"));
            }
            return resultat;
        }
        /// <summary>
        /// Only trimmed 8-character values are parsed. Any other length returns false without
        /// setting _erreur.
        /// </summary>
        public bool controlDate(string date)
        {
            bool resultat = false;
            try
            {
                try
                {
                    date = date.Trim();
                    if (date.Length == 8)
                    {
                        // The date is rebuilt as dd/MM/yyyy and parsed with the current culture.
                        // Example: "31122020" becomes "31/12/2020".
                        DateTime.Parse(date.Substring(0, 2) + "/" + date.Substring(2, 2) + "/" + date.Substring(4,4));
                        resultat = true;
                    }
                }
                catch
                {
                    _erreur = date;
                    resultat = false;
                }
            }
            catch(Exception ex)
            {
                throw new AramisException(ex, Langue.ObtenirString("ControlerSrvControlerDate"));
            }
            
            return resultat;
        }

        /// <summary>
        /// Méthode qui contrôle et formate en date un string
        /// </summary>
        public bool ControlerDate(string dateContrl, ref DateTime dateRetour)
        {
            try
            {
                // An empty string returns true and leaves dateRetour unchanged. A null value
                // passes this test and then throws on Trim, which is wrapped as AramisException.
                if (dateContrl != string.Empty)
                {
                    dateRetour = new DateTime();
                    dateContrl = dateContrl.Trim();
                    if (dateContrl.Length == 8)
                    {
                        // The fixed fr-FR culture and exact formats make the result the same on
                        // any machine. On failure TryParseExact sets dateRetour to
                        // DateTime.MinValue.
                        if (!DateTime.TryParseExact(dateContrl,"ddMMyyyy",_cultureInfoFR, DateTimeStyles.None, out dateRetour))
                        {
                            return false;
                        }
                    }
                    else if (dateContrl.Contains("/"))
                    {
                        if (!DateTime.TryParseExact(dateContrl, "dd/MM/yyyy", _cultureInfoFR, DateTimeStyles.None, out dateRetour))
                        {
                            return false;
                        }
                    }
                    else if (dateContrl.Contains("-"))
                    {
                        if (!DateTime.TryParseExact(dateContrl, "yyyy-MM-dd", _cultureInfoFR, DateTimeStyles.None, out dateRetour))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, Langue.ObtenirString("ControlerSrvControlerDate"));
            }
        }

        /// <summary>
        /// A failed conversion returns false without setting _erreur. _erreur is only written when
        /// an exception occurs, for example when champ is null and Replace throws.
        /// </summary>
        public bool controlDecimal(string champ, ref decimal valeur)
        {
            bool resultat = false;
            try
            {
                // replacement des "," par des "." (séparateur décimal de la culture du programme)
                champ = champ.Replace(",", ".");
                //test de la conversion
                if (decimal.TryParse(champ,out valeur))
                {
                    resultat = true;
                }
            }
            catch(Exception ex)
            {
                _erreur = champ;
                throw new AramisException(ex, Langue.ObtenirString("ControlerSrvControlerDecimal"));
            }
            return resultat;
        }

        /// <summary>
        /// Same conversion as controlDecimal, except that an empty field can be accepted as zero
        /// when videAutorise is true.
        /// </summary>
        public bool ControlerDecimal(string champ, ref decimal valeur, bool videAutorise)
        {
            bool resultat = false;
            try
            {
                // si videAutorisé = vrai et champ = "" passage a 0 pour le control
                if (videAutorise && champ == "")
                {
                    champ = "0";
                }

                // replacement des "," par des "." (séparateur décimal de la culture du programme)
                champ = champ.Replace(",", ".");
                //test de la conversion
                if (decimal.TryParse(champ, out valeur))
                {
                    resultat = true;
                }
            }
            catch (Exception ex)
            {
                _erreur = champ;
                throw new AramisException(ex, Langue.ObtenirString("ControlerSrvControlerDecimal"));
            }
            return resultat;
        }

        /// <summary>
        /// Convert.ToInt64 accepts surrounding whitespace and a sign and returns 0 for null, so a
        /// null field passes. Values outside the Int64 range, such as "9223372036854775808", fail
        /// through the inner catch and are recorded in _erreur.
        /// </summary>
        public bool controlInteger(string champ)
        {
            bool resultat = false;
            try
            {
                try
                {
                    Convert.ToInt64(champ);
                    resultat = true;
                }
                catch
                {
                    _erreur = champ;
                    resultat = false;
                }
            }
            catch(Exception ex)
            {
                _erreur = champ;
                throw new AramisException(ex, Langue.ObtenirString("ControlerSrvControlerInteger"));
            }
            return resultat;

        }
        /// <summary>
        /// Rejects any value containing a comma, whatever its position.
        /// </summary>
        public bool controlFormatSa(string Sa)
        {
            bool resultat = true;
            try
            {
                if (Sa.Contains(","))
                {
                    _erreur = Sa;
                    resultat = false;
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, Langue.ObtenirString("ControlerSrvControlerFormatSa"));
            }

            return resultat;
        }
        /// <summary>
        /// Both null and "" fail. A value made only of spaces passes.
        /// </summary>
        public bool controlChampNonNull(string Champ)
        {
            bool resultat = true;
            try
            {
                if (string.IsNullOrEmpty(Champ))
                {
                    _erreur = Champ;
                    resultat = false;
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, Langue.ObtenirString("ControlerSrvControlerChampNonNull"));
            }

            return resultat;
        }
        /// <summary>
        /// The row cap and the prompt only limit what is stored in the ERREUR table. The blocking
        /// and non-blocking counters on FichierEnControl are incremented for every call, even after
        /// the table is full.
        /// </summary>
        public void AjouterErreurDsControl(ref dsControle dsctrl, string CodeControle, string LibControle, string LigneEnErreur, bool Bloquant, int numligne)
        {

            try
            {
                
                // Rows keep being added while the table has up to 650000 of them. After the user
                // chooses to continue at 650000, one more call adds row 650001, and every later
                // call skips the insert.
                if (dsctrl.ERREUR.Rows.Count <= 650000)  // 650 000 est la limite sur 32 bits d'utilisation de mémoire dsControle par ADO.net.
                {
                    dsControle.ERREURRow rowERR = dsctrl.ERREUR.NewERREURRow();
                    rowERR.CodeControle = CodeControle;
                    rowERR.NomControle = LibControle;
                    try
                    {
                        // Characters that XML does not allow make VerifyXmlChars throw. The whole
                        // line is then replaced by a fixed placeholder, so the dataset can still
                        // be serialized as XML.
                        LigneEnErreur = XmlConvert.VerifyXmlChars(LigneEnErreur);
                    }
                    catch
                    {
                        LigneEnErreur = "[Caractère(s) invalide(s)]";
                    }

                    rowERR.Erreur = "«" + LigneEnErreur + "»";
                    rowERR.Bloquant = Bloquant;
                    rowERR.NomFichier = _nomFichierImport != null ? _nomFichierImport.Name : "";
                    rowERR.NumeroLigne = numligne;

                    dsctrl.ERREUR.Rows.Add(rowERR);

                    // The user is asked only once, at the moment the table reaches exactly 650000
                    // rows. Refusing adds a final blocking row with line number -1, and the detail
                    // file writes that row without a line number. It then throws
                    // AnnulationImportException before the counters are incremented for the
                    // current error.
                    if (dsctrl.ERREUR.Rows.Count == 650000)
                    {
                        if (!MessageEnc.MessageAsk(Langue.ObtenirString("ControlerSrvTropErreursInfoSansConsequence"),Langue.ObtenirString("GeneralMaxErreurAffichage")))
                        {
                            // on dit que le contrôle est interrompu
                            rowERR = dsctrl.ERREUR.NewERREURRow();
                            rowERR.CodeControle = "";
                            rowERR.NomControle = Langue.ObtenirString("GeneralGlobal");
                            rowERR.Erreur = Langue.ObtenirString("ControlerSrvTropErreursControleArrete");
                            rowERR.Bloquant = true;
                            rowERR.NumeroLigne = -1;

                            dsctrl.ERREUR.Rows.Add(rowERR);

                            throw new AnnulationImportException(Langue.ObtenirString("ControlerSrvArretManuelControle"));
                        }    
                    }
                }

                if (Bloquant)
                {
                    dsctrl.FichierEnControl.NbErreurB++;
                }
                else
                {
                    dsctrl.FichierEnControl.NbErreurNB++;
                }
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Copies a report into RAPPORTS and its data into DATA_RAPPORT, both keyed by NumRapport,
        /// which GenererCSVStandard later uses to match them. Only the first four columns are kept,
        /// and a report table with no columns fails at Columns[0].
        /// </summary>
        public void AjouterRapportDsControl(ref dsControle dsctrl, Rapport rapport)
        {
            try
            {
                // The report header row is added before its data rows, and each data row repeats
                // the report number in CodeRapport.
                dsControle.RAPPORTSRow row = dsctrl.RAPPORTS.NewRAPPORTSRow();
                row.NumRapport = rapport.NumRapport;
                row.Description = rapport.Description;
                row.Col1Nom = rapport.DonneesRapport.Columns[0].Caption;
                if (rapport.DonneesRapport.Columns.Count > 1)
                {
                   row.Col2Nom = rapport.DonneesRapport.Columns[1].Caption;
                }
                if (rapport.DonneesRapport.Columns.Count > 2)
                {
                   row.Col3Nom = rapport.DonneesRapport.Columns[2].Caption;
                }
                if (rapport.DonneesRapport.Columns.Count > 3)
                {
                   row.Col4Nom = rapport.DonneesRapport.Columns[3].Caption;
                }
                dsctrl.RAPPORTS.Rows.Add(row);

                foreach (DataRow ligne in rapport.DonneesRapport.Rows)
                {
                    // pour chaque data ligne on ajoute un nouveau datarapport
                    dsControle.DATA_RAPPORTRow rowData = dsctrl.DATA_RAPPORT.NewDATA_RAPPORTRow();

                    rowData.CodeRapport = rapport.NumRapport;
                    rowData.Col1Valeur = ligne[0].ToString();   // on recupere chacun des champs
                    if (rapport.DonneesRapport.Columns.Count > 1)
                    {
                        rowData.Col2Valeur = ligne[1].ToString();
                    }
                    if (rapport.DonneesRapport.Columns.Count > 2)
                    {
                        rowData.Col3Valeur = ligne[2].ToString();
                    }
                    if (rapport.DonneesRapport.Columns.Count > 3)
                    {
                        rowData.Col4Valeur = ligne[3].ToString();
                    }
                    dsctrl.DATA_RAPPORT.Rows.Add(rowData);
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, Langue.ObtenirString("ControlerSrvControlerChamp"));
            }
        }
        public void EnregistrerDsControl(dsControle dsctrl, bool erreursBloquantes, int nbLigneFichier,string nomfichierDetail)
        {
            EnregistrerDsControl(dsctrl,erreursBloquantes,nbLigneFichier,nomfichierDetail,true);
        }
        /// <summary>
        /// Needs the error rows and the counters already filled by AjouterErreurDsControl. The
        /// steps run in this order: update the imported-file record, write the detail CSV, replace
        /// the stored errors, record the detail file name, and rebuild ERREUR_SYNTHESE from the
        /// database.
        /// </summary>
        public void EnregistrerDsControl(dsControle dsctrl, bool erreursBloquantes, int nbLigneFichier,string nomfichierDetail,bool majTableFichier)
        {
            try
            {
                // A non-empty path that is neither an existing file nor an existing folder ends
                // the method silently with nothing saved. A null or empty path goes on to the
                // check below and throws.
                if (!File.Exists(dsctrl.FichierEnControl.CheminFichier) &&
                    !Directory.Exists(dsctrl.FichierEnControl.CheminFichier)&&
                    dsctrl.FichierEnControl.CheminFichier!="" && dsctrl.FichierEnControl.CheminFichier!=null)
                    return;

                if (string.IsNullOrEmpty(dsctrl.FichierEnControl.CheminFichier))
                    throw new Exception(Langue.ObtenirString("ControlerSrvValiderControle"));

                if (dsctrl.FichierEnControl.Id < 0)
                    throw new Exception(Langue.ObtenirString("ControlerSrvValiderControleFichier"));

                // enregistrement du fichier en base de données
                if ( majTableFichier)
                {
                    FichierImportSrv fiSrv = new FichierImportSrv();
                    // The file is recorded as valid when there are no blocking errors, together
                    // with its line count and the two error counters.
                    fiSrv.EnregistrerFichierImporter(dsctrl.FichierEnControl.Id, dsctrl.FichierEnControl.CheminFichier, !erreursBloquantes, nbLigneFichier, dsctrl.FichierEnControl.NbErreurB, dsctrl.FichierEnControl.NbErreurNB);
                }
                
                ErreurSrv errSrv = new ErreurSrv();
                
                // enregistrer les erreurs
                List<Erreur> lsterreur = new List<Erreur>();
                StreamWriter sw = null;
                try
                {
                    if (!Directory.Exists(_repTravailFichiers))
                    {
                        Directory.CreateDirectory(_repTravailFichiers);  // crée le répertoire s'il n'existe pas.
                    }

                    // Opened with append set to false, so an existing detail file of the same name
                    // is overwritten. The name is appended to the folder without adding a
                    // separator.
                    sw = new StreamWriter(_repTravailFichiers+nomfichierDetail, false, System.Text.Encoding.Default);

                    // entete du fichier detail erreur
                    string ligne = "";
                    foreach (DataColumn col in dsctrl.ERREUR.Columns)
                    {

                        // Seule la colonne NomFichier est ignorée si le contrôle ne concerne pas plusieurs RSS (Valeurs par défaut).
                        if (col.ColumnName != "NomFichier")
                        {
                            ligne = ligne + col.Caption + ";";
                        }
                        else if (ImportMultiFichiers)
                        {
                            ligne = ligne + col.Caption + ";";
                        }
                    }
                    sw.WriteLine(ligne);

                    // ligne des erreurs //
                    foreach (DataRow row in dsctrl.ERREUR.Rows)
                    {
                        // enregistrement en base de données
                        Erreur err = new Erreur();
                        err.Code = row[0].ToString();
                        err.Libelle = row[1].ToString();
                        err.Ligne = row[2].ToString();
                        err.Bloquant = Convert.ToBoolean(row[3]);
                        err.NomFichier = row[4].ToString();
                        err.NumLigne = Convert.ToInt32(row[5]);
                        err.IDFichier = dsctrl.FichierEnControl.Id;
                        string typeerr = "Bloquant";
                        if (!err.Bloquant)
                            typeerr = "Non Bloquant";

                        //enregistrement dans le fichier cote serveur
                        ligne = err.Code + ";" + err.Libelle + ";" + err.Ligne + ";" + typeerr + ";" + (ImportMultiFichiers ? err.NomFichier + ";" : "") + (err.NumLigne < 0 ? "" : err.NumLigne.ToString());

                        sw.WriteLine(ligne);

                        lsterreur.Add(err);
                    }
                }
                finally
                {
                    if (sw != null)
                        sw.Close();
                }
                // supprimer les anciennes erreurs
                // Errors already stored for this file id are deleted, once the detail file is
                // written, before the new ones are saved. Running the control again replaces its
                // results instead of adding to them.
                errSrv.SupprimerErreurParIdFichier(dsctrl.FichierEnControl.Id);
                errSrv.EnregistrerErreur(lsterreur);
                
                //enregistrer le fichier detail erreur en base de donnée //
                dsControle.FICHIERRow rowfic = dsctrl.FICHIER.NewFICHIERRow();
                rowfic.NomFichier = nomfichierDetail;
                dsctrl.FICHIER.Rows.Add(rowfic);

                /* enregistrer une ligne dans le ds global pour rapport synthèse des erreurs du fichier en cours de contrôle */
                List<List<object>> erreursSyntheses = errSrv.RecupererListeErreurSynthese(dsctrl.FichierEnControl.Id);
                // Cleared first so that saving the same control twice does not duplicate synthesis
                // rows.
                dsctrl.ERREUR_SYNTHESE.Clear();
                foreach (List<object> lesChampsErrSynthese in erreursSyntheses)
                {
                    dsControle.ERREUR_SYNTHESERow newErreurSynthese = dsctrl.ERREUR_SYNTHESE.NewERREUR_SYNTHESERow();
                    newErreurSynthese.Code = Convert.ToString(lesChampsErrSynthese[0]);
                    newErreurSynthese.Libelle = Convert.ToString(lesChampsErrSynthese[1]);
                    newErreurSynthese.NbErreur = Convert.ToInt32(lesChampsErrSynthese[2]);
                    newErreurSynthese.Taux = "";
                    if (Convert.ToInt32(lesChampsErrSynthese[4]) > 0)
                    {
                        decimal d = Convert.ToDecimal(newErreurSynthese.NbErreur) / nbLigneFichier;
                        newErreurSynthese.Taux = (d * 100).ToString("f2") + "%";
                    }
                    newErreurSynthese.Bloquant = Convert.ToBoolean(lesChampsErrSynthese[3]);
                    dsctrl.ERREUR_SYNTHESE.Rows.Add(newErreurSynthese);
                }
            }
            catch (IOException)
            {
                throw new AramisInfoException(Langue.ObtenirString("ControlerSrvAccesFicErr"),Langue.ObtenirString("ControlerSrvControlerFichierOuvert"));
            }
            catch(Exception ex)
            {
                throw new AramisException(ex, Langue.ObtenirString("ControlerSrvControlerChamp"));
            }
        }
        /// <summary>
        /// Writes the synthesis table first, then one block per report, into the same file. Each
        /// block is a title line, a header line, the data lines and a blank line.
        /// </summary>
        public void GenererCSVStandard(dsControle dsctrl,string nomFic)
        {
            // The writer is created outside the try block, so a failure to open the file is not
            // wrapped as AramisException.
            StreamWriter sw = new StreamWriter(nomFic, false, System.Text.Encoding.Default);
            try
            {
                //////// sauvegarde du tableau des erreurs //////
                if (dsctrl.ERREUR_SYNTHESE != null)
                {
                    string entete = "Code;Libelle;NbErreur;Taux;Bloquant";
                    GenererTabCSV(Langue.ObtenirString("ControlerSrvMesureQualite"), entete, dsctrl.ERREUR_SYNTHESE.Select(), sw);
                }
                //////// sauvegarde des rapports //////
                if (dsctrl.RAPPORTS != null)
                {
                    foreach (dsControle.RAPPORTSRow rowrapp in dsctrl.RAPPORTS.Rows)
                    {
                        string entetecol1 = Langue.ObtenirString("GeneralNumero") + rowrapp.NumRapport + Langue.ObtenirString("GeneralDescription") + rowrapp.Description;
                        string entete = "";
                        entete = rowrapp.Col1Nom;
                        // Positions 3 to 5 of a RAPPORTS row are read as the second to fourth
                        // column names, so a name is only added to the header when the report had
                        // that column.
                        if (!string.IsNullOrEmpty(rowrapp[3].ToString()))
                            entete = entete + ";" + rowrapp.Col2Nom;
                        if (!string.IsNullOrEmpty(rowrapp[4].ToString()))
                            entete = entete + ";" + rowrapp.Col3Nom;
                        if (!string.IsNullOrEmpty(rowrapp[5].ToString()))
                            entete = entete + ";" + rowrapp.Col4Nom;

                        // DATA_RAPPORT rows are matched to their report through the CodeRapport
                        // value that AjouterRapportDsControl copied from NumRapport.
                        System.Data.DataRow[] ldatarows = dsctrl.DATA_RAPPORT.Select("CodeRapport='" + rowrapp.NumRapport + "'");

                        GenererTabCSV(entetecol1, entete, ldatarows, sw);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, Langue.ObtenirString("ControlerSrvGenererFichierInformation"));
            }
            finally
            {
                sw.Flush();
                sw.Close();
            }
        }
        /// <summary>
        /// The header gets a trailing ';', which the other overload removes. The table's string
        /// form, normally its name, is used as the title.
        /// </summary>
        private void GenererTabCSV(DataTable table,System.IO.StreamWriter writer)
        {
            string Entete = "";
            //generer l'entête
            foreach(DataColumn col in table.Columns)
            {
                Entete = Entete + col.Caption+";";
            }
            GenererTabCSV(table.ToString(),Entete,table.Select(),writer);
        }
        /// <summary>
        /// For each row, a format string such as "{0};{1};{2}" is built and filled with that row's
        /// values. For example, a three-column row gives "a;b;c".
        /// </summary>
        private void GenererTabCSV(string nomTableau,string ligneEntete,DataRow[] lignesData,System.IO.StreamWriter writer)
        {
            try
            {
                writer.WriteLine("Tableau : " + nomTableau);
                writer.WriteLine(ligneEntete.TrimEnd(';'));

                // on parcour toutes les lignes du tableau de donnée 
                foreach (DataRow row in lignesData)
                {
                    object[] tabval = new object[row.ItemArray.Length];
                    string tabinstr = "";
                    for (int i = 0; i < row.ItemArray.Length; i++)
                    {
                        // The first column of the FICHIER table is skipped, so a three-column
                        // FICHIER row uses "{1};{2}" and writes only its last two values.
                        // lignesData[0] is only read inside the loop, so an empty array still
                        // writes the title, the header and a blank line.
                        if (!(lignesData[0].Table.TableName == "FICHIER" && i == 0))
                        {
                            tabval[i] = row[i];
                            if (i != row.ItemArray.Length - 1)
                            {
                                tabinstr = tabinstr + "{" + i.ToString() + "};";
                            }
                            else
                            {
                                tabinstr = tabinstr + "{" + i.ToString() + "}";
                            }
                        }
                    }
                    writer.WriteLine(String.Format(tabinstr, tabval));
                }
                writer.WriteLine("");
            }
            catch (Exception ex)
            {
               throw new AramisException(ex, Langue.ObtenirString("ControlerSrvGenererFichierCsv"));
            }
        }
      
        /// <summary>
        /// Vérifie que le fichier de détail des erreurs n'est pas déjà ouvert.
        /// </summary>
        /// <param name="nomFic">Nom complet avec répertoire de fichier.</param>
        public void VerifierFichierDetailErreurOuvert(string nomFic)
        {
            StreamWriter sw = null;
            try
            {
               // existe ?
               if (File.Exists(nomFic))
               { // ouverture et écriture de test
                    sw = new StreamWriter(nomFic, false, System.Text.Encoding.Default);
               }
            }
            catch (IOException)//fichier ouvert ou localisation impossible
            {
                throw new AramisInfoException(Langue.ObtenirString("ControlerSrvFichierDetailErreurUtilise")+nomFic, Langue.ObtenirString("ControlerSrvControlerFichierOuvert"));
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
        
        }
        /// <summary>
        /// Vérifie que le fichier existe ou que le répertoire contient des fichiers
        /// </summary>
        /// <param name="nomFic"></param>
        protected void RepertoireVide(string nomFic)
        {
             try
            {
                 // si le fichier n'est pas présent et le repertoire est vide
                if (!File.Exists(nomFic) && (new DirectoryInfo(nomFic)).GetFiles().Length == 0)
                {
                    throw new AramisInfoException(Langue.ObtenirString("ControlerSrvAucunFichier"), Langue.ObtenirString("ControlerSrvControlerFichierRepVide"));
                }
            }
            catch (AramisInfoException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, Langue.ObtenirString("ControlerSrvTesterRepVide"));
            }
        }

        /// <summary>
        /// Thrown by AjouterErreurDsControl when the user refuses to continue after 650000 errors.
        /// It lets callers tell a user-cancelled control apart from a failure.
        /// </summary>
        public class AnnulationImportException : Exception
        {
            public AnnulationImportException(string message)
                : base(message)
            {
            }
        
        }
        #endregion

        #region constructeur
        /// <summary>
        /// The working folder is read once here from the current establishment state. Later changes
        /// there are not picked up unless RepTravailFichiers is set.
        /// </summary>
        public ControlerSrv()
        {
            _cultureInfoFR = new CultureInfo("fr-FR");
            _repTravailFichiers = Etat.EtabEnCours.CheminFichiers;
        }
        #endregion
    }
}
