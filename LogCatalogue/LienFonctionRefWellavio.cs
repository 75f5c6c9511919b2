/*
 * Links a Fonction to a principal Reference, with its own DLienFonctionRefWellavio record for the
 * link's stored values. The Type property reads and writes that record's Int16 type field as a
 * TypeFonctionRefWellavio, so the enum view and the record always agree. Copie duplicates the
 * record but shares the two linked objects.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description r閟um閑 de LienFonctionRefWellavio.
	/// </summary>
	public class LienFonctionRefWellavio : ObjetEnregistrable
	{
		// donn閑s
		private DLienFonctionRefWellavio m_donneesLienFonctionRefWellavio;

		// liens
		private Fonction m_fonction;
		private Reference m_referencePrincipale;

		/// <summary>
		/// Constructeur
		/// </summary>
		public LienFonctionRefWellavio()
		{
			// After construction only the data record exists; both links are null.
			m_donneesLienFonctionRefWellavio	= new DLienFonctionRefWellavio();
			m_fonction						= null;
			m_referencePrincipale			= null;
		}

		/// <summary>
		/// Donn閑s
		/// </summary>
		public DLienFonctionRefWellavio DonneesLienFonctionRefWellavio
		{
			get
			{
				return m_donneesLienFonctionRefWellavio;
			}
			set
			{
				m_donneesLienFonctionRefWellavio = value;
			}
		}

		/// <summary>
		/// Fonction Wellavio associ閑 
		/// </summary>
		public Fonction Fonction
		{
			get
			{
				return m_fonction;
			}
			set
			{
				m_fonction = value;
			}
		}

		/// <summary>
		/// R閒rence princiaple associ閑
		/// </summary>
		public Reference ReferencePrincipale
		{
			get
			{
				return m_referencePrincipale;
			}
			set
			{
				m_referencePrincipale = value;
			}
		}

		/// <summary>
		/// Type du lien
		/// </summary>
		public TypeFonctionRefWellavio Type
		{
			get
			{
				// The cast yields an enum value even when the stored Int16 matches no named
				// member.
				return (TypeFonctionRefWellavio) m_donneesLienFonctionRefWellavio.Type;
			}
			set
			{
				// Convert.ToInt16 throws OverflowException if the enum's underlying value falls
				// outside the Int16 range.
				m_donneesLienFonctionRefWellavio.Type = Convert.ToInt16(value);
			}
		}
		
		/// <summary>
		/// Obtenir une copie interne de l'objet
		/// </summary>
		public virtual object Copie()
		{
			// Copie is virtual, so a derived link can extend what gets copied.
			LienFonctionRefWellavio maCopieLienFonctionRefWellavio = new LienFonctionRefWellavio();

			maCopieLienFonctionRefWellavio.DonneesLienFonctionRefWellavio	= m_donneesLienFonctionRefWellavio.Copie() as DLienFonctionRefWellavio;
			// Both links are assigned by reference, not copied, so the copy and the original point
			// at the same Fonction and Reference objects.
			maCopieLienFonctionRefWellavio.Fonction					= m_fonction;	// 1
			maCopieLienFonctionRefWellavio.ReferencePrincipale			= m_referencePrincipale;	// 1

			return maCopieLienFonctionRefWellavio;
		}
	}
}
