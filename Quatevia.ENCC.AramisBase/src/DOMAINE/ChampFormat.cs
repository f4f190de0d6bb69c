using System.Data;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    /// <summary>
    /// Champ d'un format : nom du paramètre SQL, position et longueur dans la ligne (longueur 0 :
    /// numéro de champ séparé par ';', position -1 : valeur constante), type et valeur.
    /// </summary>
    public class ChampFormat : IChampFormat
    {
        public string Nom { get; set; }
        public int Position { get; set; }
        public int Longueur { get; set; }
        public DbType Type { get; set; }
        public object Valeur { get; set; }
        public string Controle { get; set; }

        public ChampFormat(string nom, int position, int longueur, DbType type, object valeur = null, string controle = null)
        {
            Nom = nom;
            Position = position;
            Longueur = longueur;
            Type = type;
            Valeur = valeur;
            Controle = controle;
        }
    }
}
