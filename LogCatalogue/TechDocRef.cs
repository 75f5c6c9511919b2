/*
 * Links a DTechDocRef record to a TechDoc and a Reference, both of which stay null until set.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de TechDocRef.
	/// </summary>
	public class TechDocRef : ObjetEnregistrable, ICloneable 
	{
		private DTechDocRef donneesTechDocRef;
		private TechDoc techDoc;
		private Reference reference;

		public TechDocRef()
		{
			this.donneesTechDocRef = new DTechDocRef();
			this.techDoc = null;
			this.reference = null;
		}

		public DTechDocRef DonneesTechDocRef 
		{
			get {return this.donneesTechDocRef;}
			set {this.donneesTechDocRef = value;}
		}

		public TechDoc TechDoc 
		{
			get {return this.techDoc;}
			set {this.techDoc = value;}
		}

		public Reference Reference
		{
			get {return this.reference;}
			set {this.reference = value;}
		}

		public object Clone () 
		{
			TechDocRef crossRef = new TechDocRef();
			
			// Only the record is cloned. The clone points to the same TechDoc and Reference
			// objects as the source, and it stays null wherever the source is null.
			crossRef.DonneesTechDocRef = this.donneesTechDocRef.Clone() as DTechDocRef;
			
			if (this.Reference != null) 
			{
				crossRef.Reference = this.reference;
			}
			if (this.TechDoc != null) 
			{
				crossRef.TechDoc = this.techDoc;
			}
			
			return crossRef;
		}
	}
}
