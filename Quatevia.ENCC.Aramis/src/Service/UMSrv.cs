/*
 * Writes the per-unit RSA_UM rows that belong to one RSA line and manages the RSA_UM table and its
 * indexes through the shared static BaseEtab. EnregistrerRSA_UM, which RSASrv calls for each line
 * it reads, works out how many unit blocks the line holds and where they start, then inserts one
 * row per block using a SQL string built by concatenation. ExisteTypeAutReanimation checks the
 * rows of the SELECT_TYPE_AUT_UM query against three reanimation codes. Every method rethrows its
 * failures as AramisException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using static Quatevia.ENCC.AramisBase.SERVICE.Etat;

namespace Quatevia.ENCC.Aramis.Service
{
    public class UMSrv
    {
        #region ***Méthodes privées***

        #region ***Table RSA-UM***
        /// <summary>
        /// Description : Création table RSA-UM
        /// </summary>
        public void CreationTableUM()
        {
            try
            {
                if (!BaseEtab.VerificationTableExist(RequeteMCO.TABLE_RSA_UM) && !BaseEtab.CreationNouvelleTable(RequeteMCO.CREATION_TABLE_RSA_UM))
                {
                    throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteMCO.TABLE_RSA_UM));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "CreationTableUM");
            }
        }
        #endregion

        #endregion

        #region ***Méthodes publiques***

        #region ***Table RSA-UM***
        /// <summary>
        /// Description : Drop table UM
        /// </summary>
        public void SupprimerTableUM()
        {
            try
            {
                if (BaseEtab.VerificationTableExist(RequeteMCO.TABLE_RSA_UM))
                {
                    BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteMCO.TABLE_RSA_UM));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "SupprimerTableUM");
            }
        }
        /// <summary>
        /// Description : Creation table RSA-UM
        /// </summary>
        public void CreationTable()
        {
            try
            {
                // Unlike CreationTableUM, this always starts from an empty table by dropping any
                // existing one; if the drop fails, the table is not recreated.
                if (BaseEtab.VerificationTableExist(RequeteMCO.TABLE_RSA_UM) && !BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteMCO.TABLE_RSA_UM)))
                {
                    throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, RequeteMCO.TABLE_RSA_UM));
                }
                if (!BaseEtab.CreationNouvelleTable(RequeteMCO.CREATION_TABLE_RSA_UM))
                {
                    throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteMCO.TABLE_RSA_UM));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "CreationTableUM");
            }
        }

        /// <summary>
        /// Description : Création des index de la table RSA-UM
        /// </summary>
        public void CreationIndexRSA_UM()
        {
            try
            {
                if (BaseEtab.VerificationTableExist(RequeteMCO.TABLE_RSA_UM) && !BaseEtab.ExecuterRequete(RequeteMCO.CREATION_INDEX_TABLE_RSA_UM))
                {
                    throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteMCO.TABLE_RSA_UM));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex,"CreationIndexTableRSA_UM");
            }
        }
        /// <summary>
        /// Description : Enregistrement des informations des RSA_UM
        /// </summary>
        public void EnregistrerRSA_UM(string LigneRSA)
        {
            try
            {
                #region Description ligne RSA
                // A unit block is 60 characters long, with the day count at offset 36 (4
                // characters) and the authorization code at offset 40 (2 characters) inside it;
                // blocks start at 238 plus a shift computed below.
                int debutChampsRSA = 238;
                int longChampsRSA = 60;
                int longChampNumExRSA = 36;
                int longLigneExt = 40;
                int longNbUM = 4;
                int longAutUM = 2;
                // The first 9 characters of the line, the FINESS, are stored with each passage.
                string finessRsa = LigneRSA.Substring(0, 9);
                int debutNbZonesTotalAct = 50;
                int longNbZonesTotalAct = 2;
                // Two characters at offset 50 give the number of unit blocks; non-numeric text
                // makes Convert.ToInt32 throw, which aborts the whole import in RSASrv.
                int nbZonesTotalAct = Convert.ToInt32(LigneRSA.Substring(debutNbZonesTotalAct, longNbZonesTotalAct));

                int debutNbActes = 130;
                int longNbActes = 1;
                // The digit at offset 130 counts 7-character items placed before the unit blocks;
                // for example, 2 shifts the blocks by 14.
                int nombreActes = Convert.ToInt32(LigneRSA.Substring(debutNbActes, longNbActes)) * 7;

                int debutNbZonOccupCroixRouge = 108;
                int longNbZonOccupCroixRouge = 1;
                // The digit at offset 108 counts 2-character items that also come before the
                // blocks, so the two shifts add up.
                int nbZonOccupCroixRouge = Convert.ToInt32(LigneRSA.Substring(debutNbZonOccupCroixRouge, longNbZonOccupCroixRouge)) * 2;
                string requete = "";
                #endregion
                // For example, with 2 blocks and a shift of 7 + 0, block 0 reads its days at 281
                // and its code at 285, and block 1 at 341 and 345; a line too short for these
                // ranges makes Substring throw.
                for (int nbUM = 0; nbUM < nbZonesTotalAct; nbUM++)
                {
                    // The same characters 12 to 21 are read for every block, so all rows of one
                    // line share this number.
                    string numRsa = LigneRSA.Substring(12, 10).Trim();
                    int nbJoursUM = 0;
                    // TryParse leaves nbJoursUM at 0 when the four characters are not a number, so
                    // a bad day count is stored as 0 instead of failing.
                    Int32.TryParse(LigneRSA.Substring(debutChampsRSA + nbZonOccupCroixRouge + nombreActes + (nbUM * longChampsRSA) + longChampNumExRSA, longNbUM), out nbJoursUM);
                    string CodeAutorisationUM = LigneRSA.Substring(debutChampsRSA + nbZonOccupCroixRouge + nombreActes + (nbUM * longChampsRSA) + longLigneExt, longAutUM);
                    // Text values are quoted by doubling single quotes, CodeTypeUM is always
                    // stored empty, and numordreum numbers the blocks from 1.
                    requete = "INSERT INTO " + RequeteMCO.TABLE_RSA_UM + "(" +
                    RequeteMCO.FINESS_OUTILS + "," +
                    RequeteMCO.NUMRSA_FICHIER + "," +
                    "CodeTypeUM ,numordreum ,NbreJoursUM ," +
                    "CodeAutorisationUM )" +
                    "VALUES" +
                    "('" + finessRsa.Replace("'", "''") + "'," +
                    "'" + numRsa.Replace("'", "''") + "',''," +
                    (nbUM + 1) + "," +
                    nbJoursUM + "," +
                    "'" + CodeAutorisationUM.Replace("'", "''") + "') ";
                    // A failed insert stops the loop, so the blocks after it are not written and
                    // the caller's transaction is rolled back.
                    if (!BaseEtab.Insertion(requete))
                    {
                        throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, RequeteMCO.INSERTION_RSA_UM));
                    }
                }
             
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "EnregistrerRSA_UM");
            }
        }

        /// <summary>
        /// Description : Vérifie l'existence d'un type d'autorisation d'UM de réanimation
        /// </summary>
        public bool ExisteTypeAutReanimation()
        {
            bool ret = false;
            ArrayList ListTypeAutReanimation = new ArrayList( new string[] {"PMSINU","PMSIQU","PMSIQE"} );
            try
            {
                List<List<object>> objetInformationsSQLite = BaseEtab.Selection(RequeteMCO.SELECT_TYPE_AUT_UM);
                // The loop does not stop at the first match: any row whose first column is one of
                // the three codes makes the result true, and no rows give false. Rows that are
                // null or empty, or whose first column is null, are skipped.
                foreach (List<object> info in objetInformationsSQLite)
                {
                    if (info != null && info.Count > 0 && info[0] != null
                        && ListTypeAutReanimation.Contains(info[0].ToString()))
                    {
                        ret = true;
                    }                   
                }
                return ret;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "ExisteTypeAutReanimation");
            }
        }
        #endregion

        #endregion
    }
}
