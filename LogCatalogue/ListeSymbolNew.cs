using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description r้sum้e de ListeSymbolNew.
	/// </summary>
	public class ListeSymbolNew : ArrayList
	{
		/// <summary>
		/// Accepts any object, because ArrayList does no type check on Add.
		/// </summary>
		public ListeSymbolNew()
		{
		}
	}
}
