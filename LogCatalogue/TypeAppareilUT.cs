/*
 * Storable object pairing a DTypeAppareilUT record with an optional
 * ListeLienTypeAppMontageGammeUT, null until assigned. Clone copies the record and, when present,
 * the list through their own Clone methods.
 */
using System;
using LogBase;

namespace LogCatalogue
{


	public class TypeAppareilUT : ObjetEnregistrable, ICloneable, IComparable
	{
        #region Variables membres
        private DTypeAppareilUT m_donneesTypeAppareilUT;
        private ListeLienTypeAppMontageGammeUT m_listeLienTypeAppMontageGammeUT;
        #endregion

        #region Constructeurs
        public TypeAppareilUT()
        {
            m_donneesTypeAppareilUT = new DTypeAppareilUT();
            m_listeLienTypeAppMontageGammeUT = null;
        }
        #endregion
	
		#region Propriétés 
		public DTypeAppareilUT DonneesTypeAppareilUT
		{
			get
			{
				return this.m_donneesTypeAppareilUT;
			}
			set
			{
				this.m_donneesTypeAppareilUT = value;
			}
		}

		public ListeLienTypeAppMontageGammeUT ListeLienTypeAppMontageGammeUT
		{
			get
			{
				return this.m_listeLienTypeAppMontageGammeUT;
			}
			set
			{
				this.m_listeLienTypeAppMontageGammeUT = value;
			}
		}

		#endregion

		#region << METHODES >>
        #region sic
		/// <summary>
		/// The list is cloned only when set. A type with no links clones to one whose list is still
		/// null rather than empty.
		/// </summary>
		public object Clone()
        {
            TypeAppareilUT unClone = new TypeAppareilUT();
			unClone.DonneesTypeAppareilUT = this.m_donneesTypeAppareilUT.Clone() as DTypeAppareilUT;
            if (this.m_listeLienTypeAppMontageGammeUT != null)
            {
                unClone.ListeLienTypeAppMontageGammeUT = this.m_listeLienTypeAppMontageGammeUT.Clone() as ListeLienTypeAppMontageGammeUT;
            }
			return unClone;
        }
        #endregion
        #endregion

        #region IComparable MembreS
        /// <summary>
        /// Every comparison returns 0, so all TypeAppareilUT objects rank as equal. Links are
        /// ordered instead by LienTypeAppMontageGammeUT.CompareTo, using
        /// DonneesTypeAppareilUT.nType.
        /// </summary>
        public int CompareTo(object objetAComparer)
        {
            return 0;
        }

        #endregion
    }
}
