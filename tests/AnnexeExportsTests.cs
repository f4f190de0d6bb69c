/*
 * Tests the annex-file control, its report, the replacement of earlier lines on a second control
 * of the same service, and the RTC export. Every test starts from PreparerSejours, which resets
 * the environment and imports two PMSI stays. The files it checks are written through
 * Environnement.Fichier, and results are read back from the shared Etat.BaseEtab and
 * Etat.EtabEnCours.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Quatevia.ENCC.Aramis.Service;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Xunit;

namespace Quatevia.ENCC.Aramis.Tests
{
    public class AnnexeExportsTests
    {
        /// <summary>
        /// FINESS placed at the head of annex lines; the first test also feeds an S2 line without
        /// it, and the expected export still starts that row with it.
        /// </summary>
        const string F = Environnement.FINESS;

        /// <summary>
        /// Etablissement en fichier unique, séjours identifiés par le n° PMSI, puis l'import PMSI
        /// de S1 (3 jours) et S2 (2 jours).
        /// </summary>
        static void PreparerSejours()
        {
            Environnement.Preparer();
            // The first field comes back as the sequential number in exports (S1 gives
            // 0000000001); "0003" and "0002" match the spans 1→4 and 2→4 January 2017.
            Environnement.ImporterSejours(TypeIdentSejour.NumSejourPMSI,
                new[] { "0000000001", "S1", "", "UM01", "01012017", "04012017", "0003", "00" },
                new[] { "0000000002", "S2", "", "UM02", "02012017", "04012017", "0002", "00" });
        }

        [Fact]
        public void ControleAnnexe_remplit_INFO_PROG_et_bloque_un_TypeSejour_faux()
        {
            PreparerSejours();
            F0X_FichiersAnnexesSrv srv = new F0X_FichiersAnnexesSrv();

            // Two lines: S1 with the FINESS in front, S2 without it.
            dsControle ds = srv.ControleAnnexe(Environnement.Fichier("annexe.txt", F + ";S1;8;9;8;9;X", "S2;X;8;;9;Y"));

            Assert.Equal(0, ds.FichierEnControl.NbErreurB);
            // Each export row gains the sequential number from the PMSI import after the stay id,
            // so "S1;8;9;8;9;X" becomes F|S1|0000000001|8|9|8|9|X.
            Assert.Equal(new[] { F + "|S1|0000000001|8|9|8|9|X", F + "|S2|0000000002|X|8||9|Y" },
                Etat.BaseEtab.Selection(RequeteMCO.SELECT_EXPORT_INFOPROG).Select(l => string.Join("|", l)));
            // Import record 10 is the one this test cancels further down.
            Assert.True(new FichierImportSrv().RecupererFichierImportParId(10).ImportOK);

            // Only the third field changes from 8 to 7, which alone raises the blocking
            // EB_MCO_F10_000202.
            ds = new F0X_FichiersAnnexesSrv().ControleAnnexe(Environnement.Fichier("annexe2.txt", F + ";S1;7;9;8;9;X"));

            dsControle.ERREURRow err = Assert.Single(ds.ERREUR.Rows.Cast<dsControle.ERREURRow>());
            Assert.Equal("EB_MCO_F10_000202", err.CodeControle);
            Assert.True(err.Bloquant);
            // A blocked file leaves the input-file step invalid until the import is cancelled.
            Assert.False(new EtapeSrv().RecupererEtape(EnumEtape.FichierEntree).Valide);

            // Annulation par l'écran : plus aucun fichier en échec, l'étape est revalidée.
            new FichierImportSrv().AnnulerFichierImporte(10, EnumEtape.FichierEntree);
            // The service cancels record 10 first; the screen handler, called by name, then finds
            // no failed file and validates the step again.
            Environnement.Appeler(new ucFichierAnnexe(), "AnnulerImportFichier");
            Assert.True(new EtapeSrv().RecupererEtape(EnumEtape.FichierEntree).Valide);
        }

        [Fact]
        public void Un_second_controle_du_meme_service_n_enregistre_que_ses_propres_lignes()
        {
            PreparerSejours();
            F04_bisSrv srvActes = new F04_bisSrv();
            F0X_FichiersAnnexesSrv srvAnnexe = new F0X_FichiersAnnexesSrv();

            // The non-numeric last field of A002 gives a blocking error; the same service instance
            // is then reused with a good file.
            Assert.True(srvActes.ControlerActesASN(Environnement.Fichier("f11.txt", "A001;Acte;B;2", "A002;Acte;B;X")).FichierEnControl.NbErreurB > 0);
            Assert.Equal(0, srvActes.ControlerActesASN(Environnement.Fichier("f11.txt", "A003;Acte;B;1")).FichierEnControl.NbErreurB);
            Assert.True(srvAnnexe.ControleAnnexe(Environnement.Fichier("annexe.txt", F + ";S1;7;9;8;9;X", F + ";S2;X;8;;9;Y")).FichierEnControl.NbErreurB > 0);
            Assert.Equal(0, srvAnnexe.ControleAnnexe(Environnement.Fichier("annexe.txt", F + ";S1;8;9;8;9;X")).FichierEnControl.NbErreurB);

            // The export holds only A003, so nothing from the first, rejected file survives beside
            // the second file's line.
            Assert.Equal("A003", Assert.Single(new F04_bisSrv().ExportDonnees()).CodeActeInterne);
            // Take(2) compares only the FINESS and the stay id of the single remaining INFO_PROG
            // row.
            Assert.Equal(F + "|S1", string.Join("|", Assert.Single(Etat.BaseEtab.Selection(RequeteMCO.SELECT_EXPORT_INFOPROG)).Take(2)));
        }

        [Fact]
        public void Rapport_de_controle_porte_les_erreurs_bloquantes_et_non_bloquantes()
        {
            PreparerSejours();
            F0X_FichiersAnnexesSrv srv = new F0X_FichiersAnnexesSrv();

            dsControle ds = srv.ControleAnnexe(Environnement.Fichier("annexe.txt", F + ";S1;7;9;8;9;X", F + ";S2;X;8;;9;Y"));

            // Sorting makes the comparison independent of row order: S1's 7 gives blocking 000202,
            // S2's line gives non-blocking 000208.
            Assert.Equal(new[] { "EB_MCO_F10_000202:True", "EB_MCO_F10_000208:False" },
                ds.ERREUR.Rows.Cast<dsControle.ERREURRow>().Select(e => e.CodeControle + ":" + e.Bloquant).OrderBy(c => c));
            // The synthesis table has as many rows as the error table.
            Assert.Equal(ds.ERREUR.Rows.Count, ds.ERREUR_SYNTHESE.Rows.Count);
            // Paths built with backslashes are turned to slashes so they open where '/' is the
            // separator.
            string detail = File.ReadAllText((Etat.EtabEnCours.CheminFichiers + ((dsControle.FICHIERRow)ds.FICHIER.Rows[0]).NomFichier).Replace('\\', '/'));
            string csv = Etat.EtabEnCours.CheminEtablissement + "rapport.csv";
            srv.GenererCSVStandard(ds, csv);
            foreach (string contenu in new[] { detail, File.ReadAllText(csv.Replace('\\', '/')) })
            {
                Assert.Contains("EB_MCO_F10_000202", contenu);
                Assert.Contains("EB_MCO_F10_000208", contenu);
            }
        }

        [Fact]
        public void Export_RTC_somme_les_jours_par_SA_du_DSP()
        {
            PreparerSejours();
            // SA numbers are resource strings with a digit appended; 9301 is written out directly.
            string sa1 = ResourceKeys.KeyLookup.GetString(10882) + "1", sa2 = ResourceKeys.KeyLookup.GetString(10892) + "2";
            new SaSrv().Enregistrer(Environnement.Fichier("sa.txt", sa1 + ";SAC;Médecine", sa2 + ";SAC;Chirurgie", "9301;SAC;Autre"));
            dsControle ds = new F02_DSPSrv().ControlerDSP(Environnement.Fichier("dsp.txt", "S1;1;2;" + sa1, "S1;2;1;" + sa2, "S2;1;0;" + sa1, "S2;2;2;9301"));
            Assert.Equal(0, ds.FichierEnControl.NbErreurB);
            new VerPMSISRV().EnregistrerTypeUmSac(VerPMSISRV.TypeImportUMSAC.FichierPatient);
            string dossier = Etat.EtabEnCours.CheminEtablissement + "rtc";

            // The private generator is called by name and reports success with true.
            Assert.True((bool)Environnement.Appeler(new ucExports(), "GenererFichierPourRTC", dossier));

            string sep = ResourceKeys.KeyLookup.GetString(8516), pre = ResourceKeys.KeyLookup.GetString(10904);
            // Expected totals per SA: 3 days for sa1 and 1 for sa2; 9301 gets no line.
            Assert.Equal(new[] { pre + sa1 + sep + "3", pre + sa2 + sep + "1" },
                File.ReadAllLines((dossier + ResourceKeys.KeyLookup.GetString(10848) + F + ResourceKeys.KeyLookup.GetString(10546)).Replace('\\', '/')));
        }
    }
}
