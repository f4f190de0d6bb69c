/*
 * Plain data holder for one geographic establishment: its principal and geographic FINESS numbers,
 * PMSI signature and archive name, PMSI details and dialysis flags.
 */
using System.Collections;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    /// <summary>
    /// Etablissement géographique rattaché à un FINESS juridique.
    /// </summary>
    public class EtablissementGeo
    {
        public string FinessPrincipal { get; set; }
        public string FinessGeo { get; set; }
        public string SignaturePmsi { get; set; }
        public string NomArchivePMSI { get; set; }
        /// <summary>
        /// Keys and values are untyped objects, so whoever reads them must cast.
        /// </summary>
        public Hashtable InfoPMSI { get; set; }
        public bool EstDialyse { get; set; }
        public bool EstDialyseSansSejour { get; set; }
    }
}
