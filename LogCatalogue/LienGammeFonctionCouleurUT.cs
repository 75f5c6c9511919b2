/*
 * Ties a Fonction, a Gamme and a CouleurBase to a DLienGammeFonctionCouleurUT record. Unlike the
 * other link types, all three linked objects start as new empty instances rather than null. Clone
 * copies the data record and shares the three linked objects. CompareTo returns 0 for any
 * argument, so a sort treats every pair as equal.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description r้sum้e de LienGammeFonctionCouleurUT.
	/// </summary>
	public class LienGammeFonctionCouleurUT : ObjetEnregistrable, ICloneable, IComparable
	{
		#region Attributs

		private DLienGammeFonctionCouleurUT m_donneesLienGammeFonctionCouleurUT;

		private Fonction m_FonctionUT;

		private Gamme m_GammeUT;

		private CouleurBase m_CouleurBase;

		#endregion Attributs

		#region Constructeur 

		public LienGammeFonctionCouleurUT()
		{
			m_donneesLienGammeFonctionCouleurUT = new DLienGammeFonctionCouleurUT();
			m_FonctionUT = new Fonction();
			m_GammeUT = new Gamme();
			m_CouleurBase = new CouleurBase();
		}

		#endregion Constructeur

		#region Propriétés

		public DLienGammeFonctionCouleurUT DonneesLienGammeFonctionCouleurUT
		{
			set
			{
				m_donneesLienGammeFonctionCouleurUT = value;
			}
			get
			{
				return m_donneesLienGammeFonctionCouleurUT;
			}
		}

		public Fonction FonctionUT
		{
			set
			{
				m_FonctionUT = value;
			}
			get
			{
				return m_FonctionUT;
			}
		}

		public Gamme GammeUT
		{
			set
			{
				m_GammeUT = value;
			}
			get
			{
				return m_GammeUT;
			}
		}

		public CouleurBase CouleurBase
		{
			set
			{
				m_CouleurBase = value;
			}
			get
			{
				return m_CouleurBase;
			}
		}

		#endregion Propriétés

		#region Méthodes

		/// <summary>
		/// If a link on the source was set to null, the copy keeps the new empty instance from its
		/// own constructor instead of null, so a clone never has null links even when the source
		/// does.
		/// </summary>
		public object Clone()
		{
			LienGammeFonctionCouleurUT objCopie = new LienGammeFonctionCouleurUT();
			objCopie.DonneesLienGammeFonctionCouleurUT = this.m_donneesLienGammeFonctionCouleurUT.Clone() as DLienGammeFonctionCouleurUT;

			if (this.m_FonctionUT != null)
			{
				objCopie.FonctionUT = this.m_FonctionUT;
			}

			if (this.m_GammeUT != null)
			{
				objCopie.GammeUT = this.m_GammeUT;
			}

			if (this.m_CouleurBase != null)
			{
				objCopie.CouleurBase = this.m_CouleurBase;
			}

			return objCopie;
		}

		/// <summary>
		/// Returns 0 without reading the argument, even for null or for another type.
		/// </summary>
		public int CompareTo(object objetAComparer)
		{
			return 0;
		}
		#endregion Méthodes
	}
}
