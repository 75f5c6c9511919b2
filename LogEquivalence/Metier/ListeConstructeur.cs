using System.Collections;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Serialization;

using LogBase;

using LogEquivalence.Donnees;

namespace LogEquivalence.Metier
{
    /// <summary>
    /// encapsule les constructeurs pour l'affichage en tant que ligne
    /// </summary>
    public class ListeConstructeur : ArrayList
    {
        /// <summary>
        /// constructeur
        /// </summary>
        public ListeConstructeur()
        {
        }
    }
}
