namespace Quatevia.ENCC.Aramis
{
    partial class ucFichierAnnexe
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFichierAnnexe));
            this.lblTitre = new System.Windows.Forms.Label();
            this.ifInfoProg = new Quatevia.ENCC.AramisBase.IHM.ucImportFichier();
            this.SuspendLayout();
            // 
            // lblTitre
            // 
            this.lblTitre.AutoSize = true;
            this.lblTitre.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitre.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTitre.Location = new System.Drawing.Point(-4, 0);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(126, 20);
            this.lblTitre.TabIndex = 57;
            this.lblTitre.Text = "Fichiers annexes";
            // 
            // ifInfoProg
            // 
            this.ifInfoProg.BtEnregistrerVisible = true;
            this.ifInfoProg.CheminTextBox = "";
            this.ifInfoProg.EtapeEnCours = Quatevia.ENCC.AramisBase.DOMAINE.EnumEtape.FichierEntree;
            this.ifInfoProg.FichierObligatoire = true;
            this.ifInfoProg.FicImport = null;
            this.ifInfoProg.Location = new System.Drawing.Point(0, 32);
            this.ifInfoProg.MethodeImport = null;
            this.ifInfoProg.Name = "ifInfoProg";
            this.ifInfoProg.NomFichierExportCSV = null;
            this.ifInfoProg.NomFichierHtml = null;
            this.ifInfoProg.Size = new System.Drawing.Size(759, 92);
            this.ifInfoProg.TabIndex = 56;
            this.ifInfoProg.TitreRapport = null;
            // 
            // ucFichierAnnexe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTitre);
            this.Controls.Add(this.ifInfoProg);
            this.Name = "ucFichierAnnexe";
            this.Size = new System.Drawing.Size(776, 186);
            this.Enter += new System.EventHandler(this.ucFichierAnnexe_Enter);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Quatevia.ENCC.AramisBase.IHM.ucImportFichier ifInfoProg;
        private System.Windows.Forms.Label lblTitre;
    }
}
