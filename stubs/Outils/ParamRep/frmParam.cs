// Remplaçant de Quatevia.Outils.ParamRep.frmParam (choix du répertoire de travail, bibliothèque
// extérieure indisponible) : choisir, vérifier, enregistrer, puis prévenir l'application.
using System;
using System.Drawing;
using System.Windows.Forms;
using Quatevia.Outils.ParamRep.Properties;

namespace Quatevia.Outils.ParamRep
{
    public class frmParam : Form
    {
        private readonly TextBox txtRepertoire = new TextBox { Location = new Point(12, 32), Width = 400 };

        public frmParam()
        {
            Text = "Répertoire de travail";
            ClientSize = new Size(470, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            txtRepertoire.Text = string.IsNullOrEmpty(Settings.Default.RepertoireTravail) ? ParamRepertoire.RepertoireDefaut : Settings.Default.RepertoireTravail;
            Button btnParcourir = new Button { Text = "...", Location = new Point(418, 30), Width = 40 };
            Button btnEnregistrer = new Button { Text = "Enregistrer", Location = new Point(302, 66), Width = 75 };
            Button btnAnnuler = new Button { Text = "Annuler", Location = new Point(383, 66), Width = 75, DialogResult = DialogResult.Cancel };
            btnParcourir.Click += btnParcourir_Click;
            btnEnregistrer.Click += btnEnregistrer_Click;
            CancelButton = btnAnnuler;
            Controls.AddRange(new Control[] { new Label { Text = "Répertoire de travail :", AutoSize = true, Location = new Point(12, 12) }, txtRepertoire, btnParcourir, btnEnregistrer, btnAnnuler });
        }

        private void btnParcourir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog { SelectedPath = txtRepertoire.Text };
            if (fbd.ShowDialog() == DialogResult.OK)
                txtRepertoire.Text = fbd.SelectedPath;
        }

        private void btnEnregistrer_Click(object sender, EventArgs e)
        {
            string repertoire = txtRepertoire.Text.EndsWith(@"\") ? txtRepertoire.Text : txtRepertoire.Text + @"\";
            if (!ParamRepertoire.VerifAuthorisationRep(repertoire))
            {
                MessageBox.Show("Impossible d'écrire dans le répertoire " + repertoire, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ParamRepertoire.SaveParamRepertoire(repertoire, "", "");
            if (ParamRepertoire.MethodeDelegEnregistrer != null)
                ParamRepertoire.MethodeDelegEnregistrer();
            Close();
        }
    }
}
