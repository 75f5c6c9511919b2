using System;
using System.Collections;

namespace LogCatalogue.Metier
{
	/// <summary>
	/// Description r閟um閑 de ListeDLienGammeFonction.
	/// </summary>
	public class ListeDLienGammeFonction : System.Collections.ArrayList
	{
		/// <summary>
		/// Constructeur
		/// </summary>
		public ListeDLienGammeFonction()
		{
		}

		/// <summary>
		/// Obtenir le lien du couple gamme et fonction
		/// </summary>
		public DLienGammeFonction Find(Int16 parIdGamme, Int16 parIdFonction)
		{
			// Both ids must match. The first such link is returned, or null when the pair is
			// absent.
			foreach (DLienGammeFonction monLien in this)
				if (	(monLien.IDGamme == parIdGamme)
					&&	(monLien.IDFonction == parIdFonction))
					return monLien;

			return null;
		}
	}
}
