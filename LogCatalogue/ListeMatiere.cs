using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de ListeMatiere.
	/// </summary>
	public class ListeMatiere : ArrayList
	{
		/// <summary>
		/// Untyped ArrayList, so callers cast each element themselves.
		/// </summary>
		public ListeMatiere()
		{
		}

		
	}
}
