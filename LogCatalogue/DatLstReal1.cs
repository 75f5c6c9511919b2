/*
 * Pairs a DDatLstReal1 record with a Model and a Reference, both of which are null on a new
 * instance.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	public class DatLstReal1 : ObjetEnregistrable, ICloneable
	{
		private DDatLstReal1 donneesDatLstReal1;
		private Model        modele;
		private Reference    reference;

		public DatLstReal1  () 
		{
			this.donneesDatLstReal1 = new DDatLstReal1();
		}
		public DDatLstReal1 DonneesDatLstReal1
		{
			get {return donneesDatLstReal1;}
			set {donneesDatLstReal1 = value;}
		}

		public Model Modele
		{
			get {return modele;}
			set {modele = value;}
		}

		public Reference Reference
		{
			get {return reference;}
			set {reference = value;}
		}

		public object Clone() 
		{
			DatLstReal1 ensembleLstReal1 = new DatLstReal1();

			// Only the data record is duplicated. The clone points at the very same Model and
			// Reference objects, so a change to either one shows in both the source and the clone.
			ensembleLstReal1.DonneesDatLstReal1 = this.donneesDatLstReal1.Clone() as DDatLstReal1;

			if (this.Modele != null)
			{
				ensembleLstReal1.Modele = this.modele;
			}
			if (this.Reference != null)
			{
				ensembleLstReal1.Reference = this.reference;
			}
			return ensembleLstReal1;
		}
		}
}
