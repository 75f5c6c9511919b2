using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de ListeDatString1.
	/// </summary>
	public class ListeDatString1 : ArrayList
	{
		public ListeDatString1()
		{
		}
		
		/// <summary>
		/// permet la recherche d'un élémennt dans la liste
		/// </summary>
		/// <param name="parIDModel">l'identifiant du modèle à rechercher </param>
		/// <returns>l'objet DatString1 correspondant</returns>
		public DatString1 Rechercher(short parIDModel)
		{
			// Linear scan returning the first element with this model id, or null. A
			// non-DatString1 element makes the foreach cast throw.
			foreach(DatString1 loDatString1 in this)
			{
				//si l'élément est trouvé on le retourne
				if (loDatString1.DonneesDatString1.IDModel == parIDModel)
				{
					return loDatString1;
				}
			}
			//si on n'a pas trouvé l'élément on retourne null
			return null;
		}
	}
}
