/*
 * Wraps a DBehFam data object in an ObjetEnregistrable. Clone builds a new BehFam holding a clone
 * of that data, whose ID DBehFam.Clone resets to -1.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// BehFam hérite de ObjetEnregistrable
	/// </summary>
	public class BehFam : ObjetEnregistrable, ICloneable
	{
		private DBehFam donneesBehFam;

		public BehFam()
		{
            donneesBehFam = new DBehFam();
		}

		public DBehFam DonneesBehFam
		{
			get{return donneesBehFam;}
			set{donneesBehFam = value;}
		}

		public object Clone()
		{
            BehFam behFam = new BehFam();
            behFam.DonneesBehFam = donneesBehFam.Clone() as DBehFam;

			return behFam;
		}
	}
}
