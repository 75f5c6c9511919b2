/*
 * Plain record linking a model id and a reference id to a short value. The ids start at -1 and the
 * value at 0.
 */
using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DDatSmall1.
	/// </summary>
	public class DDatSmall1 : ICloneable
	{
		private short idModel;
		private short idReference;
		private short valeur;

    public DDatSmall1()
    {
      idModel = -1;
      idReference = -1;
      valeur = 0;
    }

    public short IDModel
    {
      get{return idModel;}
      set{idModel=value;}
    }

    public short IDReference
    {
      get{return idReference;}
      set{idReference=value;}
    }

    public short Valeur
    {
      get{return valeur;}
      set{valeur=value;}
    }

		public object Clone () 
		{
			// Each field goes through its public property, so the copy keeps the same ids as the
			// source.
			DDatSmall1 ldDatSmall = new DDatSmall1();
			ldDatSmall.IDModel = this.IDModel;
			ldDatSmall.IDReference = this.IDReference;
			ldDatSmall.Valeur = this.Valeur;

			return ldDatSmall;
		}
	}
}
