using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description r閟um閑 de LienRegleCombinaisonUT.
	/// </summary>
	public class RegleCombinaisonUT : ObjetEnregistrable,
		System.ICloneable, System.IComparable
	{
		// donn閑s
		private DRegleCombinaisonUT m_donneesRegleCombinaisonUT;

		// liens
		private LienTypeAppMontageGammeUT m_LienTypeAppMontageGammeUT;
		private Reference m_Ref;

		/// <summary>
		/// Constructeur
		/// </summary>
		public RegleCombinaisonUT()
		{
			// Both links start null and are only set from outside.
			m_donneesRegleCombinaisonUT		= new DRegleCombinaisonUT();
			m_LienTypeAppMontageGammeUT		= null;
			m_Ref							= null;
		}

		/// <summary>
		/// Donn閑s
		/// </summary>
		public DRegleCombinaisonUT DonneesRegleCombinaisonUT
		{
			get
			{
				return m_donneesRegleCombinaisonUT;
			}
			set
			{
				m_donneesRegleCombinaisonUT = value;
			}
		}

		/// <summary>
		/// Lien entre un appareillage et un montage dans une gamme.
		/// </summary>
		public LienTypeAppMontageGammeUT LienTypeAppMontageGammeUT
		{
			get
			{
				return m_LienTypeAppMontageGammeUT;
			}
			set
			{
				m_LienTypeAppMontageGammeUT = value;
			}
		}

		/// <summary>
		/// R閒rence fixe associ閑  une combinaison
		/// </summary>
		public Reference Ref
		{
			get
			{
				return m_Ref;
			}
			set
			{
				m_Ref = value;
			}
		}

		/// <summary>
		/// Obtenir une copie interne de l'objet
		/// </summary>
		public object Clone()
		{
			// The link is cloned through Clone and the reference through Copie, so both are new
			// objects in the copy. A null one stays null.
			RegleCombinaisonUT monCloneRegleCombinaison = new RegleCombinaisonUT();

			monCloneRegleCombinaison.DonneesRegleCombinaisonUT		= m_donneesRegleCombinaisonUT.Clone() as DRegleCombinaisonUT;

			if (m_LienTypeAppMontageGammeUT != null)
				monCloneRegleCombinaison.LienTypeAppMontageGammeUT	= m_LienTypeAppMontageGammeUT.Clone() as LienTypeAppMontageGammeUT;
			if (m_Ref != null)
				monCloneRegleCombinaison.Ref						= m_Ref.Copie() as Reference;

			return monCloneRegleCombinaison;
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
