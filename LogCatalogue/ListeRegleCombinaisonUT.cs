using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description r閟um閑 de ListeRegleCombinaisonUT.
	/// </summary>
	public class ListeRegleCombinaisonUT : System.Collections.ArrayList
	{
		/// <summary>
		/// Constructeur
		/// </summary>
		public ListeRegleCombinaisonUT()
		{
		}
	}
}
