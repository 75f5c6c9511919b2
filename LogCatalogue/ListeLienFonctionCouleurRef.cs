using System.Collections ;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de ListeLienFonctionCouleurRef.
	/// </summary>
	public class ListeLienFonctionCouleurRef : ArrayList
	{
		/// <summary>
		/// Untyped ArrayList; nothing restricts its elements to LienFonctionCouleurRef.
		/// </summary>
		public ListeLienFonctionCouleurRef():
			base()
		{
		}
		
	}
}
