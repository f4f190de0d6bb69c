// Remplaçant de Quatevia.ePMSI.ePmsiInfo.Archive et EPmsiInfoException (recherche d'une archive
// PMSI dans le dossier de sauvegarde, bibliothèque extérieure indisponible).
using System;
using System.IO;

namespace Quatevia.ePMSI.ePmsiInfo
{
    public class Archive
    {
        public string DossierSauvegarde { get; set; }
        public string RepertoireTmp { get; set; }
        public string[] ExtensionsFiltrees { get; set; }

        /// <summary>
        /// Cherche nomArchive.zip dans le dossier de sauvegarde (et ses sous-dossiers) avec la
        /// signature donnée par la plateforme ; rend son chemin sans ".zip". Le nom de l'archive
        /// désigne déjà le FINESS et la période ; RepertoireTmp et ExtensionsFiltrees ne servent pas ici.
        /// </summary>
        public string SearchBackUpFile(string finess, string annee, string mois, string signature, string nomArchive)
        {
            if (string.IsNullOrEmpty(DossierSauvegarde))
                throw new EPmsiInfoException(EPmsiInfoException.CodErreur.BACNETWORK, "Aucun dossier de sauvegarde configuré");
            if (!Directory.Exists(DossierSauvegarde))
                throw new EPmsiInfoException(EPmsiInfoException.CodErreur.BACINEXISTANT, "Dossier de sauvegarde inexistant : " + DossierSauvegarde);
            if (Directory.GetFiles(DossierSauvegarde, "*.zip", SearchOption.AllDirectories).Length == 0)
                throw new EPmsiInfoException(EPmsiInfoException.CodErreur.BACVIDE, "Aucune archive dans " + DossierSauvegarde);
            foreach (string fichier in Directory.GetFiles(DossierSauvegarde, nomArchive + ".zip", SearchOption.AllDirectories))
            {
                if (PlateformeLocale.Signature(fichier) == signature)
                    return fichier.Substring(0, fichier.Length - ".zip".Length);
            }
            throw new EPmsiInfoException(EPmsiInfoException.CodErreur.NOMARCHIVEKO, "Archive " + nomArchive + " introuvable dans " + DossierSauvegarde);
        }
    }

    public class EPmsiInfoException : Exception
    {
        public enum CodErreur { BACNETWORK, BACINEXISTANT, NOMARCHIVEKO, BACVIDE }

        public CodErreur CodeErreur { get; private set; }

        public EPmsiInfoException(CodErreur codeErreur, string message) : base(message)
        {
            CodeErreur = codeErreur;
        }
    }
}
