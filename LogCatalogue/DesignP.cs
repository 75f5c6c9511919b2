/*
 * Design of a range carrying its colour list. It is storable and holds its data record, an
 * optional owning Gamme and a ListeCouleur that starts empty. Clone copies the data and the range
 * but not the colour list.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// DesignP : design d'une gamme, porte ses couleurs.
	/// </summary>
	public class DesignP : ObjetEnregistrable, ICloneable
	{
		#region Attributs

		private DDesignP donneesDesignP;
		private Gamme gamme;
		private ListeCouleur listeCouleur;

		#endregion Attributs

		#region Constructeur

		public DesignP()
		{
			donneesDesignP = new DDesignP();
			gamme = null;
			listeCouleur = new ListeCouleur();
		}
		#endregion Constructeur

		#region Propriétés

		public DDesignP DonneesDesignP
		{
			set { this.donneesDesignP = value; }
			get { return this.donneesDesignP; }
		}

		public Gamme Gamme
		{
			set { this.gamme = value; }
			get { return this.gamme; }
		}

		public ListeCouleur ListeCouleur
		{
			set { this.listeCouleur = value; }
			get { return this.listeCouleur; }
		}

		#endregion Propriétés

		#region Méthodes de la classe

		public object Clone()
		{
			DesignP designPTemp = new DesignP();
			designPTemp.DonneesDesignP = this.donneesDesignP.Clone() as DDesignP;
			// Without this check, a design with no range would throw on this.gamme.Clone(); the
			// copy then keeps Gamme null.
			if (gamme != null)
			{
				designPTemp.Gamme = this.gamme.Clone() as Gamme;
			}
			return designPTemp;
		}

		#endregion Méthodes de la classe

	}
}
