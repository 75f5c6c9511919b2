/*
 * An ArrayList of DFonctionTree rows with linear Find overloads: by row ID, by Fonction, by
 * IDFonction and IDParent together, or by name. Each returns the first match in list order, or
 * null when nothing matches.
 */
using System.Collections;

namespace LogCatalogue.Metier
{
	/// <summary>
	/// Description résumée de ListeDFonctionTree.
	/// </summary>
	public class ListeDFonctionTree : ArrayList
	{
		public ListeDFonctionTree()
		{
		}

		#region methodes
		public DFonctionTree Find(short parIdFonctionTree)
		{
			// The typed foreach casts every element, so an item that is not a DFonctionTree throws
			// InvalidCastException.
			foreach (DFonctionTree lFonctionTree in this)
			{
				if (lFonctionTree.ID == parIdFonctionTree)
				{
					return lFonctionTree;
				}
			}

			return null;
		}

		/// <summary>
		/// parFonction must not be null, because its DonneesFonction.ID is read for every row.
		/// </summary>
		public DFonctionTree Find(Fonction parFonction)
		{
			foreach (DFonctionTree lFonctionTree in this)
			{
				if (lFonctionTree.IDFonction == parFonction.DonneesFonction.ID)
				{
					return lFonctionTree;
				}
			}

			return null;
		}

		public DFonctionTree Find(short parIdFonction, short parIdParent)
		{
			foreach (DFonctionTree lFonctionTree in this)
			{
				if (lFonctionTree.IDFonction == parIdFonction && lFonctionTree.IDParent == parIdParent)
				{
					return lFonctionTree;
				}
			}

			return null;
		}

		public DFonctionTree Find(string parName)
		{
			foreach (DFonctionTree lFonctionTree in this)
			{
				if (lFonctionTree.Name == parName)
				{
					return lFonctionTree;
				}
			}

			return null;
		}

		#endregion
	}
}
