/*
 * Holds one link between a RechercheTree entry and a reference as a pair of short IDs, both -1
 * until set. It has only the two properties and, unlike the other data classes here, does not
 * implement ICloneable.
 */
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Données sur un lien RechercheTree-Ref
	/// </summary>
	public class DLienRechercheTreeRef
	{
		#region Attributs privés
        private short idRechercheTree;
        private short idReference;
		#endregion

		public DLienRechercheTreeRef()
		{
            idRechercheTree = -1;
            idReference = -1;
		}

		#region Propriétés
        public short IDRechercheTree
        {
            get
            {
                return idRechercheTree;
            }
            set
            {
                idRechercheTree = value;
            }
        }

        public short IDReference
        {
            get
            {
                return idReference;
            }
            set
            {
                idReference = value;
            }
        }
		#endregion

	}
}
