/*
 * Tests the import of the ARCAnH parameter archive, directly and through its screen. Archive
 * builds each zip from a description file, an SA list and an integrity line, and NumerosSA reads
 * back the stored SA. The first test checks what a good import fills in and which steps a new
 * import through the screen leaves valid. The second checks that a wrong FINESS or integrity line
 * throws and leaves the earlier import in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Xunit;

namespace Quatevia.ENCC.Aramis.Tests
{
    public class ArcanhTests
    {
        /// <summary>
        /// Archive de paramétrage : description, liste des SA et ligne d'intégrité (celle calculée,
        /// ou celle donnée).
        /// </summary>
        private static string Archive(string nom, string finess, string controle = null)
        {
            // Description lines: the FINESS is checked against the establishment's, and the third
            // line becomes its business name.
            string dossier = Environnement.Fichier(nom + "\\" + NamingConvention.NOM_FICHIER_DESCRIPTION, "ARCAnH", finess, "Clinique du parc", "DGF", "ANNEE;2017");
            string liste = Environnement.Fichier(nom + "\\" + NamingConvention.NOM_FICHIER_NOT_PUBLI_MOIS_COURRANT, "931111;SAC;Médecine", "932111;SAMT;Bloc", "933111;SAT;Hôtellerie");
            // Written last because the integrity line is computed from the two files above; a
            // given controle replaces it, as "0000" does below.
            Environnement.Fichier(nom + "\\" + NamingConvention.NOM_FICHIER_CODE_MO, controle ?? ControlIntegrite.CalculVersion(new[] { dossier.Replace('\\', '/'), liste.Replace('\\', '/') }));
            string zip = (Etat.EtabEnCours.CheminEtablissement + nom + ".zip").Replace('\\', '/');
            // The zip is built from the directory named nom, so each call packs only its own three
            // files.
            ZipFile.CreateFromDirectory(Path.GetDirectoryName(dossier.Replace('\\', '/')), zip);
            return zip;
        }

        private static List<string> NumerosSA()
        {
            // Each SA as "number;type", in the order the service returns them.
            return new SaSrv().RecupererTouteSA().ConvertAll(sa => sa.Numero + ";" + sa.Type);
        }

        [Fact]
        public void ImportArcanH_remplit_les_SA_et_met_a_jour_l_etablissement()
        {
            Environnement.Preparer();
            string zip = Archive("param", Environnement.FINESS);

            Assert.True(new ImporterSrv().ImportArcanH(zip));

            // All three SA are stored, in file order.
            Assert.Equal(new[] { "931111;SAC", "932111;SAMT", "933111;SAT" }, NumerosSA());
            Assert.Equal("Clinique du parc", Etat.EtabEnCours.RaisonSociale);
            // The establishment keeps the path of the imported zip.
            Assert.Equal(zip, Etat.EtabEnCours.FichierParam);

            // Importé de nouveau par l'écran après l'identification des séjours et la correspondance
            // UM/SAC : la correspondance, vidée, est à refaire.
            EtapeSrv etapes = new EtapeSrv();
            // Both steps are validated first so that the import's effect on each can be seen.
            etapes.ValiderEtape(EnumEtape.D_IDENT_SEJ);
            etapes.ValiderEtape(EnumEtape.E_UMSAC);
            ucImportArcanh ecran = new ucImportArcanh();
            // Find with true also searches nested controls for the text box.
            ecran.Controls.Find("txtParamArcanh", true)[0].Text = zip;
            // The click handler is invoked by name, and exactly one dialog, recorded as
            // Information, is expected.
            Assert.Equal(new[] { "Information" }, Environnement.FermerDialogues(() => Environnement.Appeler(ecran, "btnEnregistrer_Click", null, EventArgs.Empty)));
            Assert.True(etapes.RecupererEtape(EnumEtape.C_PARAM).Valide);
            Assert.True(etapes.RecupererEtape(EnumEtape.D_IDENT_SEJ).Valide);
            Assert.False(etapes.RecupererEtape(EnumEtape.E_UMSAC).Valide);
        }

        [Fact]
        public void ImportArcanH_refuse_un_autre_FINESS_ou_une_ligne_d_integrite_fausse_sans_rien_changer()
        {
            Environnement.Preparer();
            string bon = Archive("param", Environnement.FINESS);
            // A first good import gives a state that the rejected imports must leave untouched.
            new ImporterSrv().ImportArcanH(bon);

            AramisInfoException finess = Assert.Throws<AramisInfoException>(() => new ImporterSrv().ImportArcanH(Archive("autre", "130000001")));
            AramisInfoException integrite = Assert.Throws<AramisInfoException>(() => new ImporterSrv().ImportArcanH(Archive("faux", Environnement.FINESS, "0000")));

            // The message ends with the FINESS read from the archive.
            Assert.EndsWith("FINESS du fichier : 130000001", finess.Message);
            Assert.Contains("code de contrôle est incorrect", integrite.Message);
            // Still the three SA and the good zip: neither failed import changed anything.
            Assert.Equal(3, NumerosSA().Count);
            Assert.Equal(bon, Etat.EtabEnCours.FichierParam);
        }
    }
}
