using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Liste de Behav.
	/// </summary>
	public class ListeBehav : ArrayList
	{
		/// <summary>
		/// Adds no members; any object can be stored, and it is cast when read.
		/// </summary>
		public ListeBehav()
		{
		}

	}
}
