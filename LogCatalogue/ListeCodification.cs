using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de ListeCodification.
	/// </summary>
	public class ListeCodification : ArrayList
	{
		/// <summary>
		/// Untyped ArrayList; nothing here restricts the element type.
		/// </summary>
		public ListeCodification()
		{
		}
	
	}
}
