using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description r閟um閑 de ListeMontageAppUT.
	/// </summary>
	public class ListeMontageAppUT : System.Collections.ArrayList
	{
		/// <summary>
		/// Constructeur
		/// </summary>
		public ListeMontageAppUT()
		{
		}
	}
}
