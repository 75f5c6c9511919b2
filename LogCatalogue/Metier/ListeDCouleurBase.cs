/*
 * Looks up DCouleurBase items in an ArrayList by id or by exact, case-sensitive name. Each lookup
 * returns the first match in list order, or null when nothing matches.
 */
using System.Collections;

namespace LogCatalogue.Metier
{
	/// <summary>
	/// Description r้sum้e de ListeDCouleurBase.
	/// </summary>
	public class ListeDCouleurBase : ArrayList
	{
		public ListeDCouleurBase()
		{
		}

		public DCouleurBase Find(short parIdCouleurBase)
		{
			foreach (DCouleurBase laDCouleurBase in this)
			{
				if (laDCouleurBase.ID == parIdCouleurBase)
					return laDCouleurBase;
			}
			return null;
		}

		public DCouleurBase Find(string parNomCouleurBase)
		{
			foreach (DCouleurBase laDCouleurBase in this)
			{
				if (laDCouleurBase.Nom == parNomCouleurBase)
					return laDCouleurBase;
			}
			return null;
		}
	}
}
