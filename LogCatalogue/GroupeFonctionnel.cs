using LogBase;
using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description r閟um閑 de LienGroupeFonctionnel.
	/// </summary>
	public class GroupeFonctionnel : ObjetClassable, IComparable
	{
		/// <summary>
		/// Donn閑s d'un groupe fonctionnel
		/// </summary>
		private DGroupeFonctionnel donneesGroupeFonctionnel;

		private ListeReferencesGF laListeReferencesGF;
		
		public GroupeFonctionnel()
		{
			this.donneesGroupeFonctionnel = new DGroupeFonctionnel();
			this.laListeReferencesGF = new ListeReferencesGF();
		}

		/// <summary>
		/// LaListeReferencesGF
		/// </summary>
		public ListeReferencesGF LaListeReferencesGF
		{
			get
			{
				return this.laListeReferencesGF;
			}
			set
			{
				this.laListeReferencesGF = value;
			}
		}

		/// <summary>
		/// Obtenir ou affecter les donn閑s d'un groupe fonctionnel.
		/// </summary>
		public DGroupeFonctionnel DonneesGroupeFonctionnel
		{
			get
			{
				return this.donneesGroupeFonctionnel;
			}
			set
			{
				this.donneesGroupeFonctionnel = value;
			}
		}

		/// <summary>
		/// Obtenir ou affecter l'麟at memoire de l'objet
		/// </summary>
		public override TypeEtatMemoire EtatMemoire
		{
			get
			{
				return base.EtatMemoire;
			}
			// Setting the state also pushes the same value to every ReferenceGF in the list,
			// through its ObjetEnregistrable side. References added afterwards keep their own
			// state.
			set
			{
				base.EtatMemoire = value;

				foreach (ReferenceGF maReferenceGF in this.laListeReferencesGF)
					 ((ObjetEnregistrable) maReferenceGF).EtatMemoire = value;
			}
		}

		/// <summary>
		/// Marks every reference in the list for saving. An empty list leaves nothing to do.
		/// </summary>
		public void SetSauvegarderReference()
		{
			foreach(ReferenceGF monReferenceGF in laListeReferencesGF)
			{
				monReferenceGF.SauvegarderReference = true;
			}
		}

		/// <summary>
		/// Obtenir la r閒rence Principale du groupe fonctionnel
		/// </summary>
		public ReferenceGF GetReferencePrincipale()
		{
			// Returns the first reference whose own Type has the Principale flag, or null if none
			// has it.
			foreach (ReferenceGF maReferenceGF in this.laListeReferencesGF)
				if (Convert.ToBoolean(maReferenceGF.Type & TypeReference.Principale))
					return maReferenceGF;
			
			return null;
		}

		/// <summary>
		/// Obtenir la r閒rence Enjoliveur du groupe fonctionnel
		/// </summary>
		public ReferenceGF GetReferenceEnjoliveur()
		{
			// Tests the Enjoliveur flag on the referenced item's Type, not on the link's Type.
			// Every entry must therefore have LaReference set, or this throws.
			foreach (ReferenceGF maReferenceGF in this.laListeReferencesGF)
				if (Convert.ToBoolean(maReferenceGF.LaReference.Type & TypeReference.Enjoliveur))
					return maReferenceGF;

			return null;
		}

		/// <summary>
		/// Obtenir le tarif de ce groupe.
		/// </summary>
		public double GetPrix()
		{
			// Sums quantity times price over the entries that have a reference. For quantities 2
			// and 1 at prices 10.5 and 4, the result is 25. An empty list gives 0.
			double monPrix = 0;

			foreach (ReferenceGF maReferenceGF in this.laListeReferencesGF)
			{
				if (maReferenceGF.LaReference != null)
					monPrix += maReferenceGF.LesDReferenceGF.Quantite * maReferenceGF.LaReference.DonneesReference.Prix;
			}

			return monPrix;
		}

		/// <summary>
		/// Obtenir la cl de tri.
		/// </summary>
		public override string GetCleTri()
		{
			// Entries are taken in list order. For a principal reference with a category, the
			// category name and the reference code come first, then the entry's own key. An empty
			// list gives an empty key.
			string maCleTri = "";

			foreach (ReferenceGF maReferenceGF in this.laListeReferencesGF)
			{
				if (	(maReferenceGF.LaReference != null)
					&&	(maReferenceGF.LaReference.Categorie != null)
					&&	(Convert.ToBoolean(maReferenceGF.Type & TypeReference.Principale)))
				{
					maCleTri += maReferenceGF.LaReference.Categorie.DonneesCategorie.Nom;
					maCleTri += maReferenceGF.LaReference.DonneesReference.Reference;
				}
				
				maCleTri += maReferenceGF.GetCleTri();
			}
				
			return maCleTri;
		}

		/// <summary>
		/// Obtenir le nombre de r閒ence dans le groupe fonctionnel
		/// </summary>
		public int GetNombreReference()
		{
			return this.laListeReferencesGF.Count;
		}

		/// <summary>
		/// Copie
		/// </summary>
		public object Copie()
		{
			// Each copied reference is repointed at the new group, so none of the copy's
			// references point back to this one.
			GroupeFonctionnel maCopie = new GroupeFonctionnel();
			maCopie.DonneesGroupeFonctionnel = this.donneesGroupeFonctionnel.Copie() as DGroupeFonctionnel;
			ReferenceGF monReferenceGF;
			foreach (ReferenceGF R in this.laListeReferencesGF)
			{
				monReferenceGF = R.Copie() as ReferenceGF;
				monReferenceGF.LeGroupeFonctionnel = maCopie;
				maCopie.LaListeReferencesGF.Add(monReferenceGF);
			}
				
			return maCopie;
		}

		/// <summary>
		/// CompareTo
		/// </summary>	
		public int CompareTo(object unObjet)
		{
			// unObjet must be a GroupeFonctionnel. Any other value, null included, makes the cast
			// yield null and the next line throw. Equals relies on this too.
			GroupeFonctionnel monObjet = unObjet as GroupeFonctionnel;
			return this.laListeReferencesGF.CompareTo(monObjet.LaListeReferencesGF);
		}

		public override bool Equals(Object unObjet)
		{
			return (this.CompareTo(unObjet) == 0);
		}

		public override int GetHashCode()
		{
			return this.laListeReferencesGF.GetHashCode();
		}
	}
}
