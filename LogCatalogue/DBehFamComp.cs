/*
 * Plain record of two short ids and a quantity. A new one has both ids at -1 and the quantity at
 * 0, and Clone copies all three fields, ids included, into a fresh instance.
 */
using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DBehFamComp.
	/// </summary>
	public class DBehFamComp : System.ICloneable
	{
		private short idBehFam;
		private short idBehav;
		private short quantite;

    public DBehFamComp()
    {
      idBehFam = -1;
      idBehav = -1;
      quantite = 0;
    }

    public short IDBehFam
    {
      get{return idBehFam;}
      set{idBehFam=value;}
    }

    public short IDBehav
    {
      get{return idBehav;}
      set{idBehav=value;}
    }
  
    public short Quantite
    {
      get{return quantite;}
      set{quantite=value;}
    }

    public object Clone()
    {
      // The ids are carried over as they are, not reset to -1.
      DBehFamComp ldBehFam = new DBehFamComp();
      ldBehFam.IDBehFam = this.IDBehFam;
      ldBehFam.IDBehav = this.IDBehav;
      ldBehFam.Quantite = this.Quantite;

      return ldBehFam;
    }
	}

}
