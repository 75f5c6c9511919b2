using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description r้sum้e de ListeBehFamRule.
	/// </summary>
	public class ListeBehFamRule : ArrayList 
	{
		/// <summary>
		/// Untyped ArrayList: items are not checked when added, so readers must cast each one.
		/// </summary>
		public ListeBehFamRule()
		{
		}
	}
}
