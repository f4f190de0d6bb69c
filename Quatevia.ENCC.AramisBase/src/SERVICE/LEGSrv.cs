/*
 * Reads a LEG return file line by line, counts a fixed set of error codes and stores one row per
 * code, with its label and count, in a dsLEG dataset. The codes depend on the current PMSI field
 * (HAD or SSR); for MCO they are fixed, and only lines whose transmission sequence number the
 * caller supplies are counted. Both counting methods then call GenenerFichierHTMLSyntheseLEG. It
 * writes the dataset to a temporary XML file and turns it into an HTML report through an XSL
 * stylesheet, at the path that NomFichierRapport builds from the establishment and the chosen
 * period. _erreurExiste is set to true when a written row has a count above zero, and ErreurExiste
 * exposes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Xsl;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    public class LEGSrv : ControlerSrv
    {

        #region Attributs
        /// <summary>
        /// Dataset returned to callers and written to the report; GenererRapportErreurLEG replaces
        /// it with a new instance after reading the file, while GenererRapportErreurLEG_MCO keeps
        /// appending rows to the current one.
        /// </summary>
        private dsLEG _ctrlLEG;
        /// <summary>
        /// Period chosen at construction; it is only used to build the report file name.
        /// </summary>
        private Periode _periode;
        /// <summary>
        /// Assigned each time NomFichierRapport is read; the getter always rebuilds the path
        /// instead of returning this stored value.
        /// </summary>
        private FileInfo _nomFichierRapport;
        /// <summary>
        /// Cleared at the start of GenererRapportErreurLEG and set to true whenever a written row
        /// has a count above zero; the MCO method only ever sets it to true.
        /// </summary>
        private bool _erreurExiste;
        #endregion

        #region Constructeur
        public LEGSrv(Periode periodeChoisie)
        {
            this._ctrlLEG = new dsLEG();
            this._periode = periodeChoisie;
        }
        #endregion

        #region Propriétés
        public FileInfo NomFichierRapport
        {
            get
            {
                // Reading this property creates the PMSI folder when it is missing, so every read
                // can touch the disk.
                string dossier = Etat.EtabEnCours.RepFichiersPMSI;
                if (!Directory.Exists(dossier))
                {
                    Directory.CreateDirectory(dossier);
                }

                // The folder is concatenated directly with FINESS, so RepFichiersPMSI must already
                // end with a path separator; in test mode the month is replaced by SEM, giving
                // FINESS_Annee_SEM_LEGRapportErreurs.html instead of
                // FINESS_Annee_Mois_LEGRapportErreurs.html.
                string nomfichier = dossier
                    + Etat.EtabEnCours.FINESS
                    + "_"
                    + this._periode.Annee
                    + "_"
                    + (this._periode.ModeTest ? "SEM" : this._periode.Mois.ToString())
                    + "_LEGRapportErreurs.html";

                this._nomFichierRapport = new FileInfo(nomfichier);

                return this._nomFichierRapport;
            }
        }

        public bool ErreurExiste
        {
            get
            {
                return this._erreurExiste;
            }
            set
            {
                this._erreurExiste = value;
            }
        }
        #endregion

        #region Méthodes
        public dsLEG GenererRapportErreurLEG(string nomfichier)
        {
            StreamReader fichierLEG = null;
            string ligne = null;
            int nbLigne = 0;
            // Reset so that the result of a previous run does not carry over into this one.
            this._erreurExiste = false;

            #region Définition des types d'erreur a rechercher.

            Dictionary<string, int> lstNumErreur = new Dictionary<string, int>();
            Dictionary<string, string> lstLibErreur = new Dictionary<string, string>();

            // For a PMSI field other than HAD or SSR both dictionaries stay empty, so the report
            // is still generated but has no rows and ErreurExiste stays false.
            if (Etat.ChampPMSI == champPMSI.HAD)
            {
                lstNumErreur.Add("E14", 0);
                lstNumErreur.Add("E15", 0);
                lstNumErreur.Add("E16", 0);
                lstNumErreur.Add("E17", 0);

                lstLibErreur.Add("E14", "Les champs n°1 (1er 11ème bloc), 2 (2ème 11eme bloc), 4, 6, 22 (précédé d'un code E), 26, 27, 28 (code autre que 'Z-C-D-O-H') sont incorrectement renseigné (non respect des alias).");
                lstLibErreur.Add("E15", "Les champs n°1 (1er 11ème bloc), 2 (2ème 11eme bloc), 19, 22 (précédé d'un code E), 26, 27, 28 (code autre que 'Z-C-D-O-H') sont incorrectement renseigné (non respect des formats).");
                lstLibErreur.Add("E16", "valeur non autorisée sur un des champs concernés dans le fichier de retour (le 1 (1er 11ème bloc), 2 (2ème 11eme bloc), 4, 6, 22 (précédé d'un code E), 26, 27 ou 28).");
                lstLibErreur.Add("E17", "Caractères de fin dérogatoire ou bloc incomplet.");
            }
            else if(Etat.ChampPMSI == champPMSI.SSR)
            {
                // In SSR, E17 and E28 are counted by searching for their text, while E18 to E26
                // are counted by the numeric range of the line's fields further down.
                lstNumErreur.Add("E18", 0);
                lstNumErreur.Add("E20", 0);
                lstNumErreur.Add("E22", 0);
                lstNumErreur.Add("E24", 0);
                lstNumErreur.Add("E26", 0);
                lstNumErreur.Add("E28", 0);
                lstNumErreur.Add("E17", 0);

                lstLibErreur.Add("E18", "Les champs n°1 (1er 10ème bloc), 2 (2ème 10eme bloc), 4, 6, 31, 33, 35, 37, 39, 41 sont incorrectement renseigné (non respect des alias)");
                lstLibErreur.Add("E20", "Les champs n°1 (1er 10ème bloc), 2 (2ème 10eme bloc), 31, 33, 35, 37, 39, 41 sont incorrectement renseigné (non respect des formats).");
                lstLibErreur.Add("E22", "De nombreux champs sont incorrectement renseigné (non respect des alias). Cette erreur peut être provoquée, entre autre, par un champ '7' contenant des guillemets.");
                lstLibErreur.Add("E24", "De nombreux champs sont incorrectement renseigné (non respect des formats). Cette erreur peut être provoquée, entre autre, par un champ '9' ou '16' à '21' mal renseigné");                
                lstLibErreur.Add("E26", "De nombreux champs sont incorrectement renseigné (non respect des alias). Cette erreur peut être provoquée, entre autre, par un numéro FINESS contenant des guillemets.");
                lstLibErreur.Add("E28", "De nombreux champs sont incorrectement renseigné (non respect des formats). Cette erreur peut être provoquée, entre autre, par un numéro FINESS contenant des guillemets.");
                lstLibErreur.Add("E17", "Champ '2' identique entre certains blocs");
            }

            #endregion

            try
            {
                // A missing file throws an AramisException, which the catch below wraps again
                // under the generic search-error message.
                if (System.IO.File.Exists(nomfichier))
                {
                    fichierLEG = new StreamReader(nomfichier);

                    while ((ligne = fichierLEG.ReadLine()) != null)
                    {
                        nbLigne++;
                        // The key list is rebuilt for each line; the trailing ';' produces an
                        // empty last key, which the ContainsKey checks ignore and which, in the
                        // SSR range branch, increments no counter.
                        string clefs = "";

                        foreach (string key in lstNumErreur.Keys)
                        {
                            clefs = clefs + key + ";";
                        }

                        foreach (string key in clefs.Split(';'))
                        {
                            if (Etat.ChampPMSI != champPMSI.SSR)
                            {
                                if (lstNumErreur.ContainsKey(key))
                                {
                                    // Regex.Matches counts every occurrence of the code text in
                                    // the line, so a line carrying E14 twice adds 2.
                                    lstNumErreur[key] = lstNumErreur[key] + Regex.Matches(ligne, key).Count;
                                }
                            }
                            else
                            {
                                if ((key == "E28" || key == "E17"))
                                {
                                    if (lstNumErreur.ContainsKey(key))
                                    {
                                        lstNumErreur[key] = lstNumErreur[key] + Regex.Matches(ligne, key).Count;
                                    }
                                }
                                else
                                {
                                    // The line is split and scanned once per range key, and each
                                    // pass increments only that key's counter, so every numeric
                                    // field from index 6 on adds exactly one to the counter whose
                                    // range holds it. Example: fields "5", "", "215", "abc" add 1
                                    // to E18 and 1 to E22, while the empty and non-numeric fields
                                    // add nothing.
                                    string[] linestItem = ligne.Split(';');
                                    for (int indice = 6; indice < linestItem.Length; indice++)
                                    {
                                        // Every numeric field is counted in the code of its range;
                                        // an empty field is skipped.
                                        if (linestItem[indice] != "")
                                        {
                                            int numerreur = 0;
                                            if (int.TryParse(linestItem[indice], out numerreur))
                                            {
                                                // Ranges: below 10 (negatives included) goes to E18,
                                                // 10 to 199 to E20, 200 to 299 to E22, 300 to 399 to
                                                // E24, and 400 or more to E26.
                                                if (numerreur < 10)
                                                {
                                                    if (key == "E18")
                                                    {
                                                        lstNumErreur["E18"]++;
                                                    }
                                                }
                                                if (numerreur >= 10 && numerreur < 200)
                                                {
                                                    if (key == "E20")
                                                    {
                                                        lstNumErreur["E20"]++;
                                                    }
                                                }
                                                if (numerreur >= 200 && numerreur < 300)
                                                {
                                                    if (key == "E22")
                                                    {
                                                        lstNumErreur["E22"]++;
                                                    }
                                                }
                                                if (numerreur >= 300 && numerreur < 400)
                                                {
                                                    if (key == "E24")
                                                    {
                                                        lstNumErreur["E24"]++;
                                                    }
                                                }
                                                if (numerreur >= 400)
                                                {
                                                    if (key == "E26")
                                                    {
                                                        lstNumErreur["E26"]++;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // A fresh dataset, so rows from earlier calls on this instance are dropped
                    // before the new ones are added.
                    this._ctrlLEG = new dsLEG();

                    // One row per code, including codes whose count is zero; the count is stored
                    // as text in NbErreur.
                    foreach (string key in lstNumErreur.Keys)
                    {
                        dsLEG.ERREUR_LEGRow item = this._ctrlLEG.ERREUR_LEG.NewERREUR_LEGRow();
                        item.TypeErreur = key;
                        item.LibErreur = lstLibErreur[key];
                        item.NbErreur = lstNumErreur[key].ToString();
                        this._ctrlLEG.ERREUR_LEG.Rows.Add(item);
                        if (lstNumErreur[key] > 0)
                        {
                            this._erreurExiste = true;
                        }
                    }

                    // The HTML report is produced only when the file existed and was fully read.
                    this.GenenerFichierHTMLSyntheseLEG();
                }
                else
                {
                    throw new AramisException("Fichier LEG introuvable", "Vous devez sélectionner un fichier LEG");
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur lors de la recherche des erreurs dans le fichier LEG");
            }
            finally
            {
                // Closes the reader whether counting succeeded or threw.
                if (fichierLEG != null)
                {
                    fichierLEG.Close();
                }
            }

            return this._ctrlLEG;
        }

        public dsLEG GenererRapportErreurLEG_MCO(string finess, string nomfichierLEG, Dictionary<string, string> lstNumSequentielTra)
        {
            StreamReader fichierLEG = null;
            string ligne = null;
            int nbLigne = 0;            

            #region Définition des types d'rreur a rechercher.

            Dictionary<string, int> lstNumErreur = new Dictionary<string, int>();
            Dictionary<string, string> lstLibErreur = new Dictionary<string, string>();

            // The keys carry a "Cons" suffix, so the search looks for texts such as "E18Cons" in
            // each line.
            lstNumErreur.Add("E18Cons", 0);
            lstNumErreur.Add("E20Cons", 0);
            lstNumErreur.Add("E22Cons", 0);
            lstNumErreur.Add("E24Cons", 0);

            lstLibErreur.Add("E18Cons", "Les champs n°1 (1er 11ème bloc), 2 (2ème 11eme bloc), 4, 6, 22 (précédé d'un code E), 26, 27, 28 sont incorrectement renseigné (non respect des alias)");
            lstLibErreur.Add("E20Cons", "Les champs n°1 (1er 11ème bloc), 2 (2ème 11eme bloc), 22 (précédé d'un code E), 26, 27, 28 sont incorrectement renseigné (non respect des formats).");
            lstLibErreur.Add("E22Cons", "Valeur non autorisée sur un des champs concernés dans le fichier de retour (voir les alias H).");
            lstLibErreur.Add("E24Cons", "valeur non autorisée sur un des champs concernés dans le fichier de retour (le 1 (1er 11ème bloc), 2 (2ème 11eme bloc), 4, 6, 22 (précédé d'un code E), 26, 27 ou 28).");

            #endregion

            try
            {
                // When the file does not exist nothing is counted and nothing is thrown; the
                // current dataset is returned as it is.
                if (System.IO.File.Exists(nomfichierLEG))
                {
                    fichierLEG = new StreamReader(nomfichierLEG);

                    while ((ligne = fichierLEG.ReadLine()) != null)
                    {
                        // The fourth ';'-separated field is the transmission sequence number; a
                        // line with fewer than four fields raises an index exception, which the
                        // catch wraps. Only lines whose number is a key of lstNumSequentielTra are
                        // counted, and the dictionary's values are never read.
                        string numseqTrasmission = ligne.Split(';')[3];

                        if (lstNumSequentielTra.ContainsKey(numseqTrasmission))
                        {
                            nbLigne++;
                            string clefs = "";

                            foreach (string key in lstNumErreur.Keys)
                            {
                                // '|' separates the keys here; the trailing separator gives an
                                // empty key that ContainsKey skips.
                                clefs = clefs + key + "|";
                            }

                            foreach (string key in clefs.Split('|'))
                            {
                                if (lstNumErreur.ContainsKey(key))
                                {
                                    lstNumErreur[key] = lstNumErreur[key] + Regex.Matches(ligne, key).Count;
                                }
                            }
                        }
                    }

                    foreach (string key in lstNumErreur.Keys)
                    {
                        // Rows go into the instance's existing dataset, each tagged with finess,
                        // so calling once per FINESS builds one combined table and the HTML report
                        // is rewritten after each call with all rows so far.
                        dsLEG.ERREUR_LEGRow item = this._ctrlLEG.ERREUR_LEG.NewERREUR_LEGRow();
                        item.Finess = finess;
                        // None of the keys contain ';', so TypeErreur ends up equal to the key.
                        item.TypeErreur = key.Replace(";", "");
                        item.LibErreur = lstLibErreur[key];
                        item.NbErreur = lstNumErreur[key].ToString();
                        this._ctrlLEG.ERREUR_LEG.Rows.Add(item);
                        if (lstNumErreur[key] > 0)
                        {
                            this._erreurExiste = true;
                        }
                    }

                    this.GenenerFichierHTMLSyntheseLEG();
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Erreur lors de la recherche des erreurs dans le fichier LEG multi finess");
            }
            finally
            {
                if (fichierLEG != null)
                {
                    fichierLEG.Close();
                }
            }

            return this._ctrlLEG;
        }


        private void GenenerFichierHTMLSyntheseLEG()
        {
            try
            {
                if (this._ctrlLEG != null)
                {
                    // The temporary XML is written beside the report, with the same name and a
                    // .xml extension; reading NomFichierRapport here also recreates the folder if
                    // it is missing.
                    string nomfichier = this.NomFichierRapport.FullName.Replace(".html", ".xml");
                    this._ctrlLEG.WriteXml(nomfichier);

                    XslCompiledTransform myXslTransform = new XslCompiledTransform();
                    // The stylesheet is loaded from the application startup folder, so
                    // SynthseLEG_HTML.xsl must be deployed next to the executable.
                    myXslTransform.Load(Application.StartupPath + @"\SynthseLEG_HTML.xsl");
                    myXslTransform.Transform(nomfichier, this.NomFichierRapport.FullName);

                    // The XML only serves as input to the transform and is removed afterwards; if
                    // the transform throws, this deletion is not reached.
                    if (System.IO.File.Exists(nomfichier))
                    {
                        System.IO.File.Delete(nomfichier);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while writing, loading or transforming is wrapped with the
                // HTML-generation message and rethrown to the calling counting method.
                throw new AramisException(ex, "Erreur lors de la génération du fichier HTML de synthèse des erreurs du LEG");
            }
        }
        #endregion
    }
}
