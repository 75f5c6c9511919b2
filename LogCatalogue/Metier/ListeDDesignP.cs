/*
 * ArrayList of DDesignP records with two linear lookups, by ID and by Nom. Each returns the first
 * match in list order, or null when none matches. The foreach cast throws if an item of another
 * type was added.
 */
using System.Collections;

namespace LogCatalogue.Metier
{
	public class ListeDDesignP :  ArrayList
	{
		public ListeDDesignP()
			: base()
		{				
		}

		#region public DDesignP Find(short parIdDesignP)
		public DDesignP Find(short parIdDesignP)
		{
		foreach(DDesignP monDDesignP in this)
		{
			if (monDDesignP.ID == parIdDesignP)
			{
				return monDDesignP;
			}
		}
		return null;
		}
		#endregion

		#region public DDesignP Find(string parNomDesignP)
		public DDesignP Find(string parNomDesignP)
		{
			foreach(DDesignP monDDesignP in this)
			{
				if (monDDesignP.Nom == parNomDesignP)
				{
					return monDDesignP;
				}
			}
			return null;
		}
		#endregion
		
		
	}
}
