/*
 * Builds an HTML synthesis of import errors. Each imported file with a positive Id and ImportOK
 * set gets a report in a dsControle, with one row per error summary line giving its count and its
 * share of the file's lines. The dataset is written to the given XML path, turned into the HTML
 * path by Param\nextgeneration.xsl under the application startup folder, and the XML is then
 * deleted. Any failure is wrapped in AramisException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.ISERVICE;
using Quatevia.ENCC.AramisBase.Common;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Xsl;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    /// <summary>
    /// service pour les fichiers de sortie
    /// </summary>
    public class FichierSortieSrv : IFichierSortieSrv
    {
       /// <summary>
        /// geneation du fichier xml à partir du DS, sauvegarde dans le fichier html
       /// </summary>
       /// <param name="nomfichierxml"></param>
       /// <param name="nomfichierhtml"></param>
        public void GenererFichierSynthese(string nomfichierxml, string nomfichierhtml)
        {
            try
            {
                FichierImportSrv servicefichierimport = new FichierImportSrv();
                List<FichierImport> listeFichierimport = servicefichierimport.RecupererFichierImporter();
                dsControle Ds = new dsControle();
                Ds.FichierEnControl = new FichierImport(0,"");
                ControlerSrv srvControl = new ControlerSrv();
                ErreurSrv srvErreur = new ErreurSrv();
                foreach (FichierImport fi in listeFichierimport)
                {
                    // Files with an Id of 0 or an import that did not succeed get no report.
                    if (fi.Id > 0 && fi.ImportOK == true)
                    {
                        Rapport rapport = new Rapport();
                        rapport.NumRapport = "Erreur" + fi.Id.ToString();
                        rapport.Description = fi.TitreFichier;

                        DataTable table = new DataTable();
                        table.Columns.Add("Astuce");
                        table.Columns.Add("Firme");
                        table.Columns.Add("NbOccurence");
                        table.Columns.Add("Pourcentage");
                        foreach (List<object> l in srvErreur.RecupererListeErreurSynthese(fi.Id))
                        {
                            DataRow row = table.NewRow();
                            row[0] = Convert.ToString(l[0]);
                            row[1] = Convert.ToString(l[1]);
                            row[2] = Convert.ToInt32(l[2]);
                            // This is the share of the file's NbLignes: 25 occurrences in 200
                            // lines give 0.125, shown as "12.5%". A file with NbLignes of 0 makes
                            // the decimal division throw, which aborts the whole synthesis.
                            decimal pourc = Convert.ToDecimal(l[2]) / fi.NbLignes;
                            row[3] = (pourc * 100).ToString("###.##") + "%";
                            table.Rows.Add(row);
                        }
                        rapport.DonneesRapport = table;
                        srvControl.AjouterRapportDsControl(ref Ds, rapport);

                    }
                }
          
                // The XML file only feeds XslCompiledTransform. It is deleted once the HTML is
                // written, but it stays on disk if loading or running the transform throws.
                Ds.WriteXml(nomfichierxml);
                System.Xml.Xsl.XslCompiledTransform xslt = new XslCompiledTransform();
                xslt.Load(System.Windows.Forms.Application.StartupPath + @"\Param\nextgeneration.xsl");

                xslt.Transform(nomfichierxml, nomfichierhtml);

                if (System.IO.File.Exists(nomfichierxml))
                    System.IO.File.Delete(nomfichierxml);
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Controle des fichiers");
            }
        }
    }
}
