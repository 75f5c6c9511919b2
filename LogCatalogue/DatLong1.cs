/*
 * Storable wrapper around a DDatLong1 record that also holds the Model and Reference objects it
 * relates to. Both start null and are set by callers.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DatLong1.
	/// </summary>
	public class DatLong1 : ObjetEnregistrable, ICloneable
	{

		private DDatLong1 donneesDatLong1;
		
		#region Modele
		private Model modele;
		#endregion
		
		#region Reference
		private Reference reference;
		#endregion
		
		#region Constructeurs
		public DatLong1()
		{
			donneesDatLong1 = new DDatLong1();
		}
		#endregion
		
		#region Propriétés
		public DDatLong1 DonneesDatLong1
		{
			get
			{
				return this.donneesDatLong1;
			}
			set
			{
				this.donneesDatLong1 = value;
			}
		}
		#endregion
		
		#region Modele Propriétés
		public Model Modele 
		{
			get
			{
				return this.modele;
			}
			set
			{
				this.modele = value;
			}
		}
		#endregion
		
		#region Reference Propriétés
		public Reference Reference 
		{
			get
			{
				return this.reference;
			}
			set
			{
				this.reference = value;
			}
		}
		#endregion

		#region <<  METHODE  >>

		#region public object Clone()
		/// <summary>
		/// The record is cloned, so its values can change independently. Modele and Reference are
		/// assigned by reference, so clone and original share the same Model and Reference objects.
		/// A null one stays null in the clone.
		/// </summary>
		public object Clone()
		{
			DatLong1 unClone = new DatLong1();
			unClone.DonneesDatLong1 = donneesDatLong1.Clone() as DDatLong1;

			if (this.Modele != null)
				unClone.Modele = this.modele;

			if (this.Reference != null)
				unClone.Reference = this.reference;
			return unClone;
		}
		#endregion

		#endregion << Fin METHODE >>


	}
}
