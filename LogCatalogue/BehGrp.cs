/*
 * Pairs a DBehGrp record with its ListeBehTerm list of terms, and can clone both into a new group.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de BehGrp.
	/// </summary>
	public class BehGrp : ObjetEnregistrable, ICloneable
	{
		private DBehGrp donneesBehGrp;
		private ListeBehTerm listeBehTerm;

		#region Constructeurs
		public BehGrp()
		{
			donneesBehGrp = new DBehGrp();
			listeBehTerm = new ListeBehTerm();
		}
		#endregion
		
		#region Propriétés
		public DBehGrp DonneesBehGrp
		{
			get
			{
				return this.donneesBehGrp;
			}
			set
			{
				this.donneesBehGrp = value;
			}
		}

		public ListeBehTerm ListeBehTerm
		{
			get
			{
				return this.listeBehTerm;
			}
			set
			{
				this.listeBehTerm = value;
			}
		}
		#endregion
		
		#region << METHODES >>
		/// <summary>
		/// The clone gets a cloned record, whose ID DBehGrp.Clone resets to -1. It also gets the
		/// list its own constructor made, filled with the same term objects, which are not cloned.
		/// If this list is null, the clone keeps that empty list.
		/// </summary>
		public object Clone() 
		{
			BehGrp unClone = new BehGrp();
			unClone.DonneesBehGrp = donneesBehGrp.Clone() as DBehGrp;

			if (listeBehTerm != null)
			{
				unClone.ListeBehTerm.AddRange(this.listeBehTerm);
			}
			return unClone;
		}
		#endregion
	}
}
