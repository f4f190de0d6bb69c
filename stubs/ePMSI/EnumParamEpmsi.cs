// Remplaçant des énumérations de paramètres de la bibliothèque Quatevia.ePMSI (indisponible).
// Les appelants les nomment sous deux formes : la classe Quatevia.ePMSI.EnumParamEpmsi
// (ImporterSrv, ParamInfoPMSI) et l'espace de noms Quatevia.ePMSI.ePmsiInfo.EnumParamEpmsi
// (frmAramisBase, GetVersions).
namespace Quatevia.ePMSI
{
    public static class EnumParamEpmsi
    {
        public enum ChampPMSI { MCO, SSR, HAD }

        public enum StatutEtab { Dgf, Oqn }
    }
}

namespace Quatevia.ePMSI.ePmsiInfo.EnumParamEpmsi
{
    public enum ChampPMSI { MCO, SSR, HAD }

    public enum StatutEtab { Dgf, Oqn }
}
