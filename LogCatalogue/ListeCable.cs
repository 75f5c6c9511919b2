using System.Collections ;
namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de ListeCable.
	/// </summary>
	public class ListeCable : ArrayList
	{
		#region Constructeurs
		/// <summary>
		/// Untyped ArrayList; elements must be cast when read.
		/// </summary>
		public ListeCable() :
			base()
		{
		}
		#endregion
	}
}
