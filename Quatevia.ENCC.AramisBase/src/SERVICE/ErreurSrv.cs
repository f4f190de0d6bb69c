/*
 * Stores and reads control errors in the establishment database, keyed by file id. Each public
 * method first calls CreationNouvelleTable with the error-table request, then runs its query. Any
 * failure, including a false return from the database call, is rethrown as an AramisException that
 * names the operation. FormatIdFichier builds the IDFICHIER parameter that all three queries start
 * from, and EnregistrerErreur appends the error columns to it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    /// <summary>
    /// Erreur relevée par le contrôle d'un fichier importé.
    /// </summary>
    public class Erreur
    {
        public string Code { get; set; }
        public string Libelle { get; set; }
        public string Ligne { get; set; }
        public string NomFichier { get; set; }
        public bool Bloquant { get; set; }
        public int NumLigne { get; set; }
        /// <summary>
        /// Becomes the IDFICHIER parameter of the inserted row, through FormatIdFichier.
        /// </summary>
        public int IDFichier { get; set; }
    }

    /// <summary>
    /// Erreurs des contrôles, enregistrées par fichier dans la base de l'établissement.
    /// </summary>
    public class ErreurSrv
    {
        public void SupprimerErreurParIdFichier(int idFichier)
        {
            try
            {
                Etat.BaseEtab.CreationNouvelleTable(Requete.CREATION_TABLE_ERREUR);
                // A false return becomes an exception carrying the query; the catch below then
                // wraps it with the file id.
                if (!Etat.BaseEtab.ExecuterRequete(Requete.DELETE_ERREUR_PAR_IDFICHIER, FormatIdFichier(idFichier)))
                    throw new Exception(Requete.DELETE_ERREUR_PAR_IDFICHIER);
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Suppression des erreurs du fichier " + idFichier);
            }
        }

        public void EnregistrerErreur(List<Erreur> listeErreur)
        {
            try
            {
                Etat.BaseEtab.CreationNouvelleTable(Requete.CREATION_TABLE_ERREUR);
                // One Format per error, all sent in a single Insertion call; an empty list reaches
                // Insertion with no rows.
                List<Format> listeFormat = new List<Format>();
                foreach (Erreur err in listeErreur)
                {
                    // Each row starts from its own IDFICHIER parameter, so errors of several files
                    // can be sent in one batch.
                    Format format = FormatIdFichier(err.IDFichier);
                    format.ChampFormat.Add(new ChampFormat("CODE", 0, 0, DbType.String, err.Code));
                    format.ChampFormat.Add(new ChampFormat("LIBELLE", 0, 0, DbType.String, err.Libelle));
                    format.ChampFormat.Add(new ChampFormat("LIGNE", 0, 0, DbType.String, err.Ligne));
                    format.ChampFormat.Add(new ChampFormat("BLOQUANT", 0, 0, DbType.Boolean, err.Bloquant));
                    format.ChampFormat.Add(new ChampFormat("NOMFICHIER", 0, 0, DbType.String, err.NomFichier));
                    format.ChampFormat.Add(new ChampFormat("NUMLIGNE", 0, 0, DbType.Int32, err.NumLigne));
                    listeFormat.Add(format);
                }
                if (!Etat.BaseEtab.Insertion(Requete.INSERTION_ERREUR, listeFormat))
                    throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, Requete.INSERTION_ERREUR));
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Enregistrement des erreurs");
            }
        }

        /// <summary>
        /// Une ligne par contrôle : code, libellé, nombre d'erreurs, bloquant, et un entier positif
        /// quand les erreurs portent sur des lignes du fichier (le taux se calcule alors).
        /// </summary>
        public List<List<object>> RecupererListeErreurSynthese(int idFichier)
        {
            try
            {
                Etat.BaseEtab.CreationNouvelleTable(Requete.CREATION_TABLE_ERREUR);
                // Rows come back as lists of untyped values, in the column order of
                // SELECT_ERREUR_SYNTHESE.
                return Etat.BaseEtab.Selection(Requete.SELECT_ERREUR_SYNTHESE, FormatIdFichier(idFichier));
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Synthèse des erreurs du fichier " + idFichier);
            }
        }

        /// <summary>
        /// Returns a new instance on each call, so EnregistrerErreur can append columns to one
        /// row's parameters without touching another's.
        /// </summary>
        private Format FormatIdFichier(int idFichier)
        {
            Format format = new Format();
            format.ChampFormat.Add(new ChampFormat("IDFICHIER", 0, 0, DbType.Int32, idFichier));
            return format;
        }
    }
}
