using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de ListeLienTypeAppMontageGammeUT.
	/// </summary>
	public class ListeLienTypeAppMontageGammeUT : ArrayList
	{
		/// <summary>
		/// Untyped ArrayList; element type and lookups are left to callers.
		/// </summary>
		public ListeLienTypeAppMontageGammeUT()
		{
		}
	}
}
