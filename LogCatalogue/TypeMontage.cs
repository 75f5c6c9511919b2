/*
 * Wraps a DTypeMontage record with its ListeGamme, which starts as an empty list. Two items are
 * equal when their Nom values match.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de TypeMontage.
	/// </summary>
	public class TypeMontage : ObjetEnregistrable, IComparable, ICloneable 
	{
		private DTypeMontage donneesTypeMontage;
		private ListeGamme listeGamme;

		public TypeMontage() 
		{
			this.donneesTypeMontage = new DTypeMontage();
			this.listeGamme = new ListeGamme();
		}

		public DTypeMontage DonneesTypeMontage 
		{
			get {return this.donneesTypeMontage;}
			set {this.donneesTypeMontage = value;}
		}

		public ListeGamme ListeGamme 
		{
			get {return this.listeGamme;}
			set {this.listeGamme = value;}
		}


		public override TypeEtatMemoire EtatMemoire 
		{
			get 
			{
				return base.EtatMemoire;
			}
			set 
			{
				// Setting the memory state also sets it on every Gamme in the list, so the whole
				// group takes one state. Reading returns only this object's own state.
				base.EtatMemoire = value;
				foreach (Gamme uneGamme in this.ListeGamme)
				{
					uneGamme.EtatMemoire = value;
				}
			}
		}
	
		public int CompareTo(object unObjet)
		{
			TypeMontage tm = unObjet as TypeMontage;
			// Returns 0 for equal names and -1 otherwise, so it can test equality but cannot sort.
			if(this.donneesTypeMontage.Nom == tm.DonneesTypeMontage.Nom)
				return 0;
			else
				return -1;
		}
	
		public override bool Equals(Object unObjet)
		{
			return (CompareTo(unObjet)==0);
		}

		public override int GetHashCode()
		{
			return(this.donneesTypeMontage.Nom.GetHashCode());
		}
	
		public object Clone() 
		{
			TypeMontage leTypeMontage = new TypeMontage();
			// The clone gets a fresh, empty ListeGamme from the constructor; the source's gammes
			// are not copied.
			leTypeMontage.DonneesTypeMontage = this.donneesTypeMontage.Clone() as DTypeMontage;

			return leTypeMontage;
		}

}
}
