/*
 * Configures the shared consumption-control base for SAMT-type SA and supplies two lists from
 * SaSrv: every SAMT, and the subset kept for control. The constructor sets the table, label, file
 * id, error-detail CSV name, acceptance and exclusion patterns and report identifiers that the
 * base class and RenvoieListeSAControler read. The control list is the full SAMT list minus
 * numbers rejected by those patterns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Quatevia.ENCC.Aramis.Service;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;

using System.Text.RegularExpressions;

namespace Quatevia.ENCC.Aramis.Service
{
    public class F03_ConsoSAMT_HorsLAboSrv : F0X_ConsoCOMMUNSrv
    {
        public F03_ConsoSAMT_HorsLAboSrv() : base()
        {
            try
            {
                this.NomTABLE = RequeteMCO.TABLE_CONSO_SAMT_HORS_LABO;
                this.NomTypeSALibelle = "SAMT";
                this.IdFichier_renseigne = 3;

                this.nomFicDetailErreurs = "ConsoSAMT_HorsLabo_DetailErreursCtrLog.csv";

                // Anchored at the start, so only numbers beginning with "SM" or "ST" are accepted.
                this.RegexSA_OK = @"^S[MT].*";
                // Unanchored, so a number containing "000" anywhere is excluded, e.g. "SM1000".
                this.RegexSA_Exclu = @"000";

                NumRAPPORT = "RAPPORT_CONSO_SAMT_HORS_LABO";
                LibRAPPORT = "Rapport des SAMT consommées hors labo";

            }


            catch (Exception _custo_err)
            {
                this.NomTABLE = null;

                this.nomFicDetailErreurs = null;
                this.RegexSA_OK = null;

                // Failures are rethrown wrapped in AramisException with a message naming this
                // class.
                throw new AramisException(_custo_err, "Erreur technique à l'instanciation de F03_ConsoSAMT_HorsLAboSrv !");
            }


        }

        public override List<SA> RenvoieListeSAArcanh()
        {
            // Recuperer les SAMT de Arcanh

            try
            {
                TypeSA type_SAtoUse = TypeSA.SAMT;
                
                SaSrv MyDataSasrv = new SaSrv();
                return MyDataSasrv.RecupererSAParType(type_SAtoUse);
            }

            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur technique sur RenvoieListeSAArcanh() !");
            }
        }


        public override List<SA> RenvoieListeSAControler()
        {
            // Returns: List des SAMT utilisable pour le contrôle


            try
            {
                TypeSA type_SAtoUse = TypeSA.SAMT;

                SaSrv MyDataSasrv = new SaSrv();
                
                List<SA> ListeSA_arcanh = new List<SA>();
                List<SA> ListeSA_controler = new List<SA>();
                
                ListeSA_arcanh = MyDataSasrv.RecupererSAParType(type_SAtoUse); // Arcanh
                // A second fetch gives a separate list to remove from, so the loop over
                // ListeSA_arcanh is not modified while it is enumerated.
                ListeSA_controler = MyDataSasrv.RecupererSAParType(type_SAtoUse); // Arcanh

                foreach (SA sacurr in ListeSA_arcanh)
                {
                    // "SA12" fails the acceptance pattern and "ST0001" hits the exclusion, so both
                    // are removed. An empty exclusion pattern skips the exclusion test.
                    if (!Regex.IsMatch(sacurr.Numero, this.RegexSA_OK)
                        || (RegexSA_Exclu != string.Empty && Regex.IsMatch(sacurr.Numero, this.RegexSA_Exclu)))
                    {
                        // Removes the first control entry with the same Numero. If none is found,
                        // Find returns null and nothing is removed.
                        ListeSA_controler.Remove(ListeSA_controler.Find(delegate(SA sa) { return sa.Numero == sacurr.Numero; }));
                    }
                }


                return ListeSA_controler;
            }

            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur technique sur RenvoieListeSAControler() !");
            }
        }
    }
}
