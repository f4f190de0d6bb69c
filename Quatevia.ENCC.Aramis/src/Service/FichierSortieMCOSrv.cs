/*
 * Builds the set of export files for the current establishment in one export directory and returns
 * their paths. The constructor reads shared state from Etat (export directory, FINESS, current
 * year), creates the directory if needed and loads the list of imported files once. The ImportOK
 * flags of that list, read by fixed index, decide whether each generator writes data or leaves an
 * empty file. GenererFichiersSortie calls the generators in a fixed order; each one writes under
 * the export directory with the shared prefix and returns its path, and the paths are collected in
 * an ArrayList. Data comes from per-file service classes, lines are written with Encoding.Default,
 * and most failures are rethrown as AramisException with a label naming the file.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Windows.Forms;
using Quatevia.ENCC.Aramis.DOMAINE;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.Common;
using System.Xml;

namespace Quatevia.ENCC.Aramis.Service
{
    /// <summary>
    /// Directory, prefix and import list are computed once in the constructor and never re-read, so
    /// a new instance is needed after the current establishment, the current year or the imports
    /// change.
    /// </summary>
    public class FichierSortieMCOSrv
    {
        #region "Données"
        /// <summary>
        /// Every output path is this string concatenated directly with a file name, with no
        /// separator added, so the value must end with a path separator for the files to land
        /// inside the directory.
        /// </summary>
        private string _repExport;
        /// <summary>
        /// Shared start of every output name. With FINESS F and current year Y it is
        /// "F_depuis_janvier_Y_", so the DSP file becomes "F_depuis_janvier_Y_DSP.txt".
        /// </summary>
        private string _prefFichierEnc;
        private FichierImportSrv _srvFicImport;
        /// <summary>
        /// Generators test ImportOK on this list by position (indexes 1 to 11), so they depend on
        /// the order that RecupererFichierImporter returns; an index past the end throws
        /// ArgumentOutOfRangeException, which the generators wrap in AramisException.
        /// </summary>
        private List<FichierImport> _listeFicImp;
        /// <summary>
        /// Set by GenererFichier2_Dsp to the number of DSP records it wrote; nothing else in this
        /// class reads it.
        /// </summary>
        private int _iCptDsp;

        /// <summary>
        /// Returns the same list instance the generators read, so a change a caller makes to an
        /// entry's ImportOK is seen by later generator calls.
        /// </summary>
        public List<FichierImport> ListeFicImp
        {
            get { return _listeFicImp; }
        }

        /// <summary>
        /// Exposes the name prefix so callers can build or find the same output names.
        /// </summary>
        public string PrefFichierENC
        {
            get { return _prefFichierEnc; }
        }

        #endregion
        #region "Constructeur"
        /// <summary>
        /// Reads Etat.EtabEnCours without a null check, so building this service with no current
        /// establishment throws NullReferenceException.
        /// </summary>
        public FichierSortieMCOSrv()
        {
            //nom préfixe fichier résultat = n° finess + depuis janvier + année
            _repExport = Quatevia.ENCC.AramisBase.SERVICE.Etat.EtabEnCours.RepExportENC;
            _prefFichierEnc = Etat.EtabEnCours.FINESS + "_depuis_janvier_" + Etat.ANNEE_EN_COURS + "_";

            _srvFicImport = new FichierImportSrv();

            // Creating the directory here lets every generator open a StreamWriter or copy into
            // _repExport without checking first.
            if (!Directory.Exists(_repExport))
            {
                Directory.CreateDirectory(_repExport);
            }

            // Taken once; imports finished after construction are not reflected in the ImportOK
            // flags this instance uses.
            _listeFicImp = _srvFicImport.RecupererFichierImporter();
        }

        #endregion

        #region "Méthodes"
        /// <summary>
        /// Produces 24 paths in a fixed order: 7 PMSI files, ANO, UN, the six F02 to F06 files, the
        /// three csv files, INFOPROG, DSPERREUR, ER, DATERUM, VERPMSI and LISTETABGEO. The first
        /// failure stops the sequence and files already written stay on disk. signatureLogiciel
        /// only reaches the VERPMSI line.
        /// </summary>
        public ArrayList GenererFichiersSortie(string signatureLogiciel)
        {
            // Each GenererFichierPMSI call gathers source files by extension into a fixed output
            // name, so for example .RGR lands in PORG.txt and .DGR in DMI.txt; these calls get a
            // full path, while the generators further down get only a name and prepend _repExport
            // themselves.
            try
            {
                #region "Fichiers PMSI"

                //fichiers pmsi
                ArrayList listeFichier = new ArrayList
                                             {
                                                 GenererFichierPMSI(".ARJ", _repExport + _prefFichierEnc + "ARJHON.txt"),
                                                 GenererFichierPMSI(".APA", _repExport + _prefFichierEnc + "APASUP.txt"),
                                                 GenererFichierPMSI(".ARA", _repExport + _prefFichierEnc + "ARA.txt"),
                                                 GenererFichierPMSI(".RGR", _repExport + _prefFichierEnc + "PORG.txt"),
                                                 GenererFichierPMSI(".MED", _repExport + _prefFichierEnc + "MED.txt"),
                                                 GenererFichierPMSI(".DGR", _repExport + _prefFichierEnc + "DMI.txt"),
                                                 GenererFichierPMSI(".ATU", _repExport + _prefFichierEnc + "MEDATU.txt")
                                             };

                #region FichierANO
                // ANO.txt is not produced here: a file already at this path, such as the one
                // GenererFichierANO copies, is kept as it is, and otherwise an empty one is
                // created so the returned list still has an entry.
                string fichierANO = _repExport + _prefFichierEnc + "ANO.txt";
                if (!File.Exists(fichierANO))
                {
                    creeFichierVide(fichierANO);
                }
                listeFichier.Add(fichierANO);

                #endregion

                #region un.csv
                // Same rule for UN.csv: an existing file is left untouched and a missing one is
                // created empty.
                string fichierUn = _repExport + _prefFichierEnc + "UN.csv";
                if (!File.Exists(fichierUn))
                {
                    creeFichierVide(fichierUn);
                }
                listeFichier.Add(fichierUn);

                #endregion

                #endregion

                #region "Fichiers ENC-MCO"
                // Liste des fichiers importes
                FichierImportSrv srvFicImport = new FichierImportSrv();
                srvFicImport.RecupererFichierImporter();

                #region Fichier F02 (dsp)

                // Can throw before touching the file when the establishment takes part in the
                // survey but neither the UMSAC nor the DSP import succeeded; the outer catch then
                // ends the whole generation.
                listeFichier.Add(GenererFichier2_Dsp(_prefFichierEnc + "DSP.txt"));
                #endregion

                #region Fichier F03 (consosamt hors labo)

                // Data only when import index 3 succeeded; otherwise an empty file is still
                // listed.
                listeFichier.Add(GenererFichier3_SamtHorsLabo(_prefFichierEnc + "SAMT_HORSLABO.txt"));
                #endregion

                #region Fichier F04 (consosamt labo)

                // Depends on import index 4 in the same way.
                listeFichier.Add(GenererFichier4_SamtLabo(_prefFichierEnc + "SAMT_LABO.txt"));
                #endregion

                #region Fichier F04 BIS (actes asn)

                // Depends on import index 11.
                listeFichier.Add(GenererFichier4b_actesAsn(_prefFichierEnc + "ACTES_ASN.txt"));
                #endregion

                #region Fichier F05 (consosamx réa)

                // Depends on import index 5.
                listeFichier.Add(GenererFichier5_SamxRea(_prefFichierEnc + "SAMX_REA.txt"));
                #endregion

                #region Fichier F06 (conso siips)

                // Depends on import index 6.
                listeFichier.Add(GenererFichier6_ConsoSIIPS(_prefFichierEnc + "CONSO_SIIPS.txt"));

                #endregion

                #region "Examsbio" => csv
                var examsbio = _repExport + _prefFichierEnc + "EXAMBIO.csv";
                // For import index 7 the csv is expected to already be in the export directory.
                // When that import failed, creeFichierVide truncates any leftover file from an
                // earlier run to zero length, because File.Create overwrites. When the import
                // succeeded but the file is absent, the AramisException raised here is wrapped
                // again by the outer catch.
                if (!ListeFicImp[7].ImportOK)
                {
                    // si ce fichier n'est pas importé
                    creeFichierVide(examsbio);
                }
                else if (!File.Exists(examsbio))
                {
                    // si ce fichier est importé mais le fichier sortie n'existe pas => bug??
                    throw new AramisException("Erreur fichier sortie EXAM_BIO.csv", "L'un des fichiers importés n'a pas générer de fichier ");
                }
                // Path added only after the check, so a listed csv exists on disk.
                listeFichier.Add(examsbio);

                #endregion 

                #region "Actes" => csv
                var actes = _repExport + _prefFichierEnc + "FICHACTE.csv";
                // Same rule as EXAMBIO, keyed on import index 8.
                if (!ListeFicImp[8].ImportOK)
                {
                    // si ce fichier n'est pas importé
                    creeFichierVide(actes);
                }
                else if (!File.Exists(actes))
                {
                    // si ce fichier est importé mais le fichier sortie n'existe pas => bug??
                    throw new AramisException("Erreur fichier sortie FICH_ACTES.csv", "L'un des fichiers importés n'a pas générer de fichier ");
                }
                listeFichier.Add(actes);

                #endregion

                #region "Médicaments" => csv
                var medicaments = _repExport + _prefFichierEnc + "FICHMED.csv";
                // Same rule, keyed on import index 9.
                if (!ListeFicImp[9].ImportOK)
                {
                    // si ce fichier n'est pas importé
                    creeFichierVide(medicaments);
                }
                else if (!File.Exists(medicaments))
                {
                    // si ce fichier est importé mais le fichier sortie n'existe pas => bug??
                    throw new AramisException("Erreur fichier sortie FICH_MED.csv", "L'un des fichiers importés n'a pas générer de fichier ");
                }
                listeFichier.Add(medicaments);

                #endregion

                #region Fichier F20 (annexes)

                // Depends on import index 10.
                listeFichier.Add(GenererFichier20_InfoProg(_prefFichierEnc + "INFOPROG.txt"));

                #endregion

                #endregion

                #region FichierDSPErreur
                // Copied from the establishment's working folder when present, empty otherwise.
                listeFichier.Add(GenererFichierDSPErreur(_prefFichierEnc + "DSPERREUR.txt"));

                #endregion

                #region FichierER
                // Only this generator has no own try/catch, so its raw exceptions reach the outer
                // catch directly.
                listeFichier.Add(GenererFichierErreur(_prefFichierEnc + "ER.xml"));
                #endregion

                #region FichierDateRUM
                listeFichier.Add(GenererFichierDateRUM(_prefFichierEnc + "DATERUM.txt"));
                #endregion

                #region FichierVER
                // The caller's software signature becomes the third field of the second VERPMSI
                // line.
                listeFichier.Add(GenererFichierVerPmsi(_prefFichierEnc + "VERPMSI.txt", signatureLogiciel));
                #endregion

                #region FichierListeEtab
                // One line per geographic FINESS, or a single line for a mono-FINESS
                // establishment.
                listeFichier.Add(GenererFichierlisteEtabGeo(_prefFichierEnc + "LISTETABGEO.txt"));
                #endregion

                return listeFichier;
            }
            catch (Exception ex)
            {
                // Any exception, including the AramisException raised for the csv files, is
                // wrapped once more so the caller receives a single exception labelled for the
                // whole generation.
                throw new AramisException(ex, "Generation des fichiers de sortie");
            }
        }

        /// <summary>
        /// Gathers the PMSI files with one extension into nomFichierSortie. For a multi-FINESS
        /// dialysis establishment it lists the files whose names start with each geographic FINESS
        /// and hands them to Utils.ConcatenerFichiersWriteAllLines. Otherwise it copies one file
        /// whose name starts with the establishment FINESS, or creates an empty output. Returns the
        /// output path it was given.
        /// </summary>
        public String GenererFichierPMSI(string extensionFic, string nomFichierSortie)
        {

            try
            {
                string repFichierPmsi = Etat.EtabEnCours.RepFichiersPMSI;

                // With .NET on Windows, a pattern such as "*.ARJ" with a three-letter extension
                // also matches longer extensions that begin with it, so the EndsWith tests below
                // filter the names again.
                FileInfo[] fichiersPmsi = new DirectoryInfo(repFichierPmsi).GetFiles(@"*" + extensionFic);

                // The flag chooses between concatenating several geographic sources and copying a
                // single source.
                if (Etat.EtabEnCours.EstMultiFinessDialyse)
                {
                    //cumul des fichiers pmsi de tous les géo
                    var listeFichierFinessGeo = new List<string>();

                    // The concatenation order follows ListEtabGeoDialyse first and then directory
                    // enumeration order for each establishment, and that order sets the order of
                    // lines in the output.
                    foreach (var etab in Etat.EtabEnCours.ListEtabGeoDialyse)
                    {
                        foreach (var fi in fichiersPmsi)
                        {
                            if (fi.Name.StartsWith(etab.FinessGeo) && fi.Name.EndsWith(extensionFic))
                            {
                                listeFichierFinessGeo.Add(repFichierPmsi + fi);
                            }
                        }
                    }

                    if (fichiersPmsi.Length == 0)
                    {
                        creeFichierVide(nomFichierSortie);
                    }
                    else
                    {
                        //concate
                        Utils.ConcatenerFichiersWriteAllLines(listeFichierFinessGeo, nomFichierSortie);
                    }

                }
                else //mono Finess
                {
                    // Empty string marks "no match yet" and is tested after the loop.
                    string nomFicSrc = string.Empty;
                    foreach (var fi in fichiersPmsi)
                    {
                        // Every match overwrites nomFicSrc, so when several files start with
                        // FINESS and end with the extension, the one enumerated last is the one
                        // copied.
                        if (fi.Name.StartsWith(Etat.EtabEnCours.FINESS) && fi.Name.EndsWith(extensionFic))
                        {
                            nomFicSrc = fi.FullName;
                        }
                    }

                    if (nomFicSrc != string.Empty)
                    {
                        // Overwrite is on, so output from a previous run is replaced.
                        File.Copy(nomFicSrc, nomFichierSortie, true);
                    }
                    else
                    {
                        // With no matching file an empty output still exists, so later steps can
                        // rely on the returned path.
                        creeFichierVide(nomFichierSortie);
                    }
                }
            }
            catch (Exception)
            {
                // The caller receives a plain Exception whose message only names the extension;
                // the underlying exception is not attached.
                throw new Exception("Erreur générale fichier " + extensionFic + "\n");
            }

            return nomFichierSortie;
        }

        /// <summary>
        /// Copy-or-empty helper for MED.txt: a source that exists is copied over the target and a
        /// missing one yields an empty target. GenererFichiersSortie does not call it; its .MED
        /// PMSI step writes the same path, so whichever runs later decides the content.
        /// </summary>
        public string GenererFichierMED(string nomfichier)
        {
            try
            {
                string nomFichierMED = _repExport + _prefFichierEnc + "MED.txt";
                // Existence is checked first so that a missing source gives an empty file rather
                // than FileNotFoundException.
                if (File.Exists(nomfichier))
                {
                    File.Copy(nomfichier, nomFichierMED, true);
                }
                else
                {
                    creeFichierVide(nomFichierMED);
                }

                return nomFichierMED;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur fichier médicament");
            }

        }

        /// <summary>
        /// Same copy-or-empty pattern for DMI.txt, which the .DGR PMSI step of
        /// GenererFichiersSortie also writes.
        /// </summary>
        public string GenererFichierDMI(string nomfichier)
        {
            try
            {
                string nomFichierDMI = _repExport + _prefFichierEnc + "DMI.txt";
                if (File.Exists(nomfichier))
                {
                    File.Copy(nomfichier, nomFichierDMI, true);
                }
                else
                {
                    creeFichierVide(nomFichierDMI);
                }

                return nomFichierDMI;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur fichier Dispositif medical implante");
            }

        }

        /// <summary>
        /// Same pattern for PORG.txt, which the .RGR PMSI step also writes.
        /// </summary>
        public string GenererFichierPORG(string nomfichier)
        {
            try
            {
                string nomFichierPORG = _repExport + _prefFichierEnc + "PORG.txt";
                if (File.Exists(nomfichier))
                {
                    File.Copy(nomfichier, nomFichierPORG, true);
                }
                else
                {
                    creeFichierVide(nomFichierPORG);
                }
                return nomFichierPORG;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur fichier PORG");
            }
        }

        /// <summary>
        /// Same pattern for PIE.txt; no step of GenererFichiersSortie writes this name.
        /// </summary>
        public string GenererFichierPIE(string nomfichier)
        {
            try
            {
                string nomFichierPIE = _repExport + _prefFichierEnc + "PIE.txt";
                if (File.Exists(nomfichier))
                {
                    File.Copy(nomfichier, nomFichierPIE, true);
                }
                else
                {
                    creeFichierVide(nomFichierPIE);
                }
                return nomFichierPIE;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur fichier PIE");
            }
        }

        /// <summary>
        /// Same pattern for ENQ.txt; GenererFichiersSortie does not include it in its list.
        /// </summary>
        public string GenererFichierENQ(string nomfichier)
        {
            try
            {
                string nomFichierENQ = _repExport + _prefFichierEnc + "ENQ.txt";
                if (File.Exists(nomfichier))
                {
                    File.Copy(nomfichier, nomFichierENQ, true);
                }
                else
                {
                    creeFichierVide(nomFichierENQ);
                }

                return nomFichierENQ;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur fichier ENQ");
            }
        }

        /// <summary>
        /// Same pattern for DIALP.txt; also outside the GenererFichiersSortie list.
        /// </summary>
        public string GenererFichierDIALP(string nomfichier)
        {
            try
            {
                string nomFichierDIALP = _repExport + _prefFichierEnc + "DIALP.txt";
                if (File.Exists(nomfichier))
                {
                    File.Copy(nomfichier, nomFichierDIALP, true);
                }
                else
                {
                    creeFichierVide(nomFichierDIALP);
                }

                return nomFichierDIALP;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur fichier DIALP");
            }
        }

        /// <summary>
        /// Same pattern for MEDATU.txt, which the .ATU PMSI step also writes.
        /// </summary>
        public string GenererFichierMEDATU(string nomfichier)
        {
            try
            {
                string nomFichierMEDATU = _repExport + _prefFichierEnc + "MEDATU.txt";
                if (File.Exists(nomfichier))
                {
                    File.Copy(nomfichier, nomFichierMEDATU, true);
                }
                else
                {
                    creeFichierVide(nomFichierMEDATU);
                }

                return nomFichierMEDATU;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur fichier MEDICAMENT ATU");
            }
        }

        /// <summary>
        /// Same pattern for MEDTHROMBO.txt.
        /// </summary>
        public string GenererFichierMEDTHROMBO(string nomfichier)
        {
            try
            {
                string nomFichierMEDTHROMBO = _repExport + _prefFichierEnc + "MEDTHROMBO.txt";
                if (File.Exists(nomfichier))
                {
                    File.Copy(nomfichier, nomFichierMEDTHROMBO, true);
                }
                else
                {
                    creeFichierVide(nomFichierMEDTHROMBO);
                }

                return nomFichierMEDTHROMBO;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur fichier MEDICAMENT THROMBO");
            }
        }

        /// <summary>
        /// Same pattern for ORP.txt.
        /// </summary>
        public string GenererFichierORP(string nomfichier)
        {
            try
            {
                string nomFichierORP = _repExport + _prefFichierEnc + "ORP.txt";
                if (File.Exists(nomfichier))
                {
                    File.Copy(nomfichier, nomFichierORP, true);
                }
                else
                {
                    creeFichierVide(nomFichierORP);
                }

                return nomFichierORP;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur fichier ORP");
            }
        }

        /// <summary>
        /// Same pattern for PIP.txt.
        /// </summary>
        public string GenererFichierPIP(string nomfichier)
        {
            try
            {
                string nomFichierPIP = _repExport + _prefFichierEnc + "PIP.txt";
                if (File.Exists(nomfichier))
                {
                    File.Copy(nomfichier, nomFichierPIP, true);
                }
                else
                {
                    creeFichierVide(nomFichierPIP);
                }
                return nomFichierPIP;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur fichier PIP");
            }
        }

        /// <summary>
        /// Same pattern for IUM.txt.
        /// </summary>
        public string GenererFichierIUM(string nomfichier)
        {
            try
            {
                string nomFichierIUM = _repExport + _prefFichierEnc + "IUM.txt";
                if (File.Exists(nomfichier))
                {
                    File.Copy(nomfichier, nomFichierIUM, true);
                }
                else
                {
                    creeFichierVide(nomFichierIUM);
                }

                return nomFichierIUM;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur fichier IUM");
            }
        }

        /// <summary>
        /// Same pattern for CTL.txt.
        /// </summary>
        public string GenererFichierCTL(string nomfichier)
        {
            try
            {
                string nomFichierCTL = _repExport + _prefFichierEnc + "CTL.txt";
                if (File.Exists(nomfichier))
                {
                    File.Copy(nomfichier, nomFichierCTL, true);
                }
                else
                {
                    creeFichierVide(nomFichierCTL);
                }

                return nomFichierCTL;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur fichier CTL");
            }
        }

        /// <summary>
        /// Copies to the ANO.txt path that GenererFichiersSortie keeps when present. Unlike the
        /// helpers above there is no existence check, so a missing source makes File.Copy throw
        /// FileNotFoundException, which is wrapped here.
        /// </summary>
        public string GenererFichierANO(string nomfichier)
        {
            try
            {
                var nomFichierANO = _repExport + _prefFichierEnc + "ANO.txt";
                File.Copy(nomfichier, nomFichierANO, true);

                return nomFichierANO;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur fichier ANO");
            }
        }

        #region Fichier F02(dsp)
        /// <summary>
        /// Writes one line per DSP record from ToString_Export into _repExport + the given name and
        /// records the count in _iCptDsp. The record source depends on how the UMSAC data was
        /// imported. The file is created even when no records come back, and the finally block
        /// closes the writer on every path, so the file is flushed before the path is returned.
        /// </summary>
        public string GenererFichier2_Dsp(string nomfichierdsp)
        {
            StreamWriter fichierTemp = null;
            string nomFicDsp = null;


            try
            {
                // Checked before the writer opens, so when it throws, a DSP file from an earlier
                // run is left unchanged. Index 1 is the import read through ExportDonneesUMSAC and
                // index 2 the one read through ExportDonneesDSP.
                if (Etat.EtabEnCours != null && Etat.EtabEnCours.ParticipationEnc && !_listeFicImp[1].ImportOK && !_listeFicImp[2].ImportOK)
                {
                    throw new Exception("La prise en charge d'un dispositif médical nécessite l'importation préalable du fichier des dispositifs médicaux (import DSP) ou du fichier des GHM (import UMSAC)");
                }

                nomFicDsp = _repExport + nomfichierdsp;

                // Append is false, so an existing file is truncated; opening it before any data is
                // read is what leaves an empty file when neither branch supplies records.
                fichierTemp = new StreamWriter(nomFicDsp, false, Encoding.Default);

                F02_DSPSrv MoteurDSP = new F02_DSPSrv();

                List<DOMAINE.DSP> lstdsp = new List<Quatevia.ENCC.Aramis.DOMAINE.DSP>();
                VerPMSISRV verifSrv = new VerPMSISRV();
                // FichierPatient reads through ExportDonneesDSP when import 2 succeeded; Manuel or
                // FichierCorresp read through ExportDonneesUMSAC when import 1 succeeded. Any
                // other value, such as ValeurNull, leaves the list empty.
                VerPMSISRV.TypeImportUMSAC typeUmsac = verifSrv.ObtenirTypeUmSac();
                if (typeUmsac == VerPMSISRV.TypeImportUMSAC.FichierPatient)
                {
                    //export des DSP via ERAFIP
                    if (_listeFicImp[2].ImportOK)
                    {
                
                        lstdsp = MoteurDSP.ExportDonneesDSP();
                    }
                }
                else
                {
                    if (typeUmsac == VerPMSISRV.TypeImportUMSAC.Manuel || typeUmsac == VerPMSISRV.TypeImportUMSAC.FichierCorresp)
                    {
                        //export des DSP via UMSAC
                        if (_listeFicImp[1].ImportOK)
                        {
                            lstdsp = MoteurDSP.ExportDonneesUMSAC();
                        }
                    }
                }

                // Counts the records received, which equals the lines written unless a write
                // throws.
                _iCptDsp = lstdsp.Count;
                foreach (var L in lstdsp)
                {
                    fichierTemp.WriteLine(L.ToString_Export());
                }

                return nomFicDsp;
            }

            catch (Exception ex)
            {
                throw new AramisException(ex, "Fichier F02 (DSP)");
            }
            finally
            {
                if (fichierTemp != null)
                {
                    fichierTemp.Close();
                }
            }
        }
        #endregion

        /// <summary>
        /// Writes every record from RSSSrv.ExportDonneesDateRUM without checking any import flag,
        /// so its content depends only on what that service returns.
        /// </summary>
        public string GenererFichierDateRUM(string nomFichier)
        {
            StreamWriter fichierTemp = null;
            string nomFicDateRum = null;

            try
            {
                nomFicDateRum = _repExport + nomFichier;

                fichierTemp = new StreamWriter(nomFicDateRum, false, Encoding.Default);

                RSSSrv MoteurRSS = new RSSSrv();

                List<DOMAINE.Date_RUM> lstdateRUM = MoteurRSS.ExportDonneesDateRUM();

                foreach (var L in lstdateRUM)
                {
                    fichierTemp.WriteLine(L.LigneExport());
                }

                return nomFicDateRum;
            }

            catch (Exception ex)
            {
                throw new AramisException(ex, "Fichier DATE_RUM");
            }
            finally
            {
                if (fichierTemp != null)
                {
                    fichierTemp.Close();
                }
            }
        }

        /// <summary>
        /// Writes a charges file named prefix + ExtensionFicSortie. Each line is the record's
        /// LigneExport(idFichier) followed by two columns: the number of lines in its group and 1
        /// for the group's first line, 0 for the others. Example with smoothing on: stay A's key is
        /// found with NumAdmin R, and stays B and C share R, Finess and TypeDepense, so the output
        /// is A;3;1 then B;3;0 and C;3;0. Without smoothing, or when the key is missing, a single
        /// line ends with ;1;1. Returns nothing.
        /// </summary>
        public void GenererFichierSortieCHARGE(int idFichier, string ExtensionFicSortie,
                                               List<DOMAINE.ChargesCOMMUN> lstChargesCommunes, bool lissageExiste)
        {
            try
            {

                using (var fichierTemp = new StreamWriter(_repExport + _prefFichierEnc + ExtensionFicSortie, false,
                                                          Encoding.Default))
                {
                    // Sorts the caller's list in place with the order given by
                    // ChargesCOMMUN.TriChargesCOMMUN(true), so the caller sees the new order
                    // afterwards.
                    lstChargesCommunes.Sort(ChargesCOMMUN.TriChargesCOMMUN(true));
                    int cmptDgn = 0;
                    F0X_ChargesCOMMUNSrv MoteurChargesCommunSrv = new F0X_ChargesCOMMUNSrv();
                    // The duplicate set for idFichier is loaded once before the loop. Every lookup
                    // is then in memory, but each hit scans all Values, so the cost grows with
                    // list size times dictionary size.
                    Dictionary<string, DOMAINE.ChargesCOMMUN> chargesTous = MoteurChargesCommunSrv.ExportTousDoublonsPourLissage(idFichier);
                    foreach (var ch in lstChargesCommunes)
                    {
                        if (lissageExiste) //// fonction de lissage a faire du lissage
                        {
                            //compteur des traitements DP

                            var cleCharge = (ch.Finess + "||" + ch.IdSejour + "||" + ch.TypeDepense);
                            // Key format is Finess||IdSejour||TypeDepense and must match how
                            // ExportTousDoublonsPourLissage builds its keys, or no line is ever
                            // grouped.
                            if (chargesTous.ContainsKey(cleCharge))
                            {
                                //rechercher si au moins une occurence de meme N°RUM
                                string recupNumRum = chargesTous[cleCharge].NumAdmin;
                                //prendre les valeurs dans liste <> recupere idsej courant
                                var valeur = new List<DOMAINE.ChargesCOMMUN>();
                                // Collects the other stays sharing the found entry's NumAdmin,
                                // Finess and TypeDepense; the IdSejour test keeps the current stay
                                // out of its own group.
                                foreach (DOMAINE.ChargesCOMMUN ch2 in chargesTous.Values)
                                {
                                    if (ch2.NumAdmin == recupNumRum && ch2.Finess == ch.Finess &&
                                        ch2.TypeDepense == ch.TypeDepense && ch2.IdSejour != ch.IdSejour)
                                    {
                                        valeur.Add(ch2);
                                    }
                                }
                                // Group size counts the current line plus the others, e.g. two
                                // others give 3 on every line of the group.
                                cmptDgn = valeur.Count + 1;

                                //pour la 1ere ligne
                                fichierTemp.WriteLine(ch.LigneExport(idFichier) + ";" + cmptDgn + ";" + 1);

                                //new lignes
                                foreach (var ch3 in valeur)
                                {
                                    fichierTemp.WriteLine(ch3.LigneExport(idFichier) + ";" + cmptDgn + ";" + 0);
                                }
                            }
                            else
                            {
                                //pour la 1ere ligne
                                fichierTemp.WriteLine(ch.LigneExport(idFichier) + ";" + 1 + ";" + 1);
                            }
                            cmptDgn = 0;
                        }
                        else
                        {
                            fichierTemp.WriteLine(ch.LigneExport(idFichier) + ";" + 1 + ";" + 1);
                        }
                        cmptDgn = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Fichier CHARGE id fichier " + idFichier);
            }

        }

        #region Fichier F03(consosamt hors labo)
        /// <summary>
        /// F03 export, written only when import index 3 succeeded, with the same grouping columns
        /// as the charges file but keyed on Finess||IdSejour||SA. The smoothing flag for file 3 is
        /// read before the import check, so it is fetched even when nothing is written. The file is
        /// truncated and closed in every case.
        /// </summary>
        public string GenererFichier3_SamtHorsLabo(string nomfichiersamthorslabo)
        {
            StreamWriter fichierTemp = null;
            string nomfichier3 = null;
            int cmptDgn = 0;
            try
            {
                nomfichier3 = _repExport + nomfichiersamthorslabo;

                fichierTemp = new StreamWriter(nomfichier3, false, Encoding.Default);

                //// fonction de lissage + controle
                var lissageexiste = F0X_ConsoCOMMUNSrv.LissageConsoExiste(3);

                // When import 3 failed, the method still returns the path of the now empty file.
                if (_listeFicImp[3].ImportOK)
                {
                    F03_ConsoSAMT_HorsLAboSrv MoteurConsoSamtHorsLabo = new F03_ConsoSAMT_HorsLAboSrv();

                    List<ConsoCOMMUN> lstConsosamtHorsLabo = MoteurConsoSamtHorsLabo.ExportDonnees();

                    // Loaded before the loop so each row lookup is in memory; the argument 3
                    // matches the file number used for LissageConsoExiste.
                    Dictionary<string, ConsoCOMMUN> consoSamtAll = MoteurConsoSamtHorsLabo.ExportTousDoublonsPourLissage(3);
                    foreach (var c in lstConsosamtHorsLabo)
                    {
                        if (lissageexiste) //// fonction de lissage a faire du lissage
                        {
                            //compteur des traitements DP

                            string cleconso = c.Finess + "||" + c.IdSejour + "||" + c.SA;
                            // A row whose key is absent is written alone with ;1;1, like the rows
                            // written when smoothing is off.
                            if (consoSamtAll.ContainsKey(cleconso))
                            {
                                //rechercher si au moins une occurence de meme N°RUM
                                string recupNumRum = consoSamtAll[cleconso].NumAdmin;
                                //prendre les valeurs dans liste dic <> recupere idsej courant
                                var valeur = new List<ConsoCOMMUN>();
                                foreach (ConsoCOMMUN c2 in consoSamtAll.Values)
                                {
                                    // Other stays with the same NumAdmin, Finess and SA code join
                                    // the group; the current stay is excluded by IdSejour.
                                    if (c2.NumAdmin == recupNumRum && c2.Finess == c.Finess && c2.SA == c.SA && c2.IdSejour != c.IdSejour)
                                    {
                                        valeur.Add(c2);
                                    }
                                }
                                // For example one other stay gives 2 on both lines, with the last
                                // column 1 for the current row and 0 for the added one.
                                cmptDgn = valeur.Count + 1;

                                //pour la 1ere ligne
                                fichierTemp.WriteLine(c.LigneExport() + ";" + cmptDgn + ";" + 1);

                                //new lignes
                                foreach (var c3 in valeur)
                                {
                                    fichierTemp.WriteLine(c3.LigneExport() + ";" + cmptDgn + ";" + 0);
                                }
                            }
                            else
                            {
                                //pour la 1ere ligne
                                fichierTemp.WriteLine(c.LigneExport() + ";" + 1 + ";" + 1);
                            }
                            cmptDgn = 0;
                        }
                        else // si lissage n'existe pas on alimente juste la dernière colonne à 1
                        {
                            fichierTemp.WriteLine(c.LigneExport() + ";" + 1 + ";" + 1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Fichier F03 (SAMT hors labo)");
            }
            finally
            {
                if (fichierTemp != null)
                {
                    fichierTemp.Close();
                }
            }

            return nomfichier3;
        }
        #endregion

        #region Fichier F04(consosamt labo)
        /// <summary>
        /// F04 export, written only when import index 4 succeeded, keyed on
        /// Finess||IdSejour||SAMT_Labo. Unlike F03, the smoothing flag for file 4 is read inside
        /// the import check. The grouping columns follow the same rule as the other consumption
        /// files.
        /// </summary>
        public string GenererFichier4_SamtLabo(string nomfichiersamtlabo)
        {
            StreamWriter fichierTemp = null;
            string nomfichier4 = null;
            int cmptDgn = 0;

            try
            {
                nomfichier4 = _repExport + nomfichiersamtlabo;
                fichierTemp = new StreamWriter(nomfichier4, false, Encoding.Default);

                if (_listeFicImp[4].ImportOK)
                {
                    F04_ConsoSAMT_LaboSrv MoteurSamtLabo = new F04_ConsoSAMT_LaboSrv();
                    List<ConsoSAMT_Labo> lstConsoSamtLabo = MoteurSamtLabo.ExportDonnees();

                    //// fonction de lissage + controle
                    var lissageexiste = F0X_ConsoCOMMUNSrv.LissageConsoExiste(4);

                    // Duplicate set for file 4, built once and scanned in memory for each row
                    // found in it.
                    Dictionary<string, ConsoSAMT_Labo> consoSamtAll = MoteurSamtLabo.ExportTousDoublonsPourLissage(4);
                    foreach (var c in lstConsoSamtLabo)
                    {
                        if (lissageexiste) //// fonction de lissage a faire du lissage
                        {
                            //compteur des traitements DP

                            string cleconso = c.Finess + "||" + c.IdSejour + "||" + c.SAMT_Labo;
                            // The key must match the one used by ExportTousDoublonsPourLissage for
                            // file 4, or no row is ever grouped.
                            if (consoSamtAll.ContainsKey(cleconso))
                            {
                                //rechercher si au moins une occurence de meme N°RUM
                                string recupNumRum = consoSamtAll[cleconso].NumAdmin;
                                //prendre les valeurs dans liste dic <> recupere idsej courant
                                var valeur = new List<ConsoSAMT_Labo>();
                                foreach (ConsoSAMT_Labo c2 in consoSamtAll.Values)
                                {
                                    // Grouping needs the same NumAdmin, Finess and SAMT_Labo code
                                    // on a different stay.
                                    if (c2.NumAdmin == recupNumRum && c2.Finess == c.Finess && c2.SAMT_Labo == c.SAMT_Labo && c2.IdSejour != c.IdSejour)
                                    {
                                        valeur.Add(c2);
                                    }
                                }
                                cmptDgn = valeur.Count + 1;

                                //pour la 1ere ligne
                                fichierTemp.WriteLine(c.LigneExport() + ";" + cmptDgn + ";" + 1);

                                //new lignes
                                foreach (ConsoSAMT_Labo c3 in valeur)
                                {
                                    // The assignment changes the object held in the dictionary
                                    // itself, not a copy, before its line is written.
                                    c3.CodeActe = c.CodeActe;     //attention il y a deux fois le code de biologie au sein du consoSAMT labo (cf. champ CodeActe qui n'ai pas géré dans AtuSamtLabo et du coup n'aparait pas dans le LigneExport()
                                    fichierTemp.WriteLine(c3.LigneExport() + ";" + cmptDgn + ";" + 0);
                                }
                            }
                            else
                            {
                                //pour la 1ere ligne
                                fichierTemp.WriteLine(c.LigneExport() + ";" + 1 + ";" + 1);
                            }
                            cmptDgn = 0;
                        }
                        else
                        {
                            fichierTemp.WriteLine(c.LigneExport() + ";" + 1 + ";" + 1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Fichier F04 (SAMT labo)");
            }
            finally
            {
                if (fichierTemp != null)
                {
                    fichierTemp.Close();
                }
            }

            return nomfichier4;
        }
        #endregion

        #region Fichier F04 bis(actes asn)
        /// <summary>
        /// Writes one LigneExport line per ASN act record when import index 11 succeeded, otherwise
        /// leaves an empty file; the writer is closed in finally and the path is returned in both
        /// cases.
        /// </summary>
        public string GenererFichier4b_actesAsn(string nomfichieractesasn)
        {
            StreamWriter fichierTemp = null;
            string nomfichier4b = null;

            try
            {
                nomfichier4b = _repExport + nomfichieractesasn;
                fichierTemp = new StreamWriter(nomfichier4b, false, Encoding.Default);

                if (_listeFicImp[11].ImportOK)
                {
                    F04_bisSrv MoteurActesAsn = new F04_bisSrv();
                    List<Quatevia.ENCC.Aramis.DOMAINE.RecueilActesASN> lstActesASN = MoteurActesAsn.ExportDonnees();
                    foreach (var L in lstActesASN)
                    {
                        fichierTemp.WriteLine(L.LigneExport());
                    }
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Fichier F04b (actes ASN)");
            }
            finally
            {
                if (fichierTemp != null)
                {
                    fichierTemp.Close();
                }
            }

            return nomfichier4b;
        }
        #endregion

        #region Fichier F05(consosamx réa)
        /// <summary>
        /// F05 export, written only when import index 5 succeeded, with grouping keyed on
        /// Finess||IdSejour||SAC_Rea and the same trailing count and first-line columns as F03. The
        /// smoothing flag for file 5 is read before the import check.
        /// </summary>
        public string GenererFichier5_SamxRea(string nomfichiersamxrea)
        {
            StreamWriter fichierTemp = null;
            string nomfichier5 = null;
            int cmptDgn = 0;

            try
            {
                nomfichier5 = _repExport + nomfichiersamxrea;

                fichierTemp = new StreamWriter(nomfichier5, false, Encoding.Default);

                //// fonction de lissage + controle
                var lissageexiste = F0X_ConsoCOMMUNSrv.LissageConsoExiste(5);


                if (_listeFicImp[5].ImportOK)
                {
                    F05_ConsoSAMX_ReaSrv MoteurSamxRea = new F05_ConsoSAMX_ReaSrv();

                    List<ConsoSAMX_Rea> lstConsosamxRea = MoteurSamxRea.ExportDonnees();
                    // Duplicate set for file 5, loaded once before the row loop.
                    Dictionary<string, ConsoSAMX_Rea> consoSamxAll = MoteurSamxRea.ExportTousDoublonsPourLissage(5);
                    foreach (var c in lstConsosamxRea)
                    {
                        if (lissageexiste) //// fonction de lissage a faire du lissage
                        {
                            string cleconso = c.Finess + "||" + c.IdSejour + "||" + c.SAC_Rea;
                            if (consoSamxAll.ContainsKey(cleconso))
                            {
                                //rechercher si au moins une occurence de meme N°RUM
                                string recupNumRum = consoSamxAll[cleconso].NumAdmin;
                                //prendre les valeurs dans liste dic <> recupere idsej courant
                                var valeur = new List<ConsoSAMX_Rea>();
                                foreach (ConsoSAMX_Rea c2 in consoSamxAll.Values)
                                {
                                    // Other stays join the group when NumAdmin, Finess and SAC_Rea
                                    // match and IdSejour differs.
                                    if (c2.NumAdmin == recupNumRum && c2.Finess == c.Finess && c2.SAC_Rea == c.SAC_Rea && c2.IdSejour != c.IdSejour)
                                    {
                                        valeur.Add(c2);
                                    }
                                }
                                cmptDgn = valeur.Count + 1;

                                //pour la 1ere ligne
                                fichierTemp.WriteLine(c.LigneExport() + ";" + cmptDgn + ";" + 1);

                                //new lignes
                                foreach (ConsoSAMX_Rea c3 in valeur)
                                {
                                    fichierTemp.WriteLine(c3.LigneExport() + ";" + cmptDgn + ";" + 0);
                                }
                            }
                            else
                            {
                                //pour la 1ere ligne
                                fichierTemp.WriteLine(c.LigneExport() + ";" + 1 + ";" + 1);
                            }
                            cmptDgn = 0;
                        }
                        else
                        {
                            fichierTemp.WriteLine(c.LigneExport() + ";" + 1 + ";" + 1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Fichier F05 (SAMX réa)");
            }
            finally
            {
                if (fichierTemp != null)
                {
                    fichierTemp.Close();
                }
            }

            return nomfichier5;
        }
        #endregion

        #region Fichier F06(conso siips)
        /// <summary>
        /// Writes one LigneExport line per record from F06_ConsoSiipsSrv when import index 6
        /// succeeded; an empty file otherwise.
        /// </summary>
        public string GenererFichier6_ConsoSIIPS(string nomfichierConsoSIIPS)
        {
            StreamWriter fichierTemp = null;
            string nomfichier6 = null;

            try
            {
                nomfichier6 = _repExport + nomfichierConsoSIIPS;
                fichierTemp = new StreamWriter(nomfichier6, false, Encoding.Default);

                if (_listeFicImp[6].ImportOK)
                {
                    F06_ConsoSiipsSrv MoteurConsoSIIPS = new F06_ConsoSiipsSrv();
                    List<DOMAINE.ConsoSiips> lstConsoSIIPS = MoteurConsoSIIPS.ExportDonnees();
                    foreach (var L in lstConsoSIIPS)
                    {
                        fichierTemp.WriteLine(L.LigneExport());
                    }
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Fichier F06 (conso SIIPS)");
            }
            finally
            {
                if (fichierTemp != null)
                {
                    fichierTemp.Close();
                }
            }

            return nomfichier6;
        }
        #endregion

        #region Fichier F20(annexes)
        /// <summary>
        /// Writes one LigneExport line per InfoProg record when import index 10 succeeded. The
        /// return sits inside try, and finally still closes the writer before the caller gets the
        /// path.
        /// </summary>
        public string GenererFichier20_InfoProg(string nomFichier)
        {
            StreamWriter fichierTemp = null;
            string nomFicINFOPROG = null;

            try
            {
                nomFicINFOPROG = _repExport + nomFichier;

                fichierTemp = new StreamWriter(nomFicINFOPROG, false, Encoding.Default);

                if (_listeFicImp[10].ImportOK)
                {
                    F0X_FichiersAnnexesSrv MoteurINFOPROG = new F0X_FichiersAnnexesSrv();
                    List<InfoProg> lstINFO = MoteurINFOPROG.ExportDonnees();
                    foreach (var L in lstINFO)
                    {
                        fichierTemp.WriteLine(L.LigneExport());
                    }
                }

                return nomFicINFOPROG;
            }

            catch (Exception ex)
            {
                throw new AramisException(ex, "Fichier F20 (INFOPROG)");
            }
            finally
            {
                if (fichierTemp != null)
                {
                    fichierTemp.Close();
                }
            }
        }
        #endregion

        #region FichierDSPErreur

        /// <summary>
        /// Copies DSPERREUR.txt from the establishment's CheminFichiers, concatenated without a
        /// separator, to the export name; an empty file is created when the source is absent.
        /// </summary>
        public string GenererFichierDSPErreur(string nomfichier)
        {
            var nomFichierDSPErreur = "";
            try
            {
                nomFichierDSPErreur = _repExport + nomfichier;
                if (File.Exists(Etat.EtabEnCours.CheminFichiers + "DSPERREUR.txt"))
                {
                    File.Copy(Etat.EtabEnCours.CheminFichiers + "DSPERREUR.txt", nomFichierDSPErreur, true);
                }
                else
                {
                    creeFichierVide(nomFichierDSPErreur);
                }

            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur fichier DSPERREUR");
            }

            return nomFichierDSPErreur;
        }

        #endregion

        #region FichierER
        /// <summary>
        /// Builds the control report: one report per imported file whose Id is above 0 and whose
        /// import succeeded, each holding a five-column table of error counts. It writes the
        /// dataset as XML to nomFichierEr + ".xml", transforms that with ER_SSAnnexes.xsl into
        /// nomFichierEr, and deletes the intermediate file. Since GenererFichiersSortie passes a
        /// name ending in "ER.xml", the intermediate is "...ER.xml.xml".
        /// </summary>
        public string GenererFichierErreur(string nomfichier)
        {
            string nomFichierEr = _repExport + nomfichier;

            #region "Calcul du fichier ER (arrêté ER)"

            dsControle DS = new dsControle();
            DS.FichierEnControl = new FichierImport(0, "");
            //fichier de stockage des erreurs
            ControlerSrv ctrlService = new ControlerSrv();
            ErreurSrv erreurSrv = new ErreurSrv();

            foreach (FichierImport fichier in _listeFicImp)
            {
                // Entries with Id 0 and failed imports get no report.
                if (fichier.Id > 0 && fichier.ImportOK == true)
                {
                    // NumRapport is "F0" followed by the Id: Id 3 gives "F03" and Id 11 gives
                    // "F011".
                    var rp = new Rapport
                                 {
                                     NumRapport = "F0" + fichier.Id.ToString(),
                                     Description = fichier.TitreFichier
                                 };


                    // Column order matters, since rows below are filled by position 0 to 4.
                    DataTable table = new DataTable();
                    table.Columns.Add("NumControle");
                    table.Columns.Add("DescriptionCtrl");
                    table.Columns.Add("NbErreur");
                    table.Columns.Add("Pourcentage");
                    table.Columns.Add("Bloquant");

                    var listeRapport =
                        erreurSrv.RecupererListeErreurSynthese(fichier.Id);
                    // Each synthesis row is read by position: [0] control number, [1] description,
                    // [2] error count, [3] blocking flag; Convert.ToInt32 and Convert.ToBoolean
                    // throw when the values cannot convert.
                    foreach (List<object> ligne in listeRapport)
                    {
                        DataRow dr = table.NewRow();

                        dr[0] = Convert.ToString(ligne[0]);
                        dr[1] = Convert.ToString(ligne[1]);
                        dr[2] = Convert.ToInt32(ligne[2]);

                        // The percentage is this control's error count over all lines of the file;
                        // a file with NbLignes of zero (manual UM/SAC entry) gives 0. Example: 12
                        // errors over 480 lines gives 0.025, written as "2.50 %".
                        decimal p = fichier.NbLignes == 0 ? 0 : Convert.ToDecimal(ligne[2]) / fichier.NbLignes;
                        // The format string uses the current culture, so the decimal separator
                        // follows the machine settings.
                        dr[3] = (p * 100).ToString("0.00") + " %";
                        dr[4] = Convert.ToBoolean(ligne[3]);

                        table.Rows.Add(dr);
                    }
                    rp.DonneesRapport = table;

                    // DS is passed by ref, so the service may replace the dataset instance that is
                    // later written out.
                    ctrlService.AjouterRapportDsControl(ref DS, rp);
                }
            }

            DS.WriteXml(nomFichierEr + ".xml");

            //appliquer XSLT
            var trans = new System.Xml.Xsl.XslCompiledTransform();
            // The stylesheet is loaded from the executable's folder; a missing file makes Load
            // throw, and the exception leaves this method without a wrapper.
            trans.Load(Application.StartupPath + "\\ER_SSAnnexes.xsl");
            trans.Transform(nomFichierEr + ".xml", nomFichierEr);

            // Reached only when the transform succeeds; if Transform throws, the intermediate XML
            // stays on disk.
            if (File.Exists(nomFichierEr + ".xml"))
            {
                File.Delete(nomFichierEr + ".xml");
            }

            #endregion

            return nomFichierEr;
        }
        #endregion

        #region FichierVER
        /// <summary>
        /// Writes two lines: the fixed "02;position finalisation;" and a semicolon-separated line
        /// with period, product version, signature, numbering mode, UMSAC source and extraction
        /// mode. Example in test mode with year A, PMSI numbering, FichierPatient and file import:
        /// "cumul A;V;S; Trio RUM / établissement / année; ERAFIP;Extraction manuelle".
        /// </summary>
        public string GenererFichierVerPmsi(string nomfichier, string edSignatureApp)
        {
            StreamWriter fichierTemp = null;

            try
            {
                fichierTemp = new StreamWriter(_repExport + nomfichier, false, Encoding.Default);

                VerPMSISRV verSrv = new VerPMSISRV();
                fichierTemp.WriteLine("02;position finalisation;");

                String periode = "";

                // Test mode gives "cumul" plus the year; otherwise the period runs from January to
                // PeriodeMois of PeriodeAnnee.
                if (Etat.EtabEnCours.PeriodeModeTest == true)
                {
                    periode = "cumul " + Etat.EtabEnCours.PeriodeAnnee;
                }
                else
                {
                    periode = "janvier à " + Etat.EtabEnCours.PeriodeMois + " " + Etat.EtabEnCours.PeriodeAnnee;
                }

                // Application.ProductVersion is the running application's version, so the line
                // records which build produced the export.
                periode = (periode + ";" + Application.ProductVersion + ";" + edSignatureApp + ";");

                // The two known numbering modes end with "; " and unknown ends with ";", so
                // spacing in that field differs by case.
                if (Etat.EtabEnCours.IdentSej == TypeIdentSejour.NumSejInterne)
                {
                    periode = periode + " Numérotation propre à l'établissement; ";
                }
                else if (Etat.EtabEnCours.IdentSej == TypeIdentSejour.NumSejourPMSI)
                {
                    periode = periode + " Trio RUM / établissement / année; ";
                }
                else
                {
                    periode = periode + "Inconnue;";
                }

                // ObtenirTypeUmSac is called again for each test, up to four times. ValeurNull
                // appends ";" and leaves an empty field, while a value matching no branch appends
                // nothing.
                if (verSrv.ObtenirTypeUmSac() == VerPMSISRV.TypeImportUMSAC.FichierPatient)
                {
                    periode = periode + "ERAFIP";
                }
                else if (verSrv.ObtenirTypeUmSac() == VerPMSISRV.TypeImportUMSAC.Manuel)
                {
                    periode = periode + "RSS/GHM";
                }
                else if (verSrv.ObtenirTypeUmSac() == VerPMSISRV.TypeImportUMSAC.FichierCorresp)
                {
                    periode = periode + "Fichier GHM";
                }
                else if (verSrv.ObtenirTypeUmSac() == VerPMSISRV.TypeImportUMSAC.ValeurNull)
                {
                    periode = periode + ";";
                }

                // Any import type other than Fichier is reported as automatic extraction.
                if (Etat.EtabEnCours.TypeImportFichiers == Quatevia.ENCC.AramisBase.DOMAINE.TypeImport.Fichier)
                {
                    periode = periode + ";Extraction manuelle";
                }
                else
                {
                    periode = periode + ";Extraction automatique";
                }

                fichierTemp.WriteLine(periode);
            }

            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur fichier VERPMSI");
            }
            finally
            {
                if (fichierTemp != null)
                {
                    fichierTemp.Close();
                }
            }

            return _repExport + nomfichier;
        }

        /// <summary>
        /// Header line, then FINESS and PMSI signature pairs. A multi-FINESS dialysis establishment
        /// gets one line per entry of ObtenirListeEtabGeo for its FINESS; any other establishment
        /// gets a single line with its own values. Data lines have no trailing ";" while the header
        /// has one.
        /// </summary>
        public string GenererFichierlisteEtabGeo(string nomfichier)
        {
            StreamWriter fichierTemp = null;

            try
            {
                fichierTemp = new StreamWriter(_repExport + nomfichier, false, Encoding.Default);

                EtablissementGeoSrv etabGeoSrv = new EtablissementGeoSrv();
                fichierTemp.WriteLine("Finess geographique" + ";" + "Signature PMSI" + ";");

                if (Etat.EtabEnCours.EstMultiFinessDialyse)
                {
                    List<EtablissementGeo> lstEtabGeo = etabGeoSrv.ObtenirListeEtabGeo(Etat.EtabEnCours.FINESS);
                    foreach (var etabgeo in lstEtabGeo)
                    {
                        fichierTemp.WriteLine(etabgeo.FinessGeo + ";" + etabgeo.SignaturePmsi);
                    }
                }
                else
                {
                    fichierTemp.WriteLine(Etat.EtabEnCours.FINESS + ";" + Etat.EtabEnCours.SignaturePmsi);
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur fichier listeEtabGéo");
            }
            finally
            {
                if (fichierTemp != null)
                {
                    fichierTemp.Close();
                }
            }

            return _repExport + nomfichier;
        }


        #endregion

        #region Méthodes utiles
        /// <summary>
        /// File.Create makes the file or truncates an existing one to zero length, and Close
        /// releases the handle at once so later copies or reads in the same run can open it.
        /// Failures are wrapped in AramisException.
        /// </summary>
        private string creeFichierVide(string sNomFichier)
        {
            try
            {
                File.Create(sNomFichier).Close();

                return sNomFichier;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur de création fichier vide");
            }
        }
        #endregion

        #endregion

    }
}
