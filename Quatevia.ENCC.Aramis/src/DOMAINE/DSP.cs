using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using static Quatevia.ENCC.AramisBase.SERVICE.Etat;

namespace Quatevia.ENCC.Aramis.DOMAINE
{
	/// <summary>
	/// <b>Description  : </b> Classe représentant l'objet DSP
	/// </summary>
	public class DSP
	{ 
		#region Membres statiques
		#endregion
		#region Membres

		public string Finess				; // Obligatoire	
		public string IdSejour				; // Obligatoire	
		public string NumSequentiel			; // Obligatoire	
		public int NumOrdre					; // Obligatoire	
		public int NbJouS					; // Obligatoire	
		public string SA					; // Obligatoire	
		public string UM					; // Obligatoire	
		public string TypeAut				; // Obligatoire	
		#endregion			
		#region Methodes et fonction
		/// <summary>
		/// retourne les info de la bonne ligne d'import
		/// </summary>
		/// <returns></returns>
		public string ToString_IMPORT()
		{
			// The import line carries IdSejour instead of NumSequentiel and stops after SA,
			// without TypeAut or UM.
			return Finess + PARAMETRE.FormaterSeparateurTexte + IdSejour + PARAMETRE.FormaterSeparateurTexte + NumOrdre + PARAMETRE.FormaterSeparateurTexte + NbJouS + PARAMETRE.FormaterSeparateurTexte + SA;
		} // ToString_IMPORT Subroutine End

		/// <summary>
		/// retourne les info de la bonne ligne d'export
		/// </summary>
		/// <returns></returns>
		public string ToString_Export()
	    {
		    // The export adds TypeAut and then UM after SA. Keep this order; it differs from the
		    // declaration order.
		    return Finess + PARAMETRE.FormaterSeparateurTexte + NumSequentiel + PARAMETRE.FormaterSeparateurTexte + NumOrdre + PARAMETRE.FormaterSeparateurTexte + NbJouS + PARAMETRE.FormaterSeparateurTexte + SA  + PARAMETRE.FormaterSeparateurTexte + TypeAut + PARAMETRE.FormaterSeparateurTexte + UM;
	    } // ToString_Export Subroutine End

		#endregion			
		#region Constructeurs
		#endregion
		#region Destructeur
		#endregion
	} // Classe
}
