using System.IO;
using System.Windows.Forms;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.IHM;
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

        [Fact]
        public void Cle_du_FINESS_controlee_a_la_saisie()
        {
            Assert.True(EtablissementSrv.VerifFiness("750000002"));
            Assert.False(EtablissementSrv.VerifFiness("750000001"));
            // Corse : 2A compte pour 19 dans le calcul de la clé.
            Assert.True(EtablissementSrv.VerifFiness("2A0000000"));
        }

        [Fact]
        public void Meme_FINESS_et_annee_refuse_par_l_ecran()
        {
            Environnement.Preparer();
            using (Form fenetre = new Form())
            {
                ucEtablissements ecran = new ucEtablissements();
                fenetre.Controls.Add(ecran);
                fenetre.Show();
                ecran.Focus();
                ((Button)ecran.Controls.Find("btAjouter", true)[0]).PerformClick();
                ecran.Controls.Find("txtFiness", true)[0].Text = Environnement.FINESS;

                AramisInfoException ex = Assert.Throws<AramisInfoException>(() => ecran.VerifierSaisie());
                Assert.Contains("déjà référencé", ex.Message);
            }
        }

        [Fact]
        public void Fichier_dont_l_import_a_echoue_reste_a_importer()
        {
            Environnement.Preparer();
            FichierImportSrv srvFichier = new FichierImportSrv();
            Assert.True(srvFichier.VerifImportToutOk());

            srvFichier.EnregistrerFichierImporter(3, "structure.txt", false, 10, 1, 0);
            Assert.Equal(new[] { 3 }, srvFichier.RecupererListeFichierAImporter().ConvertAll(f => f.Id));

            srvFichier.EnregistrerFichierImporter(3, "structure.txt", true, 10, 0, 0);
            Assert.True(srvFichier.VerifImportToutOk());
        }
    }
}
