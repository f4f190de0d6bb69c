/*
 * Import settings are stored as text pairs keyed by fixed names in one database table, which is
 * created the first time it is needed. Each getter first calls ChargerListeData to rebuild the
 * shared dictionary from the whole table, then looks up its key and falls back to a default when
 * the key is absent. Each setter turns its value into text and hands the key and text to
 * EnregistrerVerPmsi, which runs the insert query. Getters and setters depend on each other only
 * through the table itself.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Windows.Forms;

using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using static Quatevia.ENCC.AramisBase.SERVICE.Etat;

namespace Quatevia.ENCC.Aramis.Service
{
    /// <summary>
    /// Key/value import settings kept in their own table. Every read reloads the whole table.
    /// </summary>
    public class VerPMSISRV
    {
        #region Enum
        /// <summary>
        /// The numeric values are what gets stored, so they must not be renumbered.
        /// </summary>
        public enum TypeImportUMSAC
        {
            Manuel = 1,
            FichierCorresp = 2,
            FichierPatient = 3,
            /// <summary>
            /// ObtenirTypeUmSac returns this when nothing usable is stored. Saving it with
            /// EnregistrerTypeUmSac stores "-1", which reads back as ValeurNull again.
            /// </summary>
            ValeurNull = -1
        }
        #endregion

        #region Membres
        
        /// <summary>
        /// Static and replaced on each load, so all instances share whatever was loaded last.
        /// </summary>
        private static Dictionary<String, String> _ListeData = new Dictionary<String, String>();
        /// <summary>
        /// Same key as the literal used by the read and write methods below.
        /// </summary>
        public const String CLE_NB_RUM_ERRFORMAT = "NB_RUM_ERRFORMAT";

        #endregion

        #region Méthodes


        /// <summary>
        /// Returns -1 when the key is missing. When the stored text is not an integer, TryParse
        /// sets the result to 0.
        /// </summary>
        public int ObtenirNbRssErrFormat()
        {
            int nbRSS = -1;
            try
            {
                // Reloading before each lookup means rows inserted since the previous read are
                // included.
                ChargerListeData();
                if (_ListeData.ContainsKey("NB_RUM_ERRFORMAT"))
                {
                    Int32.TryParse(_ListeData["NB_RUM_ERRFORMAT"],out nbRSS);
                }
            }
            catch (Exception exp)
            {
                throw new AramisException(exp, "Erreur dans ObtenirNbRssErrFormat (VerPMSISRV)");
            }
            return nbRSS;
        }

        public String ObtenirSignatureArchive()
        {
            // An absent key and a stored empty string both give an empty result, so callers cannot
            // tell them apart.
            String signatureArchive = String.Empty;
            try
            {
                ChargerListeData();
                if (_ListeData.ContainsKey("SIGNATURE_ARCHIVE"))
                {                    
                    signatureArchive = _ListeData["SIGNATURE_ARCHIVE"];                    
                }
            }
            catch (Exception exp)
            {
                throw new AramisException(exp, "ObtenirSignatureArchive");
            }
            return signatureArchive;
        }

        public void EnregistrerNbRssErrFormat(int valeur)
        {
            try
            {
                EnregistrerVerPmsi("NB_RUM_ERRFORMAT", valeur.ToString());
            }
            catch (Exception exp)
            {
                throw new AramisException(exp, "Erreur dans EnregistrerNbRSSErrFormat");
            }
        }

        public void EnregistrerSignatureArchive(String valeur)
        {
            try
            {
                // A null argument makes ToString throw here, and the error surfaces as an
                // AramisException.
                EnregistrerVerPmsi("SIGNATURE_ARCHIVE", valeur.ToString());
            }
            catch (Exception exp)
            {
                throw new AramisException(exp, "EnregistrerSignatureArchive");
            }
        }

        /// <summary>
        /// Any missing, non-numeric or unknown stored value maps to ValeurNull.
        /// </summary>
        public TypeImportUMSAC ObtenirTypeUmSac()
        {
            TypeImportUMSAC typeUmSac = TypeImportUMSAC.ValeurNull;
            try
            {
                ChargerListeData();
                if (_ListeData.ContainsKey("TYPE_UM_SAC"))
                {
                    // TryParse overwrites this with 0 when the text is not an integer, and 0 falls
                    // into the default case. Example: "2" gives FichierCorresp, while "abc" gives
                    // 0 and then ValeurNull.
                    int _valeur = -1;
                    Int32.TryParse(_ListeData["TYPE_UM_SAC"], out _valeur);
                    switch (_valeur)
                    {
                        case 1:
                            typeUmSac = TypeImportUMSAC.Manuel;
                            break;
                        case 2:
                            typeUmSac = TypeImportUMSAC.FichierCorresp;
                            break;
                        case 3:
                            typeUmSac = TypeImportUMSAC.FichierPatient;
                            break;
                        default:
                            typeUmSac = TypeImportUMSAC.ValeurNull;
                            break;
                    }
                }
            }
            catch (Exception exp)
            { 
                throw new AramisException(exp, "Erreur dans ObtenirTypeUMSAC (VerPMSISRV)");
            }
            return typeUmSac;
        }

        public void EnregistrerTypeUmSac(TypeImportUMSAC typeUmSac)
        {
            try
            {
                // Converting the enum yields its underlying number, so FichierPatient is stored as
                // "3".
                EnregistrerVerPmsi("TYPE_UM_SAC", Convert.ToInt32(typeUmSac).ToString());
            }
            catch (Exception exp)
            {
                throw new AramisException(exp, "EnregistrerTypeUMSAC");
            }
        }

        /// <summary>
        /// Creates the table if needed, then runs the insert query with the key and value.
        /// </summary>
        private void EnregistrerVerPmsi(String cle, String valeur)
        {
            try
            {
                // The table must exist before the insert query runs against a new database.
                CreationTable();
                Format Format = new Format();

                Format.ChampFormat.Add(new ChampFormat("CLE", 0, 0, DbType.String, cle));
                Format.ChampFormat.Add(new ChampFormat("VALEUR", 0, 0, DbType.String, valeur));

                // A false return from the query is turned into an exception here, then wrapped by
                // the catch below.
                if (!BaseEtab.ExecuterRequete(RequeteMCO.INSERTION_VERPMSI, Format))
                {
                    throw new Exception(
                        String.Format(Message.ERREUR_INSERTION_TABLE, RequeteMCO.CREATION_TABLE_VERPMSI)
                        );
                }

            }
            catch (Exception exp)
            {
                throw new AramisException(exp, "Erreur dans EnregistrerNbRSSErrFormat");
            }
        }

        /// <summary>
        /// Add throws on a duplicate key, so the table must hold each key only once.
        /// </summary>
        private void ChargerListeData()
        {
            // The dictionary is replaced before the try block. If the query or conversion fails,
            // the shared dictionary is left empty or partly filled rather than holding the
            // previous values.
            _ListeData = new Dictionary<String, String>();
            try
            {
                CreationTable();
                Format Format = new Format();
                List<List<object>> lignesSelect = BaseEtab.Selection(RequeteMCO.SELECT_VERPMSI, Format);

                foreach (List<object> ligneSelect in lignesSelect)
                {
                    // Column 0 is taken as the key and column 1 as the value. A repeated key
                    // throws and stops the load with the rows added so far.
                    _ListeData.Add(Convert.ToString(ligneSelect[0]), Convert.ToString(ligneSelect[1]));
                }

            }
            catch (Exception exp)
            {
                throw new AramisException(exp, "Erreur dans ChargerListeData");
            }
        }

        private void CreationTable()
        {
            try
            {
                // Because of short-circuit evaluation, creation is attempted only when the table
                // is missing. A failed creation throws instead of letting later queries fail.
                if (!BaseEtab.VerificationTableExist(RequeteMCO.TABLE_VERPMSI) &&
                    !BaseEtab.CreationNouvelleTable(RequeteMCO.CREATION_TABLE_VERPMSI))
                {
                    throw new Exception(
                        String.Format(Message.ERREUR_CREATION_TABLE, RequeteMCO.CREATION_TABLE_VERPMSI)
                        );
                }
            }
            catch (Exception exp)
            {
                throw new AramisException(exp, "Erreur dans CreationTable");
            }
        }

        #endregion
    }
}
