using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Liste de FonctionTree.
	/// </summary>
	public class ListeFonctionTree : ArrayList
	{
		/// <summary>
		/// Adds no members; entries are untyped and are cast by whoever reads them.
		/// </summary>
		public ListeFonctionTree()
		{
		}

	}
}
