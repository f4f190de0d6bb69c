/*
 * Tests the ePMSI import screen and its services. An archive and its _att companion are read into
 * the TRA, RSA, RSA_UM and RSS tables, with LEG error reports, duplicate-stay detection, test-mode
 * archive lookup and RSF loading also covered. The Rss, Tra and Rsa helpers build fixed-position
 * lines with Environnement.Ligne. Archive writes them under the establishment folder and zips both
 * folders into a backup folder. Preparer loads the screen on that folder, and SurPlateforme keeps
 * a copy of the archive in the configured platform folder only while an action runs, removing it
 * even when the action throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quatevia.ENCC.Aramis.Service;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ePMSI;
using Quatevia.Outils.ZipLib;
using Xunit;

namespace Quatevia.ENCC.Aramis.Tests
{
    public class ImportPmsiTests
    {
        /// <summary>
        /// The 148-character line holds the FINESS at 15, the stay at 27, the administrative number
        /// at 47 and the UM at 86, with entry and exit dates at 92 and 102.
        /// </summary>
        private static string Rss(string sejour, string admin, string um) => Environnement.Ligne(148, 9, "018", 15, Environnement.FINESS, 27, sejour, 47, admin, 86, um, 92, "02012017", 102, "05012017", 140, "K359");
        /// <summary>
        /// The 60-character line holds the RSA sequence number at 0, the stay at 10 and the
        /// administrative number at 40.
        /// </summary>
        private static string Tra(string nrss, string sejour, string admin) => Environnement.Ligne(60, 0, nrss, 10, sejour, 30, "0000000001", 40, admin);
        /// <summary>
        /// Ligne RSA ; chaque UM : jours (4) et autorisation (2), à 36 de son bloc de 60 (après 238).
        /// </summary>
        private static string Rsa(string nrss, params string[] joursAutUM)
        {
            // The fixed part fills 238 characters. The UM count at 50 is written on two digits, so
            // two UMs give 02.
            List<object> champs = new List<object> { 0, Environnement.FINESS, 12, nrss, 41, "75", 50, joursAutUM.Length.ToString("00"), 70, "0000", 88, "00", 108, "0", 130, "0", 202, "07A" };
            for (int k = 0; k < joursAutUM.Length; k++)
                champs.AddRange(new object[] { 238 + 60 * k + 36, joursAutUM[k] });
            // The length 238 + 60n leaves room for n blocks, so a line with two UMs is 358
            // characters long.
            return Environnement.Ligne(238 + 60 * joursAutUM.Length, champs.ToArray());
        }

        /// <summary>
        /// Columns are joined with ';' so rows compare as whole strings. A null column becomes
        /// empty, as in the ;; of the RSA_UM rows.
        /// </summary>
        private static List<string> Lignes(string sql) => Etat.BaseEtab.Selection(sql).ConvertAll(l => string.Join(";", l));

        /// <summary>
        /// Archive PMSI de l'établissement (un site) et son compagnon "_att", écrites dans le dossier de
        /// sauvegarde ; la plateforme (dossier local) en détient une copie.
        /// </summary>
        private static string Archive(string dossier, string nom)
        {
            string f = Environnement.FINESS + ".2017.12.";
            // SEJ1 has two RSS lines, UMs 1001 then 1002. SEJ3 reuses ADM1, which makes SEJ1 and
            // SEJ3 the blocking duplicate pair.
            Environnement.Fichier(nom + "\\" + f + "mco_rss.txt", Rss("SEJ1", "ADM1", "1001"), Rss("SEJ1", "ADM1", "1002"), Rss("SEJ2", "ADM2", "1001"), Rss("SEJ3", "ADM1", "1002"));
            Environnement.Fichier(nom + "\\" + f + "rum", "1001" + Environnement.FINESS, "1002" + Environnement.FINESS);
            // RSA 0000000001 has two UMs, 2 days with authorisation 01 and 3 days with 03,
            // matching the expected RSA_UM rows.
            Environnement.Fichier(nom + "_att\\" + f + "rsa", Rsa("0000000001", "000201", "000303"), Rsa("0000000002", "000401"), Rsa("0000000003", "000101"));
            // SEJ1's TRA line is written twice, yet TRA is expected to keep a single row for it.
            Environnement.Fichier(nom + "_att\\" + f + "mco___tra.txt", Tra("0000000001", "SEJ1", "ADM1"), Tra("0000000001", "SEJ1", "ADM1"), Tra("0000000002", "SEJ2", "ADM2"), Tra("0000000003", "SEJ3", "ADM1"));
            // Sequence 0000000003 is in the TRA, so its E22Cons is counted. 0000000009 is not, so
            // its E18Cons stays at zero.
            Environnement.Fichier(nom + "_att\\" + f + "mco_leg.txt", "x;2017;12;0000000003;E22Cons", "x;2017;12;0000000009;E18Cons");
            // Both folders are zipped side by side as name.zip and name_att.zip; only the main
            // archive's path is returned.
            foreach (string zip in new[] { nom, nom + "_att" })
                ZipFile.CreateFromDirectory((Etat.EtabEnCours.CheminEtablissement + zip).Replace('\\', '/'), dossier + zip + ".zip");
            return dossier + nom + ".zip";
        }

        /// <summary>
        /// Met une copie de l'archive sur la plateforme (son dossier local), fait l'action, puis retire
        /// la copie (et la plateforme quand elle n'existait pas).
        /// </summary>
        internal static void SurPlateforme(string archive, Action<string> action)
        {
            // The platform folder comes from the client configuration. plateformeCreee makes the
            // finally block delete that folder only when it did not exist beforehand.
            EPOPClientConfiguration config = new EPOPClientConfiguration();
            config.LoadFromFile();
            bool plateformeCreee = !Directory.Exists(config.DossierPlateforme);
            string copie = Path.Combine(config.DossierPlateforme, "archives", Path.GetFileName(archive));
            Directory.CreateDirectory(Path.GetDirectoryName(copie));
            // Overwrite is allowed, so a copy left in place does not make the copy fail.
            File.Copy(archive, copie, true);
            try
            {
                action(copie);
            }
            finally
            {
                File.Delete(copie);
                if (plateformeCreee)
                    Directory.Delete(config.DossierPlateforme, true);
            }
        }

        /// <summary>
        /// Etablissement courant, son archive PMSI 2017 dans un dossier de sauvegarde et l'écran
        /// d'import chargé sur ce dossier ; rend le chemin de l'archive.
        /// </summary>
        internal static string Preparer(out ucImportationEPmsi ecran)
        {
            Environnement.Preparer();
            // The backup folder sits inside this test's own working folder.
            string dossier = (Etat.EtabEnCours.CheminEtablissement + "sauvegarde\\").Replace('\\', '/');
            Directory.CreateDirectory(dossier);
            string archive = Archive(dossier, Environnement.FINESS + ".2017.12.mco___archive");
            ecran = new ucImportationEPmsi();
            // The load handler is private and is called directly to run the screen's loading
            // without showing it.
            Environnement.Appeler(ecran, "ucImportationEPmsi_Load", null, EventArgs.Empty);
            ecran.Controls.Find("txtEmplacementSauvegarde", true)[0].Text = dossier;
            ((ComboBox)ecran.Controls.Find("cbxPeriode", true)[0]).SelectedIndex = 0;
            return archive;
        }

        [Fact]
        public void Import_de_l_archive_PMSI_charge_TRA_RSA_RSS_le_LEG_et_signale_le_sejour_en_double()
        {
            ucImportationEPmsi ecran;
            string archive = Preparer(out ecran);
            List<string> fenetres = null;

            // "Année 2017 complète", importée deux fois dans la même visite : le journal LEG proposé
            // s'ouvre sur Oui, pas sur Non ; l'identification des séjours faite entre les deux est à
            // refaire.
            SurPlateforme(archive, copie =>
            {
                // The first import answers every dialog Yes. Validating stay identification
                // afterwards lets the second import show that it resets this step.
                fenetres = Environnement.FermerDialogues(() => Environnement.Appeler(ecran, "btnImporter_Click", null, EventArgs.Empty), DialogResult.Yes);
                new EtapeSrv().ValiderEtape(EnumEtape.D_IDENT_SEJ);
                fenetres.AddRange(Environnement.FermerDialogues(() => Environnement.Appeler(ecran, "btnImporter_Click", null, EventArgs.Empty), DialogResult.No));
            });

            // Five titles: the LEG window appears only in the first import.
            Assert.Equal(new[] { "Doublons bloquants", "Message", "Anomalies LEG", "Doublons bloquants", "Message" }, fenetres);
            Assert.True(new EtapeSrv().RecupererEtape(EnumEtape.B_IMPORT).Valide);
            Assert.False(new EtapeSrv().RecupererEtape(EnumEtape.D_IDENT_SEJ).Valide);
            Assert.Equal(new[] { "750000001;0000000001;SEJ1;1;ADM1", "750000001;0000000002;SEJ2;1;ADM2", "750000001;0000000003;SEJ3;1;ADM1" }, Lignes("SELECT ETABID, NRSS, FTSS, CATS, SAERSS FROM TRA ORDER BY NRSS"));
            // There is one row per UM block, with days and authorisation taken from the six
            // characters at offset 36 of each block.
            Assert.Equal(new[] { "750000001;0000000001;;1;2;01", "750000001;0000000001;;2;3;03", "750000001;0000000002;;1;4;01", "750000001;0000000003;;1;1;01" }, Lignes("SELECT FINESS, NUMRSA, CodeTypeUM, numordreum, NbreJoursUM, CodeAutorisationUM FROM RSA_UM ORDER BY NUMRSA, numordreum"));
            // The three RSA lines all carry 07A at position 202.
            Assert.Equal(3, Lignes("SELECT * FROM RSA WHERE CodeTypeUM = '07A'").Count);
            Assert.Equal(new[] { "SEJ1;ADM1;1001;750000001;1;20170102", "SEJ1;ADM1;1002;750000001;2;20170102", "SEJ2;ADM2;1001;750000001;1;20170102", "SEJ3;ADM1;1002;750000001;1;20170102" }, Lignes("SELECT Num_Sejour, Num_Admin, UM, Finess_Geo, Num_Ordre, Date_Entree_UM FROM RSS ORDER BY Id"));
            // _ctrlLEG is private; reflection reads the LEG report the screen keeps.
            dsLEG leg = (dsLEG)typeof(ucImportationEPmsi).GetField("_ctrlLEG", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ecran);
            Assert.Equal(new[] { "E18Cons 0", "E20Cons 0", "E22Cons 1", "E24Cons 0" }, leg.ERREUR_LEG.Rows.Cast<dsLEG.ERREUR_LEGRow>().Select(r => r.TypeErreur + " " + r.NbErreur));
            // SEJ1 and SEJ3 share ADM1, so they are the only blocking duplicates, and the CSV file
            // holds two ADM1 lines.
            Assert.Equal(new[] { "SEJ1;ADM1", "SEJ3;ADM1" }, new ControleDoublonSrv().RecupererTousLesDoublonsBloquant().Select(d => d.NumSejour + ";" + d.NumAdmin));
            Assert.Equal(2, File.ReadAllLines(ControleDoublonSrv.CheminFichierCSV.Replace('\\', '/')).Count(l => l.Contains("ADM1")));
        }

        /// <summary>
        /// With an empty .zip.xml beside the archive, test mode returns the archive path without
        /// .zip and sets the month to 12. A second archive in the folder makes the lookup throw, as
        /// does a lone archive dated 2099.
        /// </summary>
        [Fact]
        public void Mode_test_prend_l_archive_du_dossier_avec_son_compagnon_et_refuse_deux_archives()
        {
            Environnement.Preparer();
            string dossier = (Etat.EtabEnCours.CheminEtablissement + "test\\").Replace('\\', '/');
            Directory.CreateDirectory(dossier);
            string nom = Environnement.FINESS + ".2017.12.mco___archive";
            Archive(dossier, nom);
            File.WriteAllText(dossier + nom + ".zip.xml", "");
            Periode p = new Periode("Mode Test 2017", 0, 2017, true);

            // The folder already ends with '/', and a backslash is added before the name.
            Assert.Equal(dossier + "\\" + nom, new ImporterSrv().RecupereFichierValiderEPmsi(Environnement.FINESS, ref p, "", "", dossier, ""));
            Assert.Equal(12, p.Mois);

            File.Copy(dossier + nom + ".zip", dossier + Environnement.FINESS + ".2017.12.autre.zip");
            Assert.Throws<AramisInfoException>(() => new ImporterSrv().RecupereFichierValiderEPmsi(Environnement.FINESS, ref p, "", "", dossier, ""));

            // Une archive seule mais d'une année hors de 2017-2018 est refusée.
            string dossier2099 = dossier + "2099/", nom2099 = Environnement.FINESS + ".2099.12.mco___archive";
            Directory.CreateDirectory(dossier2099);
            File.Copy(dossier + nom + ".zip", dossier2099 + nom2099 + ".zip");
            File.WriteAllText(dossier2099 + nom2099 + ".zip.xml", "");
            Assert.Throws<AramisInfoException>(() => new ImporterSrv().RecupereFichierValiderEPmsi(Environnement.FINESS, ref p, "", "", dossier2099, ""));
        }

        /// <summary>
        /// Of two 68-character lines, only the one starting with 0 and carrying an invoice number
        /// ends up in RSF.
        /// </summary>
        [Fact]
        public void RSF_d_un_site_de_dialyse_sans_sejour_garde_les_lignes_0()
        {
            Environnement.Preparer();
            string rsf = Environnement.Fichier("rsf.txt", Environnement.Ligne(68, 0, "0", 1, Environnement.FINESS, 19, "SEJ1", 59, "FAC000001"), Environnement.Ligne(68, 0, "1", 1, Environnement.FINESS, 19, "SEJ2"));

            new RSF_Srv().Enregistrer(rsf);

            Assert.Equal(new[] { "750000001;SEJ1;FAC000001" }, Lignes("SELECT FINESS, NumSejour, NumFacture FROM RSF"));
        }

        /// <summary>
        /// For 750000001, only sequences 0000000001 and 0000000002 are in the TRA dictionary. Line
        /// one counts E18Cons twice and E24Cons once, the 0000000009 line is skipped, and a bare
        /// E18 matches no code. The empty dictionary for 750000002 gives zero everywhere, yet the
        /// returned dataset and report file hold both FINESS.
        /// </summary>
        [Fact]
        public void Rapport_LEG_compte_les_codes_des_seules_sequences_du_TRA_et_cumule_les_sites()
        {
            Environnement.Preparer();
            string leg = Environnement.Fichier("leg.txt", "x;2017;12;0000000001;E18Cons E18Cons;E24Cons", "x;2017;12;0000000009;E20Cons", "x;2017;12;0000000002;E18");
            LEGSrv legSrv = new LEGSrv(new Periode("Année 2017 complète", 12, 2017, false));
            Dictionary<string, string> dicoTra = new Dictionary<string, string> { { "0000000001", "" }, { "0000000002", "" } };

            legSrv.GenererRapportErreurLEG_MCO("750000001", leg, dicoTra);
            dsLEG ds = legSrv.GenererRapportErreurLEG_MCO("750000002", leg, new Dictionary<string, string>());

            Assert.Equal(new[] { "750000001 E18Cons 2", "750000001 E20Cons 0", "750000001 E22Cons 0", "750000001 E24Cons 1", "750000002 E18Cons 0", "750000002 E20Cons 0", "750000002 E22Cons 0", "750000002 E24Cons 0" },
                ds.ERREUR_LEG.Rows.Cast<dsLEG.ERREUR_LEGRow>().Select(r => r.Finess + " " + r.TypeErreur + " " + r.NbErreur));
            // At least one error was counted.
            Assert.True(legSrv.ErreurExiste);
            Assert.Contains("750000002", File.ReadAllText(legSrv.NomFichierRapport.FullName.Replace('\\', '/')));
        }

        [Fact]
        public void Rapport_LEG_SSR_range_chaque_numero_d_erreur_dans_le_code_de_sa_plage()
        {
            Environnement.Preparer();
            // ChampPMSI is set to SSR for this test and restored to MCO in finally, because Etat
            // is shared by the tests that follow.
            Etat.ChampPMSI = champPMSI.SSR;
            try
            {
                string leg = Environnement.Fichier("leg.txt", "x;2017;12;1;2;3;5;150;250;350;450;", "x;2017;12;2;2;3;E28");

                dsLEG ds = new LEGSrv(new Periode("Année 2017 complète", 12, 2017, false)).GenererRapportErreurLEG(leg);

                // Each code from E18 to E28 is expected once, and E17 is expected at zero.
                Assert.Equal(new[] { "E18 1", "E20 1", "E22 1", "E24 1", "E26 1", "E28 1", "E17 0" }, ds.ERREUR_LEG.Rows.Cast<dsLEG.ERREUR_LEGRow>().Select(r => r.TypeErreur + " " + r.NbErreur));
            }
            finally
            {
                Etat.ChampPMSI = champPMSI.MCO;
            }
        }
    }
}
