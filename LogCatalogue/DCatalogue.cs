/*
 * A plain data row for a catalogue: ID, name, label, a float version, paper catalogue text, a
 * date, an int type and a maker name. Its Clone copies every field except ID.
 */
using LogBase;
using System;

namespace LogCatalogue
{
	#region DCatalogue

	/// <summary>
	/// Description résumée de DCatalogue.
	/// </summary>
	public class DCatalogue : ICloneable
	{
		#region Variables
		private short id;
		private string nom;
		private string libelle;
		private float version;
		private string cataloguePapier;
		private DateTime date;
		private int type;
		private string constructeur;
		#endregion
		#region Constructeur
		public DCatalogue()
		{
			id = -1;
			nom = "";
			libelle = "";
			version = 0;
			cataloguePapier = "";
			// The date defaults to the moment of construction (DateTime.Now, local time), not to
			// an empty value.
			date = DateTime.Now;
			type = 0;
			constructeur = "";
		}
		#endregion
		#region Accesseurs
		public short ID
		{
			get	{ return id; }
			set { id = value; }
		}
		
		public string Nom
		{
			get	{ return nom; }
			set { nom = value; }
		}
		
		public string Libelle
		{
			get	{ return libelle; }
			set { libelle = value; }
		}
		
		public float Version
		{
			get	{ return version; }
			set { version = value; }
		}
		
		public string CataloguePapier
		{
			get	{ return cataloguePapier; }
			set { cataloguePapier = value; }
		}
		
		public System.DateTime Date
		{
			get	{ return date; }
			set { date = value; }
		}
		
		public int Type
		{
			get	{ return type; }
			set { type = value; }
		}
		
		public string Constructeur
		{
			get	{ return constructeur; }
			set { constructeur = value; }
		}
		
		#endregion
		#region Méthodes

		/// <summary>
		/// ID is left at -1 from the constructor. Date is copied as a value, so the copy holds the
		/// original instant, not a new DateTime.Now.
		/// </summary>
		public object Clone()
		{
			DCatalogue lRetour = new DCatalogue();
			lRetour.CataloguePapier = cataloguePapier;
			lRetour.Constructeur = constructeur;
			lRetour.Date = date;
			lRetour.Libelle = libelle;
			lRetour.Nom = nom;
			lRetour.Type = type;
			lRetour.Version = version;
			return lRetour;
		}

		#endregion
	}
		
		#endregion
}
