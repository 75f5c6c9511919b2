using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description r閟um閑 de ListeBehTerm.
	/// </summary>
	public class ListeBehTerm : System.Collections.ArrayList
	{
		/// <summary>
		/// Constructeur
		/// </summary>
		public ListeBehTerm()
		{
		}
	}
}
