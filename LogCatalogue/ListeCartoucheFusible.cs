using System.Collections ;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de ListeCartoucheFusible.
	/// </summary>
	public class ListeCartoucheFusible :  ArrayList
	{
		/// <summary>
		/// Untyped ArrayList; nothing restricts its elements to CartoucheFusible.
		/// </summary>
		public ListeCartoucheFusible()
			: base()
		{				
		}
	}
}
