using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Summary description for ListeMateriel.
	/// </summary>
	public class ListeMateriel : ArrayList
	{
		/// <summary>
		/// Untyped ArrayList; any object can be added, so readers must cast.
		/// </summary>
		public ListeMateriel():
			base()
		{
		}
	}
}
