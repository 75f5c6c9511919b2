/*
 * Keeps Fonction objects in an ArrayList whose names are unique among valid entries. Add, Remove
 * and Find all work by DonneesFonction.Nom, and Find skips entries whose IsValide returns false.
 */
using LogBase;
using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description r้sum้e de ListeFonction.
	/// </summary>
	public class ListeFonction : ArrayList
	{
		public ListeFonction()
		{
		}

		/// <summary>
		/// Returns -1 and adds nothing when the value is not a Fonction or when a valid entry with
		/// the same name is already present; otherwise it returns the new index.
		/// </summary>
		public override int Add(object value)
		{
			Fonction laFonction = value as Fonction;
			if (laFonction != null && !IsFonction(laFonction.DonneesFonction.Nom))
				return base.Add(value);
			else
				return -1;
		}
		/// <summary>
		/// Removes the stored valid entry with the same name, which may be a different instance
		/// from the argument.
		/// </summary>
		public override void Remove(object value)
		{
			Fonction laFonction = value as Fonction;
			if (laFonction != null)
			{
				Fonction laFonctionTrouvee = Find(laFonction.DonneesFonction.Nom);
				if (laFonctionTrouvee != null)
					base.Remove(laFonctionTrouvee);
			}
		}
		/// <summary>
		/// Hands each item to the base ArrayList.Remove, which matches by Equals rather than by
		/// name as Remove(object) does.
		/// </summary>
		public void Remove(ListeFonction parListeFonction)
		{
			foreach (Fonction laFonction in parListeFonction)
				base.Remove(laFonction);
		}

		public Fonction Find(string parNom)
		{
			foreach (Fonction laFonction in this)
			{
				if (laFonction.IsValide() && laFonction.DonneesFonction.Nom == parNom)
				{
					return laFonction;
				}
			}
			return null;
		}

		public bool IsFonction(string parNom)
		{
			return (Find(parNom) != null);
		}

		public void EtatMemoire(TypeEtatMemoire parTypeEtatMemoire)
		{
			foreach (Fonction laFonction in this)
				laFonction.EtatMemoire = parTypeEtatMemoire;
		}

		/// <summary>
		/// Only valid functions are copied, each through its own Copie, and they are re-added
		/// through Add, so a second entry with a name already copied is skipped.
		/// </summary>
		public object Copie()
		{
			ListeFonction laListeFonctionCopiee = new ListeFonction();
			foreach (Fonction laFonction in this)
			{
				if (laFonction.IsValide())
					laListeFonctionCopiee.Add(laFonction.Copie() as Fonction);
			}
			return laListeFonctionCopiee;
		}
	}
}
