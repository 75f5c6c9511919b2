/*
 * Record holding three float values and a free text field for one model and reference pair.
 * Identifiers start at -1, the floats at 0 and the text as an empty string.
 */
using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DDatLstReal1.
	/// </summary>
	public class DDatLstReal1 : ICloneable
	{
		private short idModel;
		private short idReference;
		private float valeur1;
		private float valeur2;
		private float valeur3;
		/// <summary>
		/// Starts as an empty string, not null, so it can be read without a null check until
		/// someone assigns null.
		/// </summary>
		private string autre;


		#region Constructeurs
		public DDatLstReal1()
		{
			idModel = -1;
			idReference = -1;
			valeur1 = 0.0F;
			valeur2 = 0.0F;
			valeur3 = 0.0F;
			autre = "";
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

		public float Valeur1
		{
			get
			{
				return this.valeur1;
			}
			set
			{
				this.valeur1 = value;
			}
		}

		public float Valeur2
		{
			get
			{
				return this.valeur2;
			}
			set
			{
				this.valeur2 = value;
			}
		}

		public float Valeur3
		{
			get
			{
				return this.valeur3;
			}
			set
			{
				this.valeur3 = value;
			}
		}

		public String Autre
		{
			get
			{
				return this.autre;
			}
			set
			{
				this.autre = value;
			}
		}
		#endregion

		#region << METHODES >>
		/// <summary>
		/// Copies every field, identifiers included, so the clone refers to the same model and
		/// reference. Strings are immutable, so sharing the Autre string cannot let one copy change
		/// the other.
		/// </summary>
		public object Clone()
		{
			DDatLstReal1 unClone = new DDatLstReal1();
			unClone.IDModel = this.idModel;
			unClone.IDReference = this.idReference;
			unClone.Valeur1 = this.valeur1;
			unClone.Valeur2 = this.valeur2;
			unClone.Valeur3 = this.valeur3;
			unClone.Autre = this.autre;
			return unClone;
		}
		#endregion
	}
}
