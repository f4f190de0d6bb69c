using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using static Quatevia.ENCC.AramisBase.SERVICE.Etat;

namespace Quatevia.ENCC.Aramis.DOMAINE
{
	/// <summary>
	/// <b>Description  : </b> Classe représentant l'objet RSS
	/// </summary>
	public class RSS
	{ 
		#region Membres statiques
		#endregion
		#region Membres

		/// <summary>
		/// This record has no export method. NumOrdre and NumLigne both position the unit within
		/// the stay.
		/// </summary>
		public int Id				; // Obligatoire	
		public string FinessPMSI	; // Obligatoire	
		public string FinessGeo		; // Obligatoire	
		public string Format		; // Obligatoire	
		public string NumSejour		; // Obligatoire	
		public string NumSequentiel	; // Obligatoire	
		public string NumAdmin		; 	
		public int NumOrdre			; // Obligatoire	
		public int NumLigne			; // Obligatoire
		public string DateEntreeUM	; // Obligatoire	
		public string DateSortieUM	; // Obligatoire	
		public string UM			; // Obligatoire	
		/// <summary>
		/// DP_FMT is the only optional field besides NumAdmin.
		/// </summary>
		public string DP_FMT		; 	
		#endregion			
		#region Constructeurs
		#endregion
		#region Destructeur
		#endregion
	} // Classe
}
