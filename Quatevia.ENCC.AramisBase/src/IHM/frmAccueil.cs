/*
 * Shows the startup welcome window: a title taken from the running executable's assembly name, a
 * fixed read-only RTF notice, a "don't show again" checkbox and a close button. ParamSrv is read
 * once in the constructor and written at most once, on close. A non-empty stored value hides the
 * checkbox. Checking the box before closing stores a fixed value, so later instances of the form
 * hide the checkbox.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.Common;
using System.Resources;

namespace Quatevia.ENCC.AramisBase.IHM
{
    public class frmAccueil : System.Windows.Forms.Form
    {

        #region constructeur

        public frmAccueil()
        {
            // Must run first: it creates lblTitre, richTextBox1 and cbPlusAfficher, which the next
            // statements set; before this call those fields are null.
            InitializeComponent();

            // Every ".DI" is removed from the entry assembly's simple name, and the result
            // overrides the designer text; for example "Aramis.DI" becomes "Aramis".
            this.lblTitre.Text = System.Reflection.Assembly.GetEntryAssembly().GetName().Name.Replace(".DI","");

            ParamSrv paramSrv = new ParamSrv();

            string aff = paramSrv.Obtenir_AfficherAccueil();

            // Rtf replaces the empty text the designer set. The string is RTF with code page 1252,
            // and accented characters are written as \'xx escapes, so any edit must keep that
            // escaping and keep the braces balanced.
            this.richTextBox1.Rtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1036{\\fonttbl{\\f0\\fswiss\\fcharset0 Arial;}{\\f1\\fswiss\\fprq2\\fcharset0 Arial;}}\r\n" +
                                "  {\\colortbl ;\\red0\\green0\\blue0;\\red0\\green0\\blue255;\\red195\\green13\\blue139;\\red237\\green28\\blue36;}\r\n" +
                                " \\viewkind4\\uc1\\pard\\sa200\\sl276\\slmult1\\cf1\\f0\\fs20\\lang12 Dans le cadre \\'e0 l'entr\\'e9e dans l'obligation des \\'e9tablissements de transmettre \\'e0 l'QUATEVIA les bases de donn\\'e9es de l'ann\\'e9e <your year here/> via le portail ENCC, vous pouvez utiliser l'outil Aramis pour :\\par\r\n" +
                                "\\pard\\li200\\sa200\\sl276\\slmult1 {\\*\\listtext\\pard\\plain\\cf1\\f0\\fs20\\lang12 \\'b7\\tab}* pr\\'e9parer les donn\\'e9es afin de g\\'e9n\\'e9rer le fichier exportable vers le portail ENCC en dehors des environnements de production des \\'e9tablissements,\\par\r\n" +
                                "{\\*\\listtext\\pard\\plain\\cf1\\f0\\fs20\\lang12 \\'b7\\tab}* exporter toutes bases de donn\\'e9es MCO (y compris pour les p\\'e9riodes de mode de test).\\par\r\n" +
                                "\\pard\\li200\\sa200\\sl276\\slmult1\\par\r\n" +
                                "\\par\r\n" +
                                "\\pard\\sa200\\sl276\\slmult1\\par\r\n" +
                                "}";

            // Null or empty means no preference has been stored yet, so the checkbox is offered;
            // any stored value, whatever its content, hides it.
            if (string.IsNullOrEmpty(aff))
            {
                this.cbPlusAfficher.Visible = true;
            }
            else
            {
                this.cbPlusAfficher.Visible = false;
            }

        }

        #endregion constructeur

        #region methodes
        
        private void button1_Click(object sender, EventArgs e)
        {
            // The checkbox is read after Close is called. A value is written only when the box is
            // checked; leaving it unchecked stores nothing and leaves any earlier value in place.
            this.Close();
            if (cbPlusAfficher.Checked == true)
            {
                ParamSrv paramSrv = new ParamSrv();
                // Any non-empty stored value hides the checkbox through the constructor's check;
                // this fixed value is the one saved.
                string valeur = "pasaffich_v_91O25_8sF8_t";
                paramSrv.EnregistrerAfficherAccueil(valeur);
            }
        }


        #endregion

        #region Code généré par le Concepteur Windows Form
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private System.Windows.Forms.Label lblTitre;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private CheckBox cbPlusAfficher;
        private Button button1;
        private RichTextBox richTextBox1;


        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds container-hosted components; the
            // child controls are disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAccueil));
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.lblTitre = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbPlusAfficher = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("logoPictureBox.Image")));
            this.logoPictureBox.Location = new System.Drawing.Point(12, 12);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(124, 96);
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.logoPictureBox.TabIndex = 16;
            this.logoPictureBox.TabStop = false;
            // 
            // lblTitre
            // 
            this.lblTitre.BackColor = System.Drawing.Color.Transparent;
            this.lblTitre.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitre.Font = new System.Drawing.Font("Arial", 18F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitre.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTitre.Location = new System.Drawing.Point(0, 0);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(776, 108);
            this.lblTitre.TabIndex = 15;
            this.lblTitre.Text = "Aramis";
            this.lblTitre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox1.Controls.Add(this.richTextBox1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(21, 114);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(743, 219);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Location = new System.Drawing.Point(25, 63);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(702, 150);
            this.richTextBox1.TabIndex = 20;
            this.richTextBox1.Text = "";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(699, 44);
            this.label1.TabIndex = 9;
            this.label1.Text = "Important : se référer au guide utilisateur avant toute opération sur votre poste";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbPlusAfficher
            // 
            this.cbPlusAfficher.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbPlusAfficher.AutoSize = true;
            this.cbPlusAfficher.Font = new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbPlusAfficher.Location = new System.Drawing.Point(21, 352);
            this.cbPlusAfficher.Name = "cbPlusAfficher";
            this.cbPlusAfficher.Size = new System.Drawing.Size(253, 19);
            this.cbPlusAfficher.TabIndex = 19;
            this.cbPlusAfficher.Text = "Ne plus afficher au démarrage l\'application";
            this.cbPlusAfficher.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Location = new System.Drawing.Point(338, 352);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 18;
            this.button1.Text = "Fermer";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frmAccueil
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(776, 397);
            this.Controls.Add(this.cbPlusAfficher);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.logoPictureBox);
            this.Controls.Add(this.lblTitre);
            this.MinimumSize = new System.Drawing.Size(792, 435);
            this.Name = "frmAccueil";
            this.Text = "Accueil";
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

}
