using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de ListeLienMontageAppGammeUT.
	/// </summary>
	public class ListeLienMontageAppGammeUT : ArrayList
	{
		/// <summary>
		/// Untyped ArrayList; element type and lookups are left to callers.
		/// </summary>
		public ListeLienMontageAppGammeUT()
		{
		}
	}
}
