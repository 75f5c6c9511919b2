/*
 * Plain record for a behaviour group: a short ID, a name and a label, with ID -1 and empty strings
 * as constructor defaults.
 */
using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DBehGrp.
	/// </summary>
	public class DBehGrp : ICloneable
	{
		private short id;
		private string nom;
		private string libelle;

		#region Constructeurs
		public DBehGrp()
		{
			id = -1;
			nom = "";
			libelle = "";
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

		public String Nom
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
		#endregion

		#region << METHODES >>
		/// <summary>
		/// The copy takes the name and label, but its ID is set to -1, the value a new record gets,
		/// so it does not carry the original's identifier.
		/// </summary>
		public object Clone()
		{
			DBehGrp unClone = new DBehGrp();
			unClone.ID = -1;
			unClone.Nom = this.nom;
			unClone.Libelle = this.libelle;
			return unClone;
		}
		#endregion
	}
}
