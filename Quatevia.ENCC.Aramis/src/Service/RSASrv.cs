/*
 * Loads a fixed-width RSA file into the establishment database inside one transaction.
 * EnregistrerRSAetUM makes sure the RSA and RSA_UM tables exist and binds one SQL parameter per
 * field slice of a line. For each line it may insert a row into RSA, and it always hands the line
 * to UMSrv.EnregistrerRSA_UM for the unit rows. Indexes on both tables are built only when the
 * geographic establishment being processed is the last one in EtabEnCours.ListEtabGeoDialyse. All
 * methods go through the shared static BaseEtab and wrap failures in AramisException.
 */
using System;
using System.IO;
using System.Text;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using static Quatevia.ENCC.AramisBase.SERVICE.Etat;

namespace Quatevia.ENCC.Aramis.Service
{
     public class RSASrv
     {
         #region "Methodes privées"

         #region "Table RSA"
         /// <summary>
         /// Description : Création table RSA
         /// </summary>
         private void CreationTableRSA()
         {
             try
             {
                 // The table is created only when it is missing; an existing table is kept as it
                 // is, rows included.
                 if (!BaseEtab.VerificationTableExist(RequeteMCO.TABLE_RSA) && !BaseEtab.CreationNouvelleTable(RequeteMCO.CREATION_TABLE_RSA))
                 {
                     throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteMCO.TABLE_RSA));
                 }
             }
             catch (Exception ex)
             {
                 throw new AramisException(ex,"CreationTableRSA");
             }
         }

         #endregion

         #endregion

         #region "Methodes publiques"

         #region "Table RSA"
         /// <summary>
         /// Description : Drop table RSA
         /// </summary>
         public void SupprimerTableRSA()
         {
            try
             {
                 // A second call does nothing because the table is dropped only if it exists; the
                 // result of DropTable is not checked.
                 if (BaseEtab.VerificationTableExist(RequeteMCO.TABLE_RSA))
                 {
                     BaseEtab.DropTable(string.Format(Requete.DROP_TABLE,RequeteMCO.TABLE_RSA));
                 }
             }
             catch (Exception ex)
             {
                 throw new AramisException(ex,"SupprimerTableRSA");
             }
         
         }

         /// <summary>
         /// Description : Création des index de la table RSA
         /// </summary>
         public void CreationIndexRSA()
         {
             try
             {
                 // A missing table means nothing is indexed and no error is raised; a failed index
                 // query is reported with the table-creation message.
                 if (BaseEtab.VerificationTableExist(RequeteMCO.TABLE_RSA) && !BaseEtab.ExecuterRequete(RequeteMCO.CREATION_INDEX_TABLE_RSA))
                 {
                     throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteMCO.TABLE_RSA));
                 }
             }
             catch (Exception ex)
             {
                 throw new AramisException(ex,"CreationIndexTableRSA");
             }
         }

         #endregion

         /// <summary>
         /// Description : Enregistrement des informations des RSA et RSA-UM
         /// </summary>
         public void EnregistrerRSAetUM(string nomFichierRSA,EtablissementGeo etabGeo)
         {
             StreamReader srFichierRSA = null;
             string ligneRSA = string.Empty;
             try
             {
                 // The transaction opens before the tables are created, so table creation, every
                 // insert and the index build are committed together at the end or rolled back
                 // together in the catch.
                 BaseEtab.DemarrerTransaction();
                 CreationTableRSA();
                 //Creation Table RSA_UM
                 UMSrv reaUM = new UMSrv();
                 reaUM.CreationTableUM();
                 #region Description de la ligne RSA
                 // Each field is an offset and a length within one RSA line: for example,
                 // AnneeSortie takes 10 characters from offset 12, the same slice that
                 // UMSrv.EnregistrerRSA_UM trims into numRsa.
                 int debutNumFinessEtab = 0;
                 int longNumFinessEtab = 9;
                 int debutAnneeSortie = 12;
                 int longAnneeSortie = 10;

                 int debutLocalisationResidence = 41;
                 int longLocalisationResidence = 2;

                 int debutNbZoneTotalAct = 70;
                 int longNbZoneTotalAct = 4;

                 int debutCodeActe = 88;
                 int longCodeActe = 2;

                 int debutCodeTypeUM = 202;
                 int longCodeTypeUM = 6;

                 int debutCodeTypeRea = 208;
                 int longCodeTypeRea = 6;
                 #endregion
                 //Creation du Format
                 Format fmtChampsDonneeRSA = new Format();
                 // The order in which fields are added fixes their indexes: parameter j is filled
                 // from ChampFormat[j], and the checks below read index 5 as CodeTypeUM and index
                 // 6 as CodeTypeReanimation, so adding a field must not shift them.
                 fmtChampsDonneeRSA.ChampFormat.Add(new ChampFormat("NumeroFinessET", debutNumFinessEtab, longNumFinessEtab, System.Data.DbType.String, null, null));
                 fmtChampsDonneeRSA.ChampFormat.Add(new ChampFormat("AnneeSortie", debutAnneeSortie, longAnneeSortie, System.Data.DbType.String, null, null));
                 fmtChampsDonneeRSA.ChampFormat.Add(new ChampFormat("LocalisationResidence", debutLocalisationResidence, longLocalisationResidence, System.Data.DbType.String, null, null));
                 fmtChampsDonneeRSA.ChampFormat.Add(new ChampFormat("ZonesDansLaRSA", debutNbZoneTotalAct,longNbZoneTotalAct, System.Data.DbType.Int32, null, null));
                 fmtChampsDonneeRSA.ChampFormat.Add(new ChampFormat("NbActes", debutCodeActe, longCodeActe, System.Data.DbType.Int32, null, null));
                 fmtChampsDonneeRSA.ChampFormat.Add(new ChampFormat("CodeTypeUM", debutCodeTypeUM, longCodeTypeUM, System.Data.DbType.String, null, null));
                 fmtChampsDonneeRSA.ChampFormat.Add(new ChampFormat("CodeTypeReanimation", debutCodeTypeRea, longCodeTypeRea, System.Data.DbType.String, null, null));
                 // One command is created on the shared connection and reused for every line; only
                 // its parameter values change.
                 BaseEtab._cmd = BaseEtab._connexion.CreateCommand();
                 BaseEtab._cmd.Parameters.Clear();
                 // Ajout des parametres dans la commande
                 for (int i = 0; i < fmtChampsDonneeRSA.ChampFormat.Count; i++)
                 {
                     BaseEtab._cmd.Parameters.Add(BaseEtab.CreerParametreSQL(fmtChampsDonneeRSA.ChampFormat[i]));
                 }
                 EtablissementGeo _etabGeo = etabGeo;
                 // The flag is reset before reading and set to true by any dialysis line without a
                 // stay; nothing sets it back to false during the file.
                 _etabGeo.EstDialyseSansSejour = false;
                 srFichierRSA = new System.IO.StreamReader(nomFichierRSA,Encoding.Default);
                 while ((ligneRSA = srFichierRSA.ReadLine()) != null)
                 {                     
                     //Remplissage des parametres
                     for (int j = 0; j < fmtChampsDonneeRSA.ChampFormat.Count; j++)
                     {
                         // Every parameter is overwritten for each line, so no value carries over
                         // from the previous line.
                         BaseEtab._cmd.Parameters[j].Value = BaseEtab.RecupererValeurParametreSQL(fmtChampsDonneeRSA.ChampFormat[j], ligneRSA);
                     }
                     //Remplissage de la requete
                     BaseEtab._cmd.CommandText = RequeteMCO.INSERTION_RSA;
                     if (fmtChampsDonneeRSA.ChampFormat[5].Valeur.ToString() == "0" && fmtChampsDonneeRSA.ChampFormat[6].Valeur.ToString().Trim() == "--")
                     {
                         _etabGeo.EstDialyseSansSejour = true;
                     }                    
                     // A line is inserted into RSA when CodeTypeUM is not "0", or when it is "0"
                     // with "--" as the reanimation code; for example, "0" with "XX" adds no RSA
                     // row.
                     if (fmtChampsDonneeRSA.ChampFormat[5].Valeur.ToString() != "0"
                         || (fmtChampsDonneeRSA.ChampFormat[5].Valeur.ToString() == "0" && fmtChampsDonneeRSA.ChampFormat[6].Valeur.ToString().Trim() == "--"))//On télécharger les dialyses sans sejour
                     {
                         //Execution de la Insertion
                         BaseEtab._cmd.ExecuteNonQuery();
                      }
                     #region Enregistrement de RSA_UM reanimation
                     // Unit rows are written for every line, including lines left out of the RSA
                     // table.
                     reaUM.EnregistrerRSA_UM(ligneRSA);
                     #endregion
                 }
                 // Indexes are built once the tables are full, when this FinessGeo matches the
                 // last entry of ListEtabGeoDialyse; an empty list makes this lookup throw, so the
                 // whole import rolls back.
                 if (etabGeo.FinessGeo == EtabEnCours.ListEtabGeoDialyse[EtabEnCours.ListEtabGeoDialyse.Count - 1].FinessGeo)
                 {
                     //Creation des index sur la table RSA (table pleine)
                     CreationIndexRSA();
                     reaUM.CreationIndexRSA_UM();
                 }              
                 BaseEtab.ValiderTransaction();
             }
            catch (Exception ex)
             {
                 // The rollback undoes this call's transaction before the error is rethrown with
                 // the context text.
                 BaseEtab.AnnulerTransaction();
                 throw new AramisException(ex,"Erreur à l'intégration de la ligne RSA");
             }
             finally
             {
                 // The reader is closed on both success and failure; it is null only if the
                 // failure happened before the file was opened.
                 if (srFichierRSA != null) srFichierRSA.Close();
             }
         }
         #endregion
     }
}
