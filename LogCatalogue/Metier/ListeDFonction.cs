using System;
using System.Collections;

namespace LogCatalogue.Metier
{
	/// <summary>
	/// Description r閟um閑 de ListeDFonction.
	/// </summary>
	public class ListeDFonction : System.Collections.ArrayList
	{
		/// <summary>
		/// Constructeur
		/// </summary>
		public ListeDFonction()
		{
		}

		/// <summary>
		/// Obtenir une fonction
		/// </summary>
		public DFonction Find(Int16 parIdFonction)
		{
			// The first entry with this ID wins; null comes back when there is none.
			foreach (DFonction maFonction in this)
				if (maFonction.ID == parIdFonction)
					return maFonction;

			return null;
		}

		/// <summary>
		/// Obtenir une fonction par son nom
		/// </summary>
		public DFonction Find(string parNomFonction)
		{
			// The comparison is ordinal and case-sensitive. The first entry with that exact name
			// is returned, or null.
			foreach (DFonction maFonction in this)
				if (maFonction.Nom == parNomFonction)
					return maFonction;

			return null;
		}
	}
}
