using System;
using System.Collections;
using System.Collections.Specialized;

namespace LogCatalogue
{
	/// <summary>
	/// Description r閟um閑 de ListeSectionBusBar.
	/// </summary>
	public class ListeSectionBusBar : System.Collections.CollectionBase
	{
		/// <summary>
		/// Constructeur
		/// </summary>
		public ListeSectionBusBar()
		{
		}

		/// <summary>
		/// Ajouter une section busbar
		/// </summary>
		public void Add(SectionBusBar sectionBusBar)
		{
			base.List.Add(sectionBusBar);
		}

		/// <summary>
		/// Index d'une section dans la liste
		/// </summary>
		public int IndexOf(SectionBusBar sectionBusBar)
		{
			return base.List.IndexOf(sectionBusBar);
		}
		
		/// <summary>
		/// Renvoyer l'index de l'objet demand頻
		/// </summary>
		public int IndexOf(int hauteur, int largeur)
		{
			// Returns the index of the first section matching both height and width, or -1 if none
			// matches.
			foreach (SectionBusBar monSectionBarre in this)
				if (	(monSectionBarre.DonneesSectionBusBar.Hauteur == hauteur)
					&&	(monSectionBarre.DonneesSectionBusBar.Largeur == largeur))
					return this.IndexOf(monSectionBarre);

			return -1;
		}

		/// <summary>
		/// Renvoyer l'objet demand頻
		/// </summary>
		public SectionBusBar ObtenirSection(int hauteur, int largeur)
		{
			// Uses the same first-match rule as IndexOf(hauteur, largeur), but returns the section
			// itself, or null.
			foreach (SectionBusBar monSectionBarre in this)
				if (	(monSectionBarre.DonneesSectionBusBar.Hauteur == hauteur)
					&&	(monSectionBarre.DonneesSectionBusBar.Largeur == largeur))
					return monSectionBarre;

			return null;
		}

		/// <summary>
		/// Renvoyer la liste sous forme de collection de string
		/// </summary>
		public StringCollection ToStringCollection()
		{
			// Produces one string per section in list order, taken from SectionBusBar.ToString. An
			// empty list gives an empty collection.
			StringCollection maliste = new StringCollection();
			foreach (SectionBusBar monSectionBarre in this)
				maliste.Add(monSectionBarre.ToString());

			return maliste;
		}
	}
}
