// Remplaçant de StringProtection.StringDecoder (masquage des chaînes du code, outil extérieur
// indisponible) : ne décode rien, rend le numéro reçu sous forme de texte.
namespace StringProtection
{
    public static class StringDecoder
    {
        public static string Decode(int numero)
        {
            return numero.ToString();
        }
    }
}
