using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    public static class Utils
    {

        /// <summary>
        /// Calcul du numéro de la semaine à partir d'une chaine de type JJMMAAAA
        /// </summary>
        /// <param name="dateChaine"></param>
        /// <returns></returns>
        public static int CalculNumSem(string dateChaine)
        {
            // The input must be exactly DDMMYYYY digits. For example, "05012021" gives 5 January
            // 2021. A shorter or non-numeric string throws.
            DateTime date = new DateTime(Convert.ToInt32(dateChaine.Substring(4, 4)), Convert.ToInt32(dateChaine.Substring(2, 2)), Convert.ToInt32(dateChaine.Substring(0, 2)));

            return NumeroDeLaSemaine(date);
        }

        /// <summary>
        /// Retourne le numéro de la semaine en fonction de la date
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static int NumeroDeLaSemaine(DateTime date)
        {
            bool bAnneeComptee = false;

            // Dates en jours
            int numeroJour = date.DayOfYear;
            // Le jour de la semaine du premier janvier de l’année
            int premierJanvier = (int)new DateTime(date.Year, 1, 1).DayOfWeek;
            // The weekday of 31 December.
            int dernierDecembre = (int)new DateTime(date.Year, 12, 31).DayOfWeek;

            // On met le 1er janvier au dimanche = 7 au lieu de 0
            if (premierJanvier == 0)
            {
                premierJanvier = 7;
            }
            // De même pour le 31 décembre.
            if (dernierDecembre == 0)
            {
                dernierDecembre = 7;
            }

            // Décalage des jours de début d’année par rapport au jour de la semaine ISO 8601
            int NbJourDepart = 8 - premierJanvier;
            // S’il y a un jeudi, l’année est comptée
            if ((premierJanvier == 4) || (dernierDecembre == 4))
            {
                bAnneeComptee = true;
            }

            // Calcul du numéro de la semaine
            int numeroSemaine = (int)Math.Ceiling((double)(numeroJour - NbJourDepart) / 7);

            // S’il y a plus de 4 jours on passe à la semaine suivante (semaine ISO 8601)
            if (NbJourDepart >= 4)
            {
                // With four or more days before the first Monday, those days form week 1, so every
                // later week moves up by one.
                numeroSemaine++;
            }
            // Si on dépasse la semaine 52 :
            // Si l’année ne commence pas ou ne se finit pas par un jeudi, dans ce cas, on passe à l’année suivante
            if ((numeroSemaine > 52) && (!bAnneeComptee))
            {
                // Week 53 is kept only when the year starts or ends on a Thursday. Otherwise, the
                // last days belong to week 1 of the next year.
                numeroSemaine = 1;
            }

            // On gère le cas si le numéro de la semaine 0,
            if (numeroSemaine == 0)
            {
                // 31 décembre de l’année précédente
                numeroSemaine = NumeroDeLaSemaine(new DateTime(date.Year - 1, 12, 31));
            }

            return numeroSemaine;
        }

        /// <summary>
        /// Calculer la date du lundi de la semaine par rapport au numéro de la semaine en fonction de l'année
        /// </summary>
        /// <param name="numerosemaine"></param>
        /// <param name="annee"></param>
        /// <returns></returns>
        public static DateTime RecupererDateLundi(int numerosemaine, int annee)
        {
            // Week 1 is the week that holds the first Thursday, so its Monday is found by moving
            // forward to that Thursday and then back to Monday. Example: 2021 gives 4 January.
            DateTime dt = new DateTime(annee, 1, 1);

            //Premier jour de la première semaine.
            int numsem = 1;

            // recherche de la première semaine qui à 4 jour ou plus dans la date
            while (dt.DayOfWeek != DayOfWeek.Thursday)
                dt = dt.AddDays(1);

            // Recherche du premier jour de cette semaine
            while (dt.DayOfWeek != DayOfWeek.Monday)
                dt = dt.AddDays(-1);

            // avancement jusqu'au lundi de la semaine demandée
            while (numsem < numerosemaine)
            {
                dt = dt.AddDays(7);
                numsem++;
            }
            
            return dt;
        }

        /// <summary>
        /// Removes spaces at the ends and every quote, tab and LF from each field, then joins the
        /// fields with ';' into ligne. Any exception is swallowed, which leaves the fields or ligne
        /// partly updated.
        /// </summary>
        public static void TransformationParametre(ref string[] param, ref string ligne)
        {
            try
            {
                for (int i = 0; i < param.Length; i++)
                {
                    param[i] = param[i].Trim();  // on supprime les espaces a droite et a gauche

                    int indice = 0;
                    // on enleve les caractères '"'
                    do
                    {
                        indice = param[i].IndexOf('"');
                        if (indice >= 0)
                        {
                            param[i] = param[i].Remove(indice, 1);
                        }
                    } while (indice >= 0);

                    // on enleve les caractères '\t'
                    do
                    {
                        indice = param[i].IndexOf('\t');
                        if (indice >= 0)
                        {
                            param[i] = param[i].Remove(indice, 1);
                        }
                    } while (indice >= 0);

                    // on enleve les caractères '\n'
                    do
                    {
                        indice = param[i].IndexOf("\n");
                        if (indice >= 0)
                        {
                            param[i] = param[i].Remove(indice, 1);
                        }
                    } while (indice >= 0);
                }

                ligne = null;
                foreach (string item in param)
                {
                    ligne = ligne + item + ";";
                }
                // With an empty array, ligne stays null and this call throws, and the catch then
                // swallows the error.
                ligne = ligne.Remove(ligne.Length - 1, 1);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Nom du fichier du bilan de contrôle daté, ex : 20240131_143005.json
        /// </summary>
        public static string NomFichierControleBilan(DateTime date)
        {
            return date.ToString("yyyyMMdd_HHmmss") + ".json";
        }
                
        public static void ConcatenerFichiersProcess(List<string> fichiers, string destFileName)
        {
            // File.Create truncates any existing destination. The sources are copied byte for byte
            // in list order.
            using (Stream destStream = File.Create(destFileName))
            {
                foreach (string fichier in fichiers)
                {
                    using (Stream sourceStream = File.OpenRead(fichier))
                        sourceStream.CopyTo(destStream);
                }
            }
        }

        public static void ConcatenerFichiersWriteAllLines(List<string> fichiers, string destFileName)
        {
            // Re-reads each file line by line and writes it back with the system line ending, so
            // the original line endings and the missing final newline are not preserved, unlike a
            // byte copy.
            File.WriteAllLines(destFileName, fichiers.ToArray().SelectMany(File.ReadLines));
        }

        public static void ConcatenerFichiersStreamCopyTo(List<string> fichiers, string destFileName)
        {
            string[] sourceFiles = fichiers.ToArray();

            using (Stream destStream = File.Create(destFileName))
            {
                foreach (string sourceFile in sourceFiles)
                {
                    using (Stream sourceStream = File.OpenRead(sourceFile))
                        sourceStream.CopyTo(destStream);
                }
            }
        }
    }
}
