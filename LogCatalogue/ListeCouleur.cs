using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de ListCouleur.
	/// </summary>
    public class ListeCouleur : ArrayList
	{
		/// <summary>
		/// Plain ArrayList with no type check, so readers must cast each item.
		/// </summary>
		public ListeCouleur()
		{
		}

	}
}
