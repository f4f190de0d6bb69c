/*
 * xUnit tests of the step menu and of changing the working directory, run against shared static
 * state: Environnement.Preparer sets up the environment, Etat holds the menu XML, working path and
 * open main database, and TreeViewMenu is a single instance. The first test checks that a step
 * stays greyed until the one before it is validated. The second builds the main window, changes
 * directory the way the settings form does, and checks where the database and the user lock end
 * up.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security.Principal;
using Quatevia.ENCC.AramisBase.DAL;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.IHM;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.Outils.ParamRep;
using Xunit;

namespace Quatevia.ENCC.Aramis.Tests
{
    public class OptionsTests
    {
        /// <summary>
        /// Two entries, with B_IMPORT following A_IDENT_ETAB, so the second entry's colour depends
        /// on the first step's validation.
        /// </summary>
        private const string MENU = "<Menu><Entree Texte=\"Etablissements\" Ecran=\"Quatevia.ENCC.AramisBase.IHM.ucEtablissements\" Etape=\"A_IDENT_ETAB\" />"
            + "<Entree Texte=\"Import e-PMSI\" Ecran=\"Quatevia.ENCC.Aramis.ucImportationEPmsi\" Etape=\"B_IMPORT\" /></Menu>";

        [Fact]
        public void Le_menu_grise_une_etape_tant_que_la_precedente_n_est_pas_validee()
        {
            Environnement.Preparer();
            Etat.MenuXMLDefinition = MENU;
            TreeViewMenu menu = TreeViewMenu.GetInstance();
            menu.RechargerTreeView();
            menu.GererAffichageMenu();
            // Only the first entry is active; the second is greyed because A_IDENT_ETAB has not
            // been validated yet.
            Assert.Equal(SystemColors.WindowText, menu.Nodes[0].ForeColor);
            Assert.Equal(SystemColors.GrayText, menu.Nodes[1].ForeColor);

            new EtapeSrv().ValiderEtape(EnumEtape.A_IDENT_ETAB);
            // Colours are recomputed only when GererAffichageMenu is called again after
            // validation.
            menu.GererAffichageMenu();
            Assert.Equal(SystemColors.WindowText, menu.Nodes[1].ForeColor);
        }

        [Fact]
        public void Le_changement_de_repertoire_ouvre_la_base_du_nouveau_et_y_deplace_le_verrou()
        {
            // Sous le lanceur des tests l'assembly d'entrée manque : la fenêtre se construit comme au
            // premier démarrage (pas de fichier témoin dans le répertoire par défaut, pris dans un dossier neuf).
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "aramis-tests", Guid.NewGuid().ToString("N")));
            Aramis fenetre = new Aramis(MENU);
            // Cleared right after construction so the temporary folder only affects how the window
            // starts.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            Environnement.Preparer();
            // Kept so the old database can be reopened later to check that the lock left it.
            string baseAncien = Etat.NomBDDPrincipale;
            new EtapeSrv().ValiderEtape(EnumEtape.A_IDENT_ETAB);
            fenetre.Show();
            Assert.Equal(SystemColors.WindowText, TreeViewMenu.GetInstance().Nodes[1].ForeColor);

            // Ce que fait frmParam à l'enregistrement, la fenêtre ayant inscrit sa routine.
            string nouveau = Path.Combine(Path.GetTempPath(), "aramis-tests", Guid.NewGuid().ToString("N")) + "\\";
            // Binds the window's routine by its name, just as the window registers it for
            // frmParam.
            ParamRepertoire.MethodeDelegEnregistrer = (ParamRepertoire.DelegEnregistrer)Delegate.CreateDelegate(typeof(ParamRepertoire.DelegEnregistrer), fenetre, "EnregistrerModifRepertoire");
            ParamRepertoire.SaveParamRepertoire(nouveau, "", "");
            ParamRepertoire.MethodeDelegEnregistrer();

            string utilisateur = WindowsIdentity.GetCurrent().Name;
            Assert.Equal(nouveau, Etat.CheminTravail);
            // Backslashes become slashes so the file check works with the path built with a
            // trailing backslash.
            Assert.True(File.Exists(Etat.NomBDDPrincipale.Replace('\\', '/')));
            Assert.Equal(utilisateur, new ParamSrv().ObtenirUtilEnCours());
            Assert.DoesNotContain(Environnement.FINESS, fenetre.Text);
            // The new database has no validated step, so the second entry is greyed again.
            Assert.Equal(SystemColors.GrayText, TreeViewMenu.GetInstance().Nodes[1].ForeColor);
            GestionBase baseNouveau = Etat.BaseMain;
            Etat.BaseMain = new GestionBase(new FileInfo(baseAncien));
            // The old database no longer records a user, which shows that the lock moved.
            Assert.Equal("", new ParamSrv().ObtenirUtilEnCours());

            // La fermeture libère le verrou du répertoire en cours.
            Etat.BaseMain = baseNouveau;
            TreeViewMenu.GetInstance().Parent.Controls.Remove(TreeViewMenu.GetInstance());
            fenetre.Close();
            Assert.Equal("", new ParamSrv().ObtenirUtilEnCours());
        }
    }
}
