/*
 * Loads a fixed-width RSS file into the RSS table of the establishment database, then reads that
 * table back for exports and for a check on stays with an empty UM. Enregistrer first reads a
 * second fixed-width file that maps each UM code to a geographic FINESS. It then parses every RSS
 * line inside one transaction and inserts all rows in a single batch. A failure rolls the
 * transaction back. ControleUmNull queries rows with no UM, records one error per row in a control
 * dataset, and writes that dataset to a CSV in the working folder; it keeps the found rows in a
 * field that ListeSejUmNull exposes.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using static Quatevia.ENCC.AramisBase.SERVICE.Etat;
using Quatevia.ENCC.Aramis.DOMAINE;

namespace Quatevia.ENCC.Aramis.Service
{
    public class RSSSrv : ControlerSrv
    {
        #region Membres

        /// <summary>
        /// Suite du préfixe "TEST" des identifiants de séjour acceptés en mode test (message de l'import e-PMSI)
        /// </summary>
        public const string SIGNATURE_PMSI_DIALYSE = "";

        /// <summary>
        /// Control dataset that ControleUmNull rebuilds on each call and returns; the constructor
        /// gives it an initial empty instance.
        /// </summary>
        private dsControle _dsControl;
        /// <summary>
        /// Bare CSV file name, set once by the constructor, used both for the full path and when
        /// the control dataset is saved.
        /// </summary>
        private string _nomfichierUmNullCsv;

        #endregion

        #region Propriètés

        public string CheminFichierCSV_UM_NULL
        {
            get
            {
                // Plain string concatenation, so the result is only a valid path if
                // RepTravailFichiers already ends with a separator.
                return RepTravailFichiers + _nomfichierUmNullCsv;
            }
        }

        private List<RSS_UM> _listeSejUmNull;

        public List<RSS_UM> ListeSejUmNull
        {
            // When no list has been stored, each read queries the database again through
            // RecupererUM_Null and does not keep the result, so repeated reads can differ if the
            // table changes.
            get { return _listeSejUmNull != null ? _listeSejUmNull : RecupererUM_Null(); }
            set { _listeSejUmNull = value; }
        }

        #endregion

        #region Méthodes

        #region Méthodes publiques

        /// <summary>
        /// Permet d'enregistrer les données RSS
        /// </summary>
        public void Enregistrer(string fichierRSS, string fichierIUM, EtablissementGeo etabGeo)
        {
            StreamReader reader = null;
            string strLigne = string.Empty;

            try
            {
                // The table must exist before any insert; it is created only when missing, so
                // earlier rows stay in place.
                CreationTableRSS();
                Dictionary<string, string> ListeFinessUm = new Dictionary<string, string>();
                
                // Each UM file line holds the UM code in the first 4 characters and the geographic
                // FINESS in the next 9; for "AB  123456789", um is "AB" and finessGeo is
                // "123456789".
                reader = new StreamReader(fichierIUM, Encoding.Default);
                while ((strLigne = reader.ReadLine()) != null)
                {
                    string um = strLigne.Substring(0, 4).Trim();
                    string finessGeo = strLigne.Substring(4, 9);

                    // For a duplicate UM code, the later line overwrites the earlier mapping, so
                    // the last occurrence in the file wins.
                    if (!ListeFinessUm.ContainsKey(um))
                    {
                        ListeFinessUm.Add(um, finessGeo);
                    }
                    else
                    {
                        ListeFinessUm[um] = finessGeo;
                    }
                    
                }
                if (reader != null)
                {
                    // Closed here because the same variable is reused for the RSS file below; the
                    // finally block only closes whatever reader is current at the end.
                    reader.Close();
                }

                Dictionary<string, List<RSS>> listeArchiveRss = new Dictionary<string, List<RSS>>();
                string numSejour = string.Empty;
                int numOrdre = 1;

                List<RSS> listeRss = new List<RSS>();
                
                reader = new StreamReader(fichierRSS, Encoding.Default);
                // The transaction opens before parsing so that a parse error, such as a line too
                // short for a Substring call, reaches the catch and rolls back instead of leaving
                // partial data.
                BaseEtab.DemarrerTransaction();
                BaseEtab._cmd = BaseEtab._connexion.CreateCommand();
                int numLigne = 0;
                while ((strLigne = reader.ReadLine()) != null)
                {
                    // Counts every physical line, including skipped ones, so NumLigne points back
                    // to the exact line of the source file.
                    numLigne++;
                    RSS Rss = new RSS();
                    Rss.Format = strLigne.Substring(9, 3).Trim();
                    // The diagnosis code is read at offset 140 for every format, so every line
                    // must be at least 148 characters long.
                    string dp = strLigne.Substring(140, 8).Trim();

                    #region DP FORMAT = "o7bF"
                    if (Rss.Format == "o7bF")
                    {
                        dp = strLigne.Substring(140, 8).Trim();
                    }
                    #endregion

                    #region DP FORMAT != "vMA"
                    if (dp != "vMA")
                    {                      
                        Rss.DP_FMT = dp;
                        Rss.FinessPMSI = strLigne.Substring(15, 9).Trim();
                        string um = strLigne.Substring(86, 4).Trim();
                        string FinessGeo = "";

                        // A UM missing from the mapping file gets an empty geographic FINESS
                        // instead of raising an error.
                        if (ListeFinessUm.ContainsKey(um))
                            FinessGeo = ListeFinessUm[um];
                        else
                            FinessGeo = ""; 

                        Rss.FinessGeo = FinessGeo;
                        Rss.UM = um;
                        // The order number counts consecutive lines of the same stay: three lines
                        // with stay "X" in a row get 1, 2 and 3. A different stay resets it to 1,
                        // and if "X" reappears later it starts again at 1.
                        if (numSejour == strLigne.Substring(27, 20).Trim())
                        {
                            numOrdre++;
                        }
                        else
                        {
                            numOrdre = 1;
                        }
                        numSejour = strLigne.Substring(27, 20).Trim();
                        Rss.NumSejour = numSejour;
                        Rss.NumAdmin = strLigne.Substring(47, 20).Trim();
                        Rss.NumOrdre = numOrdre;
                        Rss.NumLigne = numLigne;
                        // Source dates are DDMMYYYY at offsets 92 and 102 and are rebuilt as
                        // YYYYMMDD, so "15032021" becomes "20210315" and the dates sort as text.
                        Rss.DateEntreeUM = strLigne.Substring(96, 4) + strLigne.Substring(94, 2) + strLigne.Substring(92, 2).Trim();
                        Rss.DateSortieUM = strLigne.Substring(106, 4) + strLigne.Substring(104, 2) + strLigne.Substring(102, 2);
                        
                        listeRss.Add(Rss);


                        // Groups the parsed rows by administrative number, keeping them in file
                        // order within each group.
                        if (!listeArchiveRss.ContainsKey(Rss.NumAdmin))
                        {
                            List<RSS> lesRssParNumAdmin = new List<RSS>();
                            lesRssParNumAdmin.Add(Rss);
                            listeArchiveRss.Add(Rss.NumAdmin, lesRssParNumAdmin);                   
                        }
                        else
                        {
                            listeArchiveRss[Rss.NumAdmin].Add(Rss);
                        } 

                    }
                    #endregion  
                }

                // All rows go to the database in one batch after the whole file has been parsed,
                // and the transaction is committed only after that insert succeeds.
                EnregistrerRSS(listeRss);
                BaseEtab.ValiderTransaction();
            }
            catch (Exception ex)
            {
                BaseEtab.AnnulerTransaction();
                throw new AramisException(ex, "Erreur dans Enregistrer (RSSSrv)");
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                
            }
        }

        private void EnregistrerRSS(List<RSS> lst)
        {
            try
            {
                // Builds one Format per RSS, with each field named after its table column and
                // given its database type; the size arguments are left at zero.
                List<Format> lstFormat = new List<Format>();

                foreach (RSS item in lst)
                {
                    Format Format = new Format();

                    Format.ChampFormat.Add(new ChampFormat("FORMAT", 0, 0, DbType.String, item.Format));
                    Format.ChampFormat.Add(new ChampFormat("Finess_PMSI", 0, 0, DbType.String, item.FinessPMSI));
                    Format.ChampFormat.Add(new ChampFormat("Finess_Geo", 0, 0, DbType.String, item.FinessGeo));
                    Format.ChampFormat.Add(new ChampFormat("UM", 0, 0, DbType.String, item.UM));

                    Format.ChampFormat.Add(new ChampFormat("Num_Sejour", 0, 0, DbType.String, item.NumSejour));
                    Format.ChampFormat.Add(new ChampFormat("Num_Admin", 0, 0, DbType.String, item.NumAdmin));
                    Format.ChampFormat.Add(new ChampFormat("Num_Ordre", 0, 0, DbType.Int32, item.NumOrdre));
                    Format.ChampFormat.Add(new ChampFormat("DP_FMT", 0, 0, DbType.String, item.DP_FMT));
                    Format.ChampFormat.Add(new ChampFormat("Date_Entree_UM", 0, 0, DbType.String, item.DateEntreeUM));
                    Format.ChampFormat.Add(new ChampFormat("Date_Sortie_UM", 0, 0, DbType.String, item.DateSortieUM));
                    Format.ChampFormat.Add(new ChampFormat("Num_Ligne", 0, 0, DbType.Int32, item.NumLigne));

                    lstFormat.Add(Format);

                }

                // A false result from the batch insert is turned into an exception, so Enregistrer
                // rolls back rather than committing a partial load.
                if (!BaseEtab.Insertion(RequeteMCO.INSERTION_RSS, lstFormat))
                {
                    throw new Exception(
                        String.Format(Message.ERREUR_INSERTION_TABLE, RequeteMCO.INSERTION_RSS)
                        );
                }

            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur dans EnregistrerRSS (RSSSrv)");
            }
        }

        public List<Date_RUM> ExportDonneesDateRUM()
        {
            try
            {
                // Both the RSA UM table and the RSS table are needed by the export query; if
                // either is missing, an empty list is returned instead of an error.
                if (BaseEtab.VerificationTableExist(RequeteMCO.TABLE_RSA_UM) &&
                    BaseEtab.VerificationTableExist(RequeteMCO.TABLE_RSS))
                {
                    List<Date_RUM> date_RUM = new List<Date_RUM>();

                    List<List<object>> lignesSelect = BaseEtab.Selection(RequeteMCO.SELECT_EXPORT_DATE_RUM);
                    
                    foreach (List<object> ligneSelect in lignesSelect)
                    {
                        Date_RUM date = new Date_RUM();
                        date.Finess = Convert.ToString(ligneSelect[0]);
                        date.NumSequentiel = Convert.ToString(ligneSelect[1]);
                        date.NumOrdre = Convert.ToInt32(ligneSelect[2]);
                        // Turns the stored YYYYMMDD text back into DDMMYYYY: "20210315" becomes
                        // "15032021". The stored value must be at least 8 characters long.
                        date.DateEntreeUM = ligneSelect[3].ToString().Substring(6, 2) + ligneSelect[3].ToString().Substring(4, 2) + ligneSelect[3].ToString().Substring(0, 4);
                        date.DateSortieUM = ligneSelect[4].ToString().Substring(6, 2) + ligneSelect[4].ToString().Substring(4, 2) + ligneSelect[4].ToString().Substring(0, 4);
                        date_RUM.Add(date);
                    }

                    return date_RUM;

                }
                else
                {
                    return new List<Date_RUM>();
                }

            }
            catch (Exception exp)
            {
                throw new AramisException(exp, "Erreur dans ExportCSVDonneesManquantes (RSSSrv)");
            }
        }

        public List<RSS_UM> RecupererFinessGeo_UM_String()
        {
            try
            {
                // Without an RSS table there is nothing to read, so callers get an empty list
                // rather than an exception.
                if (BaseEtab.VerificationTableExist(RequeteMCO.TABLE_RSS))
                {
                    List<List<object>> lignesSelect = BaseEtab.Selection(RequeteMCO.SELECT_FINESS_GEO_UM_RSS);

                    return TransformeEnListRSS_UM(lignesSelect);
                }
                else
                {
                    return new List<RSS_UM>();
                }
            }
            catch (Exception exp)
            {
                throw new AramisException(exp, "Erreur dans RecupererFinessGeo_UM_String (RSSSrv)");
            }
        }

        /// <summary>
        /// Permet d'effectuer un controle sur les Um vides
        /// </summary>
        /// <returns></returns>
        public dsControle ControleUmNull()
        {
            // Resets the stored list and deletes any previous CSV so that the report only reflects
            // the current table contents.
            _listeSejUmNull = new List<RSS_UM>();
            if (File.Exists(CheminFichierCSV_UM_NULL))
            {
                File.Delete(CheminFichierCSV_UM_NULL);
            }

            _dsControl = new dsControle();
            _dsControl.FichierEnControl = new FichierImport(100, EtabEnCours.RepFichiersPMSI);

            try
            {
                // Each row found becomes one non-blocking error entry that carries the stay number
                // and the source line number, so the user can find the RSS line.
                _listeSejUmNull = RecupererUM_Null();
                foreach (RSS_UM Aum in _listeSejUmNull)
                {
                    AjouterErreurDsControl(ref _dsControl, "RSS", "B - UM non renseignée", "Le numéro de séjour est : " + Aum.NumSejour, false, Aum.NumLigne);
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                // Runs even when the query fails; in that case the list is still the empty one set
                // above, so no CSV is written. A CSV is produced only when at least one row was
                // found.
                if (_listeSejUmNull.Count > 0)
                {
                    EnregistrerDsControl(_dsControl, true, _listeSejUmNull.Count, _nomfichierUmNullCsv, false);
                }
            }

            return _dsControl;
        }

        /// <summary>
        /// Public query used both by ControleUmNull and by the ListeSejUmNull getter; it returns an
        /// empty list when the RSS table does not exist.
        /// </summary>
        public List<RSS_UM> RecupererUM_Null()
        {
            try
            {
                if (BaseEtab.VerificationTableExist(RequeteMCO.TABLE_RSS))
                {
                    List<List<object>> lignesSelect = BaseEtab.Selection(RequeteMCO.SELECT_UM_NULL);

                    return TransformeEnListRSS_UM(lignesSelect);
                }
                else
                {
                    return new List<RSS_UM>();
                }

            }
            catch (Exception exp)
            {
                throw new AramisException(exp, "Erreur dans RecupererUM_Null (RSSSrv)");
            }
        }

        /// <summary>
        /// Expects each row in this column order: id, PMSI FINESS, stay number, geographic FINESS,
        /// UM, line number. Both SELECT_FINESS_GEO_UM_RSS and SELECT_UM_NULL feed rows to it in
        /// that order.
        /// </summary>
        private List<RSS_UM> TransformeEnListRSS_UM(List<List<object>> list)
        {
            List<RSS_UM> ListeRssUM = new List<RSS_UM>();

            try
            {
                foreach (List<object> ligneSelect in list)
                {
                    RSS_UM rssUM = new RSS_UM();

                    // A null or non-numeric id or line number makes the conversion throw, and the
                    // exception is wrapped with this method's name.
                    rssUM.Id = Convert.ToInt32(ligneSelect[0]);
                    rssUM.FinessPMSI = Convert.ToString(ligneSelect[1]);
                    rssUM.NumSejour = Convert.ToString(ligneSelect[2]);
                    rssUM.FinessGeo = Convert.ToString(ligneSelect[3]);
                    rssUM.UM = Convert.ToString(ligneSelect[4]);
                    rssUM.NumLigne = Convert.ToInt32(ligneSelect[5]);
                    ListeRssUM.Add(rssUM);
                }
            }
            catch (Exception exp)
            {
                throw new AramisException(exp, "Erreur dans TransformeEnListRSS_UM (RSSSrv)");
            }
            return ListeRssUM;
        }

        #endregion

        #region Méthodes privées

        private void CreationTableRSS()
        {
            try
            {
                // Short-circuit order matters: creation is attempted only when the table is
                // missing, and an error is raised only if that creation fails.
                if (!BaseEtab.VerificationTableExist(RequeteMCO.TABLE_RSS) &&
                    !BaseEtab.CreationNouvelleTable(RequeteMCO.CREATION_TABLE_RSS))
                {
                    throw new Exception(
                        String.Format(Message.ERREUR_CREATION_TABLE, RequeteMCO.TABLE_RSS)
                        );
                }
            }
            catch (Exception exp)
            {
                throw new AramisException(exp, "Erreur dans CreationTableRSS (RSSSrv)");
            }
        }

        public void SupprimerTableRSS()
        {
            try
            {
                if (BaseEtab.VerificationTableExist(RequeteMCO.TABLE_RSS))
                {
                    // Dropping the table removes all loaded RSS rows; Enregistrer recreates the
                    // table on its next call.
                    BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteMCO.TABLE_RSS));
                }
            }
            catch (Exception exp)
            {
                throw new AramisException(exp, "Erreur dans SupprimerTableRSS (RSSSrv)");
            }
        }

        public void CreationIndexRSS()
        {
            try
            {
                // Index creation is skipped silently when the table does not exist and raises an
                // error only if the statement itself fails.
                if (BaseEtab.VerificationTableExist(RequeteMCO.TABLE_RSS) && !BaseEtab.ExecuterRequete(RequeteMCO.CREATION_INDEX_TABLE_RSS))
                {
                    throw new Exception(
                        String.Format(Message.ERREUR_CREATION_TABLE, RequeteMCO.TABLE_RSS)
                        );
                }
            }
            catch (Exception exp)
            {
                throw new AramisException(exp, "Erreur dans CreationIndexRSS (RSSSrv)");
            }
        }

        #endregion

        #endregion

        #region Constructeurs

        public RSSSrv()
        {
            this._dsControl = new dsControle();
            // Fixed name of the report file that ControleUmNull deletes and rewrites in the
            // working folder.
            this._nomfichierUmNullCsv = "UmNull.csv";
        }

        #endregion
    }
}
