/*
 * A plain data row for a family: an IDFamily starting at -1 and a name starting empty, with a
 * Clone.
 */
using System;
using LogBase;

namespace LogCatalogue.Donnees
{
	/// <summary>
	/// Description résumée de DFamille.
	/// </summary>
	public class DFamille : ICloneable
	{
		#region Variables
		private short	idFamily;
		private string	nomFamille;			
		#endregion
		#region Constructeur
		public DFamille()
		{
			idFamily = -1;
			nomFamille = "";
		}
		#endregion
		#region Accesseurs
		public short IDFamily
		{
			get	{ return idFamily; }
			set { idFamily = value; }
		}
		
		public string NomFamille
		{
			get	{ return nomFamille; }
			set { nomFamille = value; }
		}
		
		#endregion
		#region Méthodes
		
		/// <summary>
		/// Both fields are copied, ID included, so unlike the clones that reset their ID, this copy
		/// carries the original key.
		/// </summary>
		public object Clone()
		{
			DFamille lRetour = new DFamille();
			lRetour.IDFamily = idFamily;
			lRetour.NomFamille = nomFamille;
			
			return lRetour;
		}


		#endregion
	}
}
