/*
 * Storable symbol made of a DSymbolNew record and an optional ListeFonction, which is null until
 * assigned. Clone copies both through their own Clone methods, so the clone holds its own record
 * and list objects.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de SymbolNew.
	/// </summary>
	public class SymbolNew : ObjetEnregistrable, ICloneable
	{
		private DSymbolNew m_donneesSymbolNew;
		private ListeFonction m_listeFonctionUT;

		public SymbolNew()
		{
			m_donneesSymbolNew = new DSymbolNew();
			m_listeFonctionUT = null;
		}

		#region Property
		public DSymbolNew DonneesSymbolNew
		{
			get 
			{ 
				return m_donneesSymbolNew;
			}
		
			set 
			{
				m_donneesSymbolNew = value;
			}
		}

		/// <summary>
		/// Reads the record's Type by casting it to TypeSymbolNew. The setter uses Convert.ToInt16,
		/// which throws OverflowException if the enum value lies outside the short range.
		/// </summary>
		public TypeSymbolNew Type
		{
			get 
			{ 
				return (TypeSymbolNew)m_donneesSymbolNew.Type;
			}
		
			set 
			{
				m_donneesSymbolNew.Type = Convert.ToInt16(value);
			}
		}

		public ListeFonction ListeFonctionUT
		{
			get
			{ 
				return m_listeFonctionUT;
			}

			set 
			{
				m_listeFonctionUT = value;
			}
		}
		#endregion

		#region << Fonctions >>
		public object Clone()
		{
			SymbolNew unClone = new SymbolNew();
		
			unClone.DonneesSymbolNew = m_donneesSymbolNew.Clone() as DSymbolNew ;

			if (m_listeFonctionUT != null)
			{
				unClone.ListeFonctionUT = m_listeFonctionUT.Clone() as ListeFonction;
			}

			return unClone;
		}
		#endregion
	}
}
