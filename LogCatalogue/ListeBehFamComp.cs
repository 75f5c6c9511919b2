using System.Collections;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de ListeBehFamComp.
	/// </summary>
	public class ListeBehFamComp : ArrayList
	{
		public ListeBehFamComp()
		{
		}
				
		/// <summary>
		/// permet la recherche d'un élémennt dans la liste
		/// </summary>
		/// <param name="parBehavName">nom du Behav à rechercher </param>
		/// <returns>l'objet BehFamComp correspondant</returns>
		public BehFamComp Rechercher(string parBehavName)
		{
			// Exact, case-sensitive name match; returns the first hit, or null. Every element
			// needs a Behav with data, or the lookup throws.
			foreach(BehFamComp loBehFam in this)
			{
				//si l'élément est trouvé on le retourne
				if ( loBehFam.Behav.DonneesBehav.Nom == parBehavName)
				{
					return loBehFam;
				}
			}

			return null;
		}



	}
}
