using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Liste de Gamme.
	/// </summary>
	public class ListeGamme : ArrayList
	{
		/// <summary>
		/// Adds no members; entries are untyped and are cast by whoever reads them.
		/// </summary>
		public ListeGamme()
		{
		}

	}
}
