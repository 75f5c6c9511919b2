using System;
using LogBase;
using System.Collections;

namespace LogCatalogue
{

	/// <summary>
	/// Description résumée de ListeLienGammeFonction.
	/// </summary>
	public class ListeLienGammeFonction : ArrayList
	{
		public ListeLienGammeFonction()
		{
		}
		
		/// <summary>
		/// permet la recherche d'un élémennt dans la liste
		/// </summary>
		/// <param name="parGamme">la gamme à rechercher </param>
		/// <param name="parFonction">la fonction à rechercher </param>
		/// <returns>l'objet LienGammeFonction correspondant</returns>
		public LienGammeFonction Rechercher(Gamme parGamme, Fonction parFonction)
		{
			//on véirie les paramètres
			if (parGamme == null || parFonction == null)
			{
				// A missing range or function gives no match rather than an exception.
				return null;
			}


			// Matching relies on Equals of Gamme and Fonction; the first link matching both wins.
			// Each link must have both objects set.
			foreach(LienGammeFonction loLienGammeFonction in this)
			{
				//si l'élément est trouvé on le retourne
				if (loLienGammeFonction.Gamme.Equals(parGamme) && loLienGammeFonction.Fonction.Equals(parFonction))
				{
					return loLienGammeFonction;
				}
			}
			//si on n'a pas trouvé l'élément on retourne null
			return null;
		}

		/// <summary>
		/// permet la recherche d'un élémennt dans la liste
		/// </summary>
		/// <param name="parIdGamme">l'identifiant de la gamme à rechercher </param>
		/// <param name="parIdFonction">l'identifiant de la fonction à rechercher </param>
		/// <returns>l'objet LienGammeFonction correspondant</returns>
		public LienGammeFonction Rechercher(short parIdGamme, short parIdFonction)
		{
			// Compares only the stored ids, so links whose Gamme or Fonction objects are not
			// attached can still be found.
			foreach(LienGammeFonction loLienGammeFonction in this)
			{
				//si l'élément est trouvé on le retourne
				if (loLienGammeFonction.DonneesLienGammeFonction.IDGamme == parIdGamme &&
					loLienGammeFonction.DonneesLienGammeFonction.IDFonction == parIdFonction)
				{
					return loLienGammeFonction;
				}
			}
			//si on n'a pas trouvé l'élément on retourne null
			return null;
		}
	}
}
