namespace Quatevia.ENCC.AramisBase.IHM
{
    partial class msgBase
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
            this.lblMessage = new System.Windows.Forms.Label();
            this.dgvErreurs = new System.Windows.Forms.DataGridView();
            this.lstFichiers = new System.Windows.Forms.ListBox();
            this.pnlBas = new System.Windows.Forms.Panel();
            this.btOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErreurs)).BeginInit();
            this.pnlBas.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblMessage.Location = new System.Drawing.Point(0, 0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Padding = new System.Windows.Forms.Padding(8);
            this.lblMessage.Size = new System.Drawing.Size(684, 70);
            this.lblMessage.TabIndex = 0;
            // 
            // dgvErreurs
            // 
            this.dgvErreurs.AllowUserToAddRows = false;
            this.dgvErreurs.AllowUserToDeleteRows = false;
            this.dgvErreurs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvErreurs.Location = new System.Drawing.Point(0, 70);
            this.dgvErreurs.Name = "dgvErreurs";
            this.dgvErreurs.ReadOnly = true;
            this.dgvErreurs.Size = new System.Drawing.Size(684, 211);
            this.dgvErreurs.TabIndex = 1;
            // 
            // lstFichiers
            // 
            this.lstFichiers.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lstFichiers.Location = new System.Drawing.Point(0, 281);
            this.lstFichiers.Name = "lstFichiers";
            this.lstFichiers.Size = new System.Drawing.Size(684, 82);
            this.lstFichiers.TabIndex = 2;
            // 
            // pnlBas
            // 
            this.pnlBas.Controls.Add(this.btOK);
            this.pnlBas.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBas.Location = new System.Drawing.Point(0, 363);
            this.pnlBas.Name = "pnlBas";
            this.pnlBas.Size = new System.Drawing.Size(684, 40);
            this.pnlBas.TabIndex = 3;
            // 
            // btOK
            // 
            this.btOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btOK.Location = new System.Drawing.Point(597, 8);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // msgBase
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 403);
            this.Controls.Add(this.dgvErreurs);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lstFichiers);
            this.Controls.Add(this.pnlBas);
            this.MinimizeBox = false;
            this.Name = "msgBase";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.msgBase_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvErreurs)).EndInit();
            this.pnlBas.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        protected System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.DataGridView dgvErreurs;
        private System.Windows.Forms.ListBox lstFichiers;
        private System.Windows.Forms.Panel pnlBas;
        private System.Windows.Forms.Button btOK;
    }
}
