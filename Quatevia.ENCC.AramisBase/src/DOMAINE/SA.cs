/*
 * Holds one SA entry: its number, type, name, UM number, the FINESS of the UM and a SuiviSejourHad
 * value. It also provides a display label built from the number and the name.
 */
using System;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    public class SA
    {
        #region Variables privées
        private int _id;
        private string _finess_UM;
        private string _numero;
        private TypeSA _type;
        private string _nom;
        private string _numum;
        private string _suiviSejourHad;
        private string _CodeNomSA;
        #endregion

        #region Propriétés

        
        public int Id { get => _id; set => _id = value; }


        public string Finess_UM { get => _finess_UM; set => _finess_UM = value; }

        public string Numero { get => _numero; set => _numero = value; }

        public TypeSA Type { get => _type; set => _type = value; }
                
        public string Nom { get => _nom; set => _nom = value; }
        
        public string NumUm { get => _numum; set => _numum = value; }

        public string SuiviSejourHad { get => _suiviSejourHad; set => _suiviSejourHad = value; }

        /// <summary>
        /// The label is rebuilt from Numero and Nom on each read, so Numero "12" and Nom "Bloc"
        /// give "12 - Bloc". A null member appears as empty text.
        /// </summary>
        public string CodeNomSA { get => Numero + " - " + Nom; set => _CodeNomSA = value; }

        #endregion

        #region Constructeur
        /// <summary>
        /// The constructors differ only in which members they set. The rest stay null, and Type and
        /// Id keep their defaults.
        /// </summary>
        public SA(string numero, TypeSA type, string nom,string numum, string suiviSejourHad) {
            _numero = numero;
            _type = type;
            _nom = nom;
            _numum = numum;
            _suiviSejourHad = suiviSejourHad;
        }
        public SA(string numero, string numum)
        {
            _numero = numero;
            _numum = numum;
        }
        public SA(string numero, string numum, string finessUM)
        {
            _numero = numero;
            _numum = numum;
            _finess_UM = finessUM;
        }
        public SA()
        {
        }
        #endregion
    }

    
}
