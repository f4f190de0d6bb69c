using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using static Quatevia.ENCC.AramisBase.SERVICE.Etat;
using Quatevia.ENCC.Aramis.DOMAINE;

namespace Quatevia.ENCC.Aramis.DOMAINE
{
	/// <summary>
	/// <b>Description  : </b> Classe représentant l'objet ConsoSAMT_HorsLAbo
	/// </summary>
	public class ConsoSAMT_HorsLAbo : ConsoCOMMUN 
    { 
		#region Membres statiques
		#endregion
		#region Membres

		#endregion			
		
		#region Methodes et fonction
		#endregion			
		#region Constructeurs
		#endregion
		#region Destructeur
		#endregion
	}
    
}
