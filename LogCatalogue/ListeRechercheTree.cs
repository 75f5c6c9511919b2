using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description r้sum้e de ListeRechercheTree.
	/// </summary>
	public class ListeRechercheTree : ArrayList
	{
		/// <summary>
		/// Plain ArrayList with no type check, so readers must cast each item.
		/// </summary>
		public ListeRechercheTree()
		{
		}
	}
}
