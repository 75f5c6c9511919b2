using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description r้sum้e de ListeBehFamAccess.
	/// </summary>
	public class ListeBehFamAccess : ArrayList
	{
		/// <summary>
		/// Untyped list: Add accepts any object, so readers must cast each item.
		/// </summary>
		public ListeBehFamAccess()
		{
		}

	}
}
