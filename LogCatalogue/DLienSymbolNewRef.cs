/*
 * Pairs a SymbolNew id with a reference id, both -1 until set.
 */
using System;

namespace LogCatalogue
{
	/// <summary>
	/// Données du lien entre un symbole et une référence (table LienSymbolNewRef).
	/// </summary>
	public class DLienSymbolNewRef : ICloneable
	{
		#region Variables
		private short		m_nIdSymbolNew;
		private short		m_nIdRef;
		#endregion
		#region Constructeur
		public DLienSymbolNewRef()
		{
			m_nIdSymbolNew = -1;
			m_nIdRef = -1;
		}
		#endregion
		#region Accesseurs
		public short IDSymbolNew
		{
			get	{ return m_nIdSymbolNew; }
			set { m_nIdSymbolNew = value; }
		}
		
		public short IDReference
		{
			get	{ return m_nIdRef; }
			set { m_nIdRef = value; }
		}
		#endregion

		#region Méthodes

		public object Clone()
		{
			// Unlike the other data clones here, both ids are copied, so the clone describes the
			// same link rather than a blank new row.
			DLienSymbolNewRef lRetour = new DLienSymbolNewRef();
			lRetour.IDSymbolNew = m_nIdSymbolNew;
			lRetour.IDReference = m_nIdRef;
			return lRetour;
		}

		#endregion
	}
}
