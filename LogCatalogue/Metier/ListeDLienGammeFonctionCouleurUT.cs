/*
 * An ArrayList of DLienGammeFonctionCouleurUT rows searched by their Gamme, Fonction and Couleur
 * IDs together.
 */
using System.Collections;

namespace LogCatalogue.Metier
{
	/// <summary>
	/// Description résumée de ListeDLienGammeFonctionCouleurUT.
	/// </summary>
	public class ListeDLienGammeFonctionCouleurUT : ArrayList
	{
		public ListeDLienGammeFonctionCouleurUT()
		{
		}

		#region methodes
		/// <summary>
		/// A linear scan: a row matches only when all three IDs are equal, and the first such row
		/// wins, so later duplicates are never returned. Returns null when nothing matches.
		/// </summary>
		public DLienGammeFonctionCouleurUT Find(short parIdGamme, short parIdFonction, short parIdCouleur)
		{
			foreach (DLienGammeFonctionCouleurUT lLienGammeFonctionCouleurUT in this)
			{
				if (lLienGammeFonctionCouleurUT.nIdGamme == parIdGamme && lLienGammeFonctionCouleurUT.nIdFonction == parIdFonction && lLienGammeFonctionCouleurUT.nIdCouleur == parIdCouleur)
				{
					return lLienGammeFonctionCouleurUT;
				}
			}

			return null;
		}
		#endregion
	}
}
