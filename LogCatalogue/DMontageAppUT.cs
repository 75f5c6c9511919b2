/*
 * Plain record with a short id, a name, a label, a TypeAppUT value, an order and a TypeMontageApp
 * value. Clone copies everything except the id, which becomes -1.
 */
using System;

namespace LogCatalogue
{
	// Description résumée de DMontageAppUT.
	public class DMontageAppUT : System.ICloneable
	{
		private short							m_nIdMontageApp;
		private string							m_szMontageAppName;
		private string							m_szMontageAppLabel;
		private TypeAppUT						m_nType;
		private short							m_nOrder;
		private TypeMontageApp					m_nTypeMontage;

		public DMontageAppUT()
		{
			// Both enum fields start at their NULL member and the order starts at 0, so a new
			// record has no type until one is set.
			m_nIdMontageApp		= -1;
			m_szMontageAppName	= "";
			m_szMontageAppLabel	= "";
			m_nType				= TypeAppUT.NULL;
			m_nOrder			= 0;
			m_nTypeMontage		= TypeMontageApp.NULL;
		}
	
		public short	nIdMontageApp		{ get { return m_nIdMontageApp;		} set { m_nIdMontageApp = value;	} }
		public string	szMontageAppName	{ get { return m_szMontageAppName;	} set { m_szMontageAppName = value;	} }
		public string	szMontageAppLabel	{ get { return m_szMontageAppLabel;	} set { m_szMontageAppLabel = value;} }
		public TypeAppUT nType				{ get { return m_nType;				} set { m_nType = value;			} }
		public short	nOrder				{ get { return m_nOrder;			} set { m_nOrder = value;			} }
		public TypeMontageApp nTypeMontage	{ get { return m_nTypeMontage;		} set { m_nTypeMontage = value;		} }
		
		public object Clone() 
		{
			DMontageAppUT zClone = new DMontageAppUT();

			// The constructor has already set -1 here, so this line only restates that the clone
			// carries no id of its own.
			zClone.nIdMontageApp	= -1;
			zClone.szMontageAppName	= m_szMontageAppName;
			zClone.szMontageAppLabel= m_szMontageAppLabel;
			zClone.nType			= m_nType;
			zClone.nOrder			= m_nOrder;
			zClone.nTypeMontage		= m_nTypeMontage;
			
			return zClone;
		}
	}
}
