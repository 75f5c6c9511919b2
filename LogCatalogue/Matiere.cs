/*
 * Holds a DMatiere record, an optional Gamme and a ListeFinition of Finition objects. Clone copies
 * the record and clones the Gamme, but the copy gets a new, empty ListeFinition. Setting
 * EtatMemoire sets the same state on this object and on every Finition in its list.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description r้sum้e de Matiere.
	/// </summary>
    public class Matiere : ObjetEnregistrable, ICloneable
    {
        #region Attributs

        private DMatiere donneesMatiere;
        private Gamme gamme;
        private ListeFinition listeFinition;
        
        #endregion Attributs
        
        #region Constructeur
        
        public Matiere()
        {
            donneesMatiere = new DMatiere();
            gamme = null;
            listeFinition = new ListeFinition();
        }
        #endregion Constructeur
        
        #region Propriétés
        
        public DMatiere DonneesMatiere
        {
            set { this.donneesMatiere = value; }
            get { return this.donneesMatiere; }
        }
        
        public Gamme Gamme
        {
            set { this.gamme = value; }
            get { return this.gamme; }
        }

		public ListeFinition ListeFinition
		{
			set {this.listeFinition = value;}
			get {return this.listeFinition;}
		}

		#endregion Propriétés

        #region Méthodes de la classe

        /// <summary>
        /// Example: a Matiere with three finishes clones to one with an empty ListeFinition. A null
        /// Gamme stays null in the copy, and a non-null one is cloned rather than shared.
        /// </summary>
        public object Clone()
        {
            Matiere matiereTemp = new Matiere();
            matiereTemp.DonneesMatiere = this.DonneesMatiere.Clone() as DMatiere;
            if (Gamme != null)
            {
                matiereTemp.Gamme = this.Gamme.Clone() as Gamme;
            }
            return matiereTemp;
        }

        #endregion Méthodes de la classe

        #region Gestion en mémoire du composant ListeFinition

        /// <summary>
        /// Only the setter passes the state on; the getter returns the base value alone. A Finition
        /// added after the call keeps its own state.
        /// </summary>
        public override TypeEtatMemoire EtatMemoire
		{
			get
			{
				return base.EtatMemoire;
			}
			set
			{
				base.EtatMemoire = value;
				foreach (Finition objetFinition in this.ListeFinition)
				{
					objetFinition.EtatMemoire = value;
				}
			}
		}
		#endregion Gestion en mémoire du composant ListeFinition

	}
}
