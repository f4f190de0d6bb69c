/*
 * Tests the Transmission step: output files written from a small campaign, and the PMSI archive
 * signature check. Each test starts from Environnement.Preparer, either directly or through
 * Preparer or ImportPmsiTests.Preparer. It then fills the tables with the earlier steps' services
 * before calling FichierSortieMCOSrv.GenererFichiersSortie or the screen's ControlerSignaturePMSI.
 * Lignes reads generated files back from the current establishment's export directory, so the
 * establishment held in Etat must match the one the files were written for.
 */
using System;
using System.Data;
using System.IO;
using Quatevia.ENCC.Aramis.Service;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Xunit;

namespace Quatevia.ENCC.Aramis.Tests
{
    /// <summary>
    /// Génération des fichiers de sortie (écran Transmission) sur les tables d'une petite
    /// campagne remplies par les services des étapes précédentes.
    /// </summary>
    public class TransmissionTests
    {
        private const string F = Environnement.FINESS;

        /// <summary>
        /// Import PMSI de deux séjours de séances (SEJ1 en UM01, SEJ2 en UM02) du même n°
        /// administratif ADM1, contrôle des doublons comme à l'import, SA du paramétrage.
        /// </summary>
        private static void Preparer()
        {
            Environnement.Preparer();
            // The seventh field values 0003 and 0002 come back as 3 and 2 in the expected DSP
            // lines.
            Environnement.ImporterSejours(TypeIdentSejour.NumSejourPMSI,
                new[] { "0000000001", "SEJ1", "ADM1", "UM01", "01012017", "04012017", "0003", "01" },
                new[] { "0000000002", "SEJ2", "ADM1", "UM02", "02012017", "04012017", "0002", "01" });
            // Runs after the import so both stays sharing ADM1 are in the tables when duplicates
            // are checked.
            new ControleDoublonSrv().ControleDoublonSejour();
            Assert.True(new SaSrv().Enregistrer(Environnement.Fichier("sa.txt", "REA01;SAC;Réanimation", "SAC02;SAC;Chirurgie")));
        }

        private static string[] Lignes(string suffixe)
        {
            // The path is the export directory, then the output file prefix, then the suffix, for
            // example "DSP.txt". Backslashes become '/' so the path also resolves where '/' is the
            // only separator.
            return File.ReadAllLines((Etat.EtabEnCours.RepExportENC + new FichierSortieMCOSrv().PrefFichierENC + suffixe).Replace('\\', '/'));
        }

        private static dsControle ImporterUmSac(params string[] lignes)
        {
            // The UM/SAC import type is saved as file correspondence before the control runs.
            new VerPMSISRV().EnregistrerTypeUmSac(VerPMSISRV.TypeImportUMSAC.FichierCorresp);
            return new F01_CorrespondanceUMSACSrv { Idfichier = 1 }.ControleUMSAC(Environnement.Fichier("umsac.txt", lignes));
        }

        [Fact]
        public void GenererFichiersSortie_ecrit_DSP_et_SAMX_REA_lisse_sur_le_doublon()
        {
            Preparer();
            // No blocking errors, so UM01 maps to REA01 and UM02 maps to SAC02.
            Assert.Equal(0, ImporterUmSac("UM01;REA01", "UM02;SAC02").FichierEnControl.NbErreurB);
            Assert.Equal(0, new F05_ConsoSAMX_ReaSrv().ControlerConsoSAMXRea(Environnement.Fichier("f5.txt", F + ";SEJ1;12.5;REA01")).FichierEnControl.NbErreurB);

            // The call returns 24 items for this campaign.
            Assert.Equal(24, new FichierSortieMCOSrv().GenererFichiersSortie("SIGNATURE").Count);

            // The SAC in each line comes from the UM/SAC correspondence: REA01 for UM01 and SAC02
            // for UM02.
            Assert.Equal(new[] { F + ";0000000001;1;3;REA01;;UM01", F + ";0000000002;1;2;SAC02;;UM02" }, Lignes("DSP.txt"));
            // SEJ2 partage le n° administratif de SEJ1 : la consommation est lissée sur les deux.
            Assert.Equal(new[] { F + ";0000000001;12.5;REA01;2;1", F + ";0000000002;12.5;REA01;2;0" }, Lignes("SAMX_REA.txt"));
        }

        [Fact]
        public void Apres_l_import_une_archive_changee_sur_la_plateforme_est_refusee_par_le_controle_de_signature()
        {
            ucImportationEPmsi ecran;
            // Returns the path of the imported archive and hands back the import screen already
            // set up.
            string archive = ImportPmsiTests.Preparer(out ecran);
            ImportPmsiTests.SurPlateforme(archive, copie =>
            {
                Environnement.FermerDialogues(() => Environnement.Appeler(ecran, "btnImporter_Click", null, EventArgs.Empty));
                // Le programme redémarre : l'établissement courant est relu de ses bases.
                Etat.EtabEnCours = new EtablissementSrv().RecupererEtabEnCours();
                ucTransmissionEPop transmission = new ucTransmissionEPop();
                // A matching signature opens no dialog and makes the check return true.
                Assert.Empty(Environnement.FermerDialogues(() => Assert.True((bool)Environnement.Appeler(transmission, "ControlerSignaturePMSI"))));

                // La plateforme détient désormais une autre archive : sa signature change.
                File.AppendAllText(copie, " ");
                // After the change the check returns false and opens exactly one dialog, with this
                // title.
                Assert.Equal(new[] { "Transmissions électroniques PMSI" }, Environnement.FermerDialogues(() => Assert.False((bool)Environnement.Appeler(transmission, "ControlerSignaturePMSI"))));
            });
        }

