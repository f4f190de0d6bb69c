using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using static Quatevia.ENCC.AramisBase.SERVICE.Etat;

namespace Quatevia.ENCC.Aramis.DOMAINE
{
	/// <summary>
	/// <b>Description  : </b> Classe représentant l'objet RecueilActesASN
	/// </summary>
	public class RecueilActesASN
	{ 
		#region Membres statiques
		#endregion
		#region Membres

		/// <summary>
		/// The first three fields must not be null, because the export calls ToString on them.
		/// </summary>
		public string CodeActeInterne		; // Obligatoire	
		public string LibelleCodeActe		; // Obligatoire	
		public string NatureCotation		; // Obligatoire	
		public decimal Nb_Cotation			; // Obligatoire	

		#endregion			
		
		#region Methodes et fonction


		/// <summary>
		/// retourne les info de la bonne ligne d'export
		/// </summary>
		/// <returns></returns>
		public string LigneExport()
		{
			// No establishment identifier is written here. Nb_Cotation uses default decimal
			// formatting for the current culture.
			return CodeActeInterne.ToString() + PARAMETRE.FormaterSeparateurTexte + LibelleCodeActe.ToString() + PARAMETRE.FormaterSeparateurTexte + NatureCotation.ToString() + PARAMETRE.FormaterSeparateurTexte + Nb_Cotation;
		} // LigneExport Subroutine End

		#endregion			
		#region Constructeurs
		#endregion
		#region Destructeur
		#endregion
	} // Classe
}
