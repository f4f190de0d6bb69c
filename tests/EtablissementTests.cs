/*
 * Tests the establishment services and the ucEtablissements screen against the fresh working
 * folder built by Environnement.Preparer. The cases cover saving and rereading the current
 * establishment, the FINESS key check, refusal of a duplicate entry, deleting one year of a
 * FINESS, and recording file import results. Etat is static and shared, so every test that needs
 * data calls Preparer first. Screen tests host the control in a shown Form, find its controls by
 * name and answer confirmations through Environnement.FermerDialogues.
 */
using System.IO;
using System.Linq;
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
        /// <summary>
        /// Preparer saves the establishment with the current flag set, so RecupererEtabEnCours must
        /// return it with its status, its own database file must exist, and the import step must
        /// start unvalidated.
        /// </summary>
        [Fact]
        public void Etablissement_enregistre_relu_et_courant_avec_sa_base()
        {
            Environnement.Preparer();

            Etablissement relu = new EtablissementSrv().RecupererEtabEnCours();

            Assert.Equal(Environnement.FINESS, relu.FINESS);
            Assert.Equal(Statut.dgf, relu.Statut);
            // The database file is named after the FINESS with a .bin extension under BDD.
            // Backslashes become forward slashes before the file system is touched, as
            // Environnement.Fichier does.
            Assert.True(File.Exists((Etat.EtabEnCours.CheminEtablissement + "BDD\\" + Environnement.FINESS + ".bin").Replace('\\', '/')));
            Assert.False(new EtapeSrv().RecupererEtape(EnumEtape.B_IMPORT).Valide);
        }

        /// <summary>
        /// The two numbers differ only in their last digit, so exactly one can carry a matching
        /// key. 750000001, the default test FINESS, is the one expected to fail.
        /// </summary>
        [Fact]
        public void Cle_du_FINESS_controlee_a_la_saisie()
        {
            Assert.True(EtablissementSrv.VerifFiness("750000002"));
            Assert.False(EtablissementSrv.VerifFiness("750000001"));
            // Corse : 2A compte pour 19 dans le calcul de la clé.
            Assert.True(EtablissementSrv.VerifFiness("2A0000000"));
            // Une autre lettre est refusée, sans faire échouer le calcul de la clé.
            Assert.False(EtablissementSrv.VerifFiness("75A000001"));
        }

        /// <summary>
        /// The current establishment already uses the default FINESS and year, so adding the same
        /// FINESS on the screen must make VerifierSaisie throw AramisInfoException with the
        /// already-referenced message.
        /// </summary>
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

                // Les deux statuts et le bouton de sélection ne se chevauchent pas.
                Control daf = ecran.Controls.Find("rdbDAF", true)[0], oqn = ecran.Controls.Find("rdbOQN", true)[0], choix = ecran.Controls.Find("btSelectionner", true)[0];
                Assert.False(daf.Bounds.IntersectsWith(oqn.Bounds) || daf.Bounds.IntersectsWith(choix.Bounds) || oqn.Bounds.IntersectsWith(choix.Bounds));
            }
        }

        [Fact]
        public void Supprimer_une_annee_du_FINESS_garde_l_etablissement_courant_et_le_dossier_de_l_annee_suivante()
        {
            // Preparer saves 130000000 as a first establishment. The default FINESS is then saved
            // for 2017 with the current flag and set in Etat by hand, as the Etablissements screen
            // does.
            Environnement.Preparer("130000000");
            Etablissement courant = new Etablissement { Id = -1, FINESS = Environnement.FINESS, RaisonSociale = "Hôpital test", Annee = "2017", Statut = Statut.dgf, ParticipationEnc = true };
            new EtablissementSrv().Enregistrer(courant, true);
            Etat.EtabEnCours = courant;
            // Year 2018 is saved with the current flag false, so it is listed but not selected.
            new EtablissementSrv().Enregistrer(new Etablissement { Id = -1, FINESS = Environnement.FINESS, RaisonSociale = "Hôpital test", Annee = "2018", Statut = Statut.dgf, ParticipationEnc = true }, false);
            using (Form fenetre = new Form())
            {
                ucEtablissements ecran = new ucEtablissements();
                fenetre.Controls.Add(ecran);
                fenetre.Show();
                ecran.Focus();
                DataGridView grille = (DataGridView)ecran.Controls.Find("grEtablissements", true)[0];
                // Single throws unless exactly one grid row is year 2018, so the selection also
                // checks that there is only one such row.
                grille.CurrentCell = grille.Rows.Cast<DataGridViewRow>().Single(r => ((Etablissement)r.DataBoundItem).Annee == "2018").Cells[0];

                // Supprimer asks for confirmation in modal dialogs, and FermerDialogues answers
                // each one with Yes.
                Environnement.FermerDialogues(() => ecran.Supprimer(), DialogResult.Yes);

                Assert.Equal(Environnement.FINESS + "2017", Etat.EtabEnCours.FINESS + Etat.EtabEnCours.Annee);
                // Both FINESS are still listed, in this order, after the 2018 row is removed.
                Assert.Equal(new[] { "130000000", Environnement.FINESS }, new EtablissementSrv().RecupererLesEtablissement().Select(e => e.FINESS));

                // Supprimer l'année courante garde le dossier de l'année suivante, rangé dans le sien.
                Etablissement suivante = new Etablissement { Id = -1, FINESS = Environnement.FINESS, RaisonSociale = "Hôpital test", Annee = "2018", Statut = Statut.dgf, ParticipationEnc = true };
                new EtablissementSrv().Enregistrer(suivante, false);
                // A marker file in the 2018 BDD folder shows whether deleting 2017 touches the
                // next year's folder.
                string temoin = (suivante.CheminEtablissement + "BDD\\temoin.txt").Replace('\\', '/');
                Directory.CreateDirectory(Path.GetDirectoryName(temoin));
                File.WriteAllText(temoin, "");
                // Another establishment is made current first, so the year being deleted is not
                // the current one.
                Etablissement autre = new EtablissementSrv().RecupererLesEtablissement().First(e => e.FINESS == "130000000");
                new EtablissementSrv().Enregistrer(autre, true);
                Etat.EtabEnCours = autre;
                // ChargerListeEtab is private and is called with an empty string to reload the
                // grid after the saves above.
                Environnement.Appeler(ecran, "ChargerListeEtab", "");
                grille.CurrentCell = grille.Rows.Cast<DataGridViewRow>().Single(r => ((Etablissement)r.DataBoundItem).FINESS + ((Etablissement)r.DataBoundItem).Annee == Environnement.FINESS + "2017").Cells[0];

                Environnement.FermerDialogues(() => ecran.Supprimer(), DialogResult.Yes);

                // The 2018 folder survives while the 2017 database file is gone.
                Assert.True(File.Exists(temoin));
                Assert.False(File.Exists((courant.CheminEtablissement + "BDD\\" + Environnement.FINESS + ".bin").Replace('\\', '/')));
            }
        }

        /// <summary>
        /// Nothing is recorded at first, so VerifImportToutOk is true. A record for file id 3 with
        /// the success flag false puts that id on the list to import. A later successful record for
        /// the same id makes everything OK again.
        /// </summary>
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
