#region "using"
using System;
using LogBase;
using LogCatalogue.Donnees;
#endregion

namespace LogCatalogue.Metier
{
	/// <summary>
	/// Famille.
	/// </summary>
	public class Famille : ObjetClassable, IComparable, ICloneable
    {
		#region Champs

		private DFamille donneesFamille;

		#endregion

		#region Constructeur/Destructeur

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public Famille()
		{
			donneesFamille = new DFamille();
		}

        #endregion
                
        #region Accesseurs

        /// <summary>
        /// Données de la famille.
        /// </summary>
        public DFamille DonneesFamille
		{
			get {return this.donneesFamille;}
			set {this.donneesFamille = value;}	
		}
                
        #endregion

        #region Méthodes

        #region ICopiable

        /// <summary>
        /// Implémentation de l'interface demandant de copier réellement l'objet.
        /// </summary>
        /// <returns>Renvoi une copie de l'objet Famille.</returns>
        public object Copie()		
        {
            // Copie and Clone are identical. Each produces a new Famille holding a cloned
            // DFamille.
            Famille l_Copie = new Famille();

            l_Copie.DonneesFamille = donneesFamille.Clone() as DFamille;
            
            return l_Copie;
        }
    
        #endregion

		#region IComparable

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
            // Families are ordered by NomFamille with string comparison. Equals returns true
            // exactly when this comparison gives 0.
            Famille laFamille = unObjet as Famille;
            return donneesFamille.NomFamille.CompareTo(laFamille.DonneesFamille.NomFamille);
		}

		/// <summary>
		/// Implémentation de la méthode Equals
		/// </summary>
		/// <param name="unObjet">objet à comparer.</param>
		/// <returns>Valeur de type booléen indiquant l'égalité ou non entre les deux objets.</returns>
		public override bool Equals(object unObjet) 
		{         
			return this.CompareTo(unObjet) == 0;
		}

		/// <summary>
		/// Retourne le HashCode de l'instance courante.
		/// </summary>
		/// <returns>Valeur du HashCode.</returns>
		public override int GetHashCode()
		{
			// The hash is built only from IDFamily. For example, it is the short's own hash XOR-ed
			// with the ID value.
			return this.donneesFamille.IDFamily.GetHashCode() ^ donneesFamille.IDFamily;
		}
		
        #endregion

		#region ICloneable Members

		/// <summary>
		/// Implémentation de la méthode Clone.
		/// </summary>
		/// <returns>Valeur du clone de l'objet sous la forme d'un objet</returns>
		public object Clone()
		{
            Famille l_Copie = new Famille();

            l_Copie.DonneesFamille = donneesFamille.Clone() as DFamille;
            
            return l_Copie;
		}

		#endregion
        
        #endregion
    }
}
