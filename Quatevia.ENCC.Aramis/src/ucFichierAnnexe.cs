/*
 * Sets up a WinForms control for annex files around a shared import control. The constructor
 * configures that control: its titles, the import and cancel callbacks, the stored import record,
 * a report HTML path under the working folder's Menu subfolder with a CSV beside it, and folder
 * mode. On import, the annex check runs on the chosen path, and its dataset is handed to the
 * control and written out as CSV. The cancel callback validates the current step only when the
 * import service says every import is correct. Entering the control warns when the closing step is
 * not accessible.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Quatevia.ENCC.AramisBase.IHM;
using Quatevia.ENCC.AramisBase.COMMON;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.Aramis.Service;

namespace Quatevia.ENCC.Aramis
{
    public partial class ucFichierAnnexe : ucBase
    {
        private FichierImportSrv _srvfiimport = new FichierImportSrv();
        /// <summary>
        /// Working folder of the current establishment, read once in the constructor; the report
        /// paths are built from it.
        /// </summary>
        private string _repTrav = string.Empty;
        private dsControle _dsControleInfoSejourProg;
        private EtapeSrv _srvEtape = new EtapeSrv();
        /// <summary>
        /// The step validated by AnnulerImportFichier; it stays at FichierEntree, since nothing
        /// here changes it.
        /// </summary>
        private AramisBase.DOMAINE.EnumEtape _etapeEnCours = AramisBase.DOMAINE.EnumEtape.FichierEntree;
        private F0X_FichiersAnnexesSrv srvFicAnnexe = new F0X_FichiersAnnexesSrv();

        public ucFichierAnnexe()
        {
            InitializeComponent();

            _repTrav = Etat.EtabEnCours.CheminFichiers;

            this.ifInfoProg.TitreFichier = "Fichier des fichiers annexes";
            this.ifInfoProg.TitreRapport = "Contrôle des fichiers annexes";
            this.ifInfoProg.MethodeImport = ImporterFichier20;
            this.ifInfoProg.MethodeAnnulerFichier = AnnulerImportFichier;
            this.ifInfoProg.FichierObligatoire = false;
            // May be null; the text-box line below handles that case by showing an empty path.
            this.ifInfoProg.FicImport = _srvfiimport.RecupererFichierImportParId(10);
            this.ifInfoProg.NomFichierHtml = new FileInfo(_repTrav + @"\Menu\RepFichierAnnexes.htm");
            // The CSV path is the HTML path with ".htm" replaced (same folder, kept in its case);
            // any other ".htm" occurrence in the path is replaced too.
            this.ifInfoProg.NomFichierExportCSV = new FileInfo(this.ifInfoProg.NomFichierHtml.FullName.Replace(".htm", ".csv"));
            ifInfoProg.CheminTextBox = ifInfoProg.FicImport == null ? string.Empty : ifInfoProg.FicImport.CheminFichier;

            ifInfoProg.Enabled = true;
            ifInfoProg.BtEnregistrerVisible = true;

            // Import works on a directory rather than a single file when the establishment is set
            // to import by folder.
            ifInfoProg.GererEnRepertoire = Etat.EtabEnCours.TypeImportFichiers == AramisBase.DOMAINE.TypeImport.Dossier;

        }

        private void ucFichierAnnexe_Enter(object sender, EventArgs e)
        {
            // The prerequisite warning appears only when the closing step is not accessible. It is
            // shown again each time the control gains focus.
            if (!_srvEtape.RecupererAccessibilite(AramisBase.DOMAINE.EnumEtape.Cloture))
            {
                string messErr = "Pour que les édition soient à jour, les actions suivantes doivent avoir\nété effectuées :\n";

                if (!_srvEtape.RecupererEtape(AramisBase.DOMAINE.EnumEtape.B_IMPORT).Valide)
                {
                    messErr += "\n-import de sejours";
                }
                if (!_srvEtape.RecupererEtape(AramisBase.DOMAINE.EnumEtape.B_IMPORT).Valide)
                {
                    messErr += "\n-validation des qualificatifs de séjours";
                }
                if (!_srvEtape.RecupererEtape(AramisBase.DOMAINE.EnumEtape.B_IMPORT).Valide)
                {
                    messErr += "\n-validation des qualificatifs de RSF";
                }
                // The message is shown even when none of the checks above added a line.
                Quatevia.ENCC.AramisBase.COMMON.MessageEnc.MessageError("Informations programme des acticvités", messErr);
            }
        }

        /// <summary>
        /// Valide l'étape en cours si tous les fichiers importés sont corrects
        /// </summary>
        private void AnnulerImportFichier()
        {
            //Permet de valider l'étape si l'intégralité des fichiers importés sont bons
            try
            {
                FichierImportSrv Service = new FichierImportSrv();
                // When any import is not correct, the step is simply left as it was and no message
                // is shown.
                if (Service.VerifImportToutOk())
                {
                    _srvEtape.ValiderEtape(_etapeEnCours);
                }
            }
            catch (Exception ex)
            {
                TraiterErreur(ex);
            }
        }

        /// <summary>
        /// Contrôle des fichiers annexes puis export du résultat
        /// </summary>
        private void ImporterFichier20()
        {
            try
            {
                // Uses whatever path is currently in the text box, so the user's latest choice is
                // what gets checked.
                _dsControleInfoSejourProg = srvFicAnnexe.ControleAnnexe(ifInfoProg.CheminTextBox);
                ifInfoProg.DsControle = _dsControleInfoSejourProg;

                // Re-derives the CSV path from the current HTML path right before writing, so the
                // CSV always lands beside the report.
                ifInfoProg.NomFichierExportCSV = new FileInfo(ifInfoProg.NomFichierHtml.FullName.Replace(".htm", ".csv"));

                // Génération du fichier structure des fichiers annexes
                srvFicAnnexe.GenererCSVStandard(_dsControleInfoSejourProg, ifInfoProg.NomFichierExportCSV.FullName);
            }
            catch (Exception ex)
            {
                // Errors from either the check or the CSV generation stop the export and go to the
                // base control's handler.
                TraiterErreur(ex);
            }
        }
    }
}
