using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description r閟um閑 de LienMontageAppGammeUT.
	/// Ce lien repr閟ente les combinaisons possibles  pour la Ref Universelle dans cette gamme
	/// En aval de ce lien, il y a des combinaisons possibles pour les appareillages et montages pour la ref universelle
	/// </summary>
	public class LienMontageAppGammeUT : ObjetEnregistrable,
		System.ICloneable, System.IComparable
	{
		// donn閑s
		private DLienMontageAppGammeUT m_donneesLienMontageAppGammeUT;

		// liens
		private MontageAppUT m_MontageAppUT;
		private Gamme m_GammeUT;
		private ListeLienTypeAppMontageGammeUT m_listeLienTypeAppMontageGammeUT;

		/// <summary>
		/// Constructeur
		/// </summary>
		public LienMontageAppGammeUT()
		{
			// MontageAppUT and GammeUT start as new empty objects, never null, while the list of
			// combinations starts null.
			m_donneesLienMontageAppGammeUT	= new DLienMontageAppGammeUT();
			m_MontageAppUT					= new MontageAppUT();
			m_GammeUT						= new Gamme();
			m_listeLienTypeAppMontageGammeUT = null;
		}

		/// <summary>
		/// Donn閑s
		/// </summary>
		public DLienMontageAppGammeUT DonneesLienMontageAppGammeUT
		{
			get
			{
				return m_donneesLienMontageAppGammeUT;
			}
			set
			{
				m_donneesLienMontageAppGammeUT = value;
			}
		}

		/// <summary>
		/// Montage universelle associ閑
		/// </summary>
		public MontageAppUT MontageAppUT
		{
			get
			{
				return m_MontageAppUT;
			}
			set
			{
				m_MontageAppUT = value;
			}
		}

		/// <summary>
		/// Gamme universelle laquelle est associ閑 l'appareillage et le montage de ref universelle
		/// </summary>
		public Gamme GammeUT
		{
			get
			{
				return m_GammeUT;
			}
			set
			{
				m_GammeUT = value;
			}
		}

		/// <summary>
		/// Liste des combinaison pour l'appareillage et le montage de cette ref universelle
		/// </summary>
		public ListeLienTypeAppMontageGammeUT ListeLienTypeAppMontageGammeUT
		{
			get
			{
				return m_listeLienTypeAppMontageGammeUT;
			}
			set
			{
				m_listeLienTypeAppMontageGammeUT = value;
			}
		}

		/// <summary>
		/// Obtenir une copie interne de l'objet
		/// </summary>
		public object Clone()
		{
			// The new object's constructor already created a MontageAppUT and a Gamme. They are
			// replaced only when this object's link is non-null, so a null link here becomes an
			// empty object in the clone rather than null. The list stays null when this one is
			// null.
			LienMontageAppGammeUT monCloneLienMontageAppGammeUT = new LienMontageAppGammeUT();

			// donn閑s
			monCloneLienMontageAppGammeUT.DonneesLienMontageAppGammeUT	= m_donneesLienMontageAppGammeUT.Clone() as DLienMontageAppGammeUT;

			// liens
			if (m_MontageAppUT != null)
				monCloneLienMontageAppGammeUT.MontageAppUT				= m_MontageAppUT.Clone() as MontageAppUT;
			if (m_GammeUT != null)
				monCloneLienMontageAppGammeUT.GammeUT					= m_GammeUT.Clone() as Gamme;
			if (m_listeLienTypeAppMontageGammeUT != null)
				monCloneLienMontageAppGammeUT.ListeLienTypeAppMontageGammeUT	= m_listeLienTypeAppMontageGammeUT.Clone() as ListeLienTypeAppMontageGammeUT;
			
			return monCloneLienMontageAppGammeUT;
		}

		#region ICompare Members
		/// <summary>
		/// Every pair compares as equal, so sorting a list of these gives no defined order.
		/// </summary>
		public int CompareTo(object objetAComparer)
		{
			return 0;
		}
		#endregion
	}
}
