/*
 * Holds one SIIPS record of a stay and builds its export line. LigneExport joins every field
 * except IdSejour, in declaration order, with the configured text separator. It uses the
 * establishment's FINESS instead when the current establishment is not multi-FINESS dialysis and
 * imports from files.
 */
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using static Quatevia.ENCC.AramisBase.SERVICE.Etat;
using Quatevia.ENCC.Aramis.DOMAINE;
using System.Linq.Expressions;

namespace Quatevia.ENCC.Aramis.DOMAINE
{
	/// <summary>
	/// <b>Description  : </b> Classe représentant l'objet ConsoSiips
	/// </summary>
	public class ConsoSiips
	{ 
		#region Membres statiques
		#endregion
		#region Membres

		public string Finess				; // Obligatoire	
		public string IdSejour				; // Obligatoire	
		public string NumSequentiel			; // Obligatoire	
		public int NumOrdre					; // Obligatoire	
		public string NumUmOuSa				; // Obligatoire	
		/// <summary>
		/// When null, this is exported as an empty field between two separators.
		/// </summary>
		public int? Nb_JourSeances			; 	
		public string Siips_Base			; // Obligatoire	
		public string Siips_Tech			; // Obligatoire	
		public string Siips_Relation		; // Obligatoire	
		#endregion			
		
		#region Methodes et fonction 
		/// <summary>
		/// retourne les info de la bonne ligne d'export
		/// </summary>
		/// <returns></returns>
		public string LigneExport()
		{
			string finess = Finess.ToString();
			if (!EtabEnCours.EstMultiFinessDialyse && EtabEnCours.TypeImportFichiers == TypeImport.Fichier)
				finess = EtabEnCours.FINESS;

			// ToString is called on NumSequentiel, NumUmOuSa and the three Siips_ strings, so each
			// must be non-null, as must Finess above.
			return finess + PARAMETRE.FormaterSeparateurTexte + NumSequentiel.ToString() + PARAMETRE.FormaterSeparateurTexte + NumOrdre + PARAMETRE.FormaterSeparateurTexte + NumUmOuSa.ToString() + PARAMETRE.FormaterSeparateurTexte + Nb_JourSeances + PARAMETRE.FormaterSeparateurTexte + Siips_Base.ToString() + PARAMETRE.FormaterSeparateurTexte + Siips_Tech.ToString() + PARAMETRE.FormaterSeparateurTexte + Siips_Relation.ToString();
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
