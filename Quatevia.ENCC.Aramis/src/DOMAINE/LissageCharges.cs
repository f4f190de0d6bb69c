namespace Quatevia.ENCC.Aramis.DOMAINE
{
	/// <summary>
	/// <b>Description  : </b> Classe représentant l'objet LissageCharges
	/// </summary>
	public class LissageCharges
	{ 
		#region Membres statiques
		#endregion
		#region Membres

		/// <summary>
		/// This record has no export method. IdFichier tells which charge file the smoothed amount
		/// belongs to.
		/// </summary>
		public string Finess				; // Obligatoire	
		public int IdFichier				; // Obligatoire	
		public string NumSejour				; // Obligatoire	
		public string NumAdmin				; 	
		public int TypeDepense				; // Obligatoire	
		public decimal Montant				; // Obligatoire	
		public int AffectationInitiale		; // Obligatoire	
		public int Compteur					; // Obligatoire	
		/// <summary>
		/// NumSA and CodeUCD are optional, matching the extra fields that only some charge files
		/// carry.
		/// </summary>
		public string NumSA					; 
		public long? CodeUCD				; 
		#endregion			
		#region Constructeurs
		#endregion
		#region Destructeur
		#endregion
	} // Classe
}
