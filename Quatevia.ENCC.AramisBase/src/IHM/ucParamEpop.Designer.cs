namespace Quatevia.ENCC.AramisBase.IHM
{
    partial class ucParamEpop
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
            this.ciParamEpop = new Quatevia.ePMSI.UI.ConfigurationInterface();
            this.btEnregistrer = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ciParamEpop
            // 
            this.ciParamEpop.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ciParamEpop.BackColor = System.Drawing.Color.Transparent;
            this.ciParamEpop.Location = new System.Drawing.Point(3, 3);
            this.ciParamEpop.Name = "ciParamEpop";
            this.ciParamEpop.Size = new System.Drawing.Size(503, 258);
            this.ciParamEpop.TabIndex = 0;
            // 
            // btEnregistrer
            // 
            this.btEnregistrer.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btEnregistrer.Location = new System.Drawing.Point(411, 267);
            this.btEnregistrer.Name = "btEnregistrer";
            this.btEnregistrer.Size = new System.Drawing.Size(95, 25);
            this.btEnregistrer.TabIndex = 1;
            this.btEnregistrer.Text = "Enregistrer";
            this.btEnregistrer.UseVisualStyleBackColor = true;
            this.btEnregistrer.Click += new System.EventHandler(this.btEnregistrer_Click);
            // 
            // ucParamEpop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ciParamEpop);
            this.Controls.Add(this.btEnregistrer);
            this.Name = "ucParamEpop";
            this.Size = new System.Drawing.Size(509, 299);
            this.VisibleChanged += new System.EventHandler(this.ucParamEpop_VisibleChanged);
            this.ResumeLayout(false);
        }

        #endregion

        private Quatevia.ePMSI.UI.ConfigurationInterface ciParamEpop;
        private System.Windows.Forms.Button btEnregistrer;
    }
}
