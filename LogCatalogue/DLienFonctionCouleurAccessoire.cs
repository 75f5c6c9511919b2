/*
 * A two-key data row: its own ID and the IDAccessoire of the linked accessory, both -1 until set.
 * It has no Clone.
 */
namespace LogCatalogue
{
	/// <summary>
	/// données d'association couleur/fonction pour un accessoire
	/// </summary>
	public class DLienFonctionCouleurAccessoire
	{
		#region Variables
		private short id;
		private short idAccessoire;
		#endregion
		#region Constructeur
		public DLienFonctionCouleurAccessoire()
		{
			id = -1;
			idAccessoire = -1;
		}
		#endregion
		#region Accesseurs
		public short ID
		{
			get	{ return id;  }
			set { id = value; }
		}
		
		public short IDAccessoire
		{
			get	{ return idAccessoire;  }
			set { idAccessoire = value; }
		}
		#endregion
	}
}
