using System.Collections.Generic;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    /// <summary>
    /// Pairs one PMSI field with its list of format fields.
    /// </summary>
    public class Format : IFormat
    {
        #region Attributs
        private IChampPMSI _champpmsi;
        private List<IChampFormat> _champFormat;
        #endregion

        #region Accesseurs
        public IChampPMSI ChampPMSI
        {
            get { return _champpmsi; }
            set { _champpmsi = value; }
        }
        public List<IChampFormat> ChampFormat
        {
            get { return _champFormat; }
            set { _champFormat = value; }
        }
        #endregion

        #region Constructeur
        /// <summary>
        /// The list starts empty and not null, so callers can add fields straight away.
        /// </summary>
        public Format()
        {
            _champFormat = new List<IChampFormat>();
        }
        #endregion
    }
}
