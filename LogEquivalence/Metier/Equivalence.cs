/*
 * Wraps one DEquivalence record in an ObjetEnregistrable subclass. The constructor starts it with
 * an empty record, and the property lets callers read or replace that record whole. ToString
 * returns the record's reference, so a control that shows items by their text displays the
 * reference.
 */
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Serialization;

using LogBase;

using LogEquivalence.Donnees;

namespace LogEquivalence.Metier
{
    /// <summary>
    /// Equivalence, permet de créer des équivalences de références produit constructeur / design
    /// </summary>
    public class Equivalence : ObjetEnregistrable
    {
        #region attributs
        
        // donnees
        private DEquivalence donneesEquivalence;
        #endregion
 
        #region constructeurs

        public Equivalence()
        {
            // initialisation des données
            this.donneesEquivalence = new DEquivalence();
        }

        #endregion

        #region proprietes

        public DEquivalence DonneesEquivalence
        {
            get { return donneesEquivalence; }
            // The assigned instance itself is kept, so later changes made through the caller's
            // reference show here too.
            set { donneesEquivalence = value; }
        }

        #endregion

        #region méthodes

        public override string ToString()
        {
            // If the record was set to null, this call throws a NullReferenceException.
            return donneesEquivalence.Reference;
        }

        #endregion
    }


}
