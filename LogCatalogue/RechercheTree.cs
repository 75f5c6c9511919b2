using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description r閟um閑 de RechercheTree.
	/// </summary>
	public class RechercheTree : IComparable
	{
		// donn饕s
		private DRechercheTree donneesRechercheTree;
		
		// liens
		private RechercheTree parent;

		public RechercheTree()
		{
			this.donneesRechercheTree = new DRechercheTree();
			this.parent = null;
		}

		/// <summary>
		/// donneesRechercheTree
		/// </summary>
		public DRechercheTree DonneesRechercheTree
		{
			get
			{
				return this.donneesRechercheTree;
			}
			set
			{
				this.donneesRechercheTree = value;
			}
		}

		/// <summary>
		/// Parent
		/// </summary>
		public RechercheTree Parent
		{
			get
			{
				return this.parent;
			}
			set
			{
				this.parent = value;
			}
		}

		/// <summary>
		/// TypeFiltre
		/// </summary>
		public TypeFiltre Type
		{
			get
			{
				// The stored Int16 is cast to the enum without any check.
				return (TypeFiltre) this.donneesRechercheTree.Type;
			}
			set
			{
				this.donneesRechercheTree.Type = Convert.ToInt16(value);
			}
		}

		/// <summary>
		/// NiveauRechercheTree
		/// </summary>
		public TypeNiveauRechercheTree Niveau
		{
			get
			{
				return (TypeNiveauRechercheTree) this.donneesRechercheTree.Niveau;
			}
			set
			{
				this.donneesRechercheTree.Niveau = Convert.ToInt16(value);
			}
		}

		/// <summary>
		/// Description texte de l'objet.
		/// </summary>
		/// <returns>Description texte de l'objet.</returns>
		public override string ToString()
		{
			return this.donneesRechercheTree.Texte;
		}

		/// <summary>
		/// Obtenir une copie interne de l'objet.
		/// </summary>
		/// <returns>Copie interne de l'objet</returns>
		public Object Copie()
		{
			// The parent is copied too, and its parent in turn, so copying a node copies its whole
			// chain of ancestors. A chain that loops back would recurse without end.
			RechercheTree maCopie = new RechercheTree();

			// donn飡s
			maCopie.DonneesRechercheTree = this.donneesRechercheTree.Copie() as DRechercheTree;

			// liens
			if (this.parent != null)
				maCopie.Parent = this.parent.Copie() as RechercheTree;

			return maCopie;
		}

		/// <summary>
		/// Comparaison avec un autre item
		/// </summary>
		public int CompareTo(Object unObjet)
		{
			// Compares the other item to this one, which reverses the usual order: by Type, then
			// Niveau, then Texte, each descending. For Types 1 and 2, the item with Type 2 sorts
			// first. unObjet must be a non-null RechercheTree.
			RechercheTree monObjetConvertit = unObjet as RechercheTree;

			if (monObjetConvertit.DonneesRechercheTree.Type != this.donneesRechercheTree.Type)
				return monObjetConvertit.DonneesRechercheTree.Type.CompareTo(this.donneesRechercheTree.Type);
			if (monObjetConvertit.DonneesRechercheTree.Niveau != this.donneesRechercheTree.Niveau)
				return monObjetConvertit.DonneesRechercheTree.Niveau.CompareTo(this.donneesRechercheTree.Niveau);
			return monObjetConvertit.DonneesRechercheTree.Texte.CompareTo(this.donneesRechercheTree.Texte);
		}

		/// <summary>
		/// Fonction de comparaison
		/// </summary>
		public override bool Equals(Object unObjet)
		{
			return (this.CompareTo(unObjet) == 0);
		}

		/// <summary>
		/// Renvoie un code unique pour cet objet
		/// </summary>
		public override int GetHashCode()
		{
			// Only Texte feeds the hash. Items equal under CompareTo share Texte, so equal items
			// get equal hashes.
			return this.DonneesRechercheTree.Texte.GetHashCode();
		}
	}
}
