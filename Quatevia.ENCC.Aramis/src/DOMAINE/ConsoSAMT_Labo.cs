/*
 * Holds one laboratory consumption record of a stay and builds its export line. LigneExport joins
 * the finess, the sequence number, the act values, the ASN cotation, the SAMT_Labo code and the
 * act code with the configured text separator. It uses the establishment's FINESS instead when the
 * current establishment is not multi-FINESS dialysis and imports from files.
 */
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using static Quatevia.ENCC.AramisBase.SERVICE.Etat;
using Quatevia.ENCC.Aramis.DOMAINE;

namespace Quatevia.ENCC.Aramis.DOMAINE
{
	/// <summary>
	/// <b>Description  : </b> Classe représentant l'objet ConsoSAMT_Labo
	/// </summary>
	public class ConsoSAMT_Labo
	{ 
		#region Membres statiques
		#endregion
		#region Membres

		public string Finess						; // Obligatoire	
		public string IdSejour						; // Obligatoire	
		public string NumSequentiel					; // Obligatoire	
		public string NumAdmin						; 	
		public decimal ValeurActeNomenclature		; // Obligatoire	
		public decimal ValeurActeRIHN				; // Obligatoire	
		public decimal CotationASN					; // Obligatoire	
		public decimal ValeurActeComplement			; // Obligatoire	
		public string SAMT_Labo						; // Obligatoire	
		public string CodeActe						; 	
	
		#endregion			
		
		#region Methodes et fonction
		/// <summary>
		/// retourne les info de la bonne ligne d'export
		/// </summary>
		/// <returns></returns>
		public string LigneExport()
		{
			// ToString is called on Finess and NumSequentiel whatever the branch, so both must be
			// non-null.
			string finess = Finess.ToString();
			if (!EtabEnCours.EstMultiFinessDialyse && EtabEnCours.TypeImportFichiers == TypeImport.Fichier)
				finess = EtabEnCours.FINESS;

			// ValeurActeComplement is written before CotationASN, unlike the field order. A null
			// CodeActe leaves the last field empty, and IdSejour and NumAdmin are never written.
			return finess + PARAMETRE.FormaterSeparateurTexte + NumSequentiel.ToString() + PARAMETRE.FormaterSeparateurTexte + ValeurActeNomenclature + PARAMETRE.FormaterSeparateurTexte + ValeurActeRIHN + PARAMETRE.FormaterSeparateurTexte + ValeurActeComplement + PARAMETRE.FormaterSeparateurTexte + CotationASN + PARAMETRE.FormaterSeparateurTexte + SAMT_Labo + PARAMETRE.FormaterSeparateurTexte + CodeActe;
		}
		#endregion			
		#region Constructeurs
		#endregion
		#region Destructeur
		#endregion
	}
    
}
