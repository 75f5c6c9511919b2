using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Liste des liens bus/barrette
	/// </summary>
	public class ListeLienBusBar : ArrayList
	{
		/// <summary>
		/// Untyped ArrayList; BusBarMec starts with none and its Clone leaves it null.
		/// </summary>
		public ListeLienBusBar()
		{
		}
	}
}
