/*
 * Wraps a DCategorie record in a storable object. Clone returns a new Categorie holding a clone of
 * that record, so edits to the copy's data do not reach the original.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de Categorie.
	/// </summary>
	public class Categorie : ObjetEnregistrable, ICloneable
	{
		private DCategorie donneesCategorie;

		#region Constructeurs
		public Categorie()
		{
			donneesCategorie = new DCategorie();
		}
		#endregion
		
		#region Propriétés
		public DCategorie DonneesCategorie
		{
			get
			{
				return this.donneesCategorie;
			}
			set
			{
				this.donneesCategorie = value;
			}
		}
		#endregion

		#region Methodes membres
		public object Clone()
		{
			Categorie unClone = new Categorie();
			unClone.DonneesCategorie = this.donneesCategorie.Clone() as DCategorie;
			return unClone;

		}
		#endregion

	}
}
