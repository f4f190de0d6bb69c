/*
 * Holds one duplicate-candidate row read from LISTE_DOUBLONS, filled by position during
 * conversion.
 */
namespace Quatevia.ENCC.Aramis.Service
{
    public class SejourDoublon
    {
        public int Id;
        public string FinessPMSI;
        public string NumSejour;
        public string NumAdmin;
        public string NumSequentiel;
        public int NumLigneRSS;
        public string FinessGeoRSS;
    }
}
