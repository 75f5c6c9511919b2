/*
 * Storable link that carries a DLienTypeAppMontageGammeUT record together with a
 * LienMontageAppGammeUT, a TypeAppareilUT and a ListeRegleCombinaisonUT. Clone copies the record
 * and each non-null related object through their own Clone methods. CompareTo orders links by the
 * nType value in their TypeAppareilUT data.
 */
using System;
using LogBase ;

namespace LogCatalogue
{
    public class LienTypeAppMontageGammeUT : ObjetEnregistrable, ICloneable, IComparable
    {
        #region Variables membres

        private DLienTypeAppMontageGammeUT m_donneesLienTypeAppMontageGammeUT;
        private LienMontageAppGammeUT m_lienMontageAppGammeUT;
        private TypeAppareilUT m_TypeAppareilUT;
        private ListeRegleCombinaisonUT m_listeRegleCombinaisonUT;

        #endregion

        #region Constructeurs

        public LienTypeAppMontageGammeUT()
        {
            m_donneesLienTypeAppMontageGammeUT = new DLienTypeAppMontageGammeUT();
            m_lienMontageAppGammeUT = null;
            // Unlike the other two links, the TypeAppareilUT is built up front, so CompareTo can
            // read its data on a freshly made instance.
            m_TypeAppareilUT = new TypeAppareilUT();
            m_listeRegleCombinaisonUT = null;
        }

        #endregion

        #region Propriétés

        public DLienTypeAppMontageGammeUT DonneesLienTypeAppMontageGammeUT
        {
            get { return m_donneesLienTypeAppMontageGammeUT; }
            set { m_donneesLienTypeAppMontageGammeUT = value; }
        }

        public LienMontageAppGammeUT LienMontageAppGammeUT
        {
            get { return m_lienMontageAppGammeUT; }
            set { m_lienMontageAppGammeUT = value; }
        }

        public TypeAppareilUT TypeAppareilUT
        {
            get { return m_TypeAppareilUT; }
            set { m_TypeAppareilUT = value; }
        }

        public ListeRegleCombinaisonUT ListeRegleCombinaisonUT
        {
            get { return m_listeRegleCombinaisonUT; }
            set { m_listeRegleCombinaisonUT = value; }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// The clone's constructor already made a TypeAppareilUT, which is replaced by a clone of
        /// this one when present. The other two links stay null unless this object has them.
        /// </summary>
        public object Clone()
        {
            LienTypeAppMontageGammeUT unClone = new LienTypeAppMontageGammeUT();

            unClone.DonneesLienTypeAppMontageGammeUT = m_donneesLienTypeAppMontageGammeUT.Clone() as DLienTypeAppMontageGammeUT;

            if (m_lienMontageAppGammeUT != null)
                unClone.LienMontageAppGammeUT = m_lienMontageAppGammeUT.Clone() as LienMontageAppGammeUT;

            if (m_TypeAppareilUT != null)
                unClone.TypeAppareilUT = m_TypeAppareilUT.Clone() as TypeAppareilUT;

            if (m_listeRegleCombinaisonUT != null)
                unClone.ListeRegleCombinaisonUT = m_listeRegleCombinaisonUT.Clone() as ListeRegleCombinaisonUT;

            return unClone;
        }

        #endregion

        #region IComparable Membres

        public int CompareTo(object objetAComparer)
        {
            LienTypeAppMontageGammeUT ltamg = objetAComparer as LienTypeAppMontageGammeUT;
            // Returns 1 when the argument is null, of another type, or has no TypeAppareilUT.
            // Otherwise it compares nType values: 2 against 5 gives a negative result, so this
            // link sorts first.
            if ((ltamg != null) && (ltamg.TypeAppareilUT != null))
                return m_TypeAppareilUT.DonneesTypeAppareilUT.nType.CompareTo(ltamg.TypeAppareilUT.DonneesTypeAppareilUT.nType);

            return 1;
        }

        #endregion
    }
}
