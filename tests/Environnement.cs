using System;
using System.IO;
using Quatevia.ENCC.AramisBase.DAL;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Xunit;

// Etat est statique : les tests ne tournent pas en parallèle.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quatevia.ENCC.Aramis.Tests
{
    /// <summary>
    /// Prépare, comme le programme au démarrage, un dossier de travail neuf, sa base principale et
    /// un établissement courant, enregistré et sélectionné comme le fait l'écran Etablissements.
    /// </summary>
    public static class Environnement
    {
        public const string FINESS = "750000001";

        public static Etablissement Preparer(string finess = FINESS, Statut statut = Statut.dgf)
        {
            Etat.ChampPMSI = champPMSI.MCO;
            Etat.ANNEE_EN_COURS = 2017;
            Etat.CheminTravail = Path.Combine(Path.GetTempPath(), "aramis-tests", Guid.NewGuid().ToString("N")) + "\\";
            Directory.CreateDirectory(Etat.CheminTravail);
            Etat.EventInit = new Aramis().InitBaseEtab;
            Etat.EventRechargeMenu = () => { };
            Etat.EtabEnCours = null;
            Etat.BaseMain = new GestionBase(new FileInfo(Etat.NomBDDPrincipale));
            Etat.BaseMain.CreationBase();

            Etablissement etab = new Etablissement { Id = -1, FINESS = finess, RaisonSociale = "Hôpital test", Annee = "2017", Statut = statut, ParticipationEnc = true };
            new EtablissementSrv().Enregistrer(etab, true);
            Etat.EtabEnCours = etab;
            return etab;
        }

        /// <summary>
        /// Ecrit un fichier texte dans le dossier de l'établissement courant et rend son chemin.
        /// </summary>
        public static string Fichier(string nom, params string[] lignes)
        {
            string chemin = Etat.EtabEnCours.CheminEtablissement + nom;
            Directory.CreateDirectory(Path.GetDirectoryName(chemin.Replace('\\', '/')));
            File.WriteAllLines(chemin.Replace('\\', '/'), lignes);
            return chemin;
        }
    }
}
