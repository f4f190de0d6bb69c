using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using static Quatevia.ENCC.AramisBase.SERVICE.Etat;

namespace Quatevia.ENCC.Aramis.DOMAINE
{
	/// <summary>
	/// <b>Description  : </b> Classe représentant l'objet ConsoSAMX_Rea
	/// </summary>
	public class ConsoSAMX_Rea
	{ 
		#region Membres statiques
		#endregion
		#region Membres

		public string Finess				; // Obligatoire	
		public string IdSejour				; // Obligatoire	
		public string NumSequentiel			; // Obligatoire	
		public string NumAdmin				; 	
		public decimal Nb_OMEGA				; // Obligatoire	
		public string SAC_Rea				; // Obligatoire	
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

			// Nb_OMEGA uses default decimal formatting for the current culture. IdSejour and
			// NumAdmin are not part of the line.
			return finess + PARAMETRE.FormaterSeparateurTexte + NumSequentiel.ToString() + PARAMETRE.FormaterSeparateurTexte + Nb_OMEGA + PARAMETRE.FormaterSeparateurTexte + SAC_Rea;
		}
		#endregion			
		#region Constructeurs
		#endregion
		#region Destructeur
		#endregion
	} // Classe
	#region Classes Filles
	#endregion
}
