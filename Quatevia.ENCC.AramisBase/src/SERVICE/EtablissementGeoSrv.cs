/*
 * Builds and queries the table that maps a main FINESS to its geographic FINESS entries, stored in
 * the facility database reached through Etat.BaseEtab. InitialiserTableEtabGeo creates the table
 * on first use and fills it from a text file in the "fichiers" folder beside the executable. If
 * that load fails, it drops the table again so a later call starts over. ObtenirListeEtabGeo and
 * MAJEtablissementGeo call it first, so callers need no separate setup step. The HAD variant
 * builds its one-entry list in memory and never touches the table. Each public method wraps its
 * failures in an AramisException that names the method.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Quatevia.ENCC.AramisBase.DAL;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.Common;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    public class EtablissementGeoSrv
    {
        /// <summary>
        /// Initialisation de la table des établissements géo dans la base de l'étab
        /// </summary>
        public void InitialiserTableEtabGeo()
        {
            // Declared outside the try so the finally block can close the reader on every path; it
            // stays null when the table already exists.
            StreamReader sr = null;
            try
            {
                // The whole create-and-load step runs only when the table is missing, so an
                // existing table is never reloaded from the file.
                if (!Etat.BaseEtab.VerificationTableExist(Requete.TABLE_ETAB_GEO))
                {
                    if (!Etat.BaseEtab.CreationNouvelleTable(Requete.CREATION_TABLE_ETAB_GEO))
                    {
                        throw new Exception(String.Format(Message.ERREUR_CREATION_TABLE, Requete.TABLE_ETAB_GEO));
                    }

                    //Chargement des établissements géo.
                    sr = new StreamReader(Etat.CheminApplication + "fichiers\\Ref_FINESS_ETAB_GEOM.txt",System.Text.Encoding.Default);

                    // Insertion dans la table des établissements géo depuis le fichier.
                    Format formatFichierEtabGeo = new Format();

                    formatFichierEtabGeo.ChampFormat.Add(new ChampFormat("ID_FINESS", 0, 0, System.Data.DbType.String, null));
                    formatFichierEtabGeo.ChampFormat.Add(new ChampFormat("ID_FINESS_GEO", 2, 0, System.Data.DbType.String, null));
                    // Only the insertion is guarded here: if it fails, the newly created but
                    // partly filled table is dropped, so the next call sees no table and rebuilds
                    // it.
                    try
                    {
                        if (!Etat.BaseEtab.InsertionParFichierParFormat(Requete.INSERTION_ETAB_GEO, sr, formatFichierEtabGeo))
                        {
                            throw new Exception(String.Format(Message.ERREUR_INSERTION_TABLE, Requete.INSERTION_ETAB_GEO));
                        }
                    }
                    catch (Exception e)
                    {
                        //En cas d'erreur, drop de la table
                        Etat.BaseEtab.DropTable(String.Format(Requete.DROP_TABLE, Requete.TABLE_ETAB_GEO));
                        // Rethrown after the drop so the outer catch still wraps it with this
                        // method's context.
                        throw e;
                    }
                    
                }
            }
            catch (Exception e)
            {
                // Catches both the failures thrown above and any raised by the database or file
                // calls.
                throw new AramisException(e, "EtablissementGeoSrv.InitialiserTableEtabGeo()");
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }

        public List<EtablissementGeo> ObtenirListeEtabGeoHAD(String finessPrincipal)
        {
            try
            {
                List<EtablissementGeo> result = new List<EtablissementGeo>();
                EtablissementGeo etabGeo = new EtablissementGeo();
                etabGeo.FinessPrincipal = finessPrincipal;
                etabGeo.FinessGeo = finessPrincipal;

                // Two specific main FINESS values get a fixed geo FINESS; any other value maps to
                // itself, e.g. "920000152" gives FinessGeo "920000624".
                if (finessPrincipal == "920000152")
                {
                    etabGeo.FinessGeo = "920000624";
                }
                else if (finessPrincipal == "920000756")
                {
                    etabGeo.FinessGeo = "920000996";
                }

                // The HAD list always holds exactly one entry.
                result.Add(etabGeo);

                return result;
            }
            catch (Exception e)
            {
                throw new AramisException(e, "EtablissementGeoSrv.ObtenirListeEtabGeoHAD(" + finessPrincipal);
            }
        }

        public List<EtablissementGeo> ObtenirListeEtabGeo(String finessPrincipal)
        {
            try
            {
                //0-Création de la table si elle n'exoste pas
                InitialiserTableEtabGeo();
                //Construction de la liste du résultat.
                Format format = new Format();
                // Only ID_FINESS is bound, with finessPrincipal as its value, so the selection is
                // filtered on the main FINESS.
                format.ChampFormat.Add(new ChampFormat("ID_FINESS", 0, 0, System.Data.DbType.String, finessPrincipal));
                List<EtablissementGeo> result = TransformeEnListEtabGeo(Etat.BaseEtab.Selection(Requete.SELECT_ETAB_GEO, format));
                // When no row matches, a single entry mapping the facility to itself is returned,
                // so callers always get at least one element; unlike rows read from the table,
                // this entry leaves EstDialyse at its default.
                if (result.Count <= 0)
                {
                    EtablissementGeo etabGeo = new EtablissementGeo();
                    etabGeo.FinessPrincipal = finessPrincipal;
                    etabGeo.FinessGeo = finessPrincipal;
                    result.Add(etabGeo);
                }
                return result;
            }
            catch (Exception e)
            {
                throw new AramisException(e, "EtablissementGeoSrv.ObtenirListeEtabGeo(" + finessPrincipal);
            }
        }

        /// <summary>
        /// Transforme la liste non typée en EtablissementGeo.
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private List<EtablissementGeo> TransformeEnListEtabGeo(List<List<object>> list)
        {
            List<EtablissementGeo> result = new List<EtablissementGeo>();
            try
            {
                foreach (List<object> etabGeoListe in list)
                {
                    EtablissementGeo etabGeo = new EtablissementGeo();
                    // Result columns are read by position 0 to 3, so the column order of
                    // SELECT_ETAB_GEO must stay in step with these indexes.
                    etabGeo.FinessPrincipal = Convert.ToString(etabGeoListe[0]);
                    etabGeo.FinessGeo = Convert.ToString(etabGeoListe[1]);
                    // DBNull or an empty string gives false; any other value goes through
                    // Convert.ToBoolean, e.g. "True" gives true.
                    etabGeo.EstDialyseSansSejour = !etabGeoListe[2].Equals(DBNull.Value) && !(etabGeoListe[2].ToString() == "") && Convert.ToBoolean(etabGeoListe[2]);
                    etabGeo.SignaturePmsi = Convert.ToString(etabGeoListe[3]);
                    // Every row that comes from the table is marked as dialysis.
                    etabGeo.EstDialyse = true;
                    result.Add(etabGeo);
                }
            }
            catch (Exception e)
            {
                throw new AramisException(e, "EtablissementSrv.TransformeEnListEtabGeo(List<List<object>> list)");
            }
            return result;
        }

        /// <summary>
        /// Insert or update de la table ETABLISSEMENTS_GEO
        /// </summary>
        /// <param name="etabGeo"></param>
        public void MAJEtablissementGeo(EtablissementGeo etabGeo)
        {
            try
            {
                //0-Création de la table si elle n'exoste pas
                InitialiserTableEtabGeo();

                //Création du format avec les paramètres pour l'insertion
                Format formatInsertEtab = new Format();
                // Only the geo FINESS, the PMSI signature and the dialysis-without-stay flag are
                // passed; FinessPrincipal and EstDialyse are not sent to the query.
                formatInsertEtab.ChampFormat.Add(new ChampFormat("ID_FINESS_GEO", 0, 0, System.Data.DbType.String, etabGeo.FinessGeo));
                formatInsertEtab.ChampFormat.Add(new ChampFormat("SignaturePmsi", 0, 0, System.Data.DbType.String, etabGeo.SignaturePmsi));
                formatInsertEtab.ChampFormat.Add(new ChampFormat("EstDialyseSansSejour", 0, 0, System.Data.DbType.Boolean, etabGeo.EstDialyseSansSejour));
                //Execution de l'insertion 
                if (!Etat.BaseEtab.ExecuterRequete(Requete.UPDATE_ETAB_GEO_SIGNATURE_PMSI, formatInsertEtab))
                {
                    // A false return from ExecuterRequete becomes an exception, which the catch
                    // below wraps.
                    throw new Exception("L'UPDATE n'a pas abouti");
                }
            }
            catch (Exception e)
            {
                throw new AramisException(e, "EtablissementGeoSrv.MAJEtablissementGeo()");
            }
        }

    }
}
