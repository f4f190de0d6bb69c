/*
 * Reads and replaces analysis sections (SA) and the UM-to-SA mapping in the establishment database
 * through Etat.BaseEtab. Every read goes through RecupererSA, which runs the SA and UM/SA creation
 * queries first and maps each result row to an SA by column position. Enregistrer fills the SA
 * table from a semicolon-separated text file. MAJUmSAC swaps the whole mapping inside one
 * transaction. Failures are rethrown as AramisException, except in Enregistrer, which reports them
 * only as false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    /// <summary>
    /// Sections d'analyse (SA) du paramétrage ARCAnH et correspondance UM / SA, dans la base de
    /// l'établissement.
    /// </summary>
    public class SaSrv
    {
        public List<SA> RecupererTouteSA()
        {
            return RecupererSA(Requete.SELECT_SA, null);
        }

        public List<SA> RecupererSAParType(TypeSA type)
        {
            Format format = new Format();
            // TYPE is bound from the TypeSA value itself, the same way Enregistrer stores it, so
            // the filter is built like the written column.
            format.ChampFormat.Add(new ChampFormat("TYPE", 0, 0, DbType.String, type));
            return RecupererSA(Requete.SELECT_SA_PAR_TYPE, format);
        }

        /// <summary>
        /// La SA associée à l'UM du FINESS géographique. Sans correspondance : null si
        /// nullSiAbsent, sinon une SA vide (Numero null).
        /// </summary>
        public SA RecupererSAParUM(string finess, string um, bool nullSiAbsent)
        {
            Format format = new Format();
            format.ChampFormat.Add(new ChampFormat("FINESS_UM", 0, 0, DbType.String, finess));
            format.ChampFormat.Add(new ChampFormat("NUMUM", 0, 0, DbType.String, um));
            List<SA> listeSA = RecupererSA(Requete.SELECT_SA_PAR_UM, format);
            // When several rows match the FINESS and UM, only the first one is returned.
            if (listeSA.Count > 0)
                return listeSA[0];
            return nullSiAbsent ? null : new SA();
        }

        /// <summary>
        /// Remplace toute la correspondance UM / SA par celle de la liste.
        /// </summary>
        public void MAJUmSAC(List<SA> listeSA)
        {
            try
            {
                Etat.BaseEtab.CreationNouvelleTable(Requete.CREATION_TABLE_UMSA);
                // All parameter sets are built before the transaction starts, so the delete and
                // the insert run back to back.
                List<Format> listeFormat = new List<Format>();
                foreach (SA sa in listeSA)
                {
                    Format format = new Format();
                    format.ChampFormat.Add(new ChampFormat("FINESS_UM", 0, 0, DbType.String, sa.Finess_UM));
                    format.ChampFormat.Add(new ChampFormat("NUMUM", 0, 0, DbType.String, sa.NumUm));
                    format.ChampFormat.Add(new ChampFormat("NUMSA", 0, 0, DbType.String, sa.Numero));
                    listeFormat.Add(format);
                }
                Etat.BaseEtab.DemarrerTransaction();
                // The || short-circuits, so a false delete skips the insert. Either false result
                // throws, and the catch rolls back, so the old mapping is not left half replaced.
                if (!Etat.BaseEtab.ExecuterRequete(Requete.DELETE_UMSA) || !Etat.BaseEtab.Insertion(Requete.INSERTION_UMSA, listeFormat))
                    throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, Requete.INSERTION_UMSA));
                Etat.BaseEtab.ValiderTransaction();
            }
            catch (Exception ex)
            {
                // Undoes the delete when the insert or the commit fails after DemarrerTransaction.
                Etat.BaseEtab.AnnulerTransaction();
                throw new AramisException(ex, "Mise à jour de la correspondance UM / SA");
            }
        }

        /// <summary>
        /// Charge la liste des SA du paramétrage : une SA par ligne "numéro;type;nom[;suivi HAD]",
        /// le type étant le nom d'un TypeSA. Faux si le fichier est illisible.
        /// </summary>
        public bool Enregistrer(string fichierSA)
        {
            try
            {
                List<Format> listeFormat = new List<Format>();
                // The file is read with Encoding.Default, so accented names decode as intended
                // only when the file was written in that encoding.
                foreach (string ligne in File.ReadAllLines(fichierSA, Encoding.Default))
                {
                    // Blank and whitespace-only lines are skipped rather than parsed as empty
                    // fields.
                    if (ligne.Trim() == string.Empty)
                        continue;
                    string[] champs = ligne.Split(';');
                    Format format = new Format();
                    // For the line " 12 ; Type ; Nom " with Type a TypeSA name in any case, the
                    // values are "12", the parsed TypeSA and "Nom", and SUIVISEJOURHAD is null
                    // because there are only three fields. A line with fewer than three fields or
                    // an unknown type throws, and the whole load returns false.
                    format.ChampFormat.Add(new ChampFormat("NUMERO", 0, 0, DbType.String, champs[0].Trim()));
                    format.ChampFormat.Add(new ChampFormat("TYPE", 0, 0, DbType.String, (TypeSA)Enum.Parse(typeof(TypeSA), champs[1].Trim(), true)));
                    format.ChampFormat.Add(new ChampFormat("NOM", 0, 0, DbType.String, champs[2].Trim()));
                    format.ChampFormat.Add(new ChampFormat("SUIVISEJOURHAD", 0, 0, DbType.String, champs.Length > 3 ? champs[3].Trim() : null));
                    listeFormat.Add(format);
                }
                // The whole file is parsed before anything is written, so a bad line stops the
                // load before the database is touched. The && skips the insert when table creation
                // reports false.
                return Etat.BaseEtab.CreationNouvelleTable(Requete.CREATION_TABLE_SA)
                    && Etat.BaseEtab.Insertion(Requete.INSERTION_SA, listeFormat);
            }
            catch (Exception)
            {
                // A missing file, a malformed line and a database error all end here as a bare
                // false, with no detail kept.
                return false;
            }
        }

        public void SupprimerTableSA()
        {
            SupprimerTable(Requete.TABLE_SA);
        }

        public void SupprimerTableUMSA()
        {
            SupprimerTable(Requete.TABLE_UMSA);
        }

        private void SupprimerTable(string table)
        {
            try
            {
                // The drop is attempted only when the table exists, so calling this on a missing
                // table does nothing. Only an existing table whose drop returns false raises an
                // error.
                if (Etat.BaseEtab.VerificationTableExist(table) && !Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, table)))
                    throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, table));
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Suppression de la table " + table);
            }
        }

        /// <summary>
        /// Colonnes lues dans l'ordre : id, numéro, type (nom du TypeSA), nom, suivi HAD.
        /// </summary>
        private List<SA> RecupererSA(string requete, Format format)
        {
            try
            {
                // Both creation queries run before every select, so each of the read queries can
                // run on a database where neither table was written yet.
                Etat.BaseEtab.CreationNouvelleTable(Requete.CREATION_TABLE_SA);
                Etat.BaseEtab.CreationNouvelleTable(Requete.CREATION_TABLE_UMSA);
                List<SA> listeSA = new List<SA>();
                foreach (List<object> ligne in Etat.BaseEtab.Selection(requete, format))
                {
                    SA sa = new SA();
                    // A null id becomes 0. Convert.ToString turns DBNull into an empty string, so
                    // the numero, nom and suivi HAD fields are never null.
                    sa.Id = ligne[0] == DBNull.Value ? 0 : Convert.ToInt32(ligne[0]);
                    sa.Numero = Convert.ToString(ligne[1]);
                    if (ligne[2] != DBNull.Value)
                        sa.Type = (TypeSA)Enum.Parse(typeof(TypeSA), Convert.ToString(ligne[2]));
                    sa.Nom = Convert.ToString(ligne[3]);
                    sa.SuiviSejourHad = Convert.ToString(ligne[4]);
                    listeSA.Add(sa);
                }
                return listeSA;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Lecture des sections d'analyse");
            }
        }
    }
}
