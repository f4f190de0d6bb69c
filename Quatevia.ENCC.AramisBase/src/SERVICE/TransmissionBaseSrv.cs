/*
 * Builds an ePOP archive from a list of data files for the current establishment, then either
 * transmits it to e-PMSI or exports it as a basket file into the backup folder. GenererArchiveEpop
 * is the shared first step of EnvoyerEPMSI and ExporterArchiveEpop: it writes the archive into the
 * export folder and records it in _fichierZip. Each caller then wraps that file in a Basket. File
 * names come from PrefixeNomFichier and from the PMSI field captured at construction, and both
 * read the global Etat state. Failures inside the try blocks are rethrown as AramisException with
 * a French message.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ePMSI;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    public class TransmissionBaseSrv
    {
        
        #region "Variables"
        /// <summary>
        /// Lower-cased PMSI field, used both as the file-name suffix and as the archive's
        /// ChampPMSI.
        /// </summary>
        protected string _champ;
        protected string _signatureAppli;
        /// <summary>
        /// Set only by GenererArchiveEpop; it stays null until the first archive is generated on
        /// this instance.
        /// </summary>
        FileInfo _fichierZip;
        protected FileInfo _fichierExportZip;


        public FileInfo FichierZip
        {
            get { return _fichierZip; }
            
        }

        public FileInfo FichierExportZip
        {
            get 
            {
                // Rebuilt on every read from the backup folder and the current prefix, replacing
                // whatever ExporterArchiveEpop stored in the field.
                _fichierExportZip = new FileInfo(Etat.EtabEnCours.RepSauvegarde + @"\" + PrefixeNomFichier + ".exb");
                
                return _fichierExportZip; 
            }
            
        }
        #endregion

        #region "Proprietes"

        private string PrefixeNomFichier
        {
            get
            {
                // Example: FINESS "123456789" with year 2024 gives "123456789x2024", or
                // "123456789x2024_TEST" in test mode. The value is recomputed from Etat on each
                // read.
                if (Etat.EtabEnCours.PeriodeModeTest == true)
                {
                    return Etat.EtabEnCours.FINESS + "x" + Etat.ANNEE_EN_COURS.ToString() + "_TEST";
                }
                else
                {
                    return Etat.EtabEnCours.FINESS + "x" + Etat.ANNEE_EN_COURS.ToString();
                }
            }
        }

        #endregion

        #region "Constructeur"

        public TransmissionBaseSrv(string signatureAppli)
        {
            this._champ = "";
            this._signatureAppli = "";
            // Captured once, so later changes to Etat.ChampPMSI do not reach this instance,
            // whereas establishment, year and test mode are reread on each use.
            this._champ = Etat.ChampPMSI.ToString().ToLower();
            this._signatureAppli = signatureAppli;
        }

        #endregion

        #region "Methodes"


        public void GenererArchiveEpop(ArrayList listeFichier)
        {
            // This check sits before the try block, so its message reaches the caller unwrapped; a
            // null list also fails here, with an unwrapped NullReferenceException.
            if (listeFichier.Count <= 0)
            {
                throw new AramisException("Vous n'avez pas de fichiers a intégrer dans l'archive", "Le fichier que vous voulez générer est vide.");
            }
            try
            {
                string repExportENC = Etat.EtabEnCours.RepExportENC;

                if (!Directory.Exists(repExportENC)) 
                {
                    Directory.CreateDirectory(repExportENC);
                }

                // RepExportENC is concatenated directly with the prefix, so it must end with a
                // separator for the file to land inside that folder; with field "mco" the name
                // ends in "_mco.eb".
                _fichierZip = new FileInfo(repExportENC + PrefixeNomFichier + @"_" + _champ + ".eb");

                // The working folder sits beside the first listed file. If it already exists, its
                // files are deleted first, so files from an earlier run are gone before building.
                string repTmp = new FileInfo(listeFichier[0].ToString()).DirectoryName + @"\_TMP";
                
                if (!Directory.Exists(repTmp))
                {
                    Directory.CreateDirectory(repTmp);
                }
                else
                {
                    ViderDossier(repTmp);
                }

                string fichierExport = repTmp + PrefixeNomFichier + @"_" + _champ + ".eb";

                ePOPArchive objArchive = new ePOPArchive();

                objArchive.Annee = Etat.EtabEnCours.PeriodeAnnee.ToString();
                objArchive.Finess = Etat.EtabEnCours.FINESS;
                // Periode is "TEST" only in test mode, matching the _TEST suffix that
                // PrefixeNomFichier adds.
                if (Etat.EtabEnCours.PeriodeModeTest == true)
                {
                    objArchive.Periode = "TEST";
                }
                else
                {
                    objArchive.Periode = "";
                }
                objArchive.ArchiveFilePath = fichierExport;
                objArchive.Statut = Etat.EtabEnCours.Statut.ToString().ToLower();
                objArchive.ApplicationCible = "epmsi";
                objArchive.ChampPMSI = _champ;
                objArchive.TypeArchive = "T";
                objArchive.ApplicationGeneratrice = Application.ProductName + " v" + Application.ProductVersion;
                objArchive.SignatureApplicationGeneratrice = _signatureAppli;
                objArchive.NbPartiesArchive = "0";

                objArchive.NumeroArchive = "0";
                objArchive.DatafileName = "datafile.xml";

                foreach (String fic in listeFichier)
                {
                    objArchive.ajoutFichier(fic);
                }

                //calcul de l'identifiant de l'archive

                string[] fics = new string[listeFichier.Count];

                // ArchiveID is computed from the same files, in list order, that were added to the
                // archive; CalculVersion takes an array, hence the copy.
                Int32 i = 0;

                foreach (String fic in listeFichier)
                {
                    fics[i] = fic;
                    i++;
                }

                objArchive.ArchiveID = ControlIntegrite.CalculVersion(fics);

                if (!Directory.Exists(repTmp + @"\" + "epop"))
                {
                    Directory.CreateDirectory(repTmp + @"\" + "epop");
                }

                objArchive.RepertoireTemporaire = repTmp + @"\" + "epop";

                // The order matters. construitArchive must produce the file at ArchiveFilePath,
                // because that file is then verified and later copied. razArchive resets the
                // object only after both steps.
                objArchive.construitArchive();

                objArchive.verifieArchive(fichierExport);

                objArchive.razArchive();

                objArchive = null;

                if (!Directory.Exists(_fichierZip.DirectoryName))
                {
                    Directory.CreateDirectory(_fichierZip.DirectoryName);
                }

                // Overwrites any archive of the same name in the export folder. The cleanup that
                // follows deletes only the files of the working folder; subfolders such as epop
                // stay in place.
                File.Copy(fichierExport, _fichierZip.FullName, true);

                ViderDossier(repTmp);
            }
            catch (Exception ex)
            {
                // Errors raised by ViderDossier are already AramisException, and they are wrapped
                // a second time here.
                throw new AramisException(ex, "Echec de la génération de l'archive");
            }
            finally
            {

            }
        }


        public bool EnvoyerEPMSI(ArrayList listeFichier, string envEPmsi)
        {
            try
            {
                // Generation sets FichierZip, which the basket needs next; if it throws, nothing
                // is sent.
                this.GenererArchiveEpop(listeFichier);

                Basket basket = new Basket(string.Empty);

                basket.AddFile(this.FichierZip.FullName);
                basket.Comments = string.Empty;

                // Utilisation du fichier de configuration pour le parametrage de la connexion

                EPOPClientConfiguration config = new EPOPClientConfiguration();

                config.LoadFromFile();

                // The environment name is upper-cased and compared against the constants. Any
                // other value sets an empty URL, replacing whatever LoadFromFile read.
                if (envEPmsi.ToUpper() == ConstANTS.ENV_EPMSI_PRODUCTION)
                {
                    config.EpmsiURL = "https://epop-prod.example:443/Epop.Web/authentification/authentification.xhtml";
                }
                else if(envEPmsi.ToUpper() == ConstANTS.ENV_EPMSI_QUALIFICATION)
                {
                    config.EpmsiURL = "https://epop-qual.example:6443/Epop.Web/authentification/authentification.xhtml";
                }
                else
                {
                    config.EpmsiURL = "";
                }

                // Returns the transmitter's own result. A false result comes back as is, while
                // exceptions are wrapped in AramisException.
                return Quatevia.ePMSI.UI.ClientTransmitter.TransmitBasket(basket, config);
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Echec de l'envoi");
            }
        }
        
        public bool ExporterArchiveEpop(ArrayList listeFichier)
        {
            bool result = false;
            try
            {
                // Deletes the archive left by an earlier call on this same instance; on a fresh
                // instance FichierZip is null and nothing is deleted.
                if (this.FichierZip != null)
                {
                    if (File.Exists(this.FichierZip.FullName))
                    {
                        File.Delete(this.FichierZip.FullName);
                    }
                }

                this.GenererArchiveEpop(listeFichier);

                if (!Directory.Exists(Etat.EtabEnCours.RepSauvegarde))
                {
                    Directory.CreateDirectory(Etat.EtabEnCours.RepSauvegarde);
                }

                // The basket is named as FichierExportZip rebuilds it: FINESSxYEAR.exb.
                Basket basket = new Basket(PrefixeNomFichier);

                basket.AddFile(this.FichierZip.FullName);
                basket.Comments = string.Empty;

                basket.Export(Etat.EtabEnCours.RepSauvegarde);

                // The exported file's path is taken as BasketPath plus ".exb".
                _fichierExportZip = new FileInfo(basket.BasketPath + @".exb");

                string cheminFichierExportZip = _fichierExportZip.FullName;

                // If the path contains "_TMP_", the file is renamed with that text replaced by
                // "x", and any existing file of that name is deleted first; for example
                // "a_TMP_2024.exb" becomes "ax2024.exb". The _fichierExportZip field keeps the old
                // path.
                if (cheminFichierExportZip.Contains("_TMP_"))
                {
                    FileInfo ficTemp = new FileInfo(cheminFichierExportZip.Replace("_TMP_", "x"));

                    if (File.Exists(ficTemp.FullName))
                    {
                        File.Delete(ficTemp.FullName);
                    }
                    File.Move(cheminFichierExportZip, ficTemp.FullName);
                }
                
                // Reached only on success. Every failure throws instead, so the method never
                // returns false.
                result = true;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Echec de l'export");
            }

            return result;
        }

        private static void SupprFicExport()
        {
            string[] list = Directory.GetFiles(Etat.EtabEnCours.RepExportENC);
            foreach (string fichier in list)
            {
                FileInfo fic = new FileInfo(fichier);
                if (fic.Extension != ".eb")
                {
                    File.Delete(fichier);
                }
            }
        }

        /// <summary>
        /// Creates the folder if it is missing, then deletes only its top-level files. If a
        /// deletion fails, the files deleted before it stay deleted.
        /// </summary>
        private static void ViderDossier(string rep)
        {
            if (!Directory.Exists(rep))
            {
                Directory.CreateDirectory(rep);
            }

            DirectoryInfo di = new DirectoryInfo(rep);

            FileInfo[] fcs = di.GetFiles();
            try
            {
                for (int i = 0; i < fcs.Length; i++)
                {
                    fcs[i].Delete();
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Impossibilité de vider le dossier en cours");
            }
            
        }

        #endregion

    }
}
