using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de ListeRefGrpPanels.
	/// </summary>
	public class ListeRefGrpPanels : ArrayList
	{
		public ListeRefGrpPanels()
		{
		}
		
		/// <summary>
		/// permet la recherche d'un élémennt dans la liste
		/// </summary>
		/// <param name="parIDRefGrp">l'identifiant du groupe à rechercher </param>
		/// <returns>l'objet RefGrpPanels correspondant</returns>
		public RefGrpPanels Rechercher(short parIDRefGrp)
		{
			// Linear scan returning the first element with this group id, or null. A
			// non-RefGrpPanels element makes the foreach cast throw.
			foreach(RefGrpPanels loRefGrpPanels in this)
			{
				//si l'élément est trouvé on le retourne
				if(loRefGrpPanels.DonneesRefGrpPanels.IDRefGrp == parIDRefGrp)
				{
					return loRefGrpPanels;
				}
			}
			//si on n'a pas trouvé l'élément on retourne null
			return null;
		}
	}
}
