/*
 * Loads RSF records from a text file into an RSF table in the establishment database and reads
 * them back per FINESS. Enregistrer creates the table if it is missing, keeps only lines starting
 * with "0", cuts three fixed-position fields from each, and inserts all of them in one transaction
 * that is rolled back on any error. RecupererRSF filters by FINESS and maps each result row to an
 * RSF by column position. Index creation and table removal are separate public calls that do
 * nothing if the table is absent. Every failure is rethrown as an AramisException with a location
 * label.
 */
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.DOMAINE;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Quatevia.ENCC.AramisBase.Common;
using static Quatevia.ENCC.AramisBase.SERVICE.Etat;
using System.IO;
using System.Data;

namespace Quatevia.ENCC.Aramis.Service
{
    public class RSF_Srv: ControlerSrv
    {

        public const string TABLE_RSF = "RSF";

        
        public const string CREATION_TABLE_RSF = @"CREATE TABLE RSF (id INTEGER PRIMARY KEY AUTOINCREMENT, FINESS varchar(9), NumSejour varchar(20), NumFacture varchar(20));";
        /// <summary>
        /// The two statements share one string, and both indexes lead with FINESS, the column that
        /// SELECTION_TABLE_RSF filters on.
        /// </summary>
        public const string CREATION_INDEX_TABLE_RSF = "CREATE INDEX if not exists IDX_RSF_NumFacture ON RSF (FINESS, NumFacture); " +
                                                       "CREATE INDEX if not exists IDX_RSF_NumSejour ON RSF (FINESS, NumSejour);";
        /// <summary>
        /// The column order here is the order TransformeEnListRSF reads by position (0 to 3), so
        /// both must change together.
        /// </summary>
        public const string SELECTION_TABLE_RSF = "select id, FINESS, NumSejour, NumFacture  from RSF where finess=@finess";
        /// <summary>
        /// The id column is omitted, so the AUTOINCREMENT key assigns it.
        /// </summary>
        public const string INSERTION_RSF = "INSERT INTO RSF (FINESS, NumSejour, NumFacture) values (@Finess, @NumSejour, @NumFacture);";

        /// <summary>
        /// Enregistrer les fichiers rsf sur le poste
        /// </summary>
        public void Enregistrer(string fileName)
        {
            // Declared outside the try so the finally block can close the file even when parsing
            // or insertion fails.
            StreamReader reader = null;
            try
            {
                //On cree la table RSF
                CreationTableRSF();

                String ligne = string.Empty;

                List<Format> liste_format = new List<Format>();
                reader = new StreamReader(fileName, Encoding.Default);

                BaseEtab.DemarrerTransaction();
                BaseEtab._cmd = BaseEtab._connexion.CreateCommand();

                // On boucle sur les lignes
                while ((ligne = reader.ReadLine()) != null)
                {

                    // An empty line is skipped by the length check. A "0" line shorter than 68
                    // characters makes Substring throw, which rolls back the whole file.
                    if (ligne.Length > 0 && ligne.Substring(0, 1) == "0")
                    {
                        Format format = new Format();
                        // Fixed positions are 0-based: FINESS is the 9 characters at indexes 1 to
                        // 9, NumSejour the 20 at 19 to 38, and NumFacture the 9 at 59 to 67, each
                        // trimmed.
                        format.ChampFormat.Add(new ChampFormat("FINESS", 0, 0, DbType.String, ligne.Substring(1, 9).Trim(), null));
                        format.ChampFormat.Add(new ChampFormat("NumSejour", 0, 0, DbType.String, ligne.Substring(19, 20).Trim(), null));
                        format.ChampFormat.Add(new ChampFormat("NumFacture", 0, 0, DbType.String, ligne.Substring(59, 9).Trim(), null));
                        liste_format.Add(format);
                    }
                }

                // Every kept line is buffered first and inserted in a single call.
                if (!BaseEtab.Insertion(INSERTION_RSF, liste_format))
                    throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, TABLE_RSF));

                BaseEtab.ValiderTransaction();
            }
            catch (Exception ex)
            {
                // The rollback runs before wrapping, and the reader is still closed by finally.
                BaseEtab.AnnulerTransaction();
                throw new AramisException(ex, "RSF_Srv - Enregistrer");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }


        /// <summary>
        /// Permet de supprimer la table RSF
        /// </summary>
        public void SupprimerTableRSF()
        {
            try
            {
                // The existence check makes this a no-op when the table was never created.
                if (BaseEtab.VerificationTableExist(TABLE_RSF))
                    BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, TABLE_RSF));
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "MSR_Srv - SupprimerTableRSF");
            }
        }

        /// <summary>
        /// Permet de récuperer un RSF d'un etablissement
        /// </summary>
        /// <param name="finess">finess de l'établissement</param>
        /// <returns>les RSF de l'établissement</returns>
        public List<RSF> RecupererRSF(string finess)
        {
            try
            {
                Format format = new Format();
                format.ChampFormat.Add(new ChampFormat("FINESS", 0, 0, DbType.String, finess, null));
                // With no table yet, an empty list is returned instead of running the query.
                if (BaseEtab.VerificationTableExist(TABLE_RSF))
                    return TransformeEnListRSF(BaseEtab.Selection(SELECTION_TABLE_RSF, format));
                else
                    return new List<RSF>();
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "MSR_Srv - RecupererRSF");
            }
        }

        /// <summary>
        /// Each inner list must hold at least four values in select order. Convert.ToString turns a
        /// null or DBNull value into an empty string.
        /// </summary>
        private List<RSF> TransformeEnListRSF(List<List<object>> list)
        {
            List<RSF> rsfs = new List<RSF>();
            try
            {
                foreach (List<object> rec in list)
                {
                    RSF rsf = new RSF();
                    rsf.Id = Convert.ToInt32(rec[0]);
                    rsf.Finess = Convert.ToString(rec[1]);
                    rsf.NumSejour = Convert.ToString(rec[2]);
                    rsf.NumFacture = Convert.ToString(rec[3]);
                    rsfs.Add(rsf);
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "RSF_Srv - TransformeEnListRSF");
            }
            return rsfs;
        }

        /// <summary>
        /// Creation de la table RSF
        /// </summary>
        private void CreationTableRSF()
        {
            try
            {
                // The table is created only when absent, so repeated Enregistrer calls append to
                // the existing rows.
                if (!BaseEtab.VerificationTableExist(TABLE_RSF))
                {
                    if (!BaseEtab.CreationNouvelleTable(CREATION_TABLE_RSF))
                        throw new Exception(String.Format(Message.ERREUR_CREATION_TABLE, TABLE_RSF));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "RSF_Srv - CreationTableRSF");
            }
        }

        /// <summary>
        /// Creation des index de la table RSF
        /// </summary>
        public void CreationIndexRSF()
        {
            try
            {
                // Short-circuit evaluation skips indexing when the table is absent. A failed index
                // statement reports the table-creation error message.
                if (BaseEtab.VerificationTableExist(TABLE_RSF) && !BaseEtab.ExecuterRequete(CREATION_INDEX_TABLE_RSF))
                    throw new Exception(String.Format(Message.ERREUR_CREATION_TABLE, TABLE_RSF));
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "RSF_Srv - CreationIndexRSF");
            }
        }
    }
}
