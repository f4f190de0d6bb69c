using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Quatevia.ENCC.Aramis
{
    /// <summary>
    /// Affiche la progression 
    /// </summary>
    public class ucProgression : UserControl 
    {
        /// <summary>
        /// Créer une nouvelle instance de la classe <see cref="ucProgression"/>
        /// </summary>
        public ucProgression()
        {   
            // Cet appel est requis par le Concepteur Windows Form.
            InitializeComponent();
        }

        /// <summary>
        /// Disposer
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is only non-null when the designer added components to this control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// This is the single label that shows the current step text. It fills the whole control.
        /// </summary>
        private System.Windows.Forms.Label laEtape;

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.laEtape = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.laEtape.BackColor = System.Drawing.Color.Transparent;
            this.laEtape.Dock = System.Windows.Forms.DockStyle.Fill;
            this.laEtape.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.laEtape.Location = new System.Drawing.Point(0, 0);
            this.laEtape.Name = "laEtape";
            this.laEtape.Padding = new System.Windows.Forms.Padding(4);
            this.laEtape.Size = new System.Drawing.Size(400, 24);
            this.laEtape.TabIndex = 2;
            this.laEtape.Text = "Progression du traitement...";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.laEtape);
            this.Name = "ucProgression";
            this.Size = new System.Drawing.Size(400, 24);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
