/*
 * Holds one colour record. Two colours count as the same when their Nom values match, and Equals
 * and GetHashCode both rest on that name, so colours can be looked up by name in lists and hashed
 * collections.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de CouleurBase.
	/// </summary>
	public class CouleurBase : ObjetEnregistrable, IComparable,ICloneable 
	{
		private DCouleurBase donneesCouleurBase;
		public CouleurBase()
		{
			this.donneesCouleurBase = new DCouleurBase();
		}

		public DCouleurBase DonneesCouleurBase 
		{
			get { return this.donneesCouleurBase;}
			set { this.donneesCouleurBase=value;}
		}

		public object Clone() 
		{
			CouleurBase laCouleurBase = new CouleurBase();
			laCouleurBase.DonneesCouleurBase = this.donneesCouleurBase.Clone() as DCouleurBase;
			return laCouleurBase;
		}

	public int CompareTo(object unObjet)
	{
	// Returns 0 when the names match and -1 otherwise, so it tests equality only and gives no sort
	// order.
	CouleurBase cb = unObjet as CouleurBase;
	if(this.donneesCouleurBase.Nom == cb.DonneesCouleurBase.Nom)
	return 0;
	else
	return -1;
	}

	public override bool Equals(Object unObjet)
	{
		return (CompareTo(unObjet)==0);
	}

	public override int GetHashCode()
	{
		return(this.donneesCouleurBase.Nom.GetHashCode());
	}
}
}
