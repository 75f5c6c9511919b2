/*
 * A plain data row for a terminal entry: IDBehGrp and IDBehav keys, an order, a terminal string
 * and a usage code, with a Clone that copies all five fields.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	#region DBehTerm
	
	/// <summary>
	/// Description résumée de DBehTerm.
	/// </summary>
	public class DBehTerm : ICloneable
	{
		#region Variables
		private short	idBehGrp;
		private short	ordre;
		private string	terminal;
		private short	idBehav;
		private short	usage;			
		#endregion
		#region Constructeur
		public DBehTerm()
		{
			// Both keys start at -1 and the terminal string starts empty rather than null.
			idBehGrp = -1;
			ordre = 0;
			terminal = "";
			idBehav = -1;
			usage = 0;
		}
		#endregion
		#region Accesseurs
		public short IDBehGrp
		{
			get	{ return idBehGrp; }
			set { idBehGrp = value; }
		}
		
		public short Ordre
		{
			get	{ return ordre; }
			set { ordre = value; }
		}
		
		public string Terminal
		{
			get	{ return terminal; }
			set { terminal = value; }
		}
		
		public short IDBehav
		{
			get	{ return idBehav; }
			set { idBehav = value; }
		}
		
		public short Usage
		{
			get	{ return usage; }
			set { usage = value; }
		}
		
		#endregion
		#region Méthodes

		/// <summary>
		/// A field-by-field copy; the terminal string reference is shared, which is fine because
		/// strings are immutable.
		/// </summary>
		public object Clone()
		{
			//allocation du nouvel objet
			DBehTerm lRetour = new DBehTerm();
			//Recopie des propriétées de l'objet qui clone
			lRetour.IDBehGrp = idBehGrp;
			lRetour.IDBehav = idBehav;
			lRetour.Ordre = ordre;
			lRetour.Terminal = terminal;
			lRetour.Usage = usage;
			
			return lRetour;
		}

		#endregion
	}

	#endregion
}
