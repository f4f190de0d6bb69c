using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using static Quatevia.ENCC.AramisBase.SERVICE.Etat;

namespace Quatevia.ENCC.Aramis.DOMAINE
{
	/// <summary>
	/// <b>Description  : </b> Classe représentant l'objet InfoProg
	/// </summary>
	public class InfoProg
	{ 
		#region Membres statiques
		#endregion
		#region Membres

		public string Finess					; // Obligatoire	
		public string IdSejour					; // Obligatoire	
		public string NumSequentiel				; // Obligatoire	
		public string TypeSejour				; // Obligatoire	
		public string TypeHospit				; // Obligatoire	
		public string Admis2008					; // Obligatoire	
		public string AdmisDimanche				; // Obligatoire	
		public string TypePatient				; // Obligatoire	
		#endregion			
		
		#region Methodes et fonction
		/// <summary>
		/// retourne les info de la bonne ligne d'export
		/// </summary>
		/// <returns></returns>
		public string LigneExport()
		{
			// Finess must not be null, even when the establishment identifier replaces it.
			string finess = Finess.ToString();
			// A single-site establishment importing into Aramis exports its own identifier instead
			// of the stored one.
			if (!EtabEnCours.EstMultiFinessDialyse && EtabEnCours.TypeImportFichiers == TypeImport.Fichier)
				finess = EtabEnCours.FINESS;

			// Every field goes through ToString, so any null string field throws. IdSejour is not
			// exported.
			return finess + PARAMETRE.FormaterSeparateurTexte + NumSequentiel.ToString() + PARAMETRE.FormaterSeparateurTexte + TypeSejour.ToString() + PARAMETRE.FormaterSeparateurTexte + TypeHospit.ToString() + PARAMETRE.FormaterSeparateurTexte + Admis2008.ToString() + PARAMETRE.FormaterSeparateurTexte + AdmisDimanche.ToString() + PARAMETRE.FormaterSeparateurTexte + TypePatient.ToString();
		} // LigneExport Subroutine End

		#endregion			
		#region Constructeurs
		#endregion
		#region Destructeur
		#endregion
	} // Classe
}
