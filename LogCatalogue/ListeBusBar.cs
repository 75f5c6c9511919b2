using System.Collections;

using LogBase;


namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de ListeBusBar.
	/// </summary>
	public class ListeBusBar : ArrayList
	{
		#region Constructeur
		/// <summary>
		/// Constructeur de la ListeBusBar
		/// </summary>
		public ListeBusBar() : base()
		{
		}
		#endregion
	}
}
