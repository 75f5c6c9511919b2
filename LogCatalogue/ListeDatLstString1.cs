using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de ListeDatLstStrings1.
	/// </summary>
	public class ListeDatLstString1 : ArrayList
	{
		public ListeDatLstString1()
		{
		}
		
		/// <summary>
		/// permet la recherche d'un élémennt dans la liste
		/// </summary>
		/// <param name="parIDModel">l'identifiant du modèle à rechercher </param>
		/// <returns>l'objet DatLstString1 correspondant</returns>
		public DatLstString1 Rechercher(short parIDModel)
		{
			// Linear scan returning the first element with this model id, or null. A
			// non-DatLstString1 element makes the foreach cast throw.
			foreach(DatLstString1 loDatLstString1 in this)
			{
				//si l'élément est trouvé on le retourne
				if ( loDatLstString1.DonneesDatLstString1.IDModel == parIDModel)
				{
					return loDatLstString1;
				}
			}
			//si on n'a pas trouvé l'élément on retourne null
			return null;
		}
	}
}
