using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quatevia.ENCC.Aramis.Service;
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
        /// Ligne à positions fixes : paires (position, valeur).
        /// </summary>
        public static string Ligne(int longueur, params object[] champs)
        {
            char[] ligne = new string(' ', longueur).ToCharArray();
            for (int i = 0; i < champs.Length; i += 2)
                ((string)champs[i + 1]).CopyTo(0, ligne, (int)champs[i], ((string)champs[i + 1]).Length);
            return new string(ligne);
        }

        /// <summary>
        /// Import PMSI (TRA, RSS, RSA) par les services de l'écran d'import, l'établissement important
        /// par fichier : un séjour d'une UM par tableau { n° séquentiel, n° de séjour, n° administratif,
        /// UM, entrée, sortie (jjmmaaaa), jours (4 chiffres), séances (2 chiffres) }.
        /// </summary>
        public static void ImporterSejours(TypeIdentSejour identSej, params string[][] sejours)
        {
            Etat.EtabEnCours.TypeImportFichiers = TypeImport.Fichier;
            Etat.EtabEnCours.IdentSej = identSej;
            EtablissementGeo geo = Etat.EtabEnCours.ListEtabGeoDialyse[0];
            string pmsi = "ArchivesPMSI\\" + FINESS;
            new TRASrv().Enregistrer(Fichier(pmsi + ".tra", sejours.Select(s => Ligne(60, 0, s[0], 10, s[1], 30, "0000000001", 40, s[2])).ToArray()), geo);
            new RSSSrv().Enregistrer(Fichier(pmsi + ".rss", sejours.Select(s => Ligne(148, 9, "019", 15, FINESS, 27, s[1], 47, s[2], 86, s[3], 92, s[4], 102, s[5], 140, "A000")).ToArray()),
                Fichier(pmsi + ".ium", sejours.Select(s => s[3] + FINESS).Distinct().ToArray()), geo);
            new RSASrv().EnregistrerRSAetUM(Fichier(pmsi + ".rsa", sejours.Select(s => Ligne(298, 0, FINESS, 12, s[0], 50, "01", 70, "0001", 88, s[7], 108, "0", 130, "0", 202, "01", 274, s[6])).ToArray()), geo);
            FichierEntreeMCOSrv.ListIdentifiantPMSI = null;
        }

        /// <summary>
        /// Fait l'action en fermant chaque fenêtre modale (boîte de message, dialogue) qu'elle ouvre
        /// avec la réponse donnée ; rend leurs titres.
        /// </summary>
        public static List<string> FermerDialogues(Action action, DialogResult reponse = DialogResult.Cancel)
        {
            List<string> titres = new List<string>();
            using (Timer minuterie = new Timer { Interval = 100 })
            {
                minuterie.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        titres.Add(f.Text);
                        f.DialogResult = reponse;
                    }
                };
                minuterie.Start();
                action();
            }
            return titres;
        }

        /// <summary>
        /// Appelle une méthode privée d'un écran, comme le fait l'événement auquel elle est liée.
        /// </summary>
        public static object Appeler(object ecran, string methode, params object[] arguments)
        {
            return ecran.GetType().GetMethod(methode, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ecran, arguments);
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
