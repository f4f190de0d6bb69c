// Remplaçant de Quatevia.ePMSI.ePmsiInfo.GetInfoPMSI et ParamInfoPMSI (informations PMSI d'un
// établissement demandées à la plateforme e-PMSI, bibliothèque extérieure indisponible) : nom et
// signature de l'archive que le dossier local de la plateforme détient pour le FINESS et la période.
using System.Collections;
using System.IO;
using System.Net;

namespace Quatevia.ePMSI.ePmsiInfo
{
    public class ParamInfoPMSI
    {
        public string Finess { get; set; }
        public string UrlAdressEpmsi { get; set; }
        public int Annee { get; set; }
        public int Periode { get; set; }
        public global::Quatevia.ePMSI.EnumParamEpmsi.ChampPMSI ChampDuPMSI { get; set; }
        public global::Quatevia.ePMSI.EnumParamEpmsi.StatutEtab StatutEtablissement { get; set; }
    }

    public class GetInfoPMSI
    {
        /// <summary>
        /// Clés de InfosPMSI : val_A nom de l'archive (sans ".zip"), val_B sa signature.
        /// </summary>
        public enum enumValeurCle { val_A, val_B }

        public IWebProxy ProxyParam { get; set; }

        /// <summary>
        /// Vide quand la plateforme ne détient aucune archive pour ce FINESS et cette période.
        /// </summary>
        public Hashtable InfosPMSI { get; private set; }

        /// <summary>
        /// Chaîne vide quand la plateforme ne détient aucune archive.
        /// </summary>
        public string SignatureArchive { get; private set; }

        public GetInfoPMSI(ParamInfoPMSI param)
        {
            InfosPMSI = new Hashtable();
            SignatureArchive = string.Empty;
            string archive = PlateformeLocale.ArchivePMSI(param.Finess, param.Annee, param.Periode);
            if (archive != null)
            {
                SignatureArchive = PlateformeLocale.Signature(archive);
                InfosPMSI[enumValeurCle.val_A.ToString()] = Path.GetFileNameWithoutExtension(archive);
                InfosPMSI[enumValeurCle.val_B.ToString()] = SignatureArchive;
            }
        }
    }
}
