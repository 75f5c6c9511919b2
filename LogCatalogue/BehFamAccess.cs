/*
 * Holds one accessory reference of a BehFam family as a storable object. It keeps its row data in
 * DBehFamAccess, which exists from construction. It also links to the owning BehFam and to the
 * accessory Reference; both links stay null until a caller sets them.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Accessoire (référence) d'une famille protectel.
	/// </summary>
	public class BehFamAccess : ObjetEnregistrable
	{
		private DBehFamAccess donneesBehFamAccess;
		private BehFam behFam;
		private Reference reference;

		public BehFamAccess()
		{
			donneesBehFamAccess = new DBehFamAccess();
			behFam = null;
			reference = null;
		}

		/// <summary>
		/// donneesBehFamAccess
		/// </summary>
		public DBehFamAccess DonneesBehFamAccess
		{
			get
			{
				return donneesBehFamAccess;
			}
			set
			{
				donneesBehFamAccess = value;
			}
		}

		/// <summary>
		/// BehFam
		/// </summary>
		public BehFam BehFam
		{
			get
			{
				return behFam;
			}
			set
			{
				behFam = value;
			}
		}

		/// <summary>
		/// Reference accessoire
		/// </summary>
		public Reference Reference
		{
			get
			{
				return reference;
			}
			set
			{
				reference = value;
			}
		}
	}
}
