using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Quatevia.ENCC.Aramis.Service;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Xunit;

namespace Quatevia.ENCC.Aramis.Tests
{
    public class AnnexeExportsTests
    {
        const string F = Environnement.FINESS;

        /// <summary>
        /// Ligne à positions fixes : paires (position, valeur).
        /// </summary>
        static string Ligne(int longueur, params object[] champs)
        {
            char[] l = new string(' ', longueur).ToCharArray();
            for (int i = 0; i < champs.Length; i += 2)
                ((string)champs[i + 1]).CopyTo(0, l, (int)champs[i], ((string)champs[i + 1]).Length);
            return new string(l);
        }

        /// <summary>
        /// Etablissement en fichier unique, séjours identifiés par le n° PMSI, puis l'import PMSI
        /// (TRA, RSS, RSA) de S1 (3 jours) et S2 (2 jours) par les services de l'écran d'import.
        /// </summary>
        static void PreparerSejours()
        {
            Environnement.Preparer();
            Etat.EtabEnCours.TypeImportFichiers = TypeImport.Fichier;
            Etat.EtabEnCours.IdentSej = TypeIdentSejour.NumSejourPMSI;
            EtablissementGeo geo = Etat.EtabEnCours.ListEtabGeoDialyse[0];
            new TRASrv().Enregistrer(Environnement.Fichier("p.tra", Ligne(60, 0, "0000000001", 10, "S1", 30, "1"), Ligne(60, 0, "0000000002", 10, "S2", 30, "1")), geo);
            new RSSSrv().Enregistrer(Environnement.Fichier("p.rss",
                    Ligne(148, 9, "019", 15, F, 27, "S1", 86, "UM01", 92, "01012017", 102, "04012017", 140, "A000"),
                    Ligne(148, 9, "019", 15, F, 27, "S2", 86, "UM02", 92, "02012017", 102, "04012017", 140, "A000")),
                Environnement.Fichier("p.ium", "UM01" + F, "UM02" + F), geo);
            new RSASrv().EnregistrerRSAetUM(Environnement.Fichier("p.rsa", Rsa("0000000001", "0003"), Rsa("0000000002", "0002")), geo);
            FichierEntreeMCOSrv.ListIdentifiantPMSI = null;
        }

        static string Rsa(string nrss, string jours)
        {
            return Ligne(298, 0, F, 12, nrss, 50, "01", 70, "0001", 88, "00", 108, "0", 130, "0", 202, "01", 274, jours);
        }

        [Fact]
        public void ControleAnnexe_remplit_INFO_PROG_et_bloque_un_TypeSejour_faux()
        {
            PreparerSejours();
            F0X_FichiersAnnexesSrv srv = new F0X_FichiersAnnexesSrv();

            dsControle ds = srv.ControleAnnexe(Environnement.Fichier("annexe.txt", F + ";S1;8;9;8;9;X", "S2;X;8;;9;Y"));

            Assert.Equal(0, ds.FichierEnControl.NbErreurB);
            Assert.Equal(new[] { F + "|S1|0000000001|8|9|8|9|X", F + "|S2|0000000002|X|8||9|Y" },
                Etat.BaseEtab.Selection(RequeteMCO.SELECT_EXPORT_INFOPROG).Select(l => string.Join("|", l)));
            Assert.True(new FichierImportSrv().RecupererFichierImportParId(10).ImportOK);

            ds = new F0X_FichiersAnnexesSrv().ControleAnnexe(Environnement.Fichier("annexe2.txt", F + ";S1;7;9;8;9;X"));

            dsControle.ERREURRow err = Assert.Single(ds.ERREUR.Rows.Cast<dsControle.ERREURRow>());
            Assert.Equal("EB_MCO_F10_000202", err.CodeControle);
            Assert.True(err.Bloquant);
            Assert.False(new EtapeSrv().RecupererEtape(EnumEtape.FichierEntree).Valide);

            // Annulation par l'écran : plus aucun fichier en échec, l'étape est revalidée.
            new FichierImportSrv().AnnulerFichierImporte(10, EnumEtape.FichierEntree);
            typeof(ucFichierAnnexe).GetMethod("AnnulerImportFichier", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new ucFichierAnnexe(), null);
            Assert.True(new EtapeSrv().RecupererEtape(EnumEtape.FichierEntree).Valide);
        }

        [Fact]
        public void Rapport_de_controle_porte_les_erreurs_bloquantes_et_non_bloquantes()
        {
            PreparerSejours();
            F0X_FichiersAnnexesSrv srv = new F0X_FichiersAnnexesSrv();

            dsControle ds = srv.ControleAnnexe(Environnement.Fichier("annexe.txt", F + ";S1;7;9;8;9;X", F + ";S2;X;8;;9;Y"));

            Assert.Equal(new[] { "EB_MCO_F10_000202:True", "EB_MCO_F10_000208:False" },
                ds.ERREUR.Rows.Cast<dsControle.ERREURRow>().Select(e => e.CodeControle + ":" + e.Bloquant).OrderBy(c => c));
            Assert.Equal(ds.ERREUR.Rows.Count, ds.ERREUR_SYNTHESE.Rows.Count);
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
            string sa1 = ResourceKeys.KeyLookup.GetString(10882) + "1", sa2 = ResourceKeys.KeyLookup.GetString(10892) + "2";
            new SaSrv().Enregistrer(Environnement.Fichier("sa.txt", sa1 + ";SAC;Médecine", sa2 + ";SAC;Chirurgie", "9301;SAC;Autre"));
            dsControle ds = new F02_DSPSrv().ControlerDSP(Environnement.Fichier("dsp.txt", "S1;1;2;" + sa1, "S1;2;1;" + sa2, "S2;1;0;" + sa1, "S2;2;2;9301"));
            Assert.Equal(0, ds.FichierEnControl.NbErreurB);
            new VerPMSISRV().EnregistrerTypeUmSac(VerPMSISRV.TypeImportUMSAC.FichierPatient);
            string dossier = Etat.EtabEnCours.CheminEtablissement + "rtc";

            Assert.True((bool)typeof(ucExports).GetMethod("GenererFichierPourRTC", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new ucExports(), new object[] { dossier }));

            string sep = ResourceKeys.KeyLookup.GetString(8516), pre = ResourceKeys.KeyLookup.GetString(10904);
            Assert.Equal(new[] { pre + sa1 + sep + "3", pre + sa2 + sep + "1" },
                File.ReadAllLines((dossier + ResourceKeys.KeyLookup.GetString(10848) + F + ResourceKeys.KeyLookup.GetString(10546)).Replace('\\', '/')));
        }
    }
}
