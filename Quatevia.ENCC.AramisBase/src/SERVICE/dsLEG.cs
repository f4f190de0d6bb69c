/*
 * Holds the LEG error report as a DataSet with the single table ERREUR_LEG. The table is built on
 * dsControle.TableTypee like the control tables, so NewERREUR_LEGRow returns a detached
 * ERREUR_LEGRow that the caller adds through Rows.
 */
using System;
using System.Data;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    /// <summary>
    /// Rapport des erreurs du fichier LEG : une ligne par FINESS et type d'erreur.
    /// </summary>
    public class dsLEG : DataSet
    {
        public ERREUR_LEGDataTable ERREUR_LEG { get; } = new ERREUR_LEGDataTable();

        public dsLEG()
        {
            DataSetName = "dsLEG";
            Tables.Add(ERREUR_LEG);
        }

        public class ERREUR_LEGDataTable : dsControle.TableTypee<ERREUR_LEGRow>
        {
            /// <summary>
            /// All four columns are strings, NbErreur included, unlike the int NbErreur of
            /// ERREUR_SYNTHESE. Counts are therefore stored as text, and every getter reads an
            /// unset column as an empty string.
            /// </summary>
            public ERREUR_LEGDataTable() : base("ERREUR_LEG", "Finess", typeof(string), "TypeErreur", typeof(string), "LibErreur", typeof(string),
                "NbErreur", typeof(string)) { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ERREUR_LEGRow(builder); }
            public ERREUR_LEGRow NewERREUR_LEGRow() { return (ERREUR_LEGRow)NewRow(); }
        }

        public class ERREUR_LEGRow : DataRow
        {
            internal ERREUR_LEGRow(DataRowBuilder rb) : base(rb) { }
            public string Finess { get { return Convert.ToString(this["Finess"]); } set { this["Finess"] = value; } }
            public string TypeErreur { get { return Convert.ToString(this["TypeErreur"]); } set { this["TypeErreur"] = value; } }
            public string LibErreur { get { return Convert.ToString(this["LibErreur"]); } set { this["LibErreur"] = value; } }
            public string NbErreur { get { return Convert.ToString(this["NbErreur"]); } set { this["NbErreur"] = value; } }
        }
    }
}
