/*
 * Defines the filter kinds and a Filtre wrapper around a DFiltre record. The wrapper exposes the
 * record's short Type and Niveau as enums and its Texte as the display string. Filters order by
 * type first and then by tree level, both compared in reverse of this object's values. Equals is
 * built on that ordering, so two filters with the same type and level are equal whatever their
 * text.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Values are stored as shorts in DFiltre.Type. The members after Dimensions take the numbers 2
	/// to 6 in order.
	/// </summary>
	public enum TypeFiltre
		{
			Normal = 0,		// filtre normal (arbre de recherche)
			Dimensions = 1,
			Capacite,
			Caracteristique,
			NbPole,
			RefInterchangeable,
			SensCortier
		}

	/// <summary>
	/// Description r้sum้e de Filtre.
	/// </summary>
	public class Filtre: IComparable
	{
		#region Attributs

		private DFiltre donneesFiltre;

		#endregion Attributs

		#region Constructeur

		public Filtre()
		{
			donneesFiltre = new DFiltre();
		}

		#endregion Constructeur

		#region Propriétés

		public DFiltre DonneesFiltre
		{
			set
			{
				donneesFiltre = value;
			}
			get
			{
				return donneesFiltre;
			}
		}
		#endregion Propriétés

		#region Méthodes

		public override string ToString()
		{
			return donneesFiltre.Texte;
		}


        public TypeFiltre Type
        {
            set
            {
                // Convert.ToInt16 on an enum value stores its underlying number; for example
                // Capacite stores 2.
                donneesFiltre.Type = Convert.ToInt16(value);
            }
            get
            {
                return (TypeFiltre)donneesFiltre.Type;
            }
        }

        /// <summary>
        /// Niveau is stored as a short in the same way and read back as TypeNiveauRechercheTree.
        /// </summary>
        public TypeNiveauRechercheTree Niveau
        {
            set
            {
                donneesFiltre.Niveau = Convert.ToInt16(value);
            }
            get
            {
                return (TypeNiveauRechercheTree)donneesFiltre.Niveau;
            }
        }

        #endregion Méthodes

        #region Membres de IComparable

        /// <summary>
        /// Compares the other filter's value to this one's, so the ordering is descending: a sort
        /// puts the higher Type first and, within the same Type, the higher Niveau first. Example:
        /// this Type 1 against another with Type 3 returns a positive value, so this filter sorts
        /// after the other.
        /// </summary>
        public int CompareTo(object unObjet)
        {
            Filtre filtreAComparer = unObjet as Filtre;
            // priorité au type de filtre et au niveau dans l'arbre

            if (filtreAComparer.DonneesFiltre.Type != this.donneesFiltre.Type)
            {
                short uneValeurType = filtreAComparer.DonneesFiltre.Type;

                return uneValeurType.CompareTo(this.donneesFiltre.Type);
            }
            else
            {
                return (filtreAComparer.DonneesFiltre.Niveau.CompareTo(this.donneesFiltre.Niveau));
            }
        }

        /// <summary>
        /// True when type and level both match, even if the texts differ.
        /// </summary>
        public override bool Equals(object unObjet)
        {
            return (this.CompareTo(unObjet) == 0);
        }

        public override int GetHashCode()
        {
            return this.donneesFiltre.Texte.GetHashCode();
        }
        #endregion Membres de IComparable
    }
}
