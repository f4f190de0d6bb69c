/*
 * Tests program start. The first test runs Program.Main with dmpversion and compares the control
 * line it writes with CalcCtlVersion. The second runs the user-lock check against a lock held by
 * another user. The third starts the built program in separate mono processes with HOME set to a
 * fresh temporary folder. A dmpversion run goes first there, and the second, plain run must open
 * the base of the default working directory and stay open.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using Quatevia.ENCC.AramisBase.IHM;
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
            // Deleted first so that the line read below can only come from this run.
            File.Delete(ctl);

            // Main is static and non-public; its string array is wrapped in an object array for
            // Invoke.
            typeof(Aramis).Assembly.GetType("Quatevia.ENCC.Aramis.Program")
                .GetMethod("Main", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                .Invoke(null, new object[] { new[] { "dmpversion" } });

            string ligne;
            using (StreamReader lecteur = new StreamReader(ctl, Encoding.Default))
                ligne = lecteur.ReadLine();
            // The line equals the value for an empty argument and differs from the one for "TEST",
            // so the check depends on the argument.
            Assert.Equal(new Aramis().CalcCtlVersion(""), ligne);
            Assert.NotEqual(ligne, new Aramis().CalcCtlVersion("TEST"));
        }

        [Fact]
        public void Repertoire_de_travail_d_un_autre_utilisateur_ferme_le_programme_et_lui_laisse_son_verrou()
        {
            Environnement.Preparer();
            // Another user is recorded as the current one before the lock check runs.
            new ParamSrv().EnregistrerUtilEnCours("AUTRE\\utilisateur");
            try
            {
                // Au chargement de la fenêtre, sans Ctrl+Maj enfoncées.
                Assert.Equal(new[] { "Répertoire de travail utilisé par un autre utilisateur" }, Environnement.FermerDialogues(() =>
                    typeof(frmAramisBase).GetMethod("GererVerrouUtilisateur", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new Aramis(), new object[] { true })));

                Assert.True(Etat.ConflitUtilisateur);
                // The other user's lock is still recorded.
                Assert.Equal("AUTRE\\utilisateur", new ParamSrv().ObtenirUtilEnCours());
            }
            finally
            {
                // Reset even when an assertion fails, since Etat is shared with the other tests.
                Etat.ConflitUtilisateur = false;
            }
        }

        /// <summary>
        /// Aramis.exe lancé comme le dit le README, sans réglages utilisateur (un autre exemplaire du
        /// programme) alors que le fichier témoin du répertoire de travail par défaut existe déjà.
        /// </summary>
        [Fact]
        public void Un_exemplaire_sans_reglages_s_ouvre_sur_le_repertoire_par_defaut_deja_marque()
        {
            // A new folder for each run, so no earlier file can be found there.
            string maison = Path.Combine(Path.GetTempPath(), "aramis-tests", Guid.NewGuid().ToString("N"));
            string defaut = Path.Combine(maison, ".config", "QUATEVIA", "MCO", "2017");
            Directory.CreateDirectory(Path.Combine(defaut, "Param"));
            // The marker file is created with no content.
            File.WriteAllText(Path.Combine(defaut, "Param", "RepertoireTravail.txt"), "");

            Func<string, Process> lancer = arguments =>
            {
                ProcessStartInfo info = new ProcessStartInfo("mono", arguments) { UseShellExecute = false, WorkingDirectory = Etat.CheminApplication.Replace('\\', '/') };
                info.EnvironmentVariables["HOME"] = maison;
                // With the XDG variables removed, mono's configuration and data folders fall back
                // under HOME, which points at the temporary folder.
                info.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
                info.EnvironmentVariables.Remove("XDG_DATA_HOME");
                return Process.Start(info);
            };
            // The dmpversion run writes the control file that start-up expects, and it must finish
            // before the real start.
            lancer("Aramis.exe dmpversion").WaitForExit();
            Process programme = lancer("Aramis.exe");
            try
            {
                // La base principale du répertoire par défaut est ouverte au chargement de la fenêtre.
                for (int i = 0; i < 300 && !programme.HasExited && !File.Exists(Path.Combine(defaut, "Aramis.bin")); i++)
                    Thread.Sleep(100);
                Assert.True(File.Exists(Path.Combine(defaut, "Aramis.bin")));
                Thread.Sleep(500);
                // Still running half a second after the base appears, so the program did not close
                // on the marked directory.
                Assert.False(programme.HasExited);
            }
            finally
            {
                // Killed here so that no program outlives the test.
                if (!programme.HasExited)
                    programme.Kill();
            }
        }
    }
}
