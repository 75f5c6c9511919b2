/*
 * Wraps a DCatalogue record and gives catalogues identity by name: comparison, equality and
 * hashing all go through DCatalogue.Nom, and Clone copies the record.
 */
using System;
using LogBase;

namespace LogCatalogue
{

	public class Catalogue : ObjetEnregistrable,IComparable, ICloneable
	{
		private DCatalogue donneesCatalogue;

		public Catalogue()
		{
			donneesCatalogue = new DCatalogue();
		}

		public DCatalogue DonneesCatalogue
		{
			get 
			{ 
				return donneesCatalogue;
			}
		
			set 
			{
				donneesCatalogue = value;
			}
		}


		#region IComparable Membres

		/// <summary>
		/// Anything that is not a Catalogue, null included, gives 1, so this catalogue sorts after
		/// it. Otherwise the names are compared with String.CompareTo, so Nom must not be null on
		/// this instance.
		/// </summary>
		public int CompareTo(object unObjet)
		{
			Catalogue unCatalogue = unObjet as Catalogue;
			if (unCatalogue == null) return 1;
			return this.donneesCatalogue.Nom.CompareTo(unCatalogue.DonneesCatalogue.Nom);
		}

		#endregion

		#region Equals
		public override bool Equals(object unObjet)
		{		
			return (this.CompareTo(unObjet) == 0);
		}

		public override int GetHashCode()
		{
			return this.donneesCatalogue.Nom.GetHashCode();
		}
		#endregion

		#region Clone
		public object Clone()
		{
			Catalogue unClone = new Catalogue();

			unClone.DonneesCatalogue = this.donneesCatalogue.Clone() as DCatalogue;

			return unClone;
		}
		#endregion


	}
}
