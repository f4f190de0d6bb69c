// Remplaçant de Quatevia.ePMSI.Tools.Library (outils du client e-PMSI, bibliothèque extérieure
// indisponible) : construction du proxy web décrit par la configuration.
using System.Net;

namespace Quatevia.ePMSI.Tools
{
    public static class Library
    {
        public static IWebProxy CreateProxy(bool useProxy, string proxyHost, int proxyPort, bool proxyAuthentification, string proxyUser, string proxyPassword)
        {
            if (!useProxy)
                return null;
            WebProxy proxy = new WebProxy(proxyHost, proxyPort);
            if (proxyAuthentification)
                proxy.Credentials = new NetworkCredential(proxyUser, proxyPassword);
            return proxy;
        }
    }
}
