/*
 * A plain data row with an ID, a name, a label and two short codes, Nature and Type. All of them
 * default to -1 or to an empty string, and the class has a Clone.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	#region DBehav
	
	/// <summary>
	/// Description résumée de DBehav.
	/// </summary>
	public class DBehav : ICloneable
	{
		#region Variables
		private short	id;
		private string	nom;
		private string	libelle;
		private short	nature;
		private short	type;			
		#endregion
		#region Constructeur
		public DBehav()
		{
			id = -1; 
			nom = ""; 
			libelle = "";
			nature = -1; 
			type = -1;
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
		
		public short Nature
		{
			get	{ return nature; }
			set { nature = value; }
		}
		
		public short Type
		{
			get	{ return type; }
			set { type = value; }
		}
		
		#endregion
		#region Méthodes

		/// <summary>
		/// Copies Nom, Libelle, Nature and Type only; ID is not copied, so the copy keeps -1 from
		/// its constructor.
		/// </summary>
		public object Clone()
		{
			DBehav lRetour = new DBehav();
			lRetour.Libelle = libelle;
			lRetour.Nature = nature;
			lRetour.Type = type;
			lRetour.Nom = nom;
			
			return lRetour;
		}


		#endregion

	}

	#endregion
}
