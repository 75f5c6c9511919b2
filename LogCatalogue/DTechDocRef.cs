/*
 * A pair of keys linking an IDTechDoc to an IDReference, both -1 until set, with a Clone.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// données d'association entre une notice technique et une référence
	/// </summary>
	public class DTechDocRef : ICloneable
	{
		#region Variables
		private short	idTechDoc;
		private short	idReference;			
		#endregion
		#region Constructeur
		public DTechDocRef()
		{
			idTechDoc = -1;
			idReference = -1;
		}
		#endregion
		#region Accesseurs
		public short IDTechDoc
		{
			get	{ return idTechDoc; }
			set { idTechDoc = value; }
		}
		
		public short IDReference
		{
			get	{ return idReference; }
			set { idReference = value; }
		}
		
		#endregion

		#region Méthodes
	
		/// <summary>
		/// Both keys are copied, so the copy describes the same link as the original.
		/// </summary>
		public object Clone()
		{
			DTechDocRef lRetour = new DTechDocRef();
			lRetour.IDReference = idReference;
			lRetour.IDTechDoc = idTechDoc;
			return lRetour;
		}
		#endregion

	}
}
