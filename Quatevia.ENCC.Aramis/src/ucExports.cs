/*
 * A user control with two buttons, each of which writes an export file from the establishment's
 * imported data into a folder the user picks, then copies that file into the establishment's
 * export folder. The first handler reads query rows, keeps only those whose first column is a key
 * of a fixed code map, and writes the mapped code with the row's other two columns. The second
 * handler delegates to GenererFichierPourRTC, which sums day counts per unit and writes one line
 * per unit. Both share cheminInitial to preselect the folder dialog, and both open the chosen
 * folder once their file is written.
 */
namespace Quatevia.ENCC.Aramis
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using System.IO;
    using Quatevia.ENCC.AramisBase.SERVICE;
    using static Quatevia.ENCC.AramisBase.SERVICE.Etat;
    using Quatevia.ENCC.AramisBase.COMMON;
    using Quatevia.ENCC.Aramis.Service;
    using Quatevia.ENCC.AramisBase.IHM;
    using Quatevia.ENCC.Aramis.DOMAINE;
    using System.Diagnostics;
    using Quatevia.ENCC.AramisBase.DOMAINE;
    
    /// <summary>
    /// All state across clicks is the service field and cheminInitial; everything else lives in
    /// locals for the length of one click.
    /// </summary>
    public class ucExports : ucBase
    {
        #region Variables
        private FichierSortieMCOSrv _srvFichiersortie = new FichierSortieMCOSrv();
        // Dossier choisi au dernier export, proposé au suivant
        private string cheminInitial = "";
        #endregion

        #region Evenements
        public ucExports()
        {
            // Builds the controls and attaches both click handlers, so no export can run before
            // this call.
            InitializeComponent();
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Export du fichier .arcanh, suite à la demande du client
        /// </summary>
        private void btExportArcanh_Click(object sender, EventArgs e)
        {
            // Declared outside the try so the finally block can close it even when writing stops
            // partway.
            StreamWriter sw = null;
            // Created before the try and disposed in finally, whichever branch is taken.
            FolderBrowserDialog fbd = new FolderBrowserDialog();        
            string requete = string.Empty;
            string strPathFichierSortieArcanh = string.Empty;
            // Read up front so the finally block can build the copy's destination name even if the
            // try fails early.
            string strPrefFichierENC = new FichierSortieMCOSrv().PrefFichierENC;

            try
            {
                SortedDictionary<string, decimal> tab = new SortedDictionary<string, decimal>();

                /// Correspondance des codes d'erreurs dans Arcanh au niveau des erreurs d'Aramis
                Dictionary<string, string> dictCorrErreur = new Dictionary<string, string>();
                // Keys are the error codes read from the query's first column and values are the
                // codes written to the file; a row whose code is not a key is dropped. Add throws
                // on a repeated key, which the catch below would display, so every key must be
                // distinct.
                dictCorrErreur.Add(ResourceKeys.KeyLookup.GetString(10192), ResourceKeys.KeyLookup.GetString(10198));
                dictCorrErreur.Add(ResourceKeys.KeyLookup.GetString(10214), ResourceKeys.KeyLookup.GetString(10220));
                dictCorrErreur.Add(ResourceKeys.KeyLookup.GetString(10228), ResourceKeys.KeyLookup.GetString(10234));
                dictCorrErreur.Add(ResourceKeys.KeyLookup.GetString(10250), ResourceKeys.KeyLookup.GetString(10256));
                dictCorrErreur.Add(ResourceKeys.KeyLookup.GetString(10266), ResourceKeys.KeyLookup.GetString(10272));
                dictCorrErreur.Add(ResourceKeys.KeyLookup.GetString(10290), ResourceKeys.KeyLookup.GetString(10296));
                dictCorrErreur.Add(ResourceKeys.KeyLookup.GetString(10306), ResourceKeys.KeyLookup.GetString(10312));
                dictCorrErreur.Add(ResourceKeys.KeyLookup.GetString(10320), ResourceKeys.KeyLookup.GetString(10326));
                dictCorrErreur.Add(ResourceKeys.KeyLookup.GetString(10338), ResourceKeys.KeyLookup.GetString(10344));
                dictCorrErreur.Add(ResourceKeys.KeyLookup.GetString(10356), ResourceKeys.KeyLookup.GetString(10364));
                dictCorrErreur.Add(ResourceKeys.KeyLookup.GetString(10382), ResourceKeys.KeyLookup.GetString(10390));
                dictCorrErreur.Add(ResourceKeys.KeyLookup.GetString(10404), ResourceKeys.KeyLookup.GetString(10412));
                dictCorrErreur.Add(ResourceKeys.KeyLookup.GetString(10424), ResourceKeys.KeyLookup.GetString(10432));
                dictCorrErreur.Add(ResourceKeys.KeyLookup.GetString(10448), ResourceKeys.KeyLookup.GetString(10456));
                dictCorrErreur.Add(ResourceKeys.KeyLookup.GetString(10466), ResourceKeys.KeyLookup.GetString(10474));

                // Import statuses are read by position, so the list must hold at least eight
                // entries or indexing throws into the catch.
                List<FichierImport> lstFichiers = new FichierImportSrv().RecupererFichierImporter();
                                                
                this.Cursor = Cursors.WaitCursor;
                DateTime datDebut = DateTime.Now;

                // Without a successful eighth import no dialog opens and the path stays empty, so
                // File.Exists fails in finally and nothing is copied.
                if (lstFichiers[7].ImportOK == true)
                {
                    if (Directory.Exists(cheminInitial) == true)
                        fbd.SelectedPath = cheminInitial;

                    // Cancelling the dialog also leaves the path empty, so no file is written or
                    // copied.
                    if (fbd.ShowDialog(this) == DialogResult.OK)
                    {
                        // Output name is the chosen folder, a resource separator and prefix, the
                        // establishment's FINESS and a resource extension.
                        strPathFichierSortieArcanh = fbd.SelectedPath + ResourceKeys.KeyLookup.GetString(10492) + EtabEnCours.FINESS + ResourceKeys.KeyLookup.GetString(10546);
                        if (File.Exists(strPathFichierSortieArcanh)) File.Delete(strPathFichierSortieArcanh);

                        sw = new StreamWriter(strPathFichierSortieArcanh, false, Encoding.Default);

                        requete = RequeteMCO.SELECT_EXPORT_Fichier7_PourArcanh;
                        // If the query text is empty, the file has already been created empty; no
                        // message appears and cheminInitial is kept, but finally still copies that
                        // empty file.
                        if (requete != string.Empty)
                        {
                            foreach (List<object> vars in BaseEtab.Selection(requete))
                            {
                                if (dictCorrErreur.ContainsKey(vars[0].ToString()))
                                {
                                    string cle = dictCorrErreur[vars[0].ToString()];
                                    // Line layout: mapped code, separator, second column,
                                    // separator, third column as a decimal. A third column that
                                    // cannot convert throws, and the lines already written are
                                    // still closed and copied in finally.
                                    sw.WriteLine(cle + ResourceKeys.KeyLookup.GetString(8516) + vars[1].ToString() + ResourceKeys.KeyLookup.GetString(8516) + Convert.ToDecimal(vars[2]));
                                }
                            }                            

                            // The folder is remembered only after every row has been written.
                            cheminInitial = fbd.SelectedPath;
                            DateTime datFin = DateTime.Now;

                            MessageEnc.MessageInfo(ResourceKeys.KeyLookup.GetString(7806), ResourceKeys.KeyLookup.GetString(10558) + strPathFichierSortieArcanh + ResourceKeys.KeyLookup.GetString(10584));
                            // Starting a process on a folder path opens it in the shell's file
                            // browser.
                            System.Diagnostics.Process.Start(fbd.SelectedPath);
                            this.Cursor = Cursors.Default;
                        }
                    }
                }
                else
                {
                    MessageEnc.MessageInfo(ResourceKeys.KeyLookup.GetString(7806), ResourceKeys.KeyLookup.GetString(10638));
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown, so the click always ends here.
                AfficherErreur(ex);
            }
            finally
            {
                // Closing before the copy flushes buffered lines, so the copy holds the full
                // content written so far.
                if (sw != null) sw.Close();
                fbd.Dispose();
                string strPathFichierArcanhExportENC = EtabEnCours.RepExportENC + strPrefFichierENC + ResourceKeys.KeyLookup.GetString(10818);
                // The copy runs in finally, so it happens after the writer is closed whether or
                // not the export succeeded, and it overwrites any earlier copy in the export
                // folder. A failed copy is shown, as the export's own errors are.
                try
                {
                    if (File.Exists(strPathFichierSortieArcanh)) File.Copy(strPathFichierSortieArcanh, strPathFichierArcanhExportENC, true);
                }
                catch (Exception ex)
                {
                    AfficherErreur(ex);
                }
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Export du fichier d'extract pour RTC, suite à la demande du client
        /// </summary>
        private bool GenererFichierPourRTC(string sPath)
        {
            StreamWriter sw = null;

            // Maps each unit code to its summed day count. Lines are written in this dictionary's
            // enumeration order, not sorted.
            Dictionary<string, int> dctRetour = new Dictionary<string, int>();

            // Built before the try so finally can test for the file and copy it.
            string strPathFichierSortieExport = sPath + ResourceKeys.KeyLookup.GetString(10848) + EtabEnCours.FINESS + ResourceKeys.KeyLookup.GetString(10546);
            string strPrefFichierENC = new FichierSortieMCOSrv().PrefFichierENC;

            try
            {
                // A folder that does not exist yet is created, so the caller may pass a new path.
                if (!System.IO.Directory.Exists(sPath)) System.IO.Directory.CreateDirectory(sPath);
                sw = new StreamWriter(strPathFichierSortieExport, false, Encoding.Default);

                F02_DSPSrv dspSrv = new F02_DSPSrv();
                List<DSP> listDSP = new List<DSP>();
                List<FichierImport> lstFichiers = new FichierImportSrv().RecupererFichierImporter();
                VerPMSISRV.TypeImportUMSAC typeSac = new VerPMSISRV().ObtenirTypeUmSac();               
                
                // The source depends on the import type. The patient pathway reads from the third
                // imported file, and the correspondence file or manual entry from the second, each
                // only if that import succeeded. Any other type leaves the list empty.
                if (typeSac == VerPMSISRV.TypeImportUMSAC.FichierPatient)
                {
                    if (lstFichiers[2].ImportOK == true)
                        listDSP = dspSrv.ExportDonneesDSP();
                }
                else if (typeSac == VerPMSISRV.TypeImportUMSAC.FichierCorresp || typeSac == VerPMSISRV.TypeImportUMSAC.Manuel)
                {
                    if (lstFichiers[1].ImportOK == true)
                        listDSP = dspSrv.ExportDonneesUMSAC();
                }                

                if(listDSP.Count > 0)
                {
                    foreach(DSP dsp in listDSP)
                    {
                        // A stay of zero days counts as one: rows of 0 and 3 days for one unit
                        // give 4.
                        if(dsp.NbJouS == 0) dsp.NbJouS = 1;

                        // Only units whose code starts with one of two resource prefixes are
                        // counted; all other units are ignored.
                        if (dsp.SA.StartsWith(ResourceKeys.KeyLookup.GetString(10882)) || dsp.SA.StartsWith(ResourceKeys.KeyLookup.GetString(10892)))
                        {
                            // Repeated units accumulate, so rows of 2 and 5 days for the same code
                            // give one line with 7.
                            if (!dctRetour.ContainsKey(dsp.SA))
                                dctRetour.Add(dsp.SA, dsp.NbJouS);
                            else
                                dctRetour[dsp.SA] += dsp.NbJouS;
                        }
                    }
                    foreach(string codeRum in dctRetour.Keys)
                    {
                        // Each line is a resource prefix, the unit code, a separator and the total
                        // days.
                        sw.WriteLine(ResourceKeys.KeyLookup.GetString(10904) + codeRum + ResourceKeys.KeyLookup.GetString(8516)  + dctRetour[codeRum].ToString());
                    }

                    // Without any unit of the two prefixes there is nothing to export either.
                    if (dctRetour.Count > 0)
                        return true;
                }

                // Reached when the list is empty or no unit matched. The file still exists, empty,
                // and is copied in finally; returning false keeps the caller from updating
                // cheminInitial or opening the folder.
                MessageEnc.MessageInfo(ResourceKeys.KeyLookup.GetString(7806), ResourceKeys.KeyLookup.GetString(10918));

                return false;
            }
            catch (Exception ex)
            {
                // Errors reach the caller, which displays them.
                throw ex;
            }
            finally
            {
                // Closing first flushes the writer so the copy below sees every written line.
                if (sw != null) sw.Close();  

                string strPathFichierDossierExportENC = EtabEnCours.RepExportENC + strPrefFichierENC + ResourceKeys.KeyLookup.GetString(11112);
                // Runs in finally, so the copy overwrites the export folder's version even after a
                // failure; an exception raised here replaces any exception already propagating.
                if (File.Exists(strPathFichierSortieExport)) File.Copy(strPathFichierSortieExport, strPathFichierDossierExportENC, true);                
            }
        }

        /// <summary>
        /// Export du fichier d'extract pour RTC, suite à la demande du client
        /// </summary>
        private void btExportRTC_Click(object sender, EventArgs e)
        {
            try
            {
                // The using block disposes the dialog whether or not generation throws.
                using (FolderBrowserDialog fbd = new FolderBrowserDialog())
                {
                    if (Directory.Exists(cheminInitial) == true)
                        fbd.SelectedPath = cheminInitial;

                    if (fbd.ShowDialog(this) == DialogResult.OK)
                    {
                        // Only a true result updates the remembered folder, shows the file path
                        // and opens the folder; false means the generator has already shown its
                        // own message.
                        if (GenererFichierPourRTC(fbd.SelectedPath) == true)
                        {
                            cheminInitial = fbd.SelectedPath;
                            MessageEnc.MessageInfo(ResourceKeys.KeyLookup.GetString(7806), ResourceKeys.KeyLookup.GetString(10558) + fbd.SelectedPath + ResourceKeys.KeyLookup.GetString(10848) + EtabEnCours.FINESS + ResourceKeys.KeyLookup.GetString(11136));
                            System.Diagnostics.Process.Start(fbd.SelectedPath);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions rethrown by GenererFichierPourRTC, including a failed copy, are
                // displayed here.
                AfficherErreur(ex);
            }
        }

        #region Designer generated code

        /// <summary>
        /// InitializeComponent never assigns this, so Dispose only passes through to the base.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btExportArcanh;
        private System.Windows.Forms.Label lblTitre;
        private System.Windows.Forms.Button btExportRTC;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes child components only on an explicit Dispose call, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucExports));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.btExportArcanh = new System.Windows.Forms.Button();
            this.lblTitre = new System.Windows.Forms.Label();
            this.btExportRTC = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(46, 235);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(29, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 134;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.White;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(46, 134);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(29, 24);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 133;
            this.pictureBox2.TabStop = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label1.Location = new System.Drawing.Point(35, 235);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(504, 33);
            this.label1.TabIndex = 132;
            this.label1.Text = ResourceKeys.KeyLookup.GetString(11342);
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.BackColor = System.Drawing.SystemColors.Control;
            this.label10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label10.Location = new System.Drawing.Point(41, 129);
            this.label10.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(522, 33);
            this.label10.TabIndex = 131;
            this.label10.Text = ResourceKeys.KeyLookup.GetString(11552);
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btExportArcanh
            // 
            this.btExportArcanh.BackColor = System.Drawing.SystemColors.Control;
            this.btExportArcanh.Cursor = System.Windows.Forms.Cursors.Default;
            this.btExportArcanh.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btExportArcanh.ForeColor = System.Drawing.Color.Black;
            this.btExportArcanh.Location = new System.Drawing.Point(121, 95);
            this.btExportArcanh.Name = "btExportArcanh";
            this.btExportArcanh.Size = new System.Drawing.Size(277, 34);
            this.btExportArcanh.TabIndex = 130;
            this.btExportArcanh.Text = "Générer le fichier pour importer les erreurs dans Arcanh";
            this.btExportArcanh.UseVisualStyleBackColor = false;
            this.btExportArcanh.Click += new System.EventHandler(this.btExportArcanh_Click);
            // 
            // lblTitre
            // 
            this.lblTitre.AutoSize = true;
            this.lblTitre.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitre.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTitre.Location = new System.Drawing.Point(15, 21);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(183, 20);
            this.lblTitre.TabIndex = 129;
            this.lblTitre.Text = "Génération des fichiers";
            // 
            // btExportRTC
            // 
            this.btExportRTC.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btExportRTC.ForeColor = System.Drawing.Color.Black;
            this.btExportRTC.Location = new System.Drawing.Point(121, 201);
            this.btExportRTC.Name = "btExportRTC";
            this.btExportRTC.Size = new System.Drawing.Size(277, 31);
            this.btExportRTC.TabIndex = 128;
            this.btExportRTC.Text = "Générer le fichier pour import RTC";
            this.btExportRTC.UseVisualStyleBackColor = true;
            this.btExportRTC.Click += new System.EventHandler(this.btExportRTC_Click);
            // 
            // ucExports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.btExportArcanh);
            this.Controls.Add(this.lblTitre);
            this.Controls.Add(this.btExportRTC);
            this.Name = "ucExports";
            this.Size = new System.Drawing.Size(641, 498);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
