/*
 * Reports every stay (RSS) found in the local format-error table, then removes those stays from
 * that table. ControleSejourErreurFormatRSS drives the work: it builds a fresh dsControle for file
 * 98, loads the rows through RecupererTousLesSejourErreurFormat and
 * TransformeEnListRSS_ErreurFormat, adds one error per stay, then calls MiseAJourTableRSS. The
 * field _listeSejErrFormat is the shared state. It is filled by the load, read by the deletion
 * loop, and its count decides whether the report is saved. ListeSejFormat returns that cached list
 * once it is set, and otherwise queries the database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.Common;
using static Quatevia.ENCC.AramisBase.SERVICE.Etat;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.Aramis.DOMAINE;

namespace Quatevia.ENCC.Aramis.Service
{
    public class ErreurFormatSrv : ControlerSrv
    {
        private dsControle _dsControl;
        private int _idfichier;
        private string _nomfichierCsv;
        private List<RSS> _listeSejErrFormat;

        public ErreurFormatSrv()
            : base()
        {
            _dsControl = new dsControle();
            _nomfichierCsv = "F16_nomfichiercsv";
            base.RepTravailFichiers = EtabEnCours.RepFichiersPMSI;
        }
        #region Properties

        /// <summary>
        /// DataSetControle
        /// </summary>
        public dsControle DsControl
        {
            get { return _dsControl; }
        }

        /// <summary>
        /// Id fichier en cours d'import
        /// </summary>
        public int Idfichier
        {
            get { return _idfichier; }
            set { _idfichier = value; }
        }

        /// <summary>
        /// Chemin fichier erreurs contrôle CSV
        /// </summary>
        public string CheminFichierCSV
        {
            get { return EtabEnCours.RepFichiersPMSI + _nomfichierCsv; }
        }

        public List<RSS> ListeSejFormat
        {
            get 
            {
                // A null field triggers a query. When the table exists, the query also stores its
                // result in the field, so later reads reuse it. When the table is absent, each
                // read returns a new empty list and nothing is cached.
                if (_listeSejErrFormat != null)
                    return _listeSejErrFormat;
                else
                    return RecupererTousLesSejourErreurFormat();
            }
            set { _listeSejErrFormat = value; }
        }

        #endregion

        #region Controle
        /// <summary>
        /// Contrôle des RSS en erreur formats par rapport à leur table REFERENTIEL._X_FICHIER
        /// </summary>
        /// <returns></returns>
        public dsControle ControleSejourErreurFormatRSS()
        {
            // Setting an empty list here means the finally block sees a count of 0 if the load
            // throws, because RecupererTousLesSejourErreurFormat assigns the field only after a
            // successful select.
            _listeSejErrFormat = new List<RSS>();
            // Suppression du fichier CSV (inutile de faire un fichier CSV pour le rapport de ce contrôle)
            if ( File.Exists( CheminFichierCSV ) )
                File.Delete( CheminFichierCSV );

            _dsControl = new dsControle();
            _dsControl.FichierEnControl = new FichierImport(98, EtabEnCours.RepFichiersPMSI);

            try
            {
                _listeSejErrFormat = RecupererTousLesSejourErreurFormat();
                foreach (RSS rss in _listeSejErrFormat)
                {
                    // Each stay becomes one error line of the form "FINESS: x | N° SEJOUR: y", and
                    // the stay Id is passed as its reference.
                    AjouterErreurDsControl(ref _dsControl, CstRapport.BLOC_SEJOURS_ERREUR_FORMAT, CstRapport.NOM_SEJOUR_ERREUR_FORMAT, 
                        "FINESS: " + rss.FinessPMSI + " | N° SEJOUR: " + rss.NumSejour, false, rss.Id);
                }
                // Deletion runs only after every error has been added. If a DELETE throws partway,
                // the finally block still saves the report with the full count, while the
                // remaining rows stay in the table.
                MiseAJourTableRSS();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The report is saved only when at least one stay was found. For example, 3 stays
                // give a saved report with count 3 under the CSV name.
                if (_listeSejErrFormat.Count > 0)
                    EnregistrerDsControl(_dsControl, true, _listeSejErrFormat.Count, _nomfichierCsv, false);
            }
            return _dsControl;
        }

        #endregion

        #region Traitement Bdd

        /// <summary>
        /// Récupéré tous les séjours en erreur formats de la base locale
        /// </summary>
        /// <returns></returns>
        public List<RSS> RecupererTousLesSejourErreurFormat()
        {
            try
            {
                // A missing table yields a fresh empty list and leaves the field unchanged.
                if (BaseEtab.VerificationTableExist(RequeteMCO.TABLE_ERR_FORMAT))
                {
                    _listeSejErrFormat = TransformeEnListRSS_ErreurFormat(BaseEtab.Selection(RequeteMCO.SELECT_RSS_ERR_FORMAT));
                    return _listeSejErrFormat;
                }
                else
                    return new List<RSS>();
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Aramis : -> ErreurFormatSrv -> RecupererTousLesSejourErreurFormat()");
            }
        }

        /// <summary>
        /// Suppression des RSS en erreur à la table ERREUR FORMAT
        /// </summary>
        private void MiseAJourTableRSS()
        {
            try
            {
                foreach (RSS rss in _listeSejErrFormat)
                {
                    // Each stay gets its own DELETE, keyed on Id and FINESS, so two rows sharing
                    // an Id under different FINESS values are told apart.
                    BaseEtab.ExecuterRequete(string.Format(RequeteMCO.DELETE_RSS_ERR_FORMAT, rss.Id, EchapperSql(rss.FinessPMSI)));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Aramis : -> ErreurFormatSrv -> MiseAJourTableRSS()");
            }
        }

        /// <summary>
        /// Doublement des apostrophes d'une valeur insérée dans une requête
        /// </summary>
        /// <param name="valeur"></param>
        /// <returns></returns>
        private static string EchapperSql(string valeur)
        {
            // Null passes through unchanged. Otherwise each apostrophe is doubled, so "O'B"
            // becomes "O''B" inside the quoted literal.
            return valeur == null ? null : valeur.Replace("'", "''");
        }

        /// <summary>
        /// Transformation de la liste d'objets en liste de RSS
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private List<RSS> TransformeEnListRSS_ErreurFormat(List<List<object>> list)
        {
            List<RSS> listIndTotal = new List<RSS>();
            try
            {
                foreach (List<object> ligneRssErrFormat in list)
                {
                    RSS rss = new RSS();
                    // Columns are read by position (0 is the Id, 1 the FINESS, 2 the stay number),
                    // so they must follow the select's column order. Any conversion failure
                    // discards the partial list and surfaces as an AramisException.
                    rss.Id = Convert.ToInt32( ligneRssErrFormat[0] );
                    rss.FinessPMSI = Convert.ToString(ligneRssErrFormat[1]);
                    rss.NumSejour = Convert.ToString(ligneRssErrFormat[2]);
                    listIndTotal.Add(rss);
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Aramis : -> ErreurFormatSrv -> TransformeEnListRSS_ErreurFormat()");
            }
            return listIndTotal;
        }
        #endregion
    }
}
