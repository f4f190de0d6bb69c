/*
 * Manages the TRA table of the establishment database: it creates the table on demand, loads a
 * fixed-width .TRA file into it for one geographic establishment, builds its index, deletes rows
 * or the whole table, and reads rows back. Enregistrer calls CreationTableTRA first and tags each
 * imported row with the establishment's FinessGeo. It builds the index only when that
 * establishment matches the last entry of EtabEnCours.ListEtabGeoDialyse. The read methods return
 * either a dictionary keyed by sequential number or a caller's RSS dictionary keyed
 * "finess#numSejour", filled by a query chosen from the stay identifier type. Every method rewraps
 * its failures in an AramisException.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.Aramis.DOMAINE;
using Quatevia.ENCC.AramisBase.DOMAINE;
using static Quatevia.ENCC.AramisBase.SERVICE.Etat;
using Quatevia.ENCC.AramisBase.SERVICE;

#endregion

namespace Quatevia.ENCC.Aramis.Service
{
    /// <summary>
    /// Classe de services pour la table TRA.
    /// </summary>
    public class TRASrv
    {
        // Créer la table TRA si elle n'existe pas.

        /// <summary>
        /// Méthode de création de la table TRA.
        /// </summary>
        private void CreationTableTRA()
        {
            // The plain Exception thrown inside this block is caught by the catch below, so
            // callers only ever see an AramisException.
            try
            {
                // The table is created only when missing, so later imports append to the existing
                // table instead of recreating it.
                if (!BaseEtab.VerificationTableExist(RequeteMCO.TABLE_TRA))
                {
                    // A false return is turned into an exception, which stops Enregistrer before
                    // the file is opened.
                    if (!BaseEtab.CreationNouvelleTable(RequeteMCO.CREATION_TABLE_TRA))
                    {
                        throw new Exception( string.Format(Message.ERREUR_CREATION_TABLE, RequeteMCO.TABLE_TRA));
                    }
                }
            }
            catch (Exception p_ex)
            {
                throw new AramisException(p_ex, "Erreur dans la création de la table TRA");
            }
        }

        /// <summary>
        /// Methode de suppression de la table TRA.
        /// </summary>
        public void SupprimerTableTRA()
        {
            try 
            {
                // The existence check makes the drop do nothing when the table is absent, so this
                // can be called before any import.
                if (BaseEtab.VerificationTableExist(RequeteMCO.TABLE_TRA))
                {
                    // Requete.DROP_TABLE is a format string that receives the table name.
                    BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteMCO.TABLE_TRA));
                }
            }
            catch (Exception p_ex)
            {
                throw new AramisException(p_ex, "Erreur dans la suppression de la table TRA");
            }
        }

        /// <summary>
        /// Méthode d'enregistrement de données dans la table TRA.
        /// </summary>
        /// <param name="fileName">Fichier à importer.</param>
        /// <param name="etabGeo">Etablissement Géographique.</param>
        public void Enregistrer(string fileName, EtablissementGeo etabGeo)
        {
            // Declared outside the try so the finally block can close the reader even when the
            // insert or index step throws.
            StreamReader fichier = null;

            try
            {

                // 1) On créé la table TRA si elle n'existe pas.
                CreationTableTRA();

                // If opening the file throws, fichier stays null and the finally block skips the
                // close.
                fichier = new StreamReader(fileName);

                // 2) On insère les lignes de donnés dans la table.
                Format format = new Format();

                // ETABID is given the establishment's FinessGeo as a fixed value with offset -1
                // and length 0, unlike the columns below, which carry offsets into each line.
                format.ChampFormat.Add(new ChampFormat("ETABID", -1, 0, DbType.String, etabGeo.FinessGeo));
                // The other columns are consecutive slices of a line: NRSS at 0 for 10, FTSS at 10
                // for 20, CATS at 30 for 10 (Int32), SAERSS at 40 for 20, so 10+20+10+20 covers
                // the first 60 characters.
                format.ChampFormat.Add(new ChampFormat("NRSS", 0, 10, DbType.String));
                format.ChampFormat.Add(new ChampFormat("FTSS", 10, 20, DbType.String));
                format.ChampFormat.Add(new ChampFormat("CATS", 30, 10, DbType.Int32));
                format.ChampFormat.Add(new ChampFormat("SAERSS", 40, 20, DbType.String));
                // A false return becomes an exception, so the whole import is reported as failed.
                if (!BaseEtab.InsertionParFichierParFormat(RequeteMCO.INSERTION_TRA, fichier, format))
                {
                    throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, RequeteMCO.INSERTION_TRA));
                }

                // 3) On créé l'index si on est arrivé au dernier établissement
                if (etabGeo.FinessGeo == EtabEnCours.ListEtabGeoDialyse[EtabEnCours.ListEtabGeoDialyse.Count - 1].FinessGeo)
                {
                    // Because the comparison is on FinessGeo against the list's last entry, the
                    // index is built once, after that establishment is loaded; establishments
                    // loaded earlier are inserted without it. CreationIndexTRA builds it on its
                    // own.
                    if (!BaseEtab.ExecuterRequete(RequeteMCO.CREATION_INDEX_TABLE_TRA))
                    {
                        throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteMCO.TABLE_TRA));
                    }
                }
            }
            catch (Exception p_ex)
            {
                throw new AramisException(p_ex, "Impossible d'importer le fichier des RSS (.TRA)");
            }
            finally
            {
                // The reader is null only if it was never opened.
                if (fichier != null)
                {
                    fichier.Close();
                }
            }
        }

        /// <summary>
        /// Methode de suppression des données de la table TRA pour un établissement.
        /// </summary>
        public void SupprimerTRA_Sejour_NUMRSS(EtablissementGeo etabGeo)
        {
            try
            {
                Format format = new Format();
                // The only value bound for the delete is the establishment's FinessGeo.
                format.ChampFormat.Add(new ChampFormat("ETABID", 0, 0, DbType.String, etabGeo.FinessGeo));

                if (!BaseEtab.ExecuterRequete(RequeteMCO.DELETE_TRA_NRSS, format))
                {
                    throw new Exception("La requete ne s’est pas executée : " + RequeteMCO.DELETE_TRA_NRSS);
                }
            }
            catch (Exception p_ex)
            {
                throw new AramisException(p_ex, "Erreur dans la suppression des données de la table TRA");
            }
        }

        /// <summary>
        /// Methode de creation de l'index sur la table TRA.
        /// </summary>
        public void CreationIndexTRA()
        {
            try
            {
                // When the table does not exist, nothing is done and no error is raised, unlike
                // Enregistrer, which creates the table first.
                if (BaseEtab.VerificationTableExist(RequeteMCO.TABLE_TRA))
                {
                    if (!BaseEtab.ExecuterRequete(RequeteMCO.CREATION_INDEX_TABLE_TRA))
                    {
                        throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteMCO.TABLE_TRA));
                    }
                }
            }
            catch (Exception p_ex)
            {
                throw new AramisException(p_ex, "Erreur dans la suppression des données de la table TRA");
            }
        }

        /// <summary>
        /// Permet de recupérer les numéros sequentiels pour le finess demandé en parametre.
        /// </summary>
        /// <param name="etabGeo">Etablissement Géographique.</param>
        /// <returns>dico<num sequentiel, ligne></returns>
        public Dictionary<string, string> RecupererNumSequentielTra(EtablissementGeo etabGeo)
        {
            try
            {
                // Returned empty when the table does not exist.
                Dictionary<string, string> dicoResult = new Dictionary<string, string>();

                if (BaseEtab.VerificationTableExist(RequeteMCO.TABLE_TRA))
                {
                    Format format = new Format();

                    format.ChampFormat.Add(new ChampFormat("ETABID", 0, 0, DbType.String, etabGeo.FinessGeo));

                    // Each row arrives as a list of column values, bound by the establishment's
                    // FinessGeo.
                    foreach (List<object> ligne in BaseEtab.Selection(RequeteMCO.SELECT_TRA_FINESS, format))
                    {
                        string stringLigne = "";

                        for (int i = 0; i < ligne.Count; i++)
                        {
                            // Every value is followed by a semicolon: a row of "A", "B" and 3
                            // gives "A;B;3;".
                            stringLigne += ligne[i].ToString()+";";
                        }
                        // The key is the second column. Dictionary.Add throws on a duplicate key,
                        // and the catch rewraps that, so the query must return that value only
                        // once per row set.
                        dicoResult.Add(ligne[1].ToString(), stringLigne);
                    }
                }

                return dicoResult;
            }
            catch (Exception p_ex)
            {
                throw new AramisException(p_ex, "Erreur lors de la récupération des numéros seqentiels liés au .tra");
            }
        }

        /// <summary>
        /// Permet de RecupererIdentifiant_Par_TypeIdSejour
        /// </summary>
        /// <param name="dicoRss">dictionnaire des rss ou alors null</param>
        /// <param name="finessIdentifiant">Finess de l'établissement.</param>
        /// <param name="TypeIdSejour">Type d'identifiant de séjour.</param>
        public void RecupererIdentifiant_Par_TypeIdSejour(ref Dictionary<string, RSS> dicoRss, string finessIdentifiant, TypeIdentSejour TypeIdSejour)
        {
            try
            {
                // Through ref, a null argument is replaced by a new dictionary the caller
                // receives. A non-null one keeps its entries, so repeated calls accumulate
                // results.
                if (dicoRss == null)
                {
                    dicoRss = new Dictionary<string, RSS>();
                }

                // Stays empty for any enum value not handled by the switch below.
                string requete = string.Empty;

                Format format = new Format();
                format.ChampFormat.Add(new ChampFormat("ETABID", 0, 0, DbType.String, finessIdentifiant));

                // Dialysis establishments without stays need the RSF-based queries below.
                bool isDialysePure = EtabEnCours.ObtenirEtabGeoDialyse(finessIdentifiant).EstDialyseSansSejour;
                // True only when the requested finess is the current establishment's own FINESS.
                bool isEtabEnCours = (EtabEnCours.FINESS == finessIdentifiant);
                // On recupere les infos du .tra
                switch (TypeIdSejour)
                {
                    case TypeIdentSejour.NumSejourPMSI:
                        // Si on est en dialyse pure, on doit recuperer le numadmin convertit en idavis
                        if (isDialysePure) 
                        {
                            // Dialysis without stay: the query reading the administrative number
                            // through RSF data is used.
                            requete = RequeteMCO.SELECT_IDRSF_TYPE_NUMSEJOUR;
                        }
                        else
                        {
                            requete = RequeteMCO.SELECT_IDRSS_TYPE_NUMSEJOUR;
                        }
                        break;

                    case TypeIdentSejour.NumAdminPMSI:
                        // For the current establishment, the stay-number column name in the query
                        // text is replaced by the patient-number column. For any other
                        // establishment the name is replaced by itself, leaving the query
                        // unchanged.
                        requete = RequeteMCO.SELECT_IDRSS_TYPE_NUMADMIN.Replace(RequeteMCO.CHAMP_NUMSEJOUR_TRA, (isEtabEnCours ? RequeteMCO.CHAMP_NUMPATIENT_TRA : RequeteMCO.CHAMP_NUMSEJOUR_TRA));
                        break;

                    case TypeIdentSejour.NumSejInterne:
                        // Si on est en dialyse pure, on doit recuperer le numinterne convertit en idavis
                        if (isDialysePure)
                        {
                            // Same RSF switch as the NumSejourPMSI case, for internal numbers.
                            requete = RequeteMCO.SELECT_IDRSF_TYPE_NUMINTERNE;
                        }
                        else
                        {
                            requete = RequeteMCO.SELECT_IDRSS_TYPE_NUMINTERNE;
                        }
                        break;
                }


                // Columns are read by position, so every selected query must return at least six
                // columns in this order: FinessPMSI, FinessGeo, NumSejour, NumSequentiel,
                // DateEntreeUM, DateSortieUM.
                foreach (List<object> ligne in BaseEtab.Selection(requete, format))
                {
                    RSS rss = new RSS();

                    rss.FinessPMSI = Convert.ToString(ligne[0]);
                    rss.FinessGeo = Convert.ToString(ligne[1]);
                    rss.NumSejour = Convert.ToString(ligne[2]);
                    rss.NumSequentiel = Convert.ToString(ligne[3]);
                    rss.DateEntreeUM = Convert.ToString(ligne[4]);
                    rss.DateSortieUM = Convert.ToString(ligne[5]);

                    if (EtabEnCours.TypeImportFichiers == TypeImport.Dossier)
                    {
                        // The key joins the finess and the stay number, e.g. "F1" and "42" give
                        // "F1#42". Add throws on a duplicate, including a key already present from
                        // an earlier call with the same dictionary.
                        dicoRss.Add(finessIdentifiant + "#" + rss.NumSejour, rss);
                    }
                    else
                    {
                        dicoRss.Add(finessIdentifiant + "#" + rss.NumSejour, rss);
                    }
                }
            }
            catch (Exception p_ex)
            {
                throw new AramisException(p_ex, "Impossible d’importer les numeros inter à partir du .tra");
            }
        }

        /// <summary>
        /// Cette methode renvoie le champ du .tra correspondant au type d'identifiant de séjour.
        /// </summary>
        /// <param name="TypeIdSejour">Type d'identifiant de séjour.</param>
        public static string RecupererChampIdSejour(TypeIdentSejour TypeIdSejour)
        {
            try
            {
                string champ = String.Empty;

                switch (TypeIdSejour)
                {
                    case TypeIdentSejour.NumSejourPMSI:
                        champ = RequeteMCO.CHAMP_NUMSEJOUR_TRA;
                        break;

                    case TypeIdentSejour.NumAdminPMSI:
                        champ = RequeteMCO.CHAMP_NUMADMIN_TRA;
                        break;

                    case TypeIdentSejour.NumSejInterne:
                        champ = RequeteMCO.CHAMP_NUMINTERNE_TRA;
                        break;
                }

                // An empty champ means the identifier type matched no case, and the
                // AramisException thrown here is caught and wrapped again below.
                if (champ != String.Empty)
                {
                    return champ;
                }
                else
                {
                    throw new AramisException("Le champ correspondant √† l’identifiant de séjour retenu pour le jointure entre les données ARAMIS et les fichiers PMSI est inconnue.", "Vous devez réimporter les fichiers PMSI.");
                }
            }
            catch (Exception p_ex)
            {
                throw new AramisException(p_ex, "Impossible d’importer les numeros inter à partir du .tra");
            }
        }

       /// <summary>
        /// Méthode de mise a jour des numéro de séjour interne ARAMIS à partir des num de séjour interne PMSI.
        /// </summary>
        /// <param name="listCorrespSejour">Liste des correspondances de séjour pour lesquelles insérer les infos</param>
        public void MiseAjourNumSejourInterneAramis(List<CorrespSejour> listCorrespSejour)
        {
            try
            {
                // One Format is built per correspondence, each binding ETABID, NRSS and NUMSEJOUR,
                // and the whole list is sent in one call.
                List<Format> listFormat = new List<Format>();

                foreach (CorrespSejour correspSejour in listCorrespSejour)
                {
                    Format format = new Format();
                    format.ChampFormat.Add(new ChampFormat("ETABID", 0, 0, DbType.String, correspSejour.Finess));
                    format.ChampFormat.Add(new ChampFormat("NRSS", 0, 0, DbType.String, correspSejour.NumSequentiel));
                    format.ChampFormat.Add(new ChampFormat("NUMSEJOUR", 0, 0, DbType.String, correspSejour.NumSejourInterne));

                    listFormat.Add(format);
                }

                // The update statement goes through Insertion with the full list; a false return
                // becomes an exception, which the catch rewraps.
                if (!BaseEtab.Insertion(RequeteMCO.UPDATE_TRA_NUM_INTERNE, listFormat))
                {
                    throw new Exception(string.Format(Message.ERREUR_UPDATE_RSS , RequeteMCO.UPDATE_TRA_NUM_INTERNE));
                }
            }
            catch (Exception pex)
            {
                throw new AramisException(pex, "Impossible d'importer les numeros inter à partir du .tra");
            }
        }
    }
}
