/*
 * An ArrayList of DTypeMontage rows with Find by ID or by Nom. Each scans from the start and
 * returns the first match, or null if none matches.
 */
using System.Collections;

namespace LogCatalogue.Metier
{
	/// <summary>
	/// Description résumée de ListeTypeMontage.
	/// </summary>
	public class ListeDTypeMontage : ArrayList
	{
		public ListeDTypeMontage()
		{
		}

		#region methodes
		public DTypeMontage Find(short parIdTypeMontage)
		{
			foreach (DTypeMontage lTypeMontage in this)
			{
				if (lTypeMontage.ID == parIdTypeMontage)
				{
					return lTypeMontage;
				}
			}

			return null;
		}

		/// <summary>
		/// The comparison is exact and case-sensitive.
		/// </summary>
		public DTypeMontage Find(string parNomTypeMontage)
		{
			foreach (DTypeMontage lTypeMontage in this)
			{
				if (lTypeMontage.Nom == parNomTypeMontage)
				{
					return lTypeMontage;
				}
			}

			return null;
		}

		#endregion

	}
}
