namespace Quatevia.ENCC.AramisBase.IHM
{
    partial class ucImportFichier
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

        private void InitializeComponent()
        {
            this.lblTitreFichier = new System.Windows.Forms.Label();
            this.lblObligatoire = new System.Windows.Forms.Label();
            this.txtChemin = new System.Windows.Forms.TextBox();
            this.btParcourir = new System.Windows.Forms.Button();
            this.btEnregistrer = new System.Windows.Forms.Button();
            this.btAnnuler = new System.Windows.Forms.Button();
            this.lblNbLignes = new System.Windows.Forms.Label();
            this.lblNbErreurB = new System.Windows.Forms.Label();
            this.lblNbErreurNB = new System.Windows.Forms.Label();
            this.lkbRapport = new System.Windows.Forms.LinkLabel();
            this.ofdFichier = new System.Windows.Forms.OpenFileDialog();
            this.fbdRepertoire = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // lblTitreFichier
            // 
            this.lblTitreFichier.AutoSize = true;
            this.lblTitreFichier.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblTitreFichier.Location = new System.Drawing.Point(3, 5);
            this.lblTitreFichier.Name = "lblTitreFichier";
            this.lblTitreFichier.Size = new System.Drawing.Size(0, 15);
            this.lblTitreFichier.TabIndex = 0;
            // 
            // lblObligatoire
            // 
            this.lblObligatoire.AutoSize = true;
            this.lblObligatoire.ForeColor = System.Drawing.Color.Red;
            this.lblObligatoire.Location = new System.Drawing.Point(640, 6);
            this.lblObligatoire.Name = "lblObligatoire";
            this.lblObligatoire.Size = new System.Drawing.Size(90, 13);
            this.lblObligatoire.TabIndex = 1;
            this.lblObligatoire.Text = "Fichier obligatoire";
            this.lblObligatoire.Visible = false;
            // 
            // txtChemin
            // 
            this.txtChemin.Location = new System.Drawing.Point(6, 28);
            this.txtChemin.Name = "txtChemin";
            this.txtChemin.Size = new System.Drawing.Size(480, 20);
            this.txtChemin.TabIndex = 2;
            // 
            // btParcourir
            // 
            this.btParcourir.Location = new System.Drawing.Point(492, 26);
            this.btParcourir.Name = "btParcourir";
            this.btParcourir.Size = new System.Drawing.Size(30, 23);
            this.btParcourir.TabIndex = 3;
            this.btParcourir.Text = "...";
            this.btParcourir.UseVisualStyleBackColor = true;
            this.btParcourir.Click += new System.EventHandler(this.btParcourir_Click);
            // 
            // btEnregistrer
            // 
            this.btEnregistrer.Location = new System.Drawing.Point(528, 26);
            this.btEnregistrer.Name = "btEnregistrer";
            this.btEnregistrer.Size = new System.Drawing.Size(100, 23);
            this.btEnregistrer.TabIndex = 4;
            this.btEnregistrer.Text = "Contrôler";
            this.btEnregistrer.UseVisualStyleBackColor = true;
            this.btEnregistrer.Visible = false;
            this.btEnregistrer.Click += new System.EventHandler(this.btEnregistrer_Click);
            // 
            // btAnnuler
            // 
            this.btAnnuler.Enabled = false;
            this.btAnnuler.Location = new System.Drawing.Point(634, 26);
            this.btAnnuler.Name = "btAnnuler";
            this.btAnnuler.Size = new System.Drawing.Size(100, 23);
            this.btAnnuler.TabIndex = 5;
            this.btAnnuler.Text = "Annuler";
            this.btAnnuler.UseVisualStyleBackColor = true;
            this.btAnnuler.Click += new System.EventHandler(this.btAnnuler_Click);
            // 
            // lblNbLignes
            // 
            this.lblNbLignes.AutoSize = true;
            this.lblNbLignes.Location = new System.Drawing.Point(6, 58);
            this.lblNbLignes.Name = "lblNbLignes";
            this.lblNbLignes.Size = new System.Drawing.Size(45, 13);
            this.lblNbLignes.TabIndex = 6;
            this.lblNbLignes.Text = "Lignes : ";
            // 
            // lblNbErreurB
            // 
            this.lblNbErreurB.AutoSize = true;
            this.lblNbErreurB.Location = new System.Drawing.Point(130, 58);
            this.lblNbErreurB.Name = "lblNbErreurB";
            this.lblNbErreurB.Size = new System.Drawing.Size(105, 13);
            this.lblNbErreurB.TabIndex = 7;
            this.lblNbErreurB.Text = "Erreurs bloquantes : ";
            // 
            // lblNbErreurNB
            // 
            this.lblNbErreurNB.AutoSize = true;
            this.lblNbErreurNB.Location = new System.Drawing.Point(300, 58);
            this.lblNbErreurNB.Name = "lblNbErreurNB";
            this.lblNbErreurNB.Size = new System.Drawing.Size(125, 13);
            this.lblNbErreurNB.TabIndex = 8;
            this.lblNbErreurNB.Text = "Erreurs non bloquantes : ";
            // 
            // lkbRapport
            // 
            this.lkbRapport.AutoSize = true;
            this.lkbRapport.Location = new System.Drawing.Point(492, 58);
            this.lkbRapport.Name = "lkbRapport";
            this.lkbRapport.Size = new System.Drawing.Size(105, 13);
            this.lkbRapport.TabIndex = 9;
            this.lkbRapport.TabStop = true;
            this.lkbRapport.Text = "Rapport de contrôle";
            this.lkbRapport.Visible = false;
            this.lkbRapport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkbRapport_LinkClicked);
            // 
            // ucImportFichier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.lblTitreFichier);
            this.Controls.Add(this.lblObligatoire);
            this.Controls.Add(this.txtChemin);
            this.Controls.Add(this.btParcourir);
            this.Controls.Add(this.btEnregistrer);
            this.Controls.Add(this.btAnnuler);
            this.Controls.Add(this.lblNbLignes);
            this.Controls.Add(this.lblNbErreurB);
            this.Controls.Add(this.lblNbErreurNB);
            this.Controls.Add(this.lkbRapport);
            this.Name = "ucImportFichier";
            this.Size = new System.Drawing.Size(760, 82);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitreFichier;
        private System.Windows.Forms.Label lblObligatoire;
        private System.Windows.Forms.TextBox txtChemin;
        private System.Windows.Forms.Button btParcourir;
        private System.Windows.Forms.Button btEnregistrer;
        private System.Windows.Forms.Button btAnnuler;
        private System.Windows.Forms.Label lblNbLignes;
        private System.Windows.Forms.Label lblNbErreurB;
        private System.Windows.Forms.Label lblNbErreurNB;
        private System.Windows.Forms.LinkLabel lkbRapport;
        private System.Windows.Forms.OpenFileDialog ofdFichier;
        private System.Windows.Forms.FolderBrowserDialog fbdRepertoire;
    }
}
