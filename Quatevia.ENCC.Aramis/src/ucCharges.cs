/*
 * Shows the import frames of charge files 7, 8 and 9 for the current establishment. The
 * constructor lays out the controls, reads the accepted expense types once and calls
 * InitialiserFichier for each frame. That method builds a dedicated F0X_ChargesCOMMUNSrv for the
 * file and hands it to the frame through the import callback, which runs the control and writes
 * the CSV export. All three frames share AnnulerImportFichier as their cancel callback, which
 * validates the step again once every import is in order.
 */
namespace Quatevia.ENCC.Aramis
{
    using System;
    using System.IO;
    using Quatevia.ENCC.Aramis.Service;
    using Quatevia.ENCC.AramisBase.DOMAINE;
    using Quatevia.ENCC.AramisBase.IHM;
    using Quatevia.ENCC.AramisBase.SERVICE;

    /// <summary>
    /// Classe de présentation de formulaire UsrControl
    /// associé à l'étape des fichiers de charges 7, 8 et 9
    /// </summary>
    public class ucCharges : ucBase
    {
        #region Champs

        /// <summary>
        /// Types de dépense acceptés, livrés avec le programme : une ligne par type, "id du fichier;code;libellé"
        /// </summary>
        private const string FICHIER_TYPES_DEPENSE = "fichiers\\TYPES_DEPENSE.txt";

        private EnumEtape _etapeEnCours = EnumEtape.FichierEntree;
        private EtapeSrv _srvEtape = new EtapeSrv();
        private FichierImportSrv _srvfiimport = new FichierImportSrv();

        private ucImportFichier ifCharges7;
        private ucImportFichier ifCharges8;
        private ucImportFichier ifCharges9;
        private System.Windows.Forms.Label lblTitre;

        #endregion

        #region constructeur UsrControl

        public ucCharges()
        {
            // Must run first: InitialiserFichier sets properties on ifCharges7 to ifCharges9,
            // which stay null until this creates them.
            this.InitializeComponent();

            // Chaque fichier remplit sa table et écrit le fichier de sortie que la transmission envoie
            string[] typesDepense = File.ReadAllLines(Etat.CheminApplication + FICHIER_TYPES_DEPENSE);
            // For a rejected expense type, file 7 takes the OQN label when the establishment
            // status is oqn and the DAF label otherwise.
            this.InitialiserFichier(this.ifCharges7, 7, RequeteMCO.TABLE_CHARGES_COMPTE_TIERS, "EXAMBIO.csv", typesDepense,
                (Etat.EtabEnCours.Statut == Statut.oqn) ? Service.Controle.LIB_F7_C02_OQN : Service.Controle.LIB_F7_C02_DAF);
            this.InitialiserFichier(this.ifCharges8, 8, RequeteMCO.TABLE_CHARGES_HONORAIRES, "FICHACTE.csv", typesDepense, Service.Controle.LIB_F8_C02);
            this.InitialiserFichier(this.ifCharges9, 9, RequeteMCO.TABLE_CHARGES_MED_COMPTA_EXPLOIT, "FICHMED.csv", typesDepense, Service.Controle.LIB_F9_C02);
        }

        #endregion

        #region methodes privées

