using System.IO;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Xunit;

namespace Quatevia.ENCC.Aramis.Tests
{
    public class EtablissementTests
    {
        [Fact]
        public void Etablissement_enregistre_relu_et_courant_avec_sa_base()
        {
            Environnement.Preparer();

            Etablissement relu = new EtablissementSrv().RecupererEtabEnCours();

            Assert.Equal(Environnement.FINESS, relu.FINESS);
            Assert.Equal(Statut.dgf, relu.Statut);
            Assert.True(File.Exists((Etat.EtabEnCours.CheminEtablissement + "BDD\\" + Environnement.FINESS + ".bin").Replace('\\', '/')));
            Assert.False(new EtapeSrv().RecupererEtape(EnumEtape.B_IMPORT).Valide);
        }
    }
}
