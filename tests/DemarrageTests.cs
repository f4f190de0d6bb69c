using System;
using System.IO;
using System.Text;
using Quatevia.ENCC.AramisBase.SERVICE;
using Xunit;

namespace Quatevia.ENCC.Aramis.Tests
{
    public class DemarrageTests
    {
        [Fact]
        public void Dmpversion_ecrit_la_signature_que_le_controle_de_demarrage_attend()
        {
            string ctl = (Etat.CheminApplication + "ctl.dmp").Replace('\\', '/');
            File.Delete(ctl);

            typeof(Aramis).Assembly.GetType("Quatevia.ENCC.Aramis.Program")
                .GetMethod("Main", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                .Invoke(null, new object[] { new[] { "dmpversion" } });

            string ligne;
            using (StreamReader lecteur = new StreamReader(ctl, Encoding.Default))
                ligne = lecteur.ReadLine();
            Assert.Equal(new Aramis().CalcCtlVersion(""), ligne);
            Assert.NotEqual(ligne, new Aramis().CalcCtlVersion("TEST"));
        }
    }
}
