using System.Collections;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Serialization;

using LogBase;

using LogEquivalence.Donnees;


namespace LogEquivalence.Metier
{
    /// <summary>
    /// Encapsule les equivalences pour l'affichage dans des listbox
    /// </summary>
    public class ListeEquivalence : ArrayList
    {
        /// <summary>
        /// constructeur
        /// </summary>
        public ListeEquivalence()
        {
        }
    }
}
