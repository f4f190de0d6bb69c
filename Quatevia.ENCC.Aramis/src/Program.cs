/*
 * Starts the application. When the only argument is "dmpversion", it writes the control line
 * computed by Aramis.CalcCtlVersion to ctl.dmp in the application folder and exits. Otherwise,
 * unless a debugger is attached, it compares the first line of that file with the same computed
 * value and stops with an error if they differ. It then sets the PMSI field and current year on
 * the shared Etat state and runs the main Aramis window with the Menu resource, unless Etat
 * reports a user conflict. Exceptions other than ObjectDisposedException end startup with an info
 * message.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Diagnostics;

using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.COMMON;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.Aramis.Properties;

using Quatevia.ENCC.Aramis.Service;
using Message = Quatevia.ENCC.Aramis.Service.Message;
using Quatevia.ENCC.AramisBase.IHM;

namespace Quatevia.ENCC.Aramis
{
    static class Program
    { 
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // Both calls must come before any window is created; SetCompatibleTextRenderingDefault
            // throws once a window exists.
            Application.SetCompatibleTextRenderingDefault(false);

            StreamReader SourceFile = null;

            try
            {
                // Ecriture du fichier de contrôle de version
                if (args.Length == 1)
                {
                    // The argument is lowercased first, so "DMPVERSION" or "DmpVersion" also
                    // match.
                    if(args[0].ToLower() == "dmpversion")
                    {
                        // The false flag overwrites any existing ctl.dmp, and Encoding.Default is
                        // the same encoding the reader below uses, so the written line reads back
                        // unchanged.
                        StreamWriter DestinationFile = new StreamWriter(Etat.CheminApplication + "ctl.dmp", false, Encoding.Default);
                        string ligne = new Aramis().CalcCtlVersion("");
                        DestinationFile.WriteLine(ligne);
                        DestinationFile.Close();
                        return;
                    }

                }

                // With a debugger attached the version check is skipped, so a missing or different
                // ctl.dmp does not stop a debug run.
                if (!System.Diagnostics.Debugger.IsAttached)
                {
                    // If ctl.dmp is missing, this constructor throws FileNotFoundException, which
                    // the outer catch shows as an info message before Main ends.
                    SourceFile = new StreamReader(Etat.CheminApplication + "ctl.dmp", Encoding.Default);
                    // Lecture des lignes du fichier source

                    if (SourceFile.ReadLine() != new Aramis().CalcCtlVersion(""))
                    {
                        MessageEnc.MessageError("Aramis MCO", "Le programme ne possède pas un numéro de version identique à celui du serveur du PMSI. Merci de mettre à jour l'installation.");
                        return;
                    }

                    if (SourceFile != null)
                        SourceFile.Close();
                }

                // These static values on Etat are read by the rest of the application, so they are
                // set before the main window is built.
                Etat.ChampPMSI = champPMSI.MCO;
                Etat.ANNEE_EN_COURS = 2017;

                if (!Etat.ConflitUtilisateur)
                {
                    try
                    {
                        // Application.Run blocks until the main window closes.
                        Application.Run(new Aramis(Quatevia.ENCC.Aramis.Properties.Resources.Menu));
                    }
                    catch(Exception ) { throw; }
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (Exception ex)
            {
                // Any other failure, including one from the main window, ends Main after showing
                // only its message text.
                MessageEnc.MessageInfo(Message.TITRE_INFO, ex.Message);
            }
        }
    }
}
