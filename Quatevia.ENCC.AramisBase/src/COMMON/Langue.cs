using System.Resources;

namespace Quatevia.ENCC.AramisBase.COMMON
{
    /// <summary>
    /// Textes de la bibliothèque de base, lus par leur clé dans Langue.resx.
    /// </summary>
    internal static class Langue
    {
        private static readonly ResourceManager _resourceManager = new ResourceManager("Quatevia.ENCC.AramisBase.COMMON.Langue", typeof(Langue).Assembly);

        public static string ObtenirString(string key)
        {
            return _resourceManager.GetString(key);
        }
    }
}
