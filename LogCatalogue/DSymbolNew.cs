/*
 * A plain data row for a symbol: ID, name, label, a short type and a file name, defaulting to -1,
 * empty text and 0. Its Clone yields an unsaved copy.
 */
using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DSymbolNew.
	/// </summary>
	public class DSymbolNew : ICloneable
	{
		#region Variables
		private short		m_nIdSymbolNew;
		private string		m_szSymbolNewName;
		private string		m_szSymbolNewLabel;
		private short		m_nType;
		private string		m_szSymbolNewFileName;
		#endregion
		#region Constructeur
		public DSymbolNew()
		{
			m_nIdSymbolNew = -1;
			m_szSymbolNewName = "";
			m_szSymbolNewLabel = "";
			m_nType = 0;
			m_szSymbolNewFileName = "";
		}
		#endregion
		#region Accesseurs
		public short ID
		{
			get	{ return m_nIdSymbolNew; }
			set { m_nIdSymbolNew = value; }
		}
		
		public string Nom
		{
			get	{ return m_szSymbolNewName; }
			set { m_szSymbolNewName = value; }
		}
		
		public string Libelle
		{
			get	{ return m_szSymbolNewLabel; }
			set { m_szSymbolNewLabel = value; }
		}
		
		public short Type
		{
			get	{ return m_nType; }
			set { m_nType = value; }
		}
		
		public string FileName
		{
			get	{ return m_szSymbolNewFileName; }
			set { m_szSymbolNewFileName = value; }
		}
		#endregion

		#region Méthodes

		/// <summary>
		/// Copies name, label, type and file name, but sets the copy's ID to -1 explicitly, so the
		/// copy has no ID of its own until one is assigned.
		/// </summary>
		public object Clone()
		{
			//allocation du nouvel objet
			DSymbolNew lRetour = new DSymbolNew();
			//Recopie des propriétées de l'objet qui clone
			lRetour.ID = -1;
			lRetour.Nom = m_szSymbolNewName;
			lRetour.Libelle = m_szSymbolNewLabel;
			lRetour.Type = m_nType;
			lRetour.FileName = m_szSymbolNewFileName;
			return lRetour;
		}

		#endregion

	}
}
