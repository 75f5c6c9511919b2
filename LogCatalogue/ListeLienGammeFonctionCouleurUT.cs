using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description r閟um閑 de ListeLienGammeFonctionCouleurUT.
	/// </summary>
	public class ListeLienGammeFonctionCouleurUT : System.Collections.ArrayList
	{
		/// <summary>
		/// Constructeur
		/// </summary>
		public ListeLienGammeFonctionCouleurUT()
		{
		}
	}

}
