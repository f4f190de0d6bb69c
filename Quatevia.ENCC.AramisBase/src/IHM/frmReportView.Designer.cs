namespace Quatevia.ENCC.AramisBase.IHM
{
    partial class frmReportView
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

        #region Code généré par le Concepteur Windows Form

        private void InitializeComponent()
        {
            this.tabRapport = new System.Windows.Forms.TabControl();
            this.tpRapport = new System.Windows.Forms.TabPage();
            this.wbRapport = new System.Windows.Forms.WebBrowser();
            this.txtFichierHtml = new System.Windows.Forms.TextBox();
            this.tpDonnees = new System.Windows.Forms.TabPage();
            this.dgvDonnees = new System.Windows.Forms.DataGridView();
            this.pnlBas = new System.Windows.Forms.Panel();
            this.lkbCSV = new System.Windows.Forms.LinkLabel();
            this.btFermer = new System.Windows.Forms.Button();
            this.tabRapport.SuspendLayout();
            this.tpRapport.SuspendLayout();
            this.tpDonnees.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDonnees)).BeginInit();
            this.pnlBas.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabRapport
            // 
            this.tabRapport.Controls.Add(this.tpRapport);
            this.tabRapport.Controls.Add(this.tpDonnees);
            this.tabRapport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabRapport.Location = new System.Drawing.Point(0, 0);
            this.tabRapport.Name = "tabRapport";
            this.tabRapport.SelectedIndex = 0;
            this.tabRapport.Size = new System.Drawing.Size(884, 521);
            this.tabRapport.TabIndex = 0;
            // 
            // tpRapport
            // 
            this.tpRapport.Controls.Add(this.wbRapport);
            this.tpRapport.Controls.Add(this.txtFichierHtml);
            this.tpRapport.Location = new System.Drawing.Point(4, 22);
            this.tpRapport.Name = "tpRapport";
            this.tpRapport.Size = new System.Drawing.Size(876, 495);
            this.tpRapport.TabIndex = 0;
            this.tpRapport.Text = "Rapport";
            this.tpRapport.UseVisualStyleBackColor = true;
            // 
            // wbRapport
            // 
            this.wbRapport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbRapport.Location = new System.Drawing.Point(0, 20);
            this.wbRapport.Name = "wbRapport";
            this.wbRapport.Size = new System.Drawing.Size(876, 475);
            this.wbRapport.TabIndex = 1;
            // 
            // txtFichierHtml
            // 
            this.txtFichierHtml.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFichierHtml.Location = new System.Drawing.Point(0, 0);
            this.txtFichierHtml.Name = "txtFichierHtml";
            this.txtFichierHtml.ReadOnly = true;
            this.txtFichierHtml.Size = new System.Drawing.Size(876, 20);
            this.txtFichierHtml.TabIndex = 0;
            // 
            // tpDonnees
            // 
            this.tpDonnees.Controls.Add(this.dgvDonnees);
            this.tpDonnees.Location = new System.Drawing.Point(4, 22);
            this.tpDonnees.Name = "tpDonnees";
            this.tpDonnees.Size = new System.Drawing.Size(876, 495);
            this.tpDonnees.TabIndex = 1;
            this.tpDonnees.Text = "Données";
            this.tpDonnees.UseVisualStyleBackColor = true;
            // 
            // dgvDonnees
            // 
            this.dgvDonnees.AllowUserToAddRows = false;
            this.dgvDonnees.AllowUserToDeleteRows = false;
            this.dgvDonnees.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDonnees.Location = new System.Drawing.Point(0, 0);
            this.dgvDonnees.Name = "dgvDonnees";
            this.dgvDonnees.ReadOnly = true;
            this.dgvDonnees.Size = new System.Drawing.Size(876, 495);
            this.dgvDonnees.TabIndex = 0;
            // 
            // pnlBas
            // 
            this.pnlBas.Controls.Add(this.lkbCSV);
            this.pnlBas.Controls.Add(this.btFermer);
            this.pnlBas.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBas.Location = new System.Drawing.Point(0, 521);
            this.pnlBas.Name = "pnlBas";
            this.pnlBas.Size = new System.Drawing.Size(884, 40);
            this.pnlBas.TabIndex = 1;
            // 
            // lkbCSV
            // 
            this.lkbCSV.AutoSize = true;
            this.lkbCSV.Location = new System.Drawing.Point(12, 13);
            this.lkbCSV.Name = "lkbCSV";
            this.lkbCSV.Size = new System.Drawing.Size(120, 13);
            this.lkbCSV.TabIndex = 0;
            this.lkbCSV.TabStop = true;
            this.lkbCSV.Text = "Ouvrir l'export CSV";
            this.lkbCSV.Visible = false;
            this.lkbCSV.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkbCSV_LinkClicked);
            // 
            // btFermer
            // 
            this.btFermer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btFermer.Location = new System.Drawing.Point(797, 8);
            this.btFermer.Name = "btFermer";
            this.btFermer.Size = new System.Drawing.Size(75, 23);
            this.btFermer.TabIndex = 1;
            this.btFermer.Text = "Fermer";
            this.btFermer.UseVisualStyleBackColor = true;
            this.btFermer.Click += new System.EventHandler(this.btFermer_Click);
            // 
            // frmReportView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 561);
            this.Controls.Add(this.tabRapport);
            this.Controls.Add(this.pnlBas);
            this.Name = "frmReportView";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Rapport";
            this.Load += new System.EventHandler(this.frmReportView_Load);
            this.tabRapport.ResumeLayout(false);
            this.tpRapport.ResumeLayout(false);
            this.tpRapport.PerformLayout();
            this.tpDonnees.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDonnees)).EndInit();
            this.pnlBas.ResumeLayout(false);
            this.pnlBas.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabRapport;
        private System.Windows.Forms.TabPage tpRapport;
        private System.Windows.Forms.WebBrowser wbRapport;
        private System.Windows.Forms.TextBox txtFichierHtml;
        private System.Windows.Forms.TabPage tpDonnees;
        private System.Windows.Forms.DataGridView dgvDonnees;
        private System.Windows.Forms.Panel pnlBas;
        private System.Windows.Forms.LinkLabel lkbCSV;
        private System.Windows.Forms.Button btFermer;
    }
}
