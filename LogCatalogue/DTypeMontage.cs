/*
 * Record for a TypeMontage entry: identifier, name, label and an order value, with -1, empty
 * strings and 0 as defaults.
 */
using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DTypeMontage.
	/// </summary>
	public class DTypeMontage : ICloneable
	{
		private short id;
		private string nom;
		private string libelle;
		private short ordre;

		#region Constructeurs
		public DTypeMontage() 
		{
			id = -1;
			nom = string.Empty;
			libelle = string.Empty;
			ordre = 0;
		}
		#endregion
	
		#region Propriétés 
		public short ID
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}

		public string Nom 
		{
			get
			{
				return this.nom;
			}
			set
			{
				this.nom = value;
			}
		}

		public string Libelle
		{
			get
			{
				return this.libelle;
			}
			set
			{
				this.libelle = value;
			}
		}

		public short Ordre
		{
			get
			{
				return this.ordre;
			}
			set
			{
				this.ordre = value;
			}
		}
		#endregion

		#region << METHODES >>
		/// <summary>
		/// The clone copies name, label and order but resets ID to -1, the constructor default, so
		/// it does not carry the original's identifier.
		/// </summary>
		public object Clone()
		{
			DTypeMontage unClone = new DTypeMontage();
			unClone.ID = -1;
			unClone.Nom = this.nom;
			unClone.Libelle= this.libelle;
			unClone.Ordre = this.ordre;
			return unClone;
		}
		#endregion
	}
}
