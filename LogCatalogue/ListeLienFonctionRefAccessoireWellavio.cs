using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Liste de LienFonctionRefAccessoireWellavio.
	/// </summary>
	public class ListeLienFonctionRefAccessoireWellavio : ArrayList
	{
		/// <summary>
		/// Adds no members; entries are untyped and are cast by whoever reads them.
		/// </summary>
		public ListeLienFonctionRefAccessoireWellavio()
		{
		}

	}
}
