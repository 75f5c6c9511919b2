using System;
using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description r閟um閑 de ListeLienRechercheTreeModel.
	/// </summary>
	public class ListeLienRechercheTreeModel : ArrayList
	{
		/// <summary>
		/// Constructeur
		/// </summary>
		public ListeLienRechercheTreeModel()
		{
		}

		/// <summary>
		/// Si cet lien existe dans la liste des lien
		/// </summary>
		public bool Existe(Model parModele)
		{
			if (parModele == null)
				return false;

			// Every entry must have Modele set, since a null Modele makes the Equals call throw.
			// The first match returns true.
			foreach (LienRechercheTreeModel monLien in this)
				if (monLien.Modele.Equals(parModele))
					return true;

			return false;
		}
	}
}
