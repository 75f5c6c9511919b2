/*
 * ArrayList of DatReal1 items. Rechercher returns the first item whose IDModel matches, or null
 * when none does.
 */
using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de ListeDatsReal1.
	/// </summary>
	public class ListeDatReal1 : ArrayList
	{
		public ListeDatReal1()
		{
		}

    public DatReal1 Rechercher(short parIDModel)
    {
      foreach(DatReal1 ldat in this)
      {
        if(ldat.DonneesDatReal1.IDModel == parIDModel)
          return(ldat);
      }
      
      return null;
    }
	}
}
