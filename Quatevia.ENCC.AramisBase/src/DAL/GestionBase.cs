using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.DAL
{
    /// <summary>
    /// Accès à une base SQLite (base principale ou base d'un établissement).
    /// La connexion est ouverte à la demande, et rouverte quand un appelant l'a fermée.
    /// Chaque paramètre SQL porte le nom "@" + nom du ChampFormat, son DbType et sa Valeur.
    /// </summary>
    public class GestionBase
    {
        #region Attributs
        public SQLiteConnection _connexion;
        public SQLiteCommand _cmd;
        private FileInfo _fichierBase;
        private SQLiteTransaction _transaction;
        #endregion

        #region Constructeur
        /// <summary>
        /// Le dossier et le fichier de la base ne sont créés qu'à la première ouverture.
        /// </summary>
        public GestionBase(FileInfo fichierBase)
        {
            _fichierBase = fichierBase;
        }
        #endregion

        #region Connexion
        /// <summary>
        /// Crée (si besoin) et ouvre la base.
        /// </summary>
        public void CreationBase()
        {
            Ouvrir();
        }

        /// <summary>
        /// Ferme la base ; sans effet si elle est déjà fermée. Une transaction ouverte est annulée.
        /// </summary>
        public void FermetureBase()
        {
            if (_connexion != null)
                _connexion.Close();
            _transaction = null;
        }

        private void Ouvrir()
        {
            if (_connexion == null)
                _connexion = new SQLiteConnection("Data Source=" + _fichierBase.FullName);
            if (_connexion.State != ConnectionState.Open)
            {
                Directory.CreateDirectory(_fichierBase.DirectoryName);
                _connexion.Open();
            }
        }

        private SQLiteCommand Commande(string sql, Format format)
        {
            Ouvrir();
            SQLiteCommand cmd = _connexion.CreateCommand();
            cmd.CommandText = sql;
            Parametrer(cmd, format);
            return cmd;
        }

        private void Parametrer(SQLiteCommand cmd, Format format)
        {
            cmd.Parameters.Clear();
            if (format != null)
                foreach (IChampFormat champ in format.ChampFormat)
                    cmd.Parameters.Add(CreerParametreSQL(champ));
        }
        #endregion

        #region Tables
        public bool VerificationTableExist(string table)
        {
            Format format = new Format();
            format.ChampFormat.Add(new ChampFormat("table", 0, 0, DbType.String, table));
            return SelectionCount("SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = @table COLLATE NOCASE", format) > 0;
        }

        public bool CreationNouvelleTable(string sql)
        {
            return ExecuterRequete(sql);
        }

        public bool DropTable(string sql)
        {
            return ExecuterRequete(sql);
        }
        #endregion

        #region Exécution
        /// <summary>
        /// Exécute une ou plusieurs instructions ; faux en cas d'échec.
        /// </summary>
        public bool ExecuterRequete(string sql, Format format = null)
        {
            return Executer(sql, new List<Format> { format });
        }

        public bool Insertion(string sql, Format format = null)
        {
            return Executer(sql, new List<Format> { format });
        }

        /// <summary>
        /// Une exécution par Format ; faux dès qu'une exécution échoue.
        /// </summary>
        public bool Insertion(string sql, List<Format> listeFormat)
        {
            return Executer(sql, listeFormat);
        }

        /// <summary>
        /// Une insertion par ligne du fichier : longueur > 0 = texte à la position et de cette
        /// longueur ; longueur 0 = champ n° position de la ligne découpée par ';' ; position -1 =
        /// la Valeur constante du champ.
        /// </summary>
        public bool InsertionParFichierParFormat(string sql, StreamReader sr, Format format)
        {
            return Executer(sql, LignesEnFormat(sr, format));
        }

        private IEnumerable<Format> LignesEnFormat(StreamReader sr, Format format)
        {
            string ligne;
            while ((ligne = sr.ReadLine()) != null)
            {
                foreach (IChampFormat champ in format.ChampFormat)
                    RecupererValeurParametreSQL(champ, ligne);
                yield return format;
            }
        }

        /// <summary>
        /// Hors d'une transaction ouverte par l'appelant, la série d'exécutions forme sa propre
        /// transaction : tout ou rien.
        /// </summary>
        private bool Executer(string sql, IEnumerable<Format> listeFormat)
        {
            SQLiteTransaction transactionLocale = null;
            try
            {
                Ouvrir();
                if (_transaction == null)
                    transactionLocale = _connexion.BeginTransaction();
                using (SQLiteCommand cmd = Commande(sql, null))
                {
                    foreach (Format format in listeFormat)
                    {
                        Parametrer(cmd, format);
                        cmd.ExecuteNonQuery();
                    }
                }
                if (transactionLocale != null)
                    transactionLocale.Commit();
                return true;
            }
            catch (Exception)
            {
                if (transactionLocale != null)
                    transactionLocale.Rollback();
                return false;
            }
        }
        #endregion

        #region Sélection
        /// <summary>
        /// Les lignes du résultat, chacune comme liste de ses colonnes (NULL = DBNull.Value).
        /// </summary>
        public List<List<object>> Selection(string sql, Format format = null)
        {
            List<List<object>> lignes = new List<List<object>>();
            using (SQLiteCommand cmd = Commande(sql, format))
            using (SQLiteDataReader lecteur = cmd.ExecuteReader())
            {
                while (lecteur.Read())
                {
                    object[] valeurs = new object[lecteur.FieldCount];
                    lecteur.GetValues(valeurs);
                    lignes.Add(new List<object>(valeurs));
                }
            }
            return lignes;
        }

        public int SelectionCount(string sql, Format format = null)
        {
            return Convert.ToInt32(SelectionScalar(sql, format));
        }

        public object SelectionScalar(string sql, Format format = null)
        {
            using (SQLiteCommand cmd = Commande(sql, format))
                return cmd.ExecuteScalar();
        }
        #endregion

        #region Paramètres
        /// <summary>
        /// Paramètre "@" + nom du champ, avec son type et sa valeur (une énumération par son nom).
        /// </summary>
        public SQLiteParameter CreerParametreSQL(IChampFormat champ)
        {
            SQLiteParameter parametre = new SQLiteParameter("@" + champ.Nom, champ.Type);
            parametre.Value = champ.Valeur == null ? DBNull.Value : champ.Valeur is Enum ? champ.Valeur.ToString() : champ.Valeur;
            return parametre;
        }

        /// <summary>
        /// Découpe la valeur du champ dans la ligne (voir InsertionParFichierParFormat), la convertit
        /// et la range aussi dans Valeur.
        /// </summary>
        public object RecupererValeurParametreSQL(IChampFormat champ, string ligne)
        {
            if (champ.Position == -1)
                return champ.Valeur;
            string texte = (champ.Longueur > 0 ? ligne.Substring(champ.Position, champ.Longueur) : ligne.Split(';')[champ.Position]).Trim();
            champ.Valeur = champ.Type == DbType.Int32 ? (object)Convert.ToInt32(texte) : texte;
            return champ.Valeur;
        }
        #endregion

        #region Transactions
        /// <summary>
        /// Une transaction laissée ouverte par un traitement en échec est d'abord annulée.
        /// </summary>
        public void DemarrerTransaction()
        {
            AnnulerTransaction();
            Ouvrir();
            _transaction = _connexion.BeginTransaction();
        }

        public void ValiderTransaction()
        {
            if (_transaction != null)
                _transaction.Commit();
            _transaction = null;
        }

        /// <summary>
        /// Sans effet sans transaction ouverte, ou quand la connexion a été fermée entre-temps
        /// (SQLite a alors déjà tout annulé).
        /// </summary>
        public void AnnulerTransaction()
        {
            try
            {
                if (_transaction != null)
                    _transaction.Rollback();
            }
            catch (SQLiteException) { }
            _transaction = null;
        }
        #endregion
    }
}
