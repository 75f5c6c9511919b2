using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de ListeValeur.
	/// </summary>
	public class ListeValeur : ArrayList
	{
		public ListeValeur()
		{

		}

		/// <summary>
		/// permet de vérifier si une valeur éxiste déjà
		/// </summary>
		/// <param name="parTexte">la valeur à vérifier</param>
		/// <returns>booléen</returns>
		public bool Existe(string parTexte)
		{
			// An empty string is never reported as present, even when the list holds one.
			if (parTexte == "")
			{
				return false;
			}

			foreach (object lObjet in this)
			{
				// Elements are matched through ToString, so any type can be stored.
				if (lObjet.ToString() == parTexte)
				{
					return true;
				}
			}
			return false;
		}
	}
}
