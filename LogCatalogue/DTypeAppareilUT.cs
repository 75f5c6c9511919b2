/*
 * A plain data row for a device type: ID, name, label, a TypeTypeAppareilUT kind and an order,
 * exposed through properties named like fields. Clone returns a copy of every field except the ID,
 * which is reset to -1.
 */
using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DTypeAppareilUT.
	/// </summary>
	public class DTypeAppareilUT : ICloneable
	{
		#region Membres privés
		private short		m_nIdTypeAppareil;
		private string		m_szTypeAppareilName;
		private string		m_szTypeAppareilLabel;
		private TypeTypeAppareilUT		m_nType;
		private short		m_nOrder;
		#endregion

		#region Constructeur
		public DTypeAppareilUT()
		{
			m_nIdTypeAppareil		= -1;
			m_szTypeAppareilName	= "";
			m_szTypeAppareilLabel	= "";
			// A new row defaults to the Complet kind.
			m_nType					= TypeTypeAppareilUT.Complet;
			m_nOrder				= 0;

		}
		#endregion

		#region Accesseurs
		public short nIdTypeAppareil
		{
			get { return m_nIdTypeAppareil; }
			set { m_nIdTypeAppareil = value; }
		}
	
		public string szTypeAppareilName
		{
			get { return m_szTypeAppareilName; }
			set { m_szTypeAppareilName = value; }
		}

		public string szTypeAppareilLabel
		{
			get { return m_szTypeAppareilLabel; }
			set { m_szTypeAppareilLabel = value; }
		}


		public TypeTypeAppareilUT nType
		{
			get { return m_nType; }
			set { m_nType = value; }
		}

		public short nOrder
		{
			get { return m_nOrder; }
			set { m_nOrder = value; }
		}

		#endregion


		#region Méthodes

		/// <summary>
		/// The enum and the order are copied by value; only the ID is replaced with -1, so the copy
		/// has no ID of its own until one is assigned.
		/// </summary>
		public object Clone()
		{
			//allocation du nouvel objet
			DTypeAppareilUT lRetour = new DTypeAppareilUT();
			//Recopie des propriétées de l'objet qui clone
			lRetour.nIdTypeAppareil = -1;
			lRetour.szTypeAppareilName = m_szTypeAppareilName;
			lRetour.szTypeAppareilLabel = m_szTypeAppareilLabel;
			lRetour.nType = m_nType;
			lRetour.nOrder = m_nOrder;
			return lRetour;
		}
		#endregion

	}
}
