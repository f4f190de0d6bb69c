using System;

namespace Quatevia.ENCC.AramisBase.Common
{
    /// <summary>
    /// Erreur technique du programme, avec le titre de l'opération qui a échoué.
    /// </summary>
    public class AramisException : Exception
    {
        public string Titre { get; private set; }

        public AramisException(Exception inner, string titre) : base(inner == null ? titre : titre + " : " + inner.Message, inner)
        {
            Titre = titre;
        }

        public AramisException(string message, string titre) : base(message)
        {
            Titre = titre;
        }
    }

    /// <summary>
    /// Information à montrer à l'utilisateur (et non une erreur technique).
    /// </summary>
    public class AramisInfoException : Exception
    {
        public string TitreFenetre { get; set; }

        public AramisInfoException(string message) : base(message)
        {
        }

        public AramisInfoException(string message, string titreFenetre) : base(message)
        {
            TitreFenetre = titreFenetre;
        }
    }
}
