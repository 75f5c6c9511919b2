/*
 * Looks up DFinition items in an ArrayList by id or by exact, case-sensitive name. Each lookup
 * returns the first match in list order, or null when nothing matches.
 */
using System.Collections;

namespace LogCatalogue.Metier
{
	/// <summary>
	/// Description r้sum้e de ListeDFinition.
	/// </summary>
	public class ListeDFinition : ArrayList
	{
		public ListeDFinition()
		{
		}

		public DFinition Find(short parIdFinition)
		{
			foreach (DFinition laDFinition in this)
			{
				if (laDFinition.ID == parIdFinition)
					return laDFinition;
			}
			return null;
		}

		public DFinition Find(string parNomFinition)
		{
			foreach (DFinition laDFinition in this)
			{
				if (laDFinition.Nom == parNomFinition)
					return laDFinition;
			}
			return null;
		}
	}
}
