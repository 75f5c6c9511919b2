using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Liste de Reference.
	/// </summary>
	public class ListeReference : ArrayList
	{
		/// <summary>
		/// Adds no members; entries are untyped and are cast by whoever reads them.
		/// </summary>
		public ListeReference()
		{
		}

	}
}
