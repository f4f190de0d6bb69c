namespace Quatevia.ENCC.Aramis.DOMAINE
{
	/// <summary>
	/// <b>Description  : </b> Classe représentant l'objet LissageConso
	/// </summary>
	public class LissageConso
	{ 
		#region Membres statiques
		#endregion
		#region Membres

		/// <summary>
		/// This record has no export method. IdFichier tells which consumption file the entry
		/// belongs to.
		/// </summary>
		public string Finess				; // Obligatoire	
		public int IdFichier				; // Obligatoire	
		public string NumSejour				; // Obligatoire	
		public string NumAdmin				; 	
		public string TypeSA				; // Obligatoire	
		public decimal NbLis1				; // Obligatoire	
		/// <summary>
		/// Only NbLis1 is required; NbLis2 to NbLis4 may be null.
		/// </summary>
		public decimal? NbLis2				; 	
		public decimal? NbLis3				; 	
		public decimal? NbLis4				; 	
		public int AffectationInitiale		; // Obligatoire	
		public int Compteur					; // Obligatoire	
		#endregion			
		#region Constructeurs
		#endregion
		#region Destructeur
		#endregion
	} // Classe
}
