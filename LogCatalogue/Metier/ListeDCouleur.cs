/*
 * ArrayList of DCouleur with two linear searches, one by id and one by the full set of five ids,
 * each returning the first match or null.
 */
using System.Collections;

namespace LogCatalogue.Metier
{
	/// <summary>
	/// Liste de DCouleur.
	/// </summary>
	public class ListeDCouleur : ArrayList
	{
		public ListeDCouleur()
		{
		}

		public DCouleur Find(short parIdCouleur)
		{
			// foreach casts every item to DCouleur, so an element of another type in the list
			// throws InvalidCastException.
			foreach (DCouleur laDCouleur in this)
			{
				if (laDCouleur.ID == parIdCouleur)
					return laDCouleur;
			}
			return null;
		}

		public DCouleur Find(short parIdCouleurBase, short parIdCouleurWellavioDefaut, short parIdDesignP, short parIdGamme, short parIdMatiere)
		{
			foreach (DCouleur laDCouleur in this)
			{
				if (laDCouleur.IDCouleurBase == parIdCouleurBase && laDCouleur.IDCouleurWellavioDefaut == parIdCouleurWellavioDefaut
					&& laDCouleur.IDDesignP == parIdDesignP && laDCouleur.IDGamme == parIdGamme && laDCouleur.IDMatiere == parIdMatiere)
					return laDCouleur;
			}
			return null;
		}
	}
}
