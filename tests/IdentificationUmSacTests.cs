/*
 * Tests stay identification (F00), UM-to-SAC correspondence (F01) and the DSP control (F02) on a
 * small PMSI import. The private Preparer builds a fresh establishment, imports two stays through
 * Environnement.ImporterSejours with the chosen identifier type, and saves three SA from a
 * semicolon file. Each test then writes a correspondence file with Environnement.Fichier, passes
 * its path to the matching service and reads the returned dsControle through Erreurs. Several
 * checks also read the static cache FichierEntreeMCOSrv.ListIdentifiantPMSI, which ImporterSejours
 * sets to null after importing.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Quatevia.ENCC.Aramis.Service;
using Quatevia.ENCC.AramisBase.DAL;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Xunit;

namespace Quatevia.ENCC.Aramis.Tests
{
    /// <summary>
    /// Identification des séjours (F00) et correspondance UM / SAC (F01, F02), contrôlées par les
    /// services que les écrans appellent, après l'import PMSI et le paramétrage des SA.
    /// </summary>
    public class IdentificationUmSacTests
    {
        /// <summary>
        /// Alias of the default FINESS, used in file lines and in cache keys such as F#INT2.
        /// </summary>
        private const string F = Environnement.FINESS;

        /// <summary>
        /// Import PMSI (TRA, RSS, RSA) de SEJ1 (UM01, 3 jours) et SEJ2 (UM02, 2 jours), SA du
        /// paramétrage ; import par fichier.
        /// </summary>
        private static void Preparer(TypeIdentSejour identSej)
        {
            Environnement.Preparer();
            Environnement.ImporterSejours(identSej,
                new[] { "0000000001", "SEJ1", "ADM1", "UM01", "01012017", "04012017", "0003", "00" },
                new[] { "0000000002", "SEJ2", "ADM2", "UM02", "02012017", "04012017", "0002", "00" });
            // Lines take the form code;type;label. Two SAC and one SAMT are saved so UMs can be
            // mapped to SAC01 and SAC02, and Enregistrer must return true.
            Assert.True(new SaSrv().Enregistrer(Environnement.Fichier("sa.txt", "SAC01;SAC;Médecine", "SAC02;SAC;Chirurgie", "SMT01;SAMT;Imagerie")));
        }

        /// <summary>Les erreurs du contrôle : code, ligne en erreur, bloquante.</summary>
        private static List<string> Erreurs(dsControle ds)
        {
            // Each row becomes one string such as BILIRI «750000001;SEJ1;» True, so tests can
            // compare whole errors.
            return ds.ERREUR.Rows.Cast<dsControle.ERREURRow>().Select(e => e.CodeControle + " " + e.Erreur + " " + e.Bloquant).ToList();
        }

        /// <summary>
        /// Under internal stay numbering, SEJ1 maps to INT1 and SEJ2 to INT2, the second line
        /// without a FINESS column. No error is expected, and the cache key FINESS#INT2 must lead
        /// to SEJ2's TRA sequence number 0000000002.
        /// </summary>
        [Fact]
        public void F00_correspondance_propre_ecrit_les_numeros_internes_dans_TRA()
        {
            Preparer(TypeIdentSejour.NumSejInterne);

            dsControle ds = new F00_IdentificationSejourSrv().ControleCorrespIdentSejour(Environnement.Fichier("corresp.txt", F + ";SEJ1;INT1", "SEJ2;INT2"));

            Assert.Empty(Erreurs(ds));
            Assert.Equal("0000000002", FichierEntreeMCOSrv.ListIdentifiantPMSI[F + "#INT2"].NumSequentiel);
        }

        /// <summary>
        /// The first line has an empty internal number, which is a blocking BILIRI error. The valid
        /// second line is not saved either: the correspondence table does not exist and the cache
        /// is empty.
        /// </summary>
        [Fact]
        public void F00_numero_interne_vide_est_bloquant_et_rien_n_est_enregistre()
        {
            Preparer(TypeIdentSejour.NumSejInterne);

            dsControle ds = new F00_IdentificationSejourSrv().ControleCorrespIdentSejour(Environnement.Fichier("corresp.txt", F + ";SEJ1;", "SEJ2;INT2"));

            Assert.Contains("BILIRI «" + F + ";SEJ1;» True", Erreurs(ds));
            Assert.False(Etat.BaseEtab.VerificationTableExist(Requete.TABLE_CORRESP_SEJOUR));
            Assert.Empty(FichierEntreeMCOSrv.ListIdentifiantPMSI);
        }

        /// <summary>
        /// The identifier type, folder import mode and UM/SAC mode are saved. BaseMain is then
        /// reopened on the same file and the current establishment reread, and all three choices
        /// must come back.
        /// </summary>
        [Fact]
        public void Le_choix_de_l_identifiant_et_du_mode_UM_SAC_se_relit_apres_un_redemarrage()
        {
            Preparer(TypeIdentSejour.NumAdminPMSI);
            Etat.EtabEnCours.TypeImportFichiers = TypeImport.Dossier;
            new EtablissementSrv().Enregistrer(Etat.EtabEnCours);
            new VerPMSISRV().EnregistrerTypeUmSac(VerPMSISRV.TypeImportUMSAC.FichierPatient);

            Etat.BaseMain = new GestionBase(new FileInfo(Etat.NomBDDPrincipale));
            Etat.EtabEnCours = new EtablissementSrv().RecupererEtabEnCours();

            Assert.Equal(TypeIdentSejour.NumAdminPMSI, Etat.EtabEnCours.IdentSej);
            Assert.Equal(TypeImport.Dossier, Etat.EtabEnCours.TypeImportFichiers);
            Assert.Equal(VerPMSISRV.TypeImportUMSAC.FichierPatient, new VerPMSISRV().ObtenirTypeUmSac());
        }

        /// <summary>
        /// UM01 and UM02 map to SAC01 and SAC02 without error, so RecupererSAParUM then finds SAC02
        /// for UM02.
        /// </summary>
        [Fact]
        public void F01_correspondance_des_UM_importees_remplit_la_table_UM_SA()
        {
            Preparer(TypeIdentSejour.NumAdminPMSI);

            dsControle ds = new F01_CorrespondanceUMSACSrv().ControleUMSAC(Environnement.Fichier("umsac.txt", F + ";UM01;SAC01", "UM02;SAC02"));

            Assert.Empty(Erreurs(ds));
            Assert.Equal("SAC02", new SaSrv().RecupererSAParUM(F, "UM02", true).Numero);

            // Une ligne sans site suivie d'une ligne avec son site.
            Assert.Empty(Erreurs(new F01_CorrespondanceUMSACSrv().ControleUMSAC(Environnement.Fichier("umsac.txt", "UM02;SAC02", F + ";UM01;SAC01"))));
        }

        /// <summary>
        /// Both stays share ADM1 under PMSI stay numbering. RSS is reloaded with an UM file listing
        /// only UM01, the duplicate check runs, and the import mode switches to folder. After that,
        /// loading the identifier cache must still return a value.
        /// </summary>
        [Fact]
        public void Premier_chargement_des_identifiants_par_dossier_avec_un_doublon_non_bloquant()
        {
            Environnement.Preparer();
            Environnement.ImporterSejours(TypeIdentSejour.NumSejourPMSI,
                new[] { "0000000001", "SEJ1", "ADM1", "UM01", "01012017", "04012017", "0003", "00" },
                new[] { "0000000002", "SEJ2", "ADM1", "UM02", "02012017", "04012017", "0002", "00" });
            // Le fichier des UM ne connaît pas UM02 : SEJ2 n'a pas de site, son doublon n'est pas bloquant.
            string pmsi = "ArchivesPMSI\\" + F;
            new RSSSrv().SupprimerTableRSS();
            // The RSS file written by ImporterSejours is reused from the establishment folder;
            // only the .ium file is rewritten.
            new RSSSrv().Enregistrer(Etat.EtabEnCours.CheminEtablissement + pmsi + ".rss", Environnement.Fichier(pmsi + ".ium", "UM01" + F), Etat.EtabEnCours.ListEtabGeoDialyse[0]);
            new ControleDoublonSrv().ControleDoublonSejour();
            Etat.EtabEnCours.TypeImportFichiers = TypeImport.Dossier;
            // Premier chargement : aucune clé du cache n'est encore notée.
            typeof(FichierEntreeMCOSrv).GetField("_finessEnCoursIdentifiantSejour", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "");

            Assert.NotNull(FichierEntreeMCOSrv.ListIdentifiantPMSI);
        }

        /// <summary>
        /// An empty SA on the UM02 line is a blocking F01_CONTROLE_LIGNE error. The valid UM01 line
        /// is not saved either, so its lookup returns null.
        /// </summary>
        [Fact]
        public void F01_SA_vide_est_bloquant_et_rien_n_est_enregistre()
        {
            Preparer(TypeIdentSejour.NumAdminPMSI);

            dsControle ds = new F01_CorrespondanceUMSACSrv().ControleUMSAC(Environnement.Fichier("umsac.txt", F + ";UM01;SAC01", F + ";UM02;"));

            Assert.Contains("F01_CONTROLE_LIGNE «" + F + ";UM02;» True", Erreurs(ds));
            Assert.Null(new SaSrv().RecupererSAParUM(F, "UM01", true));
        }

        /// <summary>
        /// Lines give the site, administrative number, order, days and SAC. ADM1 has 3 days,
        /// matching SEJ1's RSA. ADM2 totals 1 + 4 = 5 against SEJ2's 2, so only F02_C06 is raised
        /// for 750000001#ADM2, as blocking, and the export is empty.
        /// </summary>
        [Fact]
        public void F02_signale_un_sejour_dont_le_total_de_jours_differe_de_sa_duree_RSA()
        {
            Preparer(TypeIdentSejour.NumAdminPMSI);

            dsControle ds = new F02_DSPSrv().ControlerDSP(Environnement.Fichier("dsp.txt", F + ";ADM1;1;3;SAC01", "ADM2;1;1;SAC02", "ADM2;2;4;SAC01"));

            Assert.Equal(new[] { "F02_C06 «" + F + "#ADM2» True" }, Erreurs(ds));
            Assert.Empty(new F02_DSPSrv().ExportDonneesDSP());
        }
    }
}
