using System;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using static Quatevia.ENCC.AramisBase.SERVICE.Etat;

namespace Quatevia.ENCC.Aramis.DOMAINE
{
	/// <summary>
	/// <b>Description  : </b> Classe représentant l'objet Date_RUM
	/// </summary>
	public class Date_RUM
	{ 
		#region Membres statiques
		#endregion
		#region Membres

		public string Finess				; // Obligatoire	
		public string NumSequentiel			; // Obligatoire	
		public int NumOrdre					; // Obligatoire	
		public string DateEntreeUM			; // Obligatoire	
		public string DateSortieUM			; // Obligatoire	
		#endregion			
		#region Methodes et fonction
		/// <summary>
		/// retourne les info de la bonne ligne d'export
		/// </summary>
		/// <returns></returns>
		public string LigneExport()
		{
			// Unlike the other exports, the stored Finess is always kept. Convert.ToInt32 drops
			// leading zeros ("007" becomes 7), gives 0 for null and throws on non-numeric text.
			return Finess + PARAMETRE.FormaterSeparateurTexte + Convert.ToInt32(NumSequentiel) + PARAMETRE.FormaterSeparateurTexte + NumOrdre + PARAMETRE.FormaterSeparateurTexte + DateEntreeUM + PARAMETRE.FormaterSeparateurTexte + DateSortieUM;
	    } // LigneExport Subroutine End

		#endregion			
		#region Constructeurs
		#endregion
		#region Destructeur
		#endregion
	} // Classe
}
