using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Cette classe représente une liste de DataLong1
	/// </summary>
	public class ListeDatLong1 : ArrayList
	{
		public ListeDatLong1()
		{

		}
		
		/// <summary>
		/// permet la recherche d'un élémennt dans la liste
		/// </summary>
		/// <param name="parIDModel">l'identifiant du modèle à rechercher </param>
		/// <returns>l'objet DatLong1 correspondant</returns>
		public DatLong1 Rechercher(short parIDModel)
		{
			// Linear scan returning the first element with this model id, or null. A non-DatLong1
			// element makes the foreach cast throw.
			foreach(DatLong1 loDatLong1 in this)
			{
				//si l'élément est trouvé on le retourne
				if ( loDatLong1.DonneesDatLong1.IDModel == parIDModel)
				{
					return loDatLong1;
				}
			}
			//si on n'a pas trouvé l'élément on retourne null
			return null;
		}




	}
}
