/*
 * An ArrayList of DMatiere rows with Find by ID or by name, each a linear scan returning the first
 * match or null.
 */
using System.Collections;

namespace LogCatalogue.Metier
{
	/// <summary>
	/// Description résumée de ListeDMatiere.
	/// </summary>
	public class ListeDMatiere : ArrayList
	{
		public ListeDMatiere()
		{
		}

		#region methodes
		public DMatiere Find(short parIdMatiere)
		{
			foreach (DMatiere lMatiere in this)
			{
				if (lMatiere.ID == parIdMatiere)
				{
					return lMatiere;
				}
			}

			return null;
		}

		/// <summary>
		/// The name comparison uses string ==, which is exact and case-sensitive.
		/// </summary>
		public DMatiere Find(string parNomMatiere)
		{
			foreach (DMatiere lMatiere in this)
			{
				if (lMatiere.Nom == parNomMatiere)
				{
					return lMatiere;
				}
			}

			return null;
		}

		#endregion

	}
}
