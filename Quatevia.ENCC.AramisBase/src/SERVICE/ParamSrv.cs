/*
 * Reads and writes single key/value settings in the main database through Etat.BaseMain. Each
 * public accessor is tied to one fixed key and goes through Obtenir or Enregistrer. Both of these
 * run the parameter table's creation query first, so neither depends on the other having run. A
 * failure in either direction comes back as an AramisException that names the key.
 */
using System;
using System.Data;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    /// <summary>
    /// Paramètres du dossier de travail (clé / valeur), enregistrés dans la base principale.
    /// </summary>
    public class ParamSrv
    {
        private const string CLE_UTIL_EN_COURS = "UTIL_EN_COURS";
        private const string CLE_AFFICHER_ACCUEIL = "AFFICHER_ACCUEIL";
        private const string CLE_ENVIRONNEMENT_PMSI = "ENVIRONNEMENT_PMSI";

        /// <summary>
        /// Utilisateur qui occupe le dossier de travail ; vide quand il est libre.
        /// </summary>
        public string ObtenirUtilEnCours()
        {
            return Obtenir(CLE_UTIL_EN_COURS);
        }

        public void EnregistrerUtilEnCours(string utilisateur)
        {
            Enregistrer(CLE_UTIL_EN_COURS, utilisateur);
        }

        public string Obtenir_AfficherAccueil()
        {
            return Obtenir(CLE_AFFICHER_ACCUEIL);
        }

        public void EnregistrerAfficherAccueil(string valeur)
        {
            Enregistrer(CLE_AFFICHER_ACCUEIL, valeur);
        }

        /// <summary>
        /// Environnement de la plateforme PMSI ; vide = production.
        /// </summary>
        public string ObtenirEnvironnementPMSI()
        {
            return Obtenir(CLE_ENVIRONNEMENT_PMSI);
        }

        private string Obtenir(string cle)
        {
            try
            {
                // The creation query runs before every lookup, as in Enregistrer, so the select is
                // never the first statement to touch the table.
                Etat.BaseMain.CreationNouvelleTable(Requete.CREATION_TABLE_PARAM);
                Format format = new Format();
                format.ChampFormat.Add(new ChampFormat("CLE", 0, 0, DbType.String, cle));
                object valeur = Etat.BaseMain.SelectionScalar(Requete.SELECT_PARAM, format);
                // Null and DBNull both become string.Empty, so an unset key and a key stored as
                // empty read the same, for example an UTIL_EN_COURS never written.
                return valeur == null || valeur == DBNull.Value ? string.Empty : valeur.ToString();
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Lecture du paramètre " + cle);
            }
        }

        private void Enregistrer(string cle, string valeur)
        {
            try
            {
                Etat.BaseMain.CreationNouvelleTable(Requete.CREATION_TABLE_PARAM);
                Format format = new Format();
                format.ChampFormat.Add(new ChampFormat("CLE", 0, 0, DbType.String, cle));
                format.ChampFormat.Add(new ChampFormat("VALEUR", 0, 0, DbType.String, valeur));
                // A false return from Insertion is turned into an exception carrying the insert
                // query, which the catch below then wraps with the key name.
                if (!Etat.BaseMain.Insertion(Requete.INSERTION_PARAM, format))
                    throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, Requete.INSERTION_PARAM));
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Enregistrement du paramètre " + cle);
            }
        }
    }
}
