using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Liste de Finition.
	/// </summary>
	public class ListeFinition : ArrayList
	{
		/// <summary>
		/// Adds no members; entries are untyped and are cast by whoever reads them.
		/// </summary>
		public ListeFinition()
		{
		}

	}
}
