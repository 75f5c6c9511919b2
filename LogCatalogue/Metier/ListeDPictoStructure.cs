/*
 * An ArrayList of DPictoStructure rows searchable by ID or by NomPicto, returning the first match
 * in list order or null.
 */
using System.Collections;

namespace LogCatalogue.Metier
{
	/// <summary>
	/// Description résumée de ListePictoStructure.
	/// </summary>
	public class ListeDPictoStructure : ArrayList
	{
		public ListeDPictoStructure()
		{
		}
			
		#region methodes
		public DPictoStructure Find(short parIdPictoStructure)
		{
			foreach (DPictoStructure lPictoStructure in this)
			{
				if (lPictoStructure.ID == parIdPictoStructure)
				{
					return lPictoStructure;
				}
			}
			
			return null;
		}

		/// <summary>
		/// An exact, case-sensitive match on NomPicto; a null argument only matches rows whose
		/// NomPicto is null.
		/// </summary>
		public DPictoStructure Find(string parNomPictoStructure)
		{
			foreach (DPictoStructure lPictoStructure in this)
			{
				if (lPictoStructure.NomPicto == parNomPictoStructure)
				{
					return lPictoStructure;
				}
			}
			
			return null;
		}
		#endregion

	}
}
