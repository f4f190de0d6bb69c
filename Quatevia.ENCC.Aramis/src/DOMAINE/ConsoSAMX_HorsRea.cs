using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using static Quatevia.ENCC.AramisBase.SERVICE.Etat;

namespace Quatevia.ENCC.Aramis.DOMAINE
{
	/// <summary>
	/// <b>Description  : </b> Classe représentant l'objet ConsoSAMX_HorsRea
	/// </summary>
	public class ConsoSAMX_HorsRea : ConsoCOMMUN 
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
