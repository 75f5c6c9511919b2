/*
 * Record tying a long value to a model identifier and a reference identifier, both -1 until set.
 * Clone copies all three fields into a new instance.
 */
using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DDatLong1.
	/// </summary>
	public class DDatLong1 : ICloneable
	{
		private short idModel;
		private short idReference;
		private long valeur;

		#region Constructeurs
		public DDatLong1()
		{
			idModel = -1;
			idReference = -1;
			valeur = 0;
		}
		#endregion
	
		#region Propriétés 
		public short IDModel
		{
			get
			{
				return this.idModel;
			}
			set
			{
				this.idModel = value;
			}
		}

		public short IDReference
		{
			get
			{
				return this.idReference;
			}
			set
			{
				this.idReference = value;
			}
		}

		public long Valeur
		{
			get
			{
				return this.valeur;
			}
			set
			{
				this.valeur = value;
			}
		}

		#endregion

		#region << METHODES >>
		/// <summary>
		/// Unlike DBehGrp or DMatiere, this clone keeps both identifiers, so it still points at the
		/// same model and reference.
		/// </summary>
		public object Clone()
		{
			DDatLong1 unClone = new DDatLong1();
			unClone.IDModel = this.idModel;
			unClone.IDReference = this.idReference;
			unClone.Valeur = this.valeur;
			return unClone;
		}
		#endregion
	}
}
