/*
 * Computes one SHA-1 digest over the bytes of several files read in the given order and returns it
 * as 40 uppercase hexadecimal characters.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Quatevia.ENCC.AramisBase.Common
{
    /// <summary>
    /// Empreinte du contenu d'une liste de fichiers, dans leur ordre.
    /// </summary>
    public static class ControlIntegrite
    {
        public static string CalculVersion(string[] fichiers)
        {
            using (SHA1 sha = SHA1.Create())
            {
                foreach (string fichier in fichiers)
                {
                    byte[] contenu = File.ReadAllBytes(fichier);
                    // Feeding each file in turn hashes their concatenation, so swapping two paths
                    // changes the result; a missing file makes ReadAllBytes throw.
                    sha.TransformBlock(contenu, 0, contenu.Length, null, 0);
                }
                sha.TransformFinalBlock(new byte[0], 0, 0);
                StringBuilder version = new StringBuilder();
                foreach (byte b in sha.Hash)
                    version.Append(b.ToString("X2"));
                return version.ToString();
            }
        }
    }
}
