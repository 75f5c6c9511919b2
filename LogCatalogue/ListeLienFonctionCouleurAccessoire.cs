using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Liste des lien fonction / couleur pour les accessoires
	/// </summary>
	public class ListeLienFonctionCouleurAccessoire : ArrayList
	{
		/// <summary>
		/// Untyped ArrayList; element type and lookups are left to callers.
		/// </summary>
		public ListeLienFonctionCouleurAccessoire()
		{
		}
	}
}
