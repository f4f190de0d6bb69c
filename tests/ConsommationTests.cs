/*
 * Tests the consumption files 3, 4, 11, 5 and 6 and the charges file 7, through their services or
 * through the import frames of their screens. Each test first calls Preparer, which imports stay
 * SEJ1 and the SA that later lines cite. The tests then compare the control codes that Codes
 * lists, in error-table order, with what the services export. Blocked files are expected to store
 * nothing, and accepted ones to store lines carrying the PMSI sequential number.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Quatevia.ENCC.Aramis.DOMAINE;
using Quatevia.ENCC.Aramis.Service;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.IHM;
using Quatevia.ENCC.AramisBase.SERVICE;
using Xunit;

namespace Quatevia.ENCC.Aramis.Tests
{
    /// <summary>
    /// Fichiers de consommation 3, 4, 11, 5 et 6 (écran Consommation des UO), après l'import PMSI
    /// et le paramétrage des SA.
    /// </summary>
    public class ConsommationTests
    {
        /// <summary>
        /// FINESS at the head of lines in files 3 to 7; file 11 lines carry none.
        /// </summary>
        private const string F = Environnement.FINESS;

        /// <summary>
        /// Etablissement en import par fichier, séjours identifiés par le n° PMSI ; import PMSI
        /// (TRA, RSS, RSA) du séjour SEJ1 : un RUM dans l'UM UM01, 2 séances ; SA du paramétrage.
        /// </summary>
        private static void Preparer()
        {
            Environnement.Preparer();
            Environnement.ImporterSejours(TypeIdentSejour.NumSejourPMSI,
                new[] { "0000000001", "SEJ1", "ADM1", "UM01", "01012017", "05012017", "0002", "02" });
            // SMT01, S2LAB and REA01 are the SA named in files 3, 4, 5 and 7; any other SA counts
            // as unknown.
            Assert.True(new SaSrv().Enregistrer(Environnement.Fichier("sa.txt", "SMT01;SAMT;Imagerie", "S2LAB;SAMT_Labo;Laboratoire", "REA01;SAC;Réanimation")));
        }

        private static List<string> Codes(dsControle ds)
        {
            return ds.ERREUR.Rows.Cast<dsControle.ERREURRow>().Select(e => e.CodeControle).ToList();
        }

        [Fact]
        public void Ecran_fichier3_controle_enregistre_rapports_et_valide_l_etape()
        {
            Preparer();
            // The frame is taken by name from the screen's direct child controls.
            ucImportFichier cadre = (ucImportFichier)new ucConsommationUO().Controls["ifConsoSAMT_HorsLAbo"];
            cadre.CheminTextBox = Environnement.Fichier("f3.txt", F + ";SEJ1;2.5;SMT01");

            // MethodeImport controls the chosen file, saves its lines and writes the reports.
            cadre.MethodeImport();

            ConsoCOMMUN ligne = Assert.Single(new F03_ConsoSAMT_HorsLAboSrv().ExportDonnees());
            // The sequential number comes from the PMSI import, not from the file line.
            Assert.Equal("0000000001", ligne.NumSequentiel);
            // "2.5" is read with a dot as the decimal separator.
            Assert.Equal(2.5m, ligne.NbUO);
            Assert.True(File.Exists(cadre.NomFichierHtml.FullName) && File.Exists(cadre.NomFichierExportCSV.FullName));
            Assert.True(new EtapeSrv().RecupererEtape(EnumEtape.FichierEntree).Valide);
            // A new screen shows the same path, so the chosen path is kept between screen
            // instances.
            Assert.Equal(cadre.CheminTextBox, ((ucImportFichier)new ucConsommationUO().Controls["ifConsoSAMT_HorsLAbo"]).CheminTextBox);
        }

        [Fact]
        public void Ecran_fichier7_bloque_un_type_de_depense_inconnu_puis_enregistre_les_charges_et_EXAMBIO()
        {
            Preparer();
            new ControleDoublonSrv().ControleDoublonSejour();
            ucImportFichier cadre = (ucImportFichier)new ucCharges().Controls["ifCharges7"];
            string[] bonnes = { F + ";SEJ1;1010;12.5;03012017;;REA01", F + ";SEJ1;1010;7;;;SMT01" };

            // Une dépense après la sortie du séjour (05/01/2017) et un type de dépense inconnu.
            cadre.CheminTextBox = Environnement.Fichier("f7.txt", bonnes.Concat(new[] { F + ";SEJ1;1010;5;10012017;;REA01", F + ";SEJ1;9999;5;;;REA01" }).ToArray());
            Assert.Empty(Environnement.FermerDialogues(() => cadre.MethodeImport()));
            Assert.Equal(new[] { "F7_CH11 3", "F7_CH02 4" }, cadre.DsControle.ERREUR.Rows.Cast<dsControle.ERREURRow>().Where(e => e.Bloquant).Select(e => e.CodeControle + " " + e.NumeroLigne));

            // Same file name, now with only the two good lines.
            cadre.CheminTextBox = Environnement.Fichier("f7.txt", bonnes);
            // No dialog is expected during the import.
            Assert.Empty(Environnement.FermerDialogues(() => cadre.MethodeImport()));
            // Sorted by amount, 7 before 12.5; each row gains SEJ1's sequential number, while the
            // date and the empty field are not selected.
            Assert.Equal(new[] { F + ";SEJ1;0000000001;1010;7;SMT01", F + ";SEJ1;0000000001;1010;12.5;REA01" },
                Etat.BaseEtab.Selection("SELECT Finess, IdSejour, NumSequentiel, TypeDepense, Montant, NumSA FROM CHARGES_COMPTE_TIERS ORDER BY Montant").Select(l => string.Join(";", l)));
            // The ENC export directory now holds an EXAMBIO file with two lines.
            Assert.Equal(2, File.ReadAllLines((Etat.EtabEnCours.RepExportENC + new FichierSortieMCOSrv().PrefFichierENC + "EXAMBIO.csv").Replace('\\', '/')).Length);
            Assert.True(new FichierImportSrv().RecupererFichierImportParId(7).ImportOK);
        }

        [Fact]
        public void Fichier3_montant_vide_et_SA_inconnue_sont_bloquants()
        {
            Preparer();

            dsControle ds = new F03_ConsoSAMT_HorsLAboSrv().ControlerConsoCOMMUM(Environnement.Fichier("f3.txt", F + ";SEJ1;;SMT01", F + ";SEJ1;1;XX01"));

            // One code per faulty line, in line order: empty amount (F3_C01), then unknown SA XX01
            // (F3_C04).
            Assert.Equal(new[] { "F3_C01", "F3_C04" }, Codes(ds));
            // The blocked file stores no line.
            Assert.Empty(new F03_ConsoSAMT_HorsLAboSrv().ExportDonnees());
        }

        [Fact]
        public void Fichier4_montants_tous_vides_sont_bloquants()
        {
            Preparer();

            dsControle ds = new F04_ConsoSAMT_LaboSrv().ControleConsoSAMTLabo(Environnement.Fichier("f4.txt", F + ";SEJ1;;;;;S2LAB;B12"));

            // Four empty amounts on one line give a single F04_C01.
            Assert.Equal(new[] { "F04_C01" }, Codes(ds));
        }

        [Fact]
        public void Fichier11_actes_ASN_enregistres()
        {
            Preparer();

            dsControle ds = new F04_bisSrv().ControlerActesASN(Environnement.Fichier("f11.txt", "A001;Acte interne;B;2"));

            Assert.Empty(Codes(ds));
            Assert.Equal("A001", Assert.Single(new F04_bisSrv().ExportDonnees()).CodeActeInterne);
        }

        [Fact]
        public void Fichier5_SAMX_rea_enregistre_ses_lignes()
        {
            Preparer();

            dsControle ds = new F05_ConsoSAMX_ReaSrv().ControlerConsoSAMXRea(Environnement.Fichier("f5.txt", F + ";SEJ1;12;REA01"));

            Assert.Empty(Codes(ds));
            ConsoSAMX_Rea ligne = Assert.Single(new F05_ConsoSAMX_ReaSrv().ExportDonnees());
            // The 12 of the file is stored as Nb_OMEGA.
            Assert.Equal(12m, ligne.Nb_OMEGA);
            Assert.Equal("0000000001", ligne.NumSequentiel);
        }

        [Fact]
        public void Fichier6_jours_de_seances_au_dela_de_la_duree_du_RUM()
        {
            Preparer();

            // The 5 is checked against RUM 1 of SEJ1 in UM01, which runs from 01012017 to
            // 05012017.
            dsControle ds = new F06_ConsoSiipsSrv().ControleConsoSiips(Environnement.Fichier("f6.txt", F + ";SEJ1;1;UM01;5;X;X;X"));

            Assert.Equal(new[] { "F06_C09" }, Codes(ds));
            Assert.Empty(new F06_ConsoSiipsSrv().ExportDonnees());
        }

        [Fact]
        public void Fichier6_ligne_sans_delimiteur_et_UM_inconnue_en_seances_H_sont_bloquantes()
        {
            Preparer();
            new VerPMSISRV().EnregistrerTypeUmSac(VerPMSISRV.TypeImportUMSAC.FichierPatient);
            // The DSP puts RUM 1 of SEJ1 in REA01, the UM/SA that the good line below names.
            Assert.Empty(Codes(new F02_DSPSrv().ControlerDSP(Environnement.Fichier("dsp.txt", "SEJ1;1;2;REA01"))));
            string bonne = F + ";SEJ1;1;REA01;2;X;X;X";

            // A line without delimiter gives F06_C01, and the export then stays empty: the whole
            // file is refused, good line included.
            Assert.Equal(new[] { "F06_C01" }, Codes(new F06_ConsoSiipsSrv().ControleConsoSiips(Environnement.Fichier("f6.txt", bonne, "SEJ1 sans délimiteur"))));
            Assert.Empty(new F06_ConsoSiipsSrv().ExportDonnees());
            // Unknown UM99 with H in the seventh field raises both F06_C11 and F06_C18.
            Assert.Equal(new[] { "F06_C11", "F06_C18" }, Codes(new F06_ConsoSiipsSrv().ControleConsoSiips(Environnement.Fichier("f6.txt", bonne, F + ";SEJ1;1;UM99;1;X;H;X"))));
            Assert.Empty(Codes(new F06_ConsoSiipsSrv().ControleConsoSiips(Environnement.Fichier("f6.txt", bonne))));
            // Alone, the good line passes and is stored with REA01.
            Assert.Equal("REA01", Assert.Single(new F06_ConsoSiipsSrv().ExportDonnees()).NumUmOuSa);
        }
    }
}
