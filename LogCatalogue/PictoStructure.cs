/*
 * Wraps a DPictoStructure record and orders items by NomPicto, then by Type. TypePicto reads and
 * writes that short Type as a TypePictoStructure value.
 */
using System;

namespace LogCatalogue
{
	public class PictoStructure : System.IComparable
	{
		private DPictoStructure donneesPictoStructure;

		public PictoStructure () 
		{
			this.donneesPictoStructure = new DPictoStructure();
		}

		public DPictoStructure LesDPictoStructure
		{
			get {return donneesPictoStructure;}
			set {donneesPictoStructure = value;}
		}

		public TypePictoStructure TypePicto
		{
			get {return (TypePictoStructure) this.donneesPictoStructure.Type;}
			set {this.donneesPictoStructure.Type = (short) value;}
		}

		public int CompareTo(object unObjet)
		{
			PictoStructure uneCom = unObjet as PictoStructure;

			// When the names match, types 1 and 3 give a negative result. When the names differ,
			// the result falls back to a string comparison of the names.
			if(this.donneesPictoStructure.NomPicto == uneCom.LesDPictoStructure.NomPicto) {

				if(this.donneesPictoStructure.Type != uneCom.LesDPictoStructure.Type)
					return this.donneesPictoStructure.Type.CompareTo(uneCom.LesDPictoStructure.Type);
				else
					return 0;
			} else {

				return this.donneesPictoStructure.NomPicto.CompareTo(uneCom.LesDPictoStructure.NomPicto);
			}
		}
	
		public override bool Equals(Object unObjet)
		{
			return (CompareTo(unObjet)==0);
		}

		public override int GetHashCode()
		{
			// Hashing the name alone stays consistent with Equals, since equal items always share
			// a name.
			return(this.donneesPictoStructure.NomPicto.GetHashCode());
		}
	
	}
}
