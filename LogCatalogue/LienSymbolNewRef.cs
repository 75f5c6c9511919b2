/*
 * A saveable link between a SymbolNew and a Reference, with its own DLienSymbolNewRef data created
 * by the constructor. Both linked objects are null until set. Clone gives the copy its own data
 * object while pointing at the same linked objects.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de LienSymbolNewRef.
	/// </summary>
	public class LienSymbolNewRef : ObjetEnregistrable, ICloneable
	{
		#region Membres privés
		private DLienSymbolNewRef	m_donneesLienSymbolNewRef;
		private SymbolNew			m_symbolNew;
		private Reference			m_reference;
		#endregion

		#region Constructeur

		public LienSymbolNewRef()
		{
			m_donneesLienSymbolNewRef = new DLienSymbolNewRef();
			m_symbolNew = null;
			m_reference = null;
		}
		#endregion

		#region Accesseurs
		public DLienSymbolNewRef DonneesLienSymbolNewRef
		{
			get { return m_donneesLienSymbolNewRef; }
			set { m_donneesLienSymbolNewRef = value; }
		}
		
		public SymbolNew SymbolNew
		{
			get { return m_symbolNew; }
			set { m_symbolNew = value; }
		}

		public Reference Reference
		{
			get { return m_reference; }
			set { m_reference = value; }
		}
		#endregion

		#region Méthodes

		/// <summary>
		/// If DLienSymbolNewRef.Clone returns an object that is not a DLienSymbolNewRef, the as
		/// cast yields null and the copy's data is null.
		/// </summary>
		public object Clone()
		{
			//allocation du nouvel objet
			LienSymbolNewRef lRetour = new LienSymbolNewRef();
			//Recopie des données encapsulées
			lRetour.DonneesLienSymbolNewRef = m_donneesLienSymbolNewRef.Clone() as DLienSymbolNewRef;

			//Recopie des objets encapsulés
			if( m_reference != null)
			{
				lRetour.Reference = m_reference;
			}
			if( m_symbolNew != null)
			{
				lRetour.SymbolNew = m_symbolNew;
			}
			return lRetour;
		}
		#endregion
	}
}
