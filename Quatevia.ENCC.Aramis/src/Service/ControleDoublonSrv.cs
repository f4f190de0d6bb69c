/*
 * Finds RSS stays whose geographic FINESS and administrative number are shared with another row,
 * and reports each such row as a blocking error. ControleDoublonSejour rebuilds the LISTE_DOUBLONS
 * table, reads it into SejourDoublon objects and keeps the rows whose (FinessGeoRSS, NumAdmin)
 * pair appears more than once. It then adds one error per kept row to a fresh dsControle and saves
 * that result when any were found. The three lists are cached in fields: a null field makes the
 * matching property query the database again, and each Recuperer method overwrites its cache.
 */
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Quatevia.ENCC.Aramis.Service
{
    public class ControleDoublonSrv : ControlerSrv
    {
        private dsControle _dsControl;
        private int _idfichier;

        /// <summary>
        /// Combined with the establishment folder in CheminFichierCSV, and also passed as a bare
        /// name to EnregistrerDsControl.
        /// </summary>
        private static string _nomfichierCsv = "DOUBLONS_RSS_BLOQUANT.csv";
        public static string CheminFichierCSV => Etat.EtabEnCours.CheminFichiers + _nomfichierCsv;


        /// <summary>
        /// Null means "not loaded". The properties below then fall back to a database read.
        /// </summary>
        private List<SejourDoublon> _listeTousSejourDoublon, _listeSejoursDoublonBloquant, _listeSejDoublon28;
        public List<SejourDoublon> ListeTousSejourDoublon
        {
            get
            {
                // When LISTE_DOUBLONS is missing, the fallback returns an empty list without
                // caching it, so every later access checks the table again.
                if (_listeTousSejourDoublon != null)
                    return _listeTousSejourDoublon;
                else
                    return RecupererTousLesDoublonsRSS();
            }
            set
            {
                _listeTousSejourDoublon = value;
            }
        }

        public List<SejourDoublon> ListeSejDoublon28
        {
            get
            {
                // Needs both LISTE_DOUBLONS and the RSA table. Otherwise it returns an uncached
                // empty list.
                if (_listeSejDoublon28 != null)
                    return _listeSejDoublon28;
                else
                    return RecupererTousLesDoublons28();
            }
            set
            {
                _listeSejDoublon28 = value;
            }
        }
        public dsControle DsControl => _dsControl;
        public int Idfichier
        {
            get => _idfichier;
            set => _idfichier = value;
        }

        public ControleDoublonSrv()
        {
            // Gives DsControl a non-null value before any control has run.
            _dsControl = new dsControle();
        }

        /// <summary>
        /// Order matters: reset caches, delete the old CSV, rebuild the table, read all rows, then
        /// filter the blocking ones.
        /// </summary>
        public dsControle ControleDoublonSejour()
        {
            _listeTousSejourDoublon = new List<SejourDoublon>();
            _listeSejoursDoublonBloquant = new List<SejourDoublon>();
            // Forces the next ListeSejDoublon28 read to query the rebuilt table instead of
            // returning a stale list.
            _listeSejDoublon28 = null;

            // Removes an earlier run's file. The name is only handed to EnregistrerDsControl when
            // blocking rows exist.
            if (File.Exists(CheminFichierCSV))
                File.Delete(CheminFichierCSV);

            _dsControl = new dsControle();
            _dsControl.FichierEnControl = new FichierImport(99, Etat.EtabEnCours.RepFichiersPMSI);

            try
            {
                // Must come first: it drops and refills LISTE_DOUBLONS, so the reads below see
                // current data.
                ChargerTableSejourDoublon();

                _listeTousSejourDoublon = RecupererTousLesDoublonsRSS();
                _listeSejoursDoublonBloquant = RecupererTousLesDoublonsBloquant();

                // Example: rows (F1,A1), (F1,A1), (F1,A2) give two errors, one per (F1,A1) row
                // with its own RSS line number, and none for (F1,A2).
                foreach (SejourDoublon item in _listeSejoursDoublonBloquant)
                {
                    AjouterErreurDsControl(ref _dsControl, "DOUBLONS_RSS", "Impossible d'avoir des séjours en doubles avec la même identification",
                        "La base ID est étroitement liée à la base RSS (qui fait autorité) et ne peut donc accepter des séjours en double. La ligne : " +
                        "Finess = " + item.FinessGeoRSS + " | Num Administratif = " + item.NumAdmin +
                        " | Num Sejour = " + item.NumSejour + "  est un doublon.", true, item.NumLigneRSS);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (_listeSejoursDoublonBloquant.Count > 0)
                    EnregistrerDsControl(_dsControl, true, _listeSejoursDoublonBloquant.Count, _nomfichierCsv, false);
            }

            return _dsControl;
        }

        public List<SejourDoublon> RecupererTousLesDoublonsRSS()
        {
            try
            {
                // The table check prevents querying before ChargerTableSejourDoublon has created
                // the table. Any failure is wrapped in AramisException.
                if (Etat.BaseEtab.VerificationTableExist("LISTE_DOUBLONS"))
                {
                    _listeTousSejourDoublon = TransformerEnListSejourDoublon(
                        Etat.BaseEtab.Selection(RequeteMCO.SELECT_SEJOUR_DOUBLON_RSS));

                    return _listeTousSejourDoublon;
                }
                else
                {
                    return new List<SejourDoublon>();
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Aramis n'a pas pu recuperer des sejours en doublons");
            }
        }

        public List<SejourDoublon> RecupererTousLesDoublons28()
        {
            try
            {
                if (Etat.BaseEtab.VerificationTableExist("LISTE_DOUBLONS") && Etat.BaseEtab.VerificationTableExist(RequeteMCO.TABLE_RSA))
                {
                    _listeSejDoublon28 = TransformerEnListSejourDoublon(
                        Etat.BaseEtab.Selection(RequeteMCO.SELECT_SEJOUR_DOUBLON_28));

                    return _listeSejDoublon28;
                }
                else
                {
                    return new List<SejourDoublon>();
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Aramis n'a pas pu recuperer les dates de sorties impossibles");
            }
        }

        public List<SejourDoublon> RecupererTousLesDoublonsBloquant()
        {
            try
            {
                // Without the table, it returns an empty list and leaves the cached field
                // unchanged.
                if (Etat.BaseEtab.VerificationTableExist("LISTE_DOUBLONS"))
                {
                    _listeSejoursDoublonBloquant = new List<SejourDoublon>();

                    // Deferred LINQ: the grouping is re-evaluated on every FirstOrDefault call
                    // below, once per row.
                    var result = ListeTousSejourDoublon
                                    .GroupBy(x => new { x.FinessGeoRSS, x.NumAdmin })
                                    .Select(group => new { Name = group.Key, Cpt = group.Count() })
                                    .Where(g => g.Cpt > 1);


                    // A second pass keeps the original row order and includes every member of a
                    // duplicated pair, not only the extra copies.
                    foreach (var sejD in ListeTousSejourDoublon)
                    {
                        // FirstOrDefault yields null when the row's pair has a count of 1.
                        if (result.FirstOrDefault(b => b.Name.FinessGeoRSS == sejD.FinessGeoRSS && b.Name.NumAdmin == sejD.NumAdmin) != null)
                            _listeSejoursDoublonBloquant.Add(sejD);
                    }
                    return _listeSejoursDoublonBloquant;
                }
                else
                {
                    return new List<SejourDoublon>();
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Aramis n'a pas pu recuperer les sejours en doublons bloquant");
            }
        }

        /// <summary>
        /// Drops any existing LISTE_DOUBLONS, recreates it and fills it from TRA data. A failed
        /// creation throws before the insert.
        /// </summary>
        private void ChargerTableSejourDoublon()
        {
            try
            {
                if (Etat.BaseEtab.VerificationTableExist("LISTE_DOUBLONS"))
                {
                    Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, "LISTE_DOUBLONS"));
                }
                if (!Etat.BaseEtab.CreationNouvelleTable(RequeteMCO.CREATE_TABLE_SEJOUR_DOUBLON))
                    throw new Exception(String.Format(Message.ERREUR_CREATION_TABLE, "LISTE_DOUBLONS"));

                Etat.BaseEtab.Insertion(RequeteMCO.INSERTION_SEJOUR_DOUBLON_VIA_TRA);
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Aramis n'a pas pu recuperer les sejours en doublons RSS");
            }
        }

        /// <summary>
        /// Maps columns by position: 0 FinessPMSI, 1 NumSejour, 2 NumAdmin, 3 NumLigneRSS, 4
        /// NumSequentiel, 5 FinessGeoRSS. Id is left at 0.
        /// </summary>
        private List<SejourDoublon> TransformerEnListSejourDoublon(List<List<object>> list)
        {
            List<SejourDoublon> retour = new List<SejourDoublon>();

            try
            {
                foreach (List<Object> objS in list)
                {
                    SejourDoublon sejourDoublon = new SejourDoublon();
                    int i = 0;

                    sejourDoublon.FinessPMSI = Convert.ToString(objS[i++]);
                    sejourDoublon.NumSejour = Convert.ToString(objS[i++]);
                    sejourDoublon.NumAdmin = Convert.ToString(objS[i++]);
                    sejourDoublon.NumLigneRSS = Convert.ToInt32(objS[i++]);
                    sejourDoublon.NumSequentiel = Convert.ToString(objS[i++]);
                    sejourDoublon.FinessGeoRSS = Convert.ToString(objS[i++]);

                    retour.Add(sejourDoublon);
                }
            }
            catch (Exception ex)
            {
                // A short row or a non-numeric line number aborts the whole conversion. No partial
                // list is returned.
                throw new AramisException(ex, "Aramis n'a pas pu recuperer le mini résumé dans la base");
            }
            return retour;
        }
    }
}
