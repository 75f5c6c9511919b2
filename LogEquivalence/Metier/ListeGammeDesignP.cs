using System.Collections;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Serialization;

using LogBase;


     namespace LogEquivalence.Metier
    {

        /// <summary>
        /// Encapsule les gammes de design pour l'affichage dans des listbox
        /// </summary>
        public class ListeGammeDesignP : ArrayList

        {
            /// <summary>
            /// constructeur
            /// </summary>
            public ListeGammeDesignP()
            {


            }
        }
    
}
