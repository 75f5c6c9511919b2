/*
 * Untyped ArrayList subclass that adds nothing beyond a parameterless constructor.
 */
using System.Collections;

namespace LogCatalogue
{
    public class ListeGroupeFonctionnel : ArrayList
    {
        public ListeGroupeFonctionnel()
        {
        }
    }
}
