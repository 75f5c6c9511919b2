using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description r้sum้e de ListeFiltre.
	/// </summary>
	public class ListeFiltre : ArrayList
	{
		/// <summary>
		/// Untyped list: Add accepts any object, so readers must cast each item.
		/// </summary>
		public ListeFiltre()
		{
		}

	}
}