        /// <summary>
        /// Paramètre le service des charges et le cadre d'import d'un fichier
        /// </summary>
        private void InitialiserFichier(ucImportFichier cadre, int idFichier, string nomTable, string ficSortie, string[] typesDepense, string libelleTypeNonAccepte)
        {
            F0X_ChargesCOMMUNSrv srvCharges = new F0X_ChargesCOMMUNSrv();
            srvCharges.IdFichier_renseigne = idFichier;
            srvCharges.NomTABLE = nomTable;
            srvCharges.nomFicDetailErreurs = "Charges" + idFichier + "_DetailErreursCtrLog.csv";
            srvCharges.NumRAPPORT = "F" + idFichier + "#0001";
            srvCharges.ExtensionFicSortie = ficSortie;
            srvCharges.ErreurFichier.Add(Service.Controle.FCHARGES_C02, libelleTypeNonAccepte ?? string.Empty);
            foreach (string ligne in typesDepense)
            {
                // Only lines with exactly three fields whose first field equals the file number
                // are kept. For example, "8;X;Y" adds X and Y for file 8 only, and a label
                // containing a semicolon makes four fields, so its line is dropped. Codes and
                // labels are added in step, so index i of one list matches index i of the other.
                string[] type = ligne.Split(';');
                if (type.Length == 3 && type[0] == idFichier.ToString())
                {
                    srvCharges.typeDepenseOK.Add(type[1]);
                    srvCharges.libelleDepenseOK.Add(type[2]);
                }
            }

            // Titre et statut du fichier : ceux de la liste des fichiers à importer
            FichierImport fichier = _srvfiimport.ListeFichierImportInitial().Find(f => f.Id == idFichier);
            // Find returns null when the initial list has no entry with this number, and this line
            // then throws.
            cadre.TitreFichier = fichier.TitreFichier;
            cadre.TitreRapport = "FICHIER " + fichier.TitreFichier.ToUpper();
            cadre.MethodeImport = () =>
            {
                // Exceptions from the control or the export go to TraiterErreur and don't leave
                // the callback; the CSV name is recomputed from the current report name just
                // before writing.
                try
                {
                    cadre.DsControle = srvCharges.ControlerChargesCOMMUN(cadre.CheminTextBox);
                    cadre.NomFichierExportCSV = new FileInfo(cadre.NomFichierHtml.FullName.Replace(".htm", ".csv"));
                    srvCharges.GenererCSVStandard(cadre.DsControle, cadre.NomFichierExportCSV.FullName);
                }
                catch (Exception e)
                {
                    TraiterErreur(e);
                }
            };
            cadre.MethodeAnnulerFichier = AnnulerImportFichier;
            cadre.FichierObligatoire = false;
            // For file 7 this gives ARAMIS_0310_07-Charges-0000-RAPPORT_CONTROLE.htm in the
            // establishment's folder, and the export takes the same name ending in .csv.
            cadre.NomFichierHtml = new FileInfo(Etat.EtabEnCours.CheminFichiers + "ARAMIS_0310_0" + idFichier + "-Charges-0000-RAPPORT_CONTROLE.htm");
            cadre.NomFichierExportCSV = new FileInfo(cadre.NomFichierHtml.FullName.Replace(".htm", ".csv"));
            cadre.FicImport = _srvfiimport.RecupererFichierImportParId(idFichier);
            // An empty path is shown when the file has no import record yet.
            cadre.CheminTextBox = (cadre.FicImport != null) ? cadre.FicImport.CheminFichier : string.Empty;
            cadre.BtEnregistrerVisible = true;
            cadre.GererEnRepertoire = (Etat.EtabEnCours.TypeImportFichiers == TypeImport.Dossier);
            // The frame is usable for files marked dgfoqn or whose status equals the
            // establishment's.
            cadre.Enabled = (fichier.StatutFichier == Statut.dgfoqn || fichier.StatutFichier == Etat.EtabEnCours.Statut);
        }

        /// <summary>
        /// Annule les résultats de l'import en cours
        /// </summary>
        private void AnnulerImportFichier()
        {
            try
            {
                // The step is validated again only when all imports check out; otherwise it stays
                // as it was.
                if (new FichierImportSrv().VerifImportToutOk())
                {
                    _srvEtape.ValiderEtape(_etapeEnCours);
                }
            }
            catch (Exception ex)
            {
                this.TraiterErreur(ex);
            }
        }

        #endregion

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Frames sit at y 35, 133 and 231, each 92 high, leaving 6 pixels between them below the
        /// title.
        /// </summary>
        private void InitializeComponent()
        {
            this.ifCharges7 = new ucImportFichier();
            this.ifCharges8 = new ucImportFichier();
            this.ifCharges9 = new ucImportFichier();
            this.lblTitre = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ifCharges7
            // 
            this.ifCharges7.EtapeEnCours = EnumEtape.FichierEntree;
            this.ifCharges7.Location = new System.Drawing.Point(0, 35);
            this.ifCharges7.Name = "ifCharges7";
            this.ifCharges7.Size = new System.Drawing.Size(780, 92);
            this.ifCharges7.TabIndex = 0;
            // 
            // ifCharges8
            // 
            this.ifCharges8.EtapeEnCours = EnumEtape.FichierEntree;
            this.ifCharges8.Location = new System.Drawing.Point(0, 133);
            this.ifCharges8.Name = "ifCharges8";
            this.ifCharges8.Size = new System.Drawing.Size(780, 92);
            this.ifCharges8.TabIndex = 1;
            // 
            // ifCharges9
            // 
            this.ifCharges9.EtapeEnCours = EnumEtape.FichierEntree;
            this.ifCharges9.Location = new System.Drawing.Point(0, 231);
            this.ifCharges9.Name = "ifCharges9";
            this.ifCharges9.Size = new System.Drawing.Size(780, 92);
            this.ifCharges9.TabIndex = 2;
            // 
            // lblTitre
            // 
            this.lblTitre.AutoSize = true;
            this.lblTitre.Font = new System.Drawing.Font(this.Font.FontFamily, 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitre.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTitre.Location = new System.Drawing.Point(0, 0);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.TabIndex = 3;
            this.lblTitre.Text = "Fichiers de charges";
            // 
            // ucCharges
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTitre);
            this.Controls.Add(this.ifCharges7);
            this.Controls.Add(this.ifCharges8);
            this.Controls.Add(this.ifCharges9);
            this.Name = "ucCharges";
            this.Size = new System.Drawing.Size(780, 330);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
