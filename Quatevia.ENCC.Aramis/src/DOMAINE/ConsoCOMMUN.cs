using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using static Quatevia.ENCC.AramisBase.SERVICE.Etat;
using Quatevia.ENCC.Aramis.DOMAINE;

namespace Quatevia.ENCC.Aramis.DOMAINE
{
	/// <summary>
	/// <b>Description  : </b> Classe représentant l'objet ConsoCOMMUN
	/// </summary>
	public class ConsoCOMMUN
    { 
		#region Membres statiques
		#endregion
		#region Membres

		public string Finess				; // Obligatoire	
		public string IdSejour				; // Obligatoire	
		public string NumSequentiel			; // Obligatoire	
		public string NumAdmin				; 	
		public decimal NbUO					; // Obligatoire	
		public decimal? NbLis2				; 	
		public string SA					; // Obligatoire	
		#endregion			
		
		#region Methodes et fonction
		/// <summary>
		/// retourne les info de la bonne ligne d'export
		/// </summary>
		/// <returns></returns>
		public string LigneExport()
		{
			// Finess must not be null. A single-site establishment importing into Aramis exports
			// its own identifier instead.
			string finess = Finess.ToString();
			if (!EtabEnCours.EstMultiFinessDialyse && EtabEnCours.TypeImportFichiers == TypeImport.Fichier)
				finess = EtabEnCours.FINESS;

			// NbLis2, IdSejour and NumAdmin are not exported. NbUO uses default decimal
			// formatting, not the configured decimal format used for charges.
			return finess + PARAMETRE.FormaterSeparateurTexte + NumSequentiel.ToString() + PARAMETRE.FormaterSeparateurTexte + NbUO + PARAMETRE.FormaterSeparateurTexte + SA;
		} // LigneExport Subroutine End


		#endregion			
		#region Constructeurs
		#endregion
		#region Destructeur
		#endregion
	} // Classe

    #region Classes Filles

	#endregion
}
