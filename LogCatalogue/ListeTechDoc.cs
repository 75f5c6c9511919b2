using System.Collections;


namespace LogCatalogue
{
	/// <summary>
	/// Description r้sum้e de ListeTechDoc.
	/// </summary>
	public class ListeTechDoc: ArrayList
	{
		/// <summary>
		/// Untyped ArrayList: items are not checked when added, so readers must cast each one.
		/// </summary>
		public ListeTechDoc()
		{
		}

	}
}
