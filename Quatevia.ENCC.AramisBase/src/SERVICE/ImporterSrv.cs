/*
 * Imports a zipped parameter file for the current establishment, fetches PMSI archive details from
 * the e-PMSI platform, and finds the matching archive on disk. ImportArcanH unpacks the zip into a
 * work folder and checks its files and control code. It then reads the establishment header and
 * extra key;value lines, and reloads the SA and UMSA tables. ChargerInfoPMSI loads the client
 * configuration, builds request parameters through CreerParamInfoPMSI, tests the connection, and
 * stores the archive name and signature in fields; the short RecupereFichierValiderEPmsi overload
 * reads those fields back, so it needs ChargerInfoPMSI to run first. Most methods depend on the
 * shared static state in Etat, namely the current establishment and the PMSI field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Quatevia.ePMSI;
using Quatevia.ePMSI.ePmsiInfo;
using Quatevia.ePMSI.Tools;
using Quatevia.ENCC.AramisBase.COMMON;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.ISERVICE;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.Outils.ZipLib;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
	/// <summary>
	/// Builds on ControlerSrv; most members read the current establishment and PMSI field from Etat
	/// instead of taking them as arguments.
	/// </summary>
	public class ImporterSrv : ControlerSrv, IImporterSrv
	{
		/// <summary>
		/// Assigned by ChargerInfoPMSI and TestConnexion; ChargerInfoPMSI_Etablissement reads its
		/// proxy settings, so one of those must have run first.
		/// </summary>
		private EPOPClientConfiguration _configClientEpop;

		/// <summary>
		/// For SSR this holds one name or "ND"; for the other fields it holds each site's name
		/// followed by ";".
		/// </summary>
		private string _nomArchivePMSI;

		private Hashtable _infosPmsi;

		/// <summary>
		/// In the multi-site case this keeps the signature of the last site processed.
		/// </summary>
		private string _signatureArchivePMSI;

		public EPOPClientConfiguration ConfigParamEpop
		{
			get
			{
				// Every read creates a new configuration and loads it from file, so each access
				// reflects the file as it is now; a load failure becomes an AramisException
				// carrying the original message.
				_configClientEpop = new EPOPClientConfiguration();
				try
				{
					_configClientEpop.LoadFromFile();
					return _configClientEpop;
				}
				catch (Exception ex)
				{
					throw new AramisException(Message.ERREUR_CONFIG_EPMSI + ex.Message, Message.ERREUR_LECTURE_FICHIER);
				}
			}
		}

		public string NomArchivePMSI
		{
			get
			{
				return _nomArchivePMSI;
			}
		}

		public Hashtable InfoPMSI
		{
			get
			{
				return _infosPmsi;
			}
		}

		public string SignatureArchivePMSI
		{
			get
			{
				return _signatureArchivePMSI;
			}
		}

		/// <summary>
		/// Same import, with the supplementary establishment data gathered into a throwaway
		/// dictionary.
		/// </summary>
		public bool ImportArcanH(string fichier)
		{
			Dictionary<string, string> dataEtabSuppl = new Dictionary<string, string>();
			return ImportArcanH(fichier, ref dataEtabSuppl);
		}

		/// <summary>
		/// Returns true or throws; no path returns false. Extra description lines are added to
		/// dataEtabSuppl, and a duplicate key throws, which ends up wrapped in an AramisException.
		/// </summary>
		public bool ImportArcanH(string fichier, ref Dictionary<string, string> dataEtabSuppl)
		{
			bool importReussi = false;
			SaSrv saSrv = new SaSrv();
			QuateviaZipNetLib quateviaZipNetLib = new QuateviaZipNetLib();
			try
			{
				// The work folder is the establishment path plus the "Dezip" setting; it is wiped
				// and recreated so files from an earlier import cannot pass the existence checks
				// below.
				string dossierExtraction = Etat.EtabEnCours.CheminEtablissement + ConfigurationManager.AppSettings["Dezip"];
				if (Directory.Exists(dossierExtraction))
				{
					Directory.Delete(dossierExtraction, recursive: true);
				}
				Directory.CreateDirectory(dossierExtraction);
				if (!File.Exists(fichier))
				{
					throw new AramisInfoException(Message.FICHIER_INTROUVABLE);
				}
				quateviaZipNetLib.ZipFileName = fichier;
				quateviaZipNetLib.OutputFolder = dossierExtraction;
				try
				{
					// UnauthorizedAccessException passes through this block but is wrapped by the
					// outer generic catch; IO errors keep their message; any other unzip failure
					// is reported as a corrupt file.
					quateviaZipNetLib.Unzip();
				}
				catch (UnauthorizedAccessException ex)
				{
					throw ex;
				}
				catch (IOException ex)
				{
					throw new AramisException(Message.ERREUR_LECTURE_FICHIER + ex.Message, Message.ERREUR_LECTURE_FICHIER_TITRE);
				}
				catch (Exception)
				{
					throw new AramisInfoException(Message.FICHIER_CORROMPU, Message.ERREUR_LECTURE_FICHIER_TITRE);
				}
				// All three files must be present in the archive; any missing one means the file
				// is treated as corrupt.
				if (!File.Exists(dossierExtraction + "\\" + NamingConvention.NOM_FICHIER_DESCRIPTION))
				{
					throw new AramisInfoException(Message.FICHIER_CORROMPU);
				}
				if (!File.Exists(dossierExtraction + "\\" + NamingConvention.NOM_FICHIER_NOT_PUBLI_MOIS_COURRANT))
				{
					throw new AramisInfoException(Message.FICHIER_CORROMPU);
				}
				if (!File.Exists(dossierExtraction + "\\" + NamingConvention.NOM_FICHIER_CODE_MO))
				{
					throw new AramisInfoException(Message.FICHIER_CORROMPU);
				}
				// The first line of this file is a control code that must equal
				// ControlIntegrite.CalculVersion over the description and monthly files.
				StreamReader lecteurControle = new StreamReader(dossierExtraction + "\\" + NamingConvention.NOM_FICHIER_CODE_MO);
				string codeControle = lecteurControle.ReadLine();
				lecteurControle.Close();
				if (codeControle != ControlIntegrite.CalculVersion(new string[2]
				{
					dossierExtraction + "\\" + NamingConvention.NOM_FICHIER_DESCRIPTION,
					dossierExtraction + "\\" + NamingConvention.NOM_FICHIER_NOT_PUBLI_MOIS_COURRANT
				}))
				{
					// With a debugger attached, a mismatch only shows a message and the import
					// goes on.
					if (!Debugger.IsAttached)
					{
						throw new AramisInfoException(Message.FICHIER_CORROMPU_DONNE_CHANGEE);
					}
					MessageEnc.MessageInfo("Code de contrôle du fichier de paramétrage incorrect", Message.FICHIER_CORROMPU_DONNE_CHANGEE);
				}
				StreamReader lecteurDescription = null;
				try
				{
					lecteurDescription = new StreamReader(dossierExtraction + "\\" + NamingConvention.NOM_FICHIER_DESCRIPTION, Encoding.Default);
					lecteurDescription.ReadLine();
					string finessFichier = lecteurDescription.ReadLine();
					string raisonSociale = lecteurDescription.ReadLine();
					string statutFichier = lecteurDescription.ReadLine().ToLower();
					if (finessFichier != Etat.EtabEnCours.FINESS)
					{
						throw new AramisInfoException(Message.FICHIERS_PARAMETRE_ERRONE + finessFichier);
					}
					// The status check applies only when the current establishment is dgf or oqn;
					// any other status accepts whatever the file says.
					if ((Etat.EtabEnCours.Statut == Statut.dgf && statutFichier != "dgf") || (Etat.EtabEnCours.Statut == Statut.oqn && statutFichier != "oqn"))
					{
						throw new AramisInfoException(Message.FICHIERS_PARAMETRE_ERRONE_STATUT + statutFichier);
					}
					Etat.EtabEnCours.RaisonSociale = raisonSociale;
					string ligne;
					int numeroLigne = 1;
					// Each further line "key;value" maps its first field to its second, and any
					// fields after those are ignored. A line with no ';', including an empty line,
					// is stored under "#ErreurNomChamp" plus its number. The count starts at 1 on
					// the first line after the header, so the third such line gives
					// "#ErreurNomChamp3".
					while ((ligne = lecteurDescription.ReadLine()) != null)
					{
						string[] champs = ligne.Split(';');
						if (champs.Length > 1)
						{
							dataEtabSuppl.Add(champs[0], champs[1]);
						}
						else
						{
							dataEtabSuppl.Add("#ErreurNomChamp" + numeroLigne, champs[0]);
						}
						numeroLigne++;
					}
				}
				finally
				{
					if (lecteurDescription != null)
					{
						lecteurDescription.Close();
					}
				}
				// UMSA rows are cleared before SA rows, then SA is reloaded from the monthly file;
				// if Enregistrer returns false, the tables are already empty when the error is
				// raised.
				saSrv.SupprimerTableUMSA();
				saSrv.SupprimerTableSA();
				if (!saSrv.Enregistrer(dossierExtraction + "\\" + NamingConvention.NOM_FICHIER_NOT_PUBLI_MOIS_COURRANT))
				{
					throw new AramisInfoException(Message.IMPOSSIBLE_ME_RENDRE_SPACIALITE);
				}
				// The source path is recorded only after the tables have been saved.
				Etat.EtabEnCours.FichierParam = fichier;
				importReussi = true;
			}
			catch (AramisInfoException ex)
			{
				// Known info errors get the file-reading window title and are rethrown; anything
				// else is wrapped in an AramisException with that title.
				ex.TitreFenetre = Message.ERREUR_LECTURE_FICHIER_TITRE;
				throw ex;
			}
			catch (Exception ex)
			{
				throw new AramisException(ex, Message.ERREUR_LECTURE_FICHIER_TITRE);
			}
			return importReussi;
		}

		/// <summary>
		/// Requires a current establishment with a FINESS, a dgf or oqn status and a PMSI field
		/// other than AUCUN. Returns false only when TestConnexion fails; other errors are wrapped
		/// in an AramisException.
		/// </summary>
		public bool ChargerInfoPMSI(Periode periodeChoisie)
		{
			try
			{
				if (Etat.EtabEnCours == null || string.IsNullOrEmpty(Etat.EtabEnCours.FINESS) || (Etat.EtabEnCours.Statut != Statut.dgf && Etat.EtabEnCours.Statut != Statut.oqn) || Etat.ChampPMSI == champPMSI.AUCUN)
				{
					throw new Exception(Message.FINESS_OU_STATUT_NON_POSITIONNE);
				}
				// Reset so that the multi-site loop appends names to an empty string.
				_nomArchivePMSI = string.Empty;
				try
				{
					_configClientEpop = ConfigParamEpop;
				}
				catch (Exception ex)
				{
					throw ex;
				}
				// Built once; the loop below changes Periode, and ChargerInfoPMSI_Etablissement
				// changes Finess, on this same object for each site.
				ParamInfoPMSI paramInfoPMSI = CreerParamInfoPMSI(periodeChoisie, Etat.EtabEnCours.FINESS, Etat.EtabEnCours.Statut);
				if (!TestConnexion())
				{
					return false;
				}
				// SSR makes a single lookup on the main FINESS; the archive name comes from the
				// val_A entry, or is "ND" when that entry is absent.
				if (Etat.ChampPMSI == champPMSI.SSR)
				{
					GetInfoPMSI getInfoPMSI = ChargerInfoPMSI_Etablissement(Etat.EtabEnCours.FINESS, paramInfoPMSI);
					_signatureArchivePMSI = getInfoPMSI.SignatureArchive;
					if (getInfoPMSI.InfosPMSI != null && getInfoPMSI.InfosPMSI.Contains(GetInfoPMSI.enumValeurCle.val_A.ToString()))
					{
						_nomArchivePMSI = getInfoPMSI.InfosPMSI[GetInfoPMSI.enumValeurCle.val_A.ToString()].ToString();
					}
					else
					{
						_nomArchivePMSI = "ND";
					}
				}
				else
				{
					// For the other fields, each site stores its own info table and archive name;
					// two sites named "A" and "B" give "A;B;".
					foreach (EtablissementGeo etabGeo in Etat.EtabEnCours.ListEtabGeoDialyse)
					{
						// Each site is queried for the chosen period, this one site for period 6.
						paramInfoPMSI.Periode = periodeChoisie.Mois;
						if (etabGeo.FinessGeo == "940033460")
						{
							paramInfoPMSI.Periode = 6;
						}
						GetInfoPMSI getInfoPMSI = ChargerInfoPMSI_Etablissement(etabGeo.FinessGeo, paramInfoPMSI);
						etabGeo.InfoPMSI = getInfoPMSI.InfosPMSI;
						etabGeo.NomArchivePMSI = Convert.ToString(etabGeo.InfoPMSI[GetInfoPMSI.enumValeurCle.val_A.ToString()]);
						if (etabGeo.InfoPMSI != null && etabGeo.InfoPMSI.Contains(GetInfoPMSI.enumValeurCle.val_A.ToString()))
						{
							_nomArchivePMSI = _nomArchivePMSI + etabGeo.NomArchivePMSI + ";";
						}
						else
						{
							_nomArchivePMSI = "ND";
						}
						_signatureArchivePMSI = getInfoPMSI.SignatureArchive;
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				throw new AramisException(ex, Message.ERREUR_CHARGEMENT_INFO_PMSI);
			}
		}

		/// <summary>
		/// Any environment value other than DEV or TEST, compared case-insensitively, selects the
		/// production address. A PMSI field other than SSR, HAD or MCO leaves ChampDuPMSI unset,
		/// and any status other than dgf is sent as Oqn.
		/// </summary>
		public ParamInfoPMSI CreerParamInfoPMSI(Periode periodeChoisie, string finess, Statut statut)
		{
			ParamInfoPMSI paramInfoPMSI = new ParamInfoPMSI();
			paramInfoPMSI.Finess = finess;
			string environnement = new ParamSrv().ObtenirEnvironnementPMSI();
			if (environnement.ToUpper() == "DEV")
			{
				paramInfoPMSI.UrlAdressEpmsi = "https://dev.plateforme.example/epopserver.v156/epop.aspx";
			}
			else if (environnement.ToUpper() == "TEST")
			{
				paramInfoPMSI.UrlAdressEpmsi = "https://test.plateforme.example/epopserver.v240/epop.aspx";
			}
			else
			{
				paramInfoPMSI.UrlAdressEpmsi = "https://prod.plateforme.example/epopserver.v157/epop.aspx";
			}
			paramInfoPMSI.Annee = periodeChoisie.Annee;
			paramInfoPMSI.Periode = periodeChoisie.Mois;
			if (Etat.ChampPMSI == champPMSI.SSR)
			{
				paramInfoPMSI.ChampDuPMSI = EnumParamEpmsi.ChampPMSI.SSR;
			}
			else if (Etat.ChampPMSI == champPMSI.HAD)
			{
				paramInfoPMSI.ChampDuPMSI = EnumParamEpmsi.ChampPMSI.HAD;
			}
			else if (Etat.ChampPMSI == champPMSI.MCO)
			{
				paramInfoPMSI.ChampDuPMSI = EnumParamEpmsi.ChampPMSI.MCO;
			}
			if (statut == Statut.dgf)
			{
				paramInfoPMSI.StatutEtablissement = EnumParamEpmsi.StatutEtab.Dgf;
			}
			else
			{
				paramInfoPMSI.StatutEtablissement = EnumParamEpmsi.StatutEtab.Oqn;
			}
			return paramInfoPMSI;
		}

		/// <summary>
		/// Writes the FINESS into the caller's param object, so that object changes too. A proxy is
		/// attached only when the loaded configuration asks for one.
		/// </summary>
		public GetInfoPMSI ChargerInfoPMSI_Etablissement(string finess, ParamInfoPMSI param)
		{
			param.Finess = finess;
			GetInfoPMSI getInfoPMSI = new GetInfoPMSI(param);
			if (_configClientEpop.UseProxy)
			{
				getInfoPMSI.ProxyParam = Library.CreateProxy(_configClientEpop.UseProxy, _configClientEpop.ProxyHost, _configClientEpop.ProxyPort, _configClientEpop.UseProxyAutentification, _configClientEpop.ProxyUser, _configClientEpop.ProxyPassword);
			}
			return getInfoPMSI;
		}

		/// <summary>
		/// Reloads the configuration, then connects either straight to the e-PMSI URL with the
		/// proxy options or through the EPOP server by IP and port. Any failure, including a
		/// configuration load error, gives false.
		/// </summary>
		public bool TestConnexion()
		{
			try
			{
				_configClientEpop = ConfigParamEpop;
				Basket basket = new Basket(string.Empty);
				if (_configClientEpop.DirectConnect)
				{
					basket.Connect(_configClientEpop.EpmsiURL, _configClientEpop.EpmsiUser, _configClientEpop.EpmsiPassword, _configClientEpop.UseProxy, _configClientEpop.ProxyHost, _configClientEpop.ProxyPort, _configClientEpop.UseProxyAutentification, _configClientEpop.ProxyUser, _configClientEpop.ProxyPassword);
				}
				else
				{
					basket.Connect(_configClientEpop.EpopServerIP, _configClientEpop.EpopServerPort, _configClientEpop.EpmsiUser, _configClientEpop.EpmsiPassword, _configClientEpop.EncryptTransmission);
				}
				basket.Transmitter.TestURL();
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Takes the signature and archive name stored by the last ChargerInfoPMSI call.
		/// </summary>
		public string RecupereFichierValiderEPmsi(string finess, ref Periode periodeChoisie, string dossiersauvegardePMSI)
		{
			return RecupereFichierValiderEPmsi(finess, ref periodeChoisie, SignatureArchivePMSI, NomArchivePMSI, dossiersauvegardePMSI, null);
		}

		/// <summary>
		/// Takes the signature and archive name stored on the geographic site itself.
		/// </summary>
		public string RecupereFichierValiderEPmsi(EtablissementGeo etab, ref Periode periodeChoisie, string dossiersauvegardePMSI)
		{
			return RecupereFichierValiderEPmsi(etab.FinessGeo, ref periodeChoisie, etab.SignaturePmsi, etab.NomArchivePMSI, dossiersauvegardePMSI, null);
		}

		/// <summary>
		/// Returns the path of the archive to use. In normal mode it searches the backup folder by
		/// FINESS, year, month, signature and name. In test mode it scans the folder directly and
		/// writes the year and month it finds back into periodeChoisie.
		/// </summary>
		public string RecupereFichierValiderEPmsi(string finess, ref Periode periodeChoisie, string signatureArchiv, string nomArchiv, string dossiersauvegardePMSI, string dossiersauvegardeLAMBDA)
		{
			string result;
			try
			{
				Archive archive = null;
				string fichierSourceArchive = null;
				if (!periodeChoisie.ModeTest)
				{
					string finessAnneeMois = finess + "." + periodeChoisie.Annee + "." + periodeChoisie.Mois;
					string nomArchiveAttendue = string.Empty;
					string suffixeStatut = string.Empty;
					if (Etat.ChampPMSI == champPMSI.MCO || Etat.ChampPMSI == champPMSI.HAD)
					{
						if (Etat.EtabEnCours.Statut == Statut.dgf)
						{
							suffixeStatut = ".DGF";
						}
						if (Etat.EtabEnCours.Statut == Statut.oqn)
						{
							suffixeStatut = ".OQN";
						}
						// The expected name is used only in the error message when the signature
						// is missing. For month 3 the part after "_CT" is "03"; for MCO or HAD the
						// suffix is ".DGF", ".OQN" or empty.
						nomArchiveAttendue = "exhaustivite" + finess + "_202107_CT" + periodeChoisie.Mois.ToString("00") + ".pop_" + suffixeStatut + ".";
					}
					else
					{
						nomArchiveAttendue = "exhaustivite" + finess + "_202107_CT" + periodeChoisie.Mois.ToString("00") + ".pop_" + Etat.EtabEnCours.Statut.ToString().ToUpper() + ".";
					}
					string libelleChamp = "MCO";
					if (Etat.ChampPMSI == champPMSI.SSR)
					{
						libelleChamp = "SSR";
					}
					else if (Etat.ChampPMSI == champPMSI.HAD)
					{
						libelleChamp = "HAD";
					}
					// A missing signature, "ND" or empty, stops the search before the archive
					// folder is touched.
					if (signatureArchiv == "ND" || signatureArchiv == "")
					{
						throw new AramisInfoException(Message.IMPOSIBLE_RECUPERER_ARCHIVE + nomArchiveAttendue);
					}
					archive = new Archive();
					archive.DossierSauvegarde = dossiersauvegardePMSI;
					archive.RepertoireTmp = Etat.EtabEnCours.CheminEtablissement + ConfigurationManager.AppSettings["Dezip"];
					try
					{
						// The "Ext_Filtre" setting is split on ';' into the extensions passed to
						// the archive search.
						archive.ExtensionsFiltrees = ConfigurationManager.AppSettings["Ext_Filtre"].Split(';');
						fichierSourceArchive = archive.SearchBackUpFile(finess, periodeChoisie.Annee.ToString(), periodeChoisie.Mois.ToString(), signatureArchiv, nomArchiv);
					}
					catch (EPmsiInfoException ex)
					{
						// Known e-PMSI error codes become user messages that name the field or the
						// archive; any other code keeps the original message.
						string messageErreur = "";
						if (ex.CodeErreur == EPmsiInfoException.CodErreur.BACNETWORK)
						{
							messageErreur = "Aucun dossier de sauvegarde n'a été configuré pour l'import des archives MCO.\r\nMerci de contacter l'ARS pour en configurer un.\r\n" + libelleChamp;
						}
						else if (ex.CodeErreur == EPmsiInfoException.CodErreur.BACINEXISTANT)
						{
							messageErreur = "Le dossier de sauvegarde configuré pour l'import des archives MCO est inexistant.\r\nMerci de contacter l'ARS pour en configurer un existant.\r\n" + finessAnneeMois + "\r\n" + finessAnneeMois + "\r\n";
						}
						else if (ex.CodeErreur == EPmsiInfoException.CodErreur.NOMARCHIVEKO || ex.CodeErreur == EPmsiInfoException.CodErreur.BACVIDE)
						{
							messageErreur = ((nomArchiv == string.Empty) ? "Pas de dossier de sauvegarde configuré\r\nMerci de prendre contact avec votre DIM" : ("L'archive " + nomArchiv + " est introuvable \r\nMerci de prendre contact avec votre DIM"));
						}
						else
						{
							messageErreur = ex.Message;
						}
						throw new AramisInfoException(messageErreur, Message.ERREUR_LECTURE_FICHIER_TITRE);
					}
					catch (Exception ex2)
					{
						throw new AramisException(ex2.Message, Message.ERREUR_LECTURE_FICHIER_TITRE);
					}
					// A search that returns nothing raises a plain exception, which the outer
					// catch wraps in an AramisException.
					if (string.IsNullOrEmpty(fichierSourceArchive))
					{
						throw new Exception(Message.ARCHIVE_INTROUVABLE);
					}
				}
				else
				{
					// In test mode the chosen folder must contain exactly one archive (its "_att"
					// companion aside) and exactly one matching ".zip.xml" file. Their names must
					// have at least five dot-separated parts and begin with the identifier.
					if (dossiersauvegardePMSI == string.Empty)
					{
						throw new AramisInfoException(Message.DOSSIERS_CHOISIE_VIDE, Message.ERROR);
					}
					DirectoryInfo directoryInfo = new DirectoryInfo(dossiersauvegardePMSI);
					if (!directoryInfo.Exists)
					{
						throw new AramisInfoException(Message.DOSSIER_INTROUVABLE, Message.AVERTISSEMENT_TITRE_FEN);
					}
					// Files ending in "_att.zip" are left out before counting archives.
					FileInfo[] archives = Array.FindAll(directoryInfo.GetFiles(finess + ".*.*.zip"), f => !f.Name.EndsWith("_att.zip"));
					FileInfo[] fichiersXml = directoryInfo.GetFiles(finess + ".*.*.zip.xml");
					int anneeArchive = -1;
					int anneeXml = -1;
					int moisArchive = -1;
					int moisXml = -1;
					string messageIntrouvable = "Dossier : " + dossiersauvegardePMSI + "  ou fichier : " + finess + "." + periodeChoisie.Annee + ".**.zip ou fichier " + finess + "." + periodeChoisie.Annee + ".**.zip.xml";
					bool archiveInvalide = false;
					if (archives.Length == 0 || fichiersXml.Length == 0)
					{
						archiveInvalide = true;
					}
					else if (archives.Length > 1 || fichiersXml.Length > 1)
					{
						archiveInvalide = true;
					}
					else
					{
						string[] partiesArchive = archives[0].Name.Split('.');
						string[] partiesXml = fichiersXml[0].Name.Split('.');
						// A name shaped like F.Y.M.x.zip splits into F, Y, M, x and zip; its
						// second and third parts are read as year and month below.
						if (partiesArchive.Length < 5 || partiesXml.Length < 5)
						{
							archiveInvalide = true;
						}
						else if (partiesArchive[0] != finess || partiesXml[0] != finess)
						{
							archiveInvalide = true;
						}
						else
						{
							// A year that does not parse leaves 0, which is out of range.
							int.TryParse(partiesArchive[1], out anneeArchive);
							int.TryParse(partiesXml[1], out anneeXml);
							// Both years must be equal and be the current year or the next one.
							if (anneeArchive != anneeXml || (anneeArchive < Etat.ANNEE_EN_COURS || anneeArchive > Etat.ANNEE_EN_COURS + 1) || (anneeXml < Etat.ANNEE_EN_COURS || anneeXml > Etat.ANNEE_EN_COURS + 1))
							{
								archiveInvalide = true;
							}
							int.TryParse(partiesArchive[2], out moisArchive);
							int.TryParse(partiesXml[2], out moisXml);
							// Both months must be equal and lie between 0 and 12.
							if (moisArchive != moisXml || (moisArchive < 0 || moisArchive > 12) || (moisXml < 0 || moisXml > 12))
							{
								archiveInvalide = true;
							}
						}
						periodeChoisie.Annee = anneeArchive;
						periodeChoisie.Mois = moisArchive;
						// The returned path is the folder plus the archive name, without ".zip".
						fichierSourceArchive = dossiersauvegardePMSI + "\\" + fichiersXml[0].Name.Replace(".zip.xml", "");
					}
					if (archiveInvalide)
					{
						throw new AramisInfoException(messageIntrouvable, Message.FICHIER_INTROUVABLE);
					}
				}
				result = fichierSourceArchive;
			}
			catch (AramisInfoException ex)
			{
				// A window title set earlier, for example in test mode, is kept; only a missing
				// title is filled in.
				if (string.IsNullOrEmpty(ex.TitreFenetre))
				{
					ex.TitreFenetre = Message.ERREUR_LECTURE_FICHIER_TITRE;
				}
				throw ex;
			}
			catch (Exception ex)
			{
				throw new AramisException(ex, Message.ERREUR_LECTURE_FICHIER_TITRE);
			}
			return result;
		}

		/// <summary>
		/// Hashes the ASCII bytes of the signature with MD5 and writes the digest as 32 uppercase
		/// hex characters. It then hashes that text again the same way, so the result is always 32
		/// uppercase hex characters. Any error, including a null signature, is wrapped with the
		/// title "CalculCodeM0".
		/// </summary>
		public static string CalculerCodeM0(string signatureArchive)
		{
			string result = "";
			try
			{
				StringBuilder stringBuilder = new StringBuilder();
				MD5 mD = MD5.Create();
				byte[] array = mD.ComputeHash(Encoding.ASCII.GetBytes(signatureArchive));
				for (int i = 0; i < array.Length; i++)
				{
					stringBuilder.Append(array[i].ToString("X2"));
				}
				array = mD.ComputeHash(Encoding.ASCII.GetBytes(stringBuilder.ToString().ToUpper()));
				stringBuilder = new StringBuilder();
				for (int j = 0; j < array.Length; j++)
				{
					stringBuilder.Append(array[j].ToString("X2"));
				}
				result = stringBuilder.ToString().ToUpper();
			}
			catch (Exception ex)
			{
				throw new AramisException(ex, "CalculCodeM0");
			}
			return result;
		}
	}
}
