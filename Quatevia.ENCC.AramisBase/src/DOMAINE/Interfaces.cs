/*
 * Declares the domain contracts; only IChampFormat has members, and GestionBase uses them to build
 * SQL parameters.
 */
namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    public interface IChampPMSI
    {
    }

    public interface IChampFormat
    {
        string Nom { get; set; }
        /// <summary>
        /// With Position -1, GestionBase skips parsing the line and uses Valeur unchanged.
        /// </summary>
        int Position { get; set; }
        int Longueur { get; set; }
        System.Data.DbType Type { get; set; }
        object Valeur { get; set; }
        string Controle { get; set; }
    }

    public interface IFormat
    {
    }

    public interface IFichierImport
    {
    }
}
