using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description r้sum้e de ListeLienRechercheTreeRef.
	/// </summary>
	public class ListeLienRechercheTreeRef: ArrayList
	{
		/// <summary>
		/// Untyped list: Add accepts any object, so readers must cast each item.
		/// </summary>
		public ListeLienRechercheTreeRef()
		{
		}
	}
}
