#region "using"
using System;
using System.ComponentModel;
using LogBase;
#endregion

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de Materiel.
	/// </summary>
	public class Materiel : ObjetEnregistrable, IComparable
    {
        #region Champs

        protected DMateriel donneesMateriel;
		protected GroupeFonctionnel groupeFonctionnel;
		protected Reference reference;
                
        #endregion

        #region Constructeur/Destructeur

        /// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public Materiel()
		{
			donneesMateriel = new DMateriel();
			groupeFonctionnel = null;
			reference = null;
        }
		/// <summary>
		/// Constructeur à partir d'une Reference.
		/// </summary>
        public Materiel(Reference uneReference)
        {
            donneesMateriel = new DMateriel();
            groupeFonctionnel = null;
            reference = uneReference;
        }

        #endregion
        
        #region Accesseurs

        /// <summary>
        /// Surcharge de l'état mémoire.
        /// </summary>
        public override LogBase.TypeEtatMemoire EtatMemoire
        {
            get {return base.EtatMemoire;}
            set
            {
                base.EtatMemoire = value;
                // Only deletion is passed on to the group; other states change the material alone.
                if ( value == LogBase.TypeEtatMemoire.Supprime &&
                    groupeFonctionnel != null )
                {
                    
                    groupeFonctionnel.EtatMemoire = value;
                }
            }
        }
		/// <summary>
		/// Données du Materiel.
		/// </summary>
		public DMateriel DonneesMateriel
		{
			get {return donneesMateriel;}
			set {donneesMateriel = value;}
		}
		/// <summary>
		/// 
		/// </summary>
		public GroupeFonctionnel GroupeFonctionnel
		{
			get { return groupeFonctionnel; }
			set { groupeFonctionnel = value; }
        }
		/// <summary>
		/// 
		/// </summary>
		public Reference Reference
		{
			get {return reference;}
			set {reference = value;}
		}
        
        #endregion

        #region Méthodes

        #region ICopiable Members

        /// <summary>
        /// Retourne une copie réelle de l'objet.
        /// </summary>
        /// <returns>Copie de l'objet.</returns>
        public virtual object Copie()
        {
            // The data and the group are copied, while the reference is shared with the original.
            Materiel lMateriel = new Materiel();
            lMateriel.DonneesMateriel = donneesMateriel.Copie() as DMateriel;
            lMateriel.Reference = reference;
            if ( groupeFonctionnel != null )
            {
                lMateriel.GroupeFonctionnel = groupeFonctionnel.Copie() as GroupeFonctionnel;
            }
            return lMateriel;
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Implémentation de la méthode CompareTo de l'interface IComparable.
        /// </summary>
        /// <param name="unObjet">objet à comparer.</param>
        /// <returns>
        /// Valeur indiquant si l'objet en cours est plus petit (-1), égal (0) ou plus grand (1)
        /// que l'objet passé en paramètre.
        /// </returns>
        public int CompareTo(Object unObjet)
        {
            Materiel leMateriel = unObjet as Materiel;

            // Checking identity first makes a material equal to itself even when it has neither a
            // reference nor a group.
            if ( Object.ReferenceEquals( this, leMateriel ) )
            {
                return 0;
            }
            // References are compared when both sides have one, then groups. A material with a
            // reference and one with only a group give -1 whichever is compared first.
            if ( ( leMateriel.Reference != null ) && ( reference != null ) )
            {
                return reference.CompareTo(leMateriel.Reference);
            }
            if ( ( leMateriel.GroupeFonctionnel != null ) && ( groupeFonctionnel != null ) )
            {
                return groupeFonctionnel.CompareTo(leMateriel.GroupeFonctionnel);
            }

            return -1;
        }
        /// <summary>
        /// /
        /// </summary>
        /// <param name="unObjet"></param>
        /// <returns></returns>
        public override bool Equals(object unObjet)
        {
            return CompareTo(unObjet) == 0;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode ()
        {
            // Uses the same priority as CompareTo: reference first, then group, otherwise 0.
            if ( reference != null )
            {
                return reference.GetHashCode ();
            }
            if ( groupeFonctionnel != null )
            {
                return groupeFonctionnel.GetHashCode();
            }
            return 0;
        }
        #endregion

        #endregion
    }
}
