/*
 * Manages establishment records in the ETABLISSEMENT table of the main database reached through
 * Etat.BaseMain, and checks FINESS identifiers and M0 codes. Building the service fills the shared
 * Etat.EtabEnCours when it is still null, which reads every row and may create the table. Saving
 * creates the table when absent, then runs the optional current-flag query and the insert inside
 * one transaction that is rolled back on any failure. Reads turn each row, a list of column values
 * in a fixed order, into an Etablissement. Database and validation failures surface as
 * AramisException carrying a context label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Quatevia.ENCC.AramisBase.DOMAINE;
using System.Text.RegularExpressions;

using Quatevia.ENCC.AramisBase.ISERVICE;
using System.Windows.Forms;
using System.Security.Principal;
using Quatevia.ENCC.AramisBase.Common;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    /// <summary>
    /// cette classe permet de gerer les etablissements
    /// </summary>
    public class EtablissementSrv : ControlerSrv
    {
        /// <summary>
        /// Liste d'établissement
        /// </summary>
        QuateviaList<Etablissement> _listEtablissement = null;

        /// <summary>
        /// Created once per service instance in the constructor and only handed out through
        /// DsControl; nothing in this class fills it.
        /// </summary>
        dsControle _dsControl;
        int _idfichier;
        string _nomfichier;
        /// <summary>
        /// le constructeur
        /// </summary>
        public EtablissementSrv()
        {
            _dsControl = new dsControle();
            // Etat.EtabEnCours is shared across instances, so only a service built while it is
            // null pays for the database read. If the table has no rows it stays null, and every
            // new instance queries again.
            if (Etat.EtabEnCours == null)
                Etat.EtabEnCours = RecupererEtabEnCours();
        }

        /// <summary>
        /// getter pour dsControl
        /// </summary>
        public dsControle DsControl
        {
            get { return _dsControl; }
        }
        /// <summary>
        /// getter et setter pour l'id du fichier
        /// </summary>
        public int Idfichier
        {
            get { return _idfichier; }
            set { _idfichier = value; }
        }
        /// <summary>
        /// getter et setter pour le nom du fichier
        /// </summary>
        public string Nomfichier
        {
            get { return _nomfichier; }
            set { _nomfichier = value; }
        }


        /// <summary>
        /// enregistrer l'établissement dans la base de données
        /// </summary>
        /// <param name="etab"></param>
        public void Enregistrer(Etablissement etab)
        {
            // Saves without making the establishment current, so ETABCOURANT keeps whatever value
            // etab already carries.
            Enregistrer(etab, false);
        }
        /// <summary>
        /// enregistrer l'établissement dans la base de données
        /// </summary>
        /// <param name="etab"></param>
        /// <param name="SelectEtabCourant">true si selectionner comme etablissement courant</param>
        public void Enregistrer(Etablissement etab,bool SelectEtabCourant)
        {
            try
            {
                // Makes sure the table exists before the transaction is opened. A creation failure
                // arrives here already wrapped as AramisException and is wrapped again by the
                // catch below.
                CreationTableEtablissement();

                Etat.BaseMain.DemarrerTransaction();

                // The flag is set on the object before the format is built, so the inserted row
                // carries it, and the caller's object is changed as well.
                if (SelectEtabCourant)
                {
                    etab.EtabCourant = true;
                   Etat.BaseMain.ExecuterRequete(Requete.SELECT_UPDATE_ETAB_COURANT);
                }

                // The fifteen fields follow the same order in which TransformationEnEtablissement
                // reads columns 0 to 14 back, so adding or moving a column means changing both
                // places.
                Format format = new Format();
                format.ChampFormat.Add(new ChampFormat("IDETAB",  0, 0, DbType.Int32, etab.Id));
                format.ChampFormat.Add(new ChampFormat("FINESSETAB", 0, 9, DbType.String, etab.FINESS));
                format.ChampFormat.Add(new ChampFormat("RAISONSOCIALE", 0, 200, DbType.String, etab.RaisonSociale));
                format.ChampFormat.Add(new ChampFormat("STATUT", 0, 5, DbType.String, etab.Statut));
                format.ChampFormat.Add(new ChampFormat("ETABCOURANT",  0, 0, DbType.Boolean, etab.EtabCourant));
                // The month is padded to two digits and followed by the year, so month 7 gives
                // "07" plus the year digits. The reader splits this at characters 0-2 and 2-6, so
                // it expects a four-digit year.
                format.ChampFormat.Add(new ChampFormat("PERIODE",  0, 0, DbType.String, etab.PeriodeMois.ToString("00") + etab.PeriodeAnnee.ToString()));
                format.ChampFormat.Add(new ChampFormat("MODETEST", 0, 0, DbType.Boolean, etab.PeriodeModeTest ));
                // Enum values are stored by name, and the reader maps them back by comparing
                // names. An unknown name leaves the property at its default.
                format.ChampFormat.Add(new ChampFormat("CODEIDENTSEJOUR", 0, 0, DbType.String, etab.IdentSej.ToString()));
                format.ChampFormat.Add(new ChampFormat("TYPEIMPORTFICHIERS", 0, 0, DbType.String, etab.TypeImportFichiers.ToString()));
                format.ChampFormat.Add(new ChampFormat("FICHIERPARAM", 0, 0, DbType.String, etab.FichierParam));
                format.ChampFormat.Add(new ChampFormat("PMSIIMPORDOSSIERFICHIER", 0, 0, DbType.String, etab.RepImportPMSI));
                format.ChampFormat.Add(new ChampFormat("SAUVEGARDEFICHIER", 0, 0, DbType.String, etab.RepSauvegarde));
                format.ChampFormat.Add(new ChampFormat("SIGNATUREPMSI", 0, 0, DbType.String, etab.SignaturePmsi));
                format.ChampFormat.Add(new ChampFormat("ANNEE", 0, 0, DbType.String, etab.Annee ));
                format.ChampFormat.Add(new ChampFormat("PARTICIPATIONENC", 0, 0, DbType.Boolean, etab.ParticipationEnc ));

                // Insertion reports failure by returning false. Turning that into an exception
                // sends it through the rollback in the catch.
                if (!Etat.BaseMain.Insertion(Requete.INSERTION_ETABLISSEMENT, format))
                    throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, Requete.INSERTION_ETABLISSEMENT));
                Etat.BaseMain.ValiderTransaction();
            }
            catch (Exception ex)
            {
                Etat.BaseMain.AnnulerTransaction();
                throw new AramisException(ex, "Enregistrement etablissement");
            }
        }
        /// <summary>
        ///  récupérer la liste de tous les établissements dans la base de données
        /// </summary>
        /// <returns></returns>
        public QuateviaList<Etablissement> RecupererLesEtablissement()
        {
            try
            {
                // Resets the field first, so after a failure below it holds an empty list rather
                // than the previous result.
                _listEtablissement = new QuateviaList<Etablissement>();

                // When the table is missing it is created here, and the select below then reads
                // the freshly created table.
                if (!Etat.BaseMain.VerificationTableExist(Requete.TABLE_ETABLISSEMENT))
                    Etat.BaseMain.CreationNouvelleTable(Requete.CREATION_TABLE_ETABLISSEMENT);

                else
                {
                    Object nbtabetab = Etat.BaseMain.SelectionScalar("Select count(*) from ETABLISSEMENT");

                    if (nbtabetab == null)
                    {
                        Etat.BaseMain.ExecuterRequete("DROP TABLE ETABLISSEMENT");
                    }
                }

                // Every row becomes an Etablissement; a conversion error in any row aborts the
                // whole load.
                _listEtablissement = TransformationEnListEtablissement(Etat.BaseMain.Selection(Requete.SELECT_ETABLISSEMENT));
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Selection des établissements");
            }
            return _listEtablissement;
        }


        /// <summary>
        ///  récupérer l'établissement qui est séléctionné
        /// </summary>
        /// <returns></returns>
        public Etablissement RecupererEtabEnCours()
        {
            Etablissement cem = null;
            try
            {
                // Also refreshes _listEtablissement as a side effect.
                _listEtablissement = RecupererLesEtablissement();

                // Takes the first row whose EtabCourant is true. If none is flagged it falls back
                // to the first establishment, and it returns null only when there are no rows.
                foreach (Etablissement cEtab in _listEtablissement)
                {
                    if (cEtab.EtabCourant == true)
                    {
                        cem = cEtab;
                        break;
                    }
                }
                if (cem == null)
                    if(_listEtablissement.Count>0)
                       cem = _listEtablissement[0];
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Chargement établissement sélectionné");
            }
            return cem;
        }
        /// <summary>
        /// suppresion de l''ewtablissement dans la base de données
        /// </summary>
        /// <param name="etab"></param>
        public void SupprimerEtablissement(Etablissement etab)
        {
            try
            {
                // Does nothing when the table is missing; otherwise deletes by FINESS and year. A
                // null value becomes an empty string in the formatted query.
                if (Etat.BaseMain.VerificationTableExist(Requete.TABLE_ETABLISSEMENT))
                    if (Etat.BaseMain.ExecuterRequete(string.Format(Requete.DELETE_ETABLISSEMENT, EchapperSql(etab.FINESS), EchapperSql(etab.Annee))) == false)
                        throw new Exception("Impossible de supprimer l'établissement" + etab.FINESS);
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Sauvegarde automatique");
            }
        }

        /// <summary>
        /// double les apostrophes d'une valeur insérée dans une requête
        /// </summary>
        /// <param name="valeur"></param>
        /// <returns></returns>
        private static string EchapperSql(string valeur)
        {
            // Doubling is the usual SQL escape for a quote inside a single-quoted literal: a'b
            // becomes a''b, so the value cannot end the literal early.
            return valeur == null ? null : valeur.Replace("'", "''");
        }

        /// <summary>
        /// transforme une liste générique en Etablissement
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        Etablissement TransformationEnEtablissement(List<object> list)
        {
            Etablissement etab = null;
            try
            {
                etab = new Etablissement();
                // Expects a row of at least 15 values in the order written by Enregistrer. A
                // missing index or a failed conversion is wrapped in AramisException.
                etab.Id = Convert.ToInt32(list[0]);
                etab.FINESS = list[1].ToString();
                etab.RaisonSociale = list[2].ToString();
                // Statut is matched by enum name. Any other text, including DBNull whose ToString
                // is empty, leaves the Statut of a new Etablissement unchanged.
                if (list[3].ToString() == Statut.dgf.ToString()) etab.Statut = Statut.dgf;
                else if (list[3].ToString() == Statut.oqn.ToString()) etab.Statut = Statut.oqn;
                // NULL reads as false, because Convert.ToBoolean would throw on DBNull.
                etab.EtabCourant = list[4] != DBNull.Value ? Convert .ToBoolean(list[4]):false ;
                string periode = list[5] != DBNull.Value ? Convert.ToString(list[5]) : "";
                // A period shorter than six characters, or one that is not numeric, throws inside
                // the inner try and is swallowed. The month is set before the year, so a bad year
                // part can leave the month assigned and the year at its default.
                if (!String.IsNullOrEmpty(periode))
                {
                    try
                    {
                        etab.PeriodeMois = Convert.ToInt32(periode.Substring(0, 2));
                        etab.PeriodeAnnee = Convert.ToInt32(periode.Substring(2, 4));
                    }
                    catch { }
                }

                // Unlike ETABCOURANT, a NULL here stays null, so the nullable flag tells an unset
                // value apart from false.
                etab.PeriodeModeTest = list[6].Equals(DBNull.Value) ? (bool?)null : Convert.ToBoolean(list[6]);

                if (list[7].ToString() == TypeIdentSejour.NumAdminPMSI.ToString()) etab.IdentSej = TypeIdentSejour.NumAdminPMSI;
                else if (list[7].ToString() == TypeIdentSejour.NumSejInterne.ToString()) etab.IdentSej = TypeIdentSejour.NumSejInterne;
                else if (list[7].ToString() == TypeIdentSejour.NumSejourPMSI.ToString()) etab.IdentSej = TypeIdentSejour.NumSejourPMSI;

                if (list[8].ToString() == TypeImport.Fichier.ToString()) etab.TypeImportFichiers = TypeImport.Fichier;
                else if(list[8].ToString() == TypeImport.Dossier.ToString()) etab.TypeImportFichiers = TypeImport.Dossier;

                // Convert.ToString turns DBNull into an empty string, so these text and path
                // fields are not null after loading.
                etab.FichierParam = Convert.ToString(list[9]);
                etab.RepImportPMSI = Convert.ToString(list[10]);
                etab.RepSauvegarde = Convert.ToString(list[11]);
                etab.SignaturePmsi = Convert.ToString(list[12]);
                etab.Annee = Convert.ToString(list[13]);
                etab.ParticipationEnc = list[14] != DBNull.Value ? Convert.ToBoolean(list[14]) : false;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Tranformation établissement");
            }
            return etab;
        }
        /// <summary>
        /// transforme une liste générique en liste d'Etablissements
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        QuateviaList<Etablissement> TransformationEnListEtablissement(List<List<object>> list)
        {
            QuateviaList<Etablissement> listetab = new QuateviaList<Etablissement>();
            try
            {
                // A failure on any row stops the loop and propagates, so no partial list is
                // returned.
                foreach (List<object> line in list)
                {
                    Etablissement etab = TransformationEnEtablissement(line);
                    listetab.Add(etab);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return listetab;
        }
        /// <summary>
        /// création de la table des établissement si elle n'existe pas
        /// </summary>
        private void CreationTableEtablissement()
        {
            try
            {
                // Unlike RecupererLesEtablissement, a false result from CreationNouvelleTable is
                // raised as an error here.
                if (!Etat.BaseMain.VerificationTableExist(Requete.TABLE_ETABLISSEMENT))
                    if (!Etat.BaseMain.CreationNouvelleTable(Requete.CREATION_TABLE_ETABLISSEMENT))
                        throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, Requete.TABLE_ETABLISSEMENT));
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Création table Etablissement");
            }
        }


        /// <summary>
        /// Vérifier que le numéro Finess est valide
        /// </summary>
        /// <param name="Finess"></param>
        /// <returns>Vrai si Finess valide, faux sinon</returns>
        public static bool VerifFiness(string Finess)
        {
            bool erreur = false;
            // Receives the ninth character as a digit, which is compared with the key computed
            // from the first eight.
            int nValCle = 0;

            // A valid identifier has exactly 9 characters, digits but for a Corsican 2A or 2B
            // department, and its ninth character is a digit equal to the key computed from the
            // first eight.
            if ((Finess.Length != 9) || (!Regex.IsMatch(Finess, "^(2A|2B|[0-9]{2})[0-9]{7}$")))
            {
                erreur = true; //Le numéro Finess doit être composé de caractères alphanumérique (NNNNN-S)
            }
            else if (!int.TryParse(Finess.Substring(8, 1), out nValCle) || (CalcCleFiness(Finess.Substring(0, 8)) != nValCle))
            {
                erreur = true;//Le numéro Finess n'est pas valide
            }

            // A nine-character value that failed either check can still be accepted when the
            // Windows account name starts with ARS and the user answers Yes. Input of the wrong
            // length is rejected without asking, and the dialog blocks until it is answered.
            if (erreur
                && Finess.Length == 9
                && WindowsIdentity.GetCurrent().Name.ToUpper().StartsWith("ARS")
                && MessageBox.Show("Voulez-vous accepter cet identifiant FINESS ?", "Extraction", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                erreur = false;
            }

            return !erreur;
        }


        /// <summary>
        /// Calcul de la clé pour un FINESS (En pièce d'Euro)
        /// </summary>
        /// <param name="NFiness">Chaine de 8 chiffres</param>
        /// <returns></returns>
        private static int CalcCleFiness(string NFiness)
        {
            int i, j, nCleF;
            nCleF = j = 0;

            // The Corsican prefixes become two digits so the loop can treat all eight characters
            // as digits. VerifFiness only lets 2A or 2B through in the first two positions.
            NFiness = NFiness.Replace("2A", "19").Replace("2B", "18"); //Corse element 6= 2A=19 & 2B=18
            // Digits in odd positions are added as they are; digits in even positions are doubled
            // and the digits of the product are summed. For 12345678: 1+4+3+8+5+(1+2)+7+(1+6) =
            // 38, and 10 - 38 % 10 = 2, so 123456782 is valid.
            for (i = 1; i < 9; i++)
            {
                if (i % 2 == 0)
                {
                    j = Convert.ToInt32(NFiness[i - 1].ToString()) * 2;
                    nCleF = nCleF + j / 10 + j % 10;
                }
                else
                {
                    nCleF = nCleF + Convert.ToInt32(NFiness[i - 1].ToString());
                }
            }
            nCleF = 10 - nCleF % 10;
            // A sum ending in 0 would give 10; the key is a single digit, so it wraps to 0.
            if (nCleF == 10)
                nCleF = 0;
            return nCleF;
        }


        /// <summary>
        /// Calcul du code M0 par rapport à la signature de l'archive
        /// </summary>
        /// <param name="CodeSaisi"></param>
        /// <param name="signatureArchive"></param>
        /// <returns></returns>
        public static bool VerifierCodeM0(string CodeSaisi, string signatureArchive)
        {
            try
            {
                bool erreur = false;
                // The expected code comes from ImporterSrv.CalculerCodeM0 applied to the archive
                // signature, and the comparison ignores case.
                string CodeCalculM0 = ImporterSrv.CalculerCodeM0(signatureArchive);
                StringComparer comparer = StringComparer.OrdinalIgnoreCase;
                // erreur is true when the codes match, and the method returns it as is, so true
                // means the code is accepted.
                erreur = comparer.Compare(CodeSaisi, CodeCalculM0) == 0;

                // A mismatch can still be accepted for a Windows account whose name starts with
                // ARS, after the user answers Yes in the dialog.
                if (!erreur
                    && WindowsIdentity.GetCurrent().Name.ToUpper().StartsWith("ARS")
                    && MessageBox.Show("Voulez-vous accepter ce code M0 ?", "Import", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    erreur = true;
                }
                return erreur;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Vérification code M0");
            }
        }
    }
}
