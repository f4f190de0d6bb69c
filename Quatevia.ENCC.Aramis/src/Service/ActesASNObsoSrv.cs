/*
 * Rebuilds a database table of obsolete ASN act codes from a file in the application folder, then
 * reads those codes back for lookups. Enregistrer drops and recreates the table and bulk-loads the
 * file through a one-field format. ListeActesASNObsoletes loads the table once into a list cached
 * on the instance, and VerifExist tests codes against that list. Database and file errors are
 * rethrown as AramisException with a service error code.
 */
#region using

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using static Quatevia.ENCC.AramisBase.SERVICE.Etat;

#endregion

namespace Quatevia.ENCC.Aramis.Service
{
    public class ActesASNObsoSrv
    {
        #region attributs

        /// <summary>
        /// Null par défaut.
        /// </summary>
        private List<string> _listeActesASNObso;

        #endregion

        #region privates

        #region alimentation

        /// <summary>
        /// Creation table actesASNObso
        /// </summary>
        private void CreationTableActesASNObsoletes()
        {
            // An existing table is dropped first, so each creation starts empty; any failure here
            // is wrapped with the table-creation error code.
            try
            {
                if (Etat.BaseEtab.VerificationTableExist(RequeteMCO.TABLE_ACTES_ASN_OBSO))
                    Etat.BaseEtab.DropTable(String.Format(Requete.DROP_TABLE, RequeteMCO.TABLE_ACTES_ASN_OBSO));
                // A false return from creation is turned into an exception so that the catch below
                // wraps it too.
                if (!Etat.BaseEtab.CreationNouvelleTable(RequeteMCO.CREATION_TABLE_ACTES_ASN_OBSO))
                    throw new Exception(String.Format(Message.ERREUR_CREATION_TABLE, RequeteMCO.CREATION_TABLE_ACTES_ASN_OBSO));
            }
            catch (Exception p_e)
            {
                throw new AramisException(p_e, ErrSRV.ACTES_ASNO_OBSO_CREATION_TABLE);
            }
        }

        #endregion

        #endregion
        #region publics

        #region gestion donnees


        /// <summary>
        /// Enregistrer la liste des actes
        /// </summary>
       
        public void Enregistrer()
        {
            StreamReader l_sr = null;

            try
            {
                // This drop is repeated inside CreationTableActesASNObsoletes, so each save keeps
                // only the rows read from the file.
                if (Etat.BaseEtab.VerificationTableExist(RequeteMCO.TABLE_ACTES_ASN_OBSO))
                    Etat.BaseEtab.DropTable(String.Format(Requete.DROP_TABLE, RequeteMCO.TABLE_ACTES_ASN_OBSO));
                CreationTableActesASNObsoletes();
                // The path is a plain concatenation, and the file is decoded with the platform
                // default encoding.
                l_sr = new StreamReader(Etat.CheminApplication + RequeteMCO.FICHIER_ACTES_ASN_OBSO, Encoding.Default);
                //creation format
                Format l_f = new Format();
                l_f.ChampFormat.Clear();
                // Each file line yields a single string value stored under the code column name.
                l_f.ChampFormat.Add(new ChampFormat(AttributCim10MCOFactory.CIM10.NAME_CODE, 0, 0, System.Data.DbType.String));
                Etat.BaseEtab.InsertionParFichierParFormat(RequeteMCO.INSERTION_TABLE_ACTES_ASN_OBSO, l_sr, l_f);
            }
            catch (Exception p_e)
            {
                throw new AramisException(p_e, ErrSRV.ACTES_ASNO_OBSO_ENREGISTREMENT);
            }
            finally
            {
               // The reader is closed even when table creation or insertion throws.
               if(l_sr != null) 
                   l_sr.Close();
            }
        }
        /// <summary>
        /// Listes des éléments obsolètes
        /// </summary>
        public List<string> ListeActesASNObsoletes()
        {
            // The list is filled on first call from the first column of each row, and Enregistrer
            // does not reset it.
            if (_listeActesASNObso == null)
            {
                _listeActesASNObso = new List<string>();
                foreach (List<object> l_ligne in Etat.BaseEtab.Selection(RequeteMCO.SELECT_TABLE_ACTES_ASN_OBSO))
                {
                    _listeActesASNObso.Add(l_ligne[0].ToString());
                }
            }
            return _listeActesASNObso;
        }

        public bool VerifExist(string code)
        {
            try
            {
                // Exact, case-sensitive match; the first call may query the database, and any
                // failure gets the generic unknown-error code.
                if(ListeActesASNObsoletes().Contains(code))
                    return true;
                return false;
            }
            catch (Exception p_e)
            {
                throw new AramisException(p_e, ErrSRV.ERREUR_INCONNUE);
            }
        }

        #endregion

        #endregion
    }
}