        [Fact]
        public void Apres_un_site_lu_sur_la_periode_6_les_sites_suivants_le_sont_sur_la_periode_choisie()
        {
            Environnement.Preparer();
            string dossier = (Etat.EtabEnCours.CheminEtablissement + "plateforme\\").Replace('\\', '/');
            Directory.CreateDirectory(dossier);
            // Les sites du FINESS, dans l'ordre : les deux que l'import et la transmission lisent sur
            // la période 6, puis l'établissement lui-même, avec leurs archives sur la plateforme.
            string[][] sites = { new[] { "000000000", "06" }, new[] { "940033460", "06" }, new[] { F, "12" } };
            foreach (string[] site in sites)
            {
                Format format = new Format();
                format.ChampFormat.Add(new ChampFormat("ID_FINESS", 0, 0, DbType.String, F));
                format.ChampFormat.Add(new ChampFormat("ID_FINESS_GEO", 0, 0, DbType.String, site[0]));
                Assert.True(Etat.BaseEtab.Insertion(Requete.INSERTION_ETAB_GEO, format));
                // Each archive contains its own site id, so the three files have different
                // contents.
                File.WriteAllText(dossier + site[0] + ".2017." + site[1] + ".archive.zip", site[0]);
            }
            Etat.EtabEnCours.PeriodeMois = 12;
            Etat.EtabEnCours.PeriodeAnnee = 2017;
            Etat.EtabEnCours.PeriodeModeTest = false;
            new EtablissementSrv().Enregistrer(Etat.EtabEnCours);

            // The variable is declared first so the lambda can call itself. Call i nests call i+1
            // inside SurPlateforme, so the assertions only run at i = 2, while all three archives
            // are on the platform.
            Action<int> surPlateforme = null;
            surPlateforme = i => ImportPmsiTests.SurPlateforme(dossier + sites[i][0] + ".2017." + sites[i][1] + ".archive.zip", copie =>
            {
                if (i + 1 < sites.Length)
                {
                    surPlateforme(i + 1);
                    return;
                }
                // La signature gardée à l'import : période 6 pour le support, 12 pour les autres.
                ImporterSrv importer = new ImporterSrv();
                Assert.True(importer.TestConnexion());
                foreach (string[] site in sites)
                    new EtablissementGeoSrv().MAJEtablissementGeo(new EtablissementGeo { FinessGeo = site[0], SignaturePmsi = importer.ChargerInfoPMSI_Etablissement(site[0],
                        importer.CreerParamInfoPMSI(new Periode("", site[0] == "000000000" ? 6 : 12, 2017, false), F, Statut.dgf)).SignatureArchive });
                // Reloaded so the check reads the signatures just saved.
                Etat.EtabEnCours = new EtablissementSrv().RecupererEtabEnCours();

                Assert.Empty(Environnement.FermerDialogues(() => Assert.True((bool)Environnement.Appeler(new ucTransmissionEPop(), "ControlerSignaturePMSI"))));
                // Index 2 is the third site, the establishment itself, read on period 12.
                Assert.Equal(F + ".2017.12.archive", Etat.EtabEnCours.ListEtabGeoDialyse[2].NomArchivePMSI);
            });
            surPlateforme(0);
        }

        [Fact]
        public void Saisie_manuelle_UM_SAC_apres_un_fichier_refuse_donne_un_rapport_ER()
        {
            Preparer();
            // UM99 is refused, so the file has at least one blocking error.
            Assert.True(ImporterUmSac("UM99;REA01").FichierEnControl.NbErreurB > 0);
            // Saisie manuelle, enregistrée comme le fait l'écran Correspondance UM / SAC.
            FichierImportSrv srvFicImport = new FichierImportSrv();
            // Entry 1 of the initial list is marked as imported, so generation does not depend on
            // the refused file.
            FichierImport fic = srvFicImport.ListeFichierImportInitial()[1];
            fic.ImportOK = true;
            srvFicImport.EnregistrerFichierImporter(fic);
            // Switches to manual entry after the refused file, as the Correspondance UM / SAC
            // screen does.
            new VerPMSISRV().EnregistrerTypeUmSac(VerPMSISRV.TypeImportUMSAC.Manuel);

            new FichierSortieMCOSrv().GenererFichiersSortie("SIGNATURE");

            // The ER.xml lines are joined so the percentage can be found wherever it falls.
            Assert.Contains("0.00 %", string.Join("", Lignes("ER.xml")));
        }
    }
}
