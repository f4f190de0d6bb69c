namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    /// <summary>
    /// Période PMSI proposée à l'import : mois 12 = année complète, 0 = dialyse ou test.
    /// </summary>
    public class Periode
    {
        private readonly string _libelle;

        public int Mois { get; set; }
        public int Annee { get; set; }
        public bool ModeTest { get; set; }

        public Periode(string libelle, int mois, int annee, bool modeTest)
        {
            _libelle = libelle;
            Mois = mois;
            Annee = annee;
            ModeTest = modeTest;
        }

        public override string ToString()
        {
            return _libelle;
        }
    }
}
