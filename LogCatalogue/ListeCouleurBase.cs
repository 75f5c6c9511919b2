using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Liste de CouleurBase.
	/// </summary>
	public class ListeCouleurBase : ArrayList
	{
		/// <summary>
		/// Adds no members; entries are untyped and are cast by whoever reads them.
		/// </summary>
		public ListeCouleurBase()
		{
		}

	}
}
