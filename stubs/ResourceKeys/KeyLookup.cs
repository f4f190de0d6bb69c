// Remplaçant de ResourceKeys.KeyLookup (masquage des chaînes du code, outil extérieur
// indisponible) : ne décode rien, rend le numéro reçu sous forme de texte.
namespace ResourceKeys
{
    public static class KeyLookup
    {
        public static string GetString(int numero)
        {
            return numero.ToString();
        }
    }
}
