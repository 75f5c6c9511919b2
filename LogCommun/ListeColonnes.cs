using System.Collections;

namespace LogCommun
{
	/// <summary>
	/// Liste des colonnes affichées.
	/// </summary>
	public class ListeColonnes : ArrayList
	{
		/// <summary>
		/// Untyped list: any object can be added, so readers must cast each element.
		/// </summary>
		public ListeColonnes()
		{
		}
	}
}
