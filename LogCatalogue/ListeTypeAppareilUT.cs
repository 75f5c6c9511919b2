using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de ListeTypeAppareilUT.
	/// </summary>
	public class ListeTypeAppareilUT : ArrayList
	{
		/// <summary>
		/// Untyped list: Add accepts any object, so readers must cast each item.
		/// </summary>
		public ListeTypeAppareilUT()
		{
		}
	}
}
