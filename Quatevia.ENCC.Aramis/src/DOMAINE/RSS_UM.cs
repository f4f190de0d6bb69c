using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using static Quatevia.ENCC.AramisBase.SERVICE.Etat;

namespace Quatevia.ENCC.Aramis.DOMAINE
{
	/// <summary>
	/// <b>Description  : </b> Classe représentant l'objet RSS_UM
	/// </summary>
	public class RSS_UM
	{ 
		#region Membres statiques
		#endregion
		#region Membres

		/// <summary>
		/// This record has no export method; it links a stay number to a unit and its line.
		/// </summary>
		public int Id					; // Obligatoire	
		public string FinessPMSI		; // Obligatoire	
		public string NumSejour			; // Obligatoire	
		public string FinessGeo			; // Obligatoire	
		public string UM				; // Obligatoire	
		/// <summary>
		/// NumLigne is required, as in RSS.
		/// </summary>
		public int NumLigne				; // Obligatoire	
		#endregion	

		#region Constructeurs
		#endregion
		#region Destructeur
		#endregion
	} // Classe
}
