using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de ListeDesignP.
	/// </summary>
	public class ListeDesignP : ArrayList
	{
		/// <summary>
		/// Accepts any object, because ArrayList does no type check on Add.
		/// </summary>
		public ListeDesignP()
		{
		}

	}
}
