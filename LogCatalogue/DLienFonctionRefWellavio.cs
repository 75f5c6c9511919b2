/*
 * Record linking a function identifier to a main reference identifier, with a per-reference
 * maximum count and a type code. Identifiers start at -1 and the two numbers at 0.
 */
using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DLienFonctionRefWellavio.
	/// </summary>
	public class DLienFonctionRefWellavio
	{
		private short m_id;
		private short m_idFonction;
		private short m_idReferencePrincipale;
		private short m_nbMaxFonctionParRef;
		private short m_type;

		#region Constructeurs
		public DLienFonctionRefWellavio()
		{
			m_id=-1;
			m_idFonction=-1;
			m_idReferencePrincipale=-1;
			m_nbMaxFonctionParRef=0;
			m_type=0;
		}
		#endregion

		#region Methodes 
		public short ID
		{
			get
			{
				return this.m_id;
			}
			set
			{
				this.m_id = value;
			}
		}

		public short IDFonction
		{
			get
			{
				return this.m_idFonction;
			}
			set
			{
				this.m_idFonction = value;
			}
		}

		public short IDReferencePrincipale
		{
			get
			{
				return this.m_idReferencePrincipale;
			}
			set
			{
				this.m_idReferencePrincipale = value;
			}
		}

		public short NbMaxFonctionParRef
		{
			get
			{
				return this.m_nbMaxFonctionParRef;
			}
			set
			{
				this.m_nbMaxFonctionParRef = value;
			}
		}

		public short Type
		{
			get
			{
				return this.m_type;
			}
			set
			{
				this.m_type = value;
			}
		}

		/// <summary>
		/// Copies only NbMaxFonctionParRef and Type. The three identifiers stay at -1, so the copy
		/// is linked to no function or reference until a caller sets them. Because the method is
		/// virtual, subclasses can replace this behaviour.
		/// </summary>
		public virtual object Copie()
		{
			DLienFonctionRefWellavio unClone = new DLienFonctionRefWellavio();
			unClone.NbMaxFonctionParRef = this.m_nbMaxFonctionParRef;
			unClone.Type = this.m_type;
			return unClone;
		}

		#endregion
	}
}
