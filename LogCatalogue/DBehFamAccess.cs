/*
 * Holds one link between a family and an accessory reference as a pair of short ids. Both ids are
 * -1 until set through the properties, and Clone carries over only the reference id.
 */
using System;

namespace LogCatalogue
{
	//	Description des accessoires de la familles
	// -- DBehFamAccess------------------------------------------------------------
	public class DBehFamAccess : ICloneable
	{
		private short				idBehFam;			// L'id de la famille protectel concernée
		private short				idReference;		// L'id de la reference accessoire

		//	----------------------------------------------------------------------
		public DBehFamAccess()
		{
			// -1 is the value a fresh or cloned object holds until a caller assigns a real id.
			this.idBehFam = -1;
			this.idReference = -1;
		}

		#region Properties
		//	----------------------------------------------------------------------
		public short IDBehFam
		{
			get { return this.idBehFam; }
			set { this.idBehFam = value; }
		}
		//	----------------------------------------------------------------------
		public short IDReference
		{
			get { return this.idReference; }
			set { this.idReference = value; }
		}
		#endregion

		#region ICloneable Members
		//	----------------------------------------------------------------------
		public object Clone()
		{
			DBehFamAccess cpy = new DBehFamAccess();
			// The copy gets IDBehFam -1 instead of this object's family id, so a caller must set
			// it before the copy is tied to any family.
			cpy.IDBehFam = -1;
			cpy.IDReference = this.idReference;
			return cpy;
		}
		#endregion

	}
}
