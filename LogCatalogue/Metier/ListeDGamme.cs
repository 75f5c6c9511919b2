/*
 * ArrayList of DGamme records searched linearly by ID or by Nom. Each Find returns the first
 * matching record, and null when nothing matches or the list is empty.
 */
using System.Collections;

namespace LogCatalogue.Metier
{
	public class ListeDGamme :  ArrayList
	{
		public ListeDGamme()
			: base()
		{				
		}

		#region public DGamme Find(short parIdGamme)
		public DGamme Find(short parIdGamme)
		{
			foreach(DGamme monDGamme in this)
			{
				if (monDGamme.ID == parIdGamme)
				{
					return monDGamme;
				}
			}
			return null;
		}
		#endregion

		#region public DGamme Find(string parNomGamme)
		public DGamme Find(string parNomGamme)
		{
			foreach(DGamme monDGamme in this)
			{
				if (monDGamme.Nom == parNomGamme)
				{
					return monDGamme;
				}
			}
			return null;
		}
		#endregion
		
		
	}
}
