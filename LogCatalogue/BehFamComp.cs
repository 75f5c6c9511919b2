using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description r閟um閑 de BehFamComp.
	/// </summary>
	public class BehFamComp : ObjetEnregistrable, ICloneable
	{
		private DBehFamComp donneesBehFamComp;
		private Behav behav;
		private BehFam behFam;

		public BehFamComp()
		{
			donneesBehFamComp = new DBehFamComp();
			behav = null;
			behFam = null;
		}

		/// <summary>
		/// donneesBehFamComp
		/// </summary>
		public DBehFamComp DonneesBehFamComp
		{
			get
			{
				return donneesBehFamComp;
			}
			set
			{
				donneesBehFamComp = value;
			}
		}

		/// <summary>
		/// BehFam
		/// </summary>
		public BehFam BehFam
		{
			get
			{
				return behFam;
			}
			set
			{
				behFam = value;
			}
		}

		/// <summary>
		/// Behav
		/// </summary>
		public Behav Behav
		{
			get
			{
				return behav;
			}
			set
			{
				behav = value;
			}
		}

		/// <summary>
		/// Obtenir une copie interne de l'objet
		/// </summary>
		public object Clone()
		{
			// Only the data part is cloned. BehFam and Behav are shared, so the copy points at the
			// same instances as this object. A null link leaves the copy's link null, as its
			// constructor set it.
			BehFamComp maCopieLienBehFamComp = new BehFamComp();

			// donn閑s
			maCopieLienBehFamComp.DonneesBehFamComp			= donneesBehFamComp.Clone() as DBehFamComp;

			// liens 1
			if (behFam != null)
				maCopieLienBehFamComp.BehFam				= behFam;
			if (behav != null)
				maCopieLienBehFamComp.Behav					= behav;
			
			return maCopieLienBehFamComp;
		}
	}
}
