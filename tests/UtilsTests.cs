/*
 * Checks that TransformationParametre trims spaces, strips quotes, tabs and newlines from every
 * field, then rebuilds the line by joining the fields with semicolons.
 */
using Quatevia.ENCC.AramisBase.SERVICE;
using Xunit;

namespace Quatevia.ENCC.Aramis.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void TransformationParametre_nettoie_chaque_champ_et_reconstruit_la_ligne()
        {
            string[] champs = { " 750000001 ", "\"S42\"", "1\t2", "A\n" };
            string ligne = "brut";

            Utils.TransformationParametre(ref champs, ref ligne);

            Assert.Equal(new[] { "750000001", "S42", "12", "A" }, champs);
            Assert.Equal("750000001;S42;12;A", ligne);
        }
    }
}
