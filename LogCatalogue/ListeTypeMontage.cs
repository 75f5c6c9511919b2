using System.Collections ;
namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de ListeTypeMontage.
	/// </summary>
	public class ListeTypeMontage : ArrayList
	{
		/// <summary>
		/// Untyped ArrayList; any object can be added, so readers must cast.
		/// </summary>
		public ListeTypeMontage() :
			base()
		{
		}

	}
}
