/*
 * Wraps a DBehav data object in an ObjetEnregistrable. Clone makes a new Behav and hands it
 * whatever DBehav.Clone returns for the current data.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Behav hérite de ObjetEnregistrable
	/// </summary>
	public class Behav : ObjetEnregistrable, ICloneable
	{
		private DBehav donneesBehav;

		public Behav()
		{
            donneesBehav = new DBehav();
		}

		public DBehav DonneesBehav
		{
			get{return donneesBehav;}
			set{donneesBehav = value;}
		}

		public object Clone()
		{
			Behav behav = new Behav();
            behav.DonneesBehav = donneesBehav.Clone() as DBehav;
			return behav;
		}
	}
}
