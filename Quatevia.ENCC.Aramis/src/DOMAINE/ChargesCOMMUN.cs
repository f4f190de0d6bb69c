using System;
using System.Collections.Generic;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using static Quatevia.ENCC.AramisBase.SERVICE.Etat;

namespace Quatevia.ENCC.Aramis.DOMAINE
{
    /// <summary>
    /// <b>Description  : </b> Classe représentant l'objet ChargesCOMMUN
    /// </summary>
    public class ChargesCOMMUN
    { 
		#region Membres statiques
		#endregion
		#region Membres

		public string Finess				; // Obligatoire	
		public string IdSejour				; // Obligatoire	
		public string NumSequentiel			; // Obligatoire	
		public string NumAdmin				; 	
		public int TypeDepense				; // Obligatoire	
		public decimal Montant				; // Obligatoire	
		public string Date					; // Obligatoire	
		public long? CodeUCD				; 	
		public string numSA				    ; 
		#endregion			
		
		#region Methodes et fonction
		/// <summary>
		/// retourne les info de la bonne ligne d'export
		/// </summary>
		/// <returns></returns>
		public string LigneExport(int idFichier)
		{
			// Finess must not be null: calling ToString on it throws before the establishment
			// override below can apply.
			string finess = Finess.ToString();
			
			// A single-site establishment importing into Aramis exports its own identifier, so the
			// line's stored Finess is ignored. Multi-site dialysis establishments keep the
			// per-line value.
			if (!EtabEnCours.EstMultiFinessDialyse && EtabEnCours.TypeImportFichiers == TypeImport.Fichier)
				finess = EtabEnCours.FINESS;

			// IdSejour and NumAdmin are not exported; the stay is identified by NumSequentiel.
			// Montant uses the configured decimal format, unlike the default formatting of the
			// other fields.
			string export = finess + PARAMETRE.FormaterSeparateurTexte + NumSequentiel.ToString() + PARAMETRE.FormaterSeparateurTexte + TypeDepense + PARAMETRE.FormaterSeparateurTexte + Montant.ToString(PARAMETRE.FormaterSeparateurDecimal) + PARAMETRE.FormaterSeparateurTexte + Date;

			// Files 7 and 8 get an extra CodeUCD field. A null CodeUCD concatenates as an empty
			// field, so the column count stays the same.
			if (idFichier == 7 || idFichier == 8) { export += PARAMETRE.FormaterSeparateurTexte + CodeUCD; }
			
			// Only file 7 adds numSA after CodeUCD, so its lines have two more fields than the
			// base line, and file 8 lines have one more.
			if (idFichier == 7) 
			{ 
				export += PARAMETRE.FormaterSeparateurTexte + numSA;
			}
			
			return export;
		}
		
		/// <summary>
/// Empêche le garbage collector d'appeler le finaliseur de l'objet.
/// </summary>
	public void Dispose()
	{
				GC.SuppressFinalize(this);
	}

		/// <summary>
/// Tri sur une liste d'objets ChargesCOMMUN, sur les indexs suivants : Finess, NumSequentiel
/// </summary>
/// <param name="triAsc"></param>
/// <returns></returns>
		public static IComparer<ChargesCOMMUN> TriChargesCOMMUN(bool triAsc)
		{
				return new ComparerTriChargesCOMMUN(triAsc);
		}

		/// <summary>
/// Comparer : Tri sur une liste d'objets ChargesCOMMUN, sur les indexs suivants : Finess, NumSequentiel
/// </summary>
		public class ComparerTriChargesCOMMUN : IComparer<ChargesCOMMUN>
		{
		    private bool _triAsc;
			public ComparerTriChargesCOMMUN(bool triAsc)
			{
			_triAsc = triAsc;
		}

			public int Compare(ChargesCOMMUN objet1, ChargesCOMMUN objet2)
			{
			    int retour = Int32.MinValue;

					// The key is Finess and NumSequentiel joined as text, so the order is by
					// character, not number. For example, "10" sorts before "9", and "A1"+"2"
					// equals "A"+"12".
					retour = String.Compare(objet1.Finess + objet1.NumSequentiel, objet2.Finess + objet2.NumSequentiel);

				// Descending order swaps the -1 and 1 results; 0 (equal keys) is left unchanged.
				if (_triAsc == false)
				{
								if (retour == -1)
						{
						retour = 1;
						}
						else if (retour == 1)
						{
						retour = -1;
						}
				}

				    return retour;
			}

		}

		#endregion			
		#region Constructeurs
		#endregion
		#region Destructeur
		#endregion
	}

	public class ChargesMedComptaExploit : ChargesCOMMUN 
	{
	} // ChargesMedComptaExploit Class End
    
	public class ChargesCompteTiers : ChargesCOMMUN 
	{
	} // ChargesCompteTiers Class End
    
	public class ChargesHonorairesRemunActe : ChargesCOMMUN 
	{
	} // ChargesHonorairesRemunActe Class End
    
}
