/*
 * Holds one row of the RSF table: id, FINESS, stay and invoice numbers.
 */
namespace Quatevia.ENCC.Aramis.Service
{
    public class RSF
    {

        public int Id;
        public string Finess;
        public string NumSejour;
        public string NumFacture;
    }
}
