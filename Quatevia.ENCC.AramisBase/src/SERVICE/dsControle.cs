/*
 * Holds the outcome of checking an import file as one DataSet of five typed tables: errors, report
 * headers, report rows, file list and error summary. Each table derives from the nested generic
 * TableTypee, which builds its columns from name/type pairs. Each table's NewRowFromBuilder
 * override makes NewRow return the matching row class. The typed New…Row methods only create
 * detached rows, which the caller fills and then adds through the table's Rows. The file under
 * check is kept beside the tables in FichierEnControl.
 */
using System;
using System.Data;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    /// <summary>
    /// Résultat d'un contrôle de fichier : erreurs, rapports, fichier de détail et synthèse.
    /// Les noms des tables et des colonnes sont ceux que lisent les feuilles XSL des rapports.
    /// </summary>
    public class dsControle : DataSet
    {
        /// <summary>
        /// Plain property, not a column, so it is not part of any table's content; it stays null
        /// until a caller sets it.
        /// </summary>
        public FichierImport FichierEnControl { get; set; }

        /// <summary>
        /// Each property initializer creates its table once per dsControle, before the constructor
        /// body runs, and the constructor attaches these same instances.
        /// </summary>
        public ERREURDataTable ERREUR { get; } = new ERREURDataTable();
        public RAPPORTSDataTable RAPPORTS { get; } = new RAPPORTSDataTable();
        public DATA_RAPPORTDataTable DATA_RAPPORT { get; } = new DATA_RAPPORTDataTable();
        public FICHIERDataTable FICHIER { get; } = new FICHIERDataTable();
        public ERREUR_SYNTHESEDataTable ERREUR_SYNTHESE { get; } = new ERREUR_SYNTHESEDataTable();

        public dsControle()
        {
            // DataSetName is the root element name when the DataSet is written as XML.
            DataSetName = "dsControle";
            // A DataTable can belong to only one DataSet, so these instances cannot also be added
            // to another one.
            Tables.AddRange(new DataTable[] { ERREUR, RAPPORTS, DATA_RAPPORT, FICHIER, ERREUR_SYNTHESE });
        }

        /// <summary>
        /// Table typée : ses lignes sont de type TRow.
        /// </summary>
        public abstract class TableTypee<TRow> : DataTable where TRow : DataRow
        {
            /// <summary>
            /// colonnes is read as name/type pairs. For FICHIER, "Id", typeof(int), "NomFichier",
            /// typeof(string) gives i = 0 then 2, and so two columns. An odd count sends colonnes[i
            /// + 1] out of range, and a wrong element type fails the cast; either error happens
            /// while the table is built.
            /// </summary>
            protected TableTypee(string nom, params object[] colonnes) : base(nom)
            {
                for (int i = 0; i < colonnes.Length; i += 2)
                    Columns.Add((string)colonnes[i], (Type)colonnes[i + 1]);
            }

            /// <summary>
            /// Declares TRow as the table's row type; the row instance itself comes from each
            /// subclass's NewRowFromBuilder.
            /// </summary>
            protected override Type GetRowType() { return typeof(TRow); }
        }

        public class ERREURDataTable : TableTypee<ERREURRow>
        {
            public ERREURDataTable() : base("ERREUR", "CodeControle", typeof(string), "NomControle", typeof(string), "Erreur", typeof(string),
                "Bloquant", typeof(bool), "NomFichier", typeof(string), "NumeroLigne", typeof(int)) { }
            /// <summary>
            /// NewRow calls this override, which is why the cast in NewERREURRow succeeds; without
            /// it, the table would build a plain DataRow and that cast would throw.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ERREURRow(builder); }
            /// <summary>
            /// The row has the ERREUR columns but is not in Rows until it is passed to Rows.Add.
            /// </summary>
            public ERREURRow NewERREURRow() { return (ERREURRow)NewRow(); }
        }

        public class ERREURRow : DataRow
        {
            internal ERREURRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// These getters cast the stored value directly, so a column that was never set holds
            /// DBNull and reading it throws InvalidCastException; set every column before reading
            /// it back.
            /// </summary>
            public string CodeControle { get { return (string)this["CodeControle"]; } set { this["CodeControle"] = value; } }
            public string NomControle { get { return (string)this["NomControle"]; } set { this["NomControle"] = value; } }
            public string Erreur { get { return (string)this["Erreur"]; } set { this["Erreur"] = value; } }
            public bool Bloquant { get { return (bool)this["Bloquant"]; } set { this["Bloquant"] = value; } }
            public string NomFichier { get { return (string)this["NomFichier"]; } set { this["NomFichier"] = value; } }
            public int NumeroLigne { get { return (int)this["NumeroLigne"]; } set { this["NumeroLigne"] = value; } }
        }

        public class RAPPORTSDataTable : TableTypee<RAPPORTSRow>
        {
            public RAPPORTSDataTable() : base("RAPPORTS", "NumRapport", typeof(string), "Description", typeof(string), "Col1Nom", typeof(string),
                "Col2Nom", typeof(string), "Col3Nom", typeof(string), "Col4Nom", typeof(string)) { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new RAPPORTSRow(builder); }
            public RAPPORTSRow NewRAPPORTSRow() { return (RAPPORTSRow)NewRow(); }
        }

        public class RAPPORTSRow : DataRow
        {
            internal RAPPORTSRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Convert.ToString turns DBNull into an empty string, so an unset column reads as ""
            /// here instead of throwing.
            /// </summary>
            public string NumRapport { get { return Convert.ToString(this["NumRapport"]); } set { this["NumRapport"] = value; } }
            public string Description { get { return Convert.ToString(this["Description"]); } set { this["Description"] = value; } }
            public string Col1Nom { get { return Convert.ToString(this["Col1Nom"]); } set { this["Col1Nom"] = value; } }
            public string Col2Nom { get { return Convert.ToString(this["Col2Nom"]); } set { this["Col2Nom"] = value; } }
            public string Col3Nom { get { return Convert.ToString(this["Col3Nom"]); } set { this["Col3Nom"] = value; } }
            public string Col4Nom { get { return Convert.ToString(this["Col4Nom"]); } set { this["Col4Nom"] = value; } }
        }

        public class DATA_RAPPORTDataTable : TableTypee<DATA_RAPPORTRow>
        {
            public DATA_RAPPORTDataTable() : base("DATA_RAPPORT", "CodeRapport", typeof(string), "Col1Valeur", typeof(string), "Col2Valeur", typeof(string),
                "Col3Valeur", typeof(string), "Col4Valeur", typeof(string)) { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DATA_RAPPORTRow(builder); }
            public DATA_RAPPORTRow NewDATA_RAPPORTRow() { return (DATA_RAPPORTRow)NewRow(); }
        }

        public class DATA_RAPPORTRow : DataRow
        {
            internal DATA_RAPPORTRow(DataRowBuilder rb) : base(rb) { }
            public string CodeRapport { get { return Convert.ToString(this["CodeRapport"]); } set { this["CodeRapport"] = value; } }
            public string Col1Valeur { get { return Convert.ToString(this["Col1Valeur"]); } set { this["Col1Valeur"] = value; } }
            public string Col2Valeur { get { return Convert.ToString(this["Col2Valeur"]); } set { this["Col2Valeur"] = value; } }
            public string Col3Valeur { get { return Convert.ToString(this["Col3Valeur"]); } set { this["Col3Valeur"] = value; } }
            public string Col4Valeur { get { return Convert.ToString(this["Col4Valeur"]); } set { this["Col4Valeur"] = value; } }
        }

        public class FICHIERDataTable : TableTypee<FICHIERRow>
        {
            /// <summary>
            /// FICHIERRow has no property for Id. With AutoIncrement and the default seed 0 and
            /// step 1, added rows get Id 0, 1, 2 and so on, and Id is read through this["Id"].
            /// </summary>
            public FICHIERDataTable() : base("FICHIER", "Id", typeof(int), "NomFichier", typeof(string))
            {
                Columns["Id"].AutoIncrement = true;
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FICHIERRow(builder); }
            public FICHIERRow NewFICHIERRow() { return (FICHIERRow)NewRow(); }
        }

        public class FICHIERRow : DataRow
        {
            internal FICHIERRow(DataRowBuilder rb) : base(rb) { }
            public string NomFichier { get { return Convert.ToString(this["NomFichier"]); } set { this["NomFichier"] = value; } }
        }

        public class ERREUR_SYNTHESEDataTable : TableTypee<ERREUR_SYNTHESERow>
        {
            public ERREUR_SYNTHESEDataTable() : base("ERREUR_SYNTHESE", "Code", typeof(string), "Libelle", typeof(string), "NbErreur", typeof(int),
                "Taux", typeof(string), "Bloquant", typeof(bool)) { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ERREUR_SYNTHESERow(builder); }
            public ERREUR_SYNTHESERow NewERREUR_SYNTHESERow() { return (ERREUR_SYNTHESERow)NewRow(); }
        }

        public class ERREUR_SYNTHESERow : DataRow
        {
            internal ERREUR_SYNTHESERow(DataRowBuilder rb) : base(rb) { }
            public string Code { get { return Convert.ToString(this["Code"]); } set { this["Code"] = value; } }
            public string Libelle { get { return Convert.ToString(this["Libelle"]); } set { this["Libelle"] = value; } }
            /// <summary>
            /// NbErreur and Bloquant cast directly and throw when never set, whereas Code, Libelle
            /// and Taux read as "".
            /// </summary>
            public int NbErreur { get { return (int)this["NbErreur"]; } set { this["NbErreur"] = value; } }
            public string Taux { get { return Convert.ToString(this["Taux"]); } set { this["Taux"] = value; } }
            public bool Bloquant { get { return (bool)this["Bloquant"]; } set { this["Bloquant"] = value; } }
        }
    }
}
