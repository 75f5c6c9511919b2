/*
 * ArrayList of DSymbolNew records with Find overloads by ID and by Nom. Both scan in insertion
 * order and return the first match, or null when nothing matches.
 */
using System.Collections;

namespace LogCatalogue.Metier
{
	public class ListeDSymbolNew :  ArrayList
	{
		public ListeDSymbolNew()
			: base()
		{				
		}

		#region public DSymbolNew Find(short parIdSymbolNew)
		public DSymbolNew Find(short parIdSymbolNew)
		{
		foreach(DSymbolNew monDsymbolNew in this)
		{
			if (monDsymbolNew.ID == parIdSymbolNew)
			{
				return monDsymbolNew;
			}
		}
		return null;
		}
		#endregion

		#region public DSymbolNew Find(string parNomSymbolNew)
		public DSymbolNew Find(string parNomSymbolNew)
		{
			foreach(DSymbolNew monDsymbolNew in this)
			{
				if (monDsymbolNew.Nom == parNomSymbolNew)
				{
					return monDsymbolNew;
				}
			}
			return null;
		}
		#endregion
		

	}
}
