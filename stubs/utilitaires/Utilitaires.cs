// Remplaçant de l'espace de noms Quatevia.utilitaires (bibliothèque extérieure indisponible).
// frmOptions l'importe sans rien y prendre : ce type interne vide le fait seulement exister.
namespace Quatevia.utilitaires
{
    internal static class Utilitaires
    {
    }
}
