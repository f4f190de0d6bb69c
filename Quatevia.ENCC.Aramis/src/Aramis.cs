using System.Windows.Forms;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.IHM;
using Quatevia.ENCC.AramisBase.SERVICE;

namespace Quatevia.ENCC.Aramis
{
    /// <summary>
    /// Fenêtre principale du programme MCO.
    /// </summary>
    public class Aramis : frmAramisBase
    {
        /// <summary>
        /// Sans fenêtre : sert au calcul de la signature de l'application.
        /// </summary>
        public Aramis()
        {
        }

        public Aramis(string menuXML) : base(menuXML)
        {
        }

        /// <summary>
        /// Signature de l'application : empreinte du programme et de sa bibliothèque de base,
        /// suivie de l'environnement PMSI quand ce n'est pas la production.
        /// </summary>
        public override string CalcCtlVersion(string environnementPMSI)
        {
            string signature = ControlIntegrite.CalculVersion(new string[] { Application.ExecutablePath, typeof(frmAramisBase).Assembly.Location });
            return string.IsNullOrEmpty(environnementPMSI) ? signature : signature + "-" + environnementPMSI;
        }

        /// <summary>
        /// Prépare la base de l'établissement devenu courant : établissements géographiques et
        /// liste des fichiers à importer.
        /// </summary>
        public override void InitBaseEtab()
        {
            Etat.BaseEtab.CreationBase();
            new EtablissementGeoSrv().InitialiserTableEtabGeo();
            FichierImportSrv srvFichier = new FichierImportSrv();
            if (!srvFichier.VerifFichierImportExist())
                srvFichier.EnregistrerFichierImporter(srvFichier.ListeFichierImportInitial());
        }
    }
}
