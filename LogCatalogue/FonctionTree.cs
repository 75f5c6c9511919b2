/*
 * A node of a function tree: a DFonctionTree data object, a link to its Parent node and the
 * Fonction it carries. Type reads and writes the stored short as a TypeFonctionTree. Equality
 * compares the node's text and then, recursively, the whole chain of parents. The hash uses only
 * the text, so equal nodes share it. Clone delegates to Copie.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// FonctionTree hérite de ObjetEnregistrable
	/// </summary>
	public class FonctionTree : ObjetEnregistrable, IComparable, ICloneable
	{
        private DFonctionTree donneesFonctionTree;

        private FonctionTree parent;
        private Fonction fonction;

		public FonctionTree()
		{
            donneesFonctionTree = new DFonctionTree();

            parent = null;
            fonction = null;
		}

        public DFonctionTree DonneesFonctionTree
        {
            get{return donneesFonctionTree;}
            set{donneesFonctionTree = value;}
        }

        /// <summary>
        /// Get:
        /// Retourner le père
        /// Set:
        /// Affecte le père
        /// </summary>
        public FonctionTree Parent
        {
            get {return parent;}
            set {parent = value;}
        }

        /// <summary>
        /// Get:
        /// Retourner la fonction
        /// Set:
        /// Affecte la fonction
        /// </summary>
        public Fonction Fonction
        {
            get {return fonction;}
            set {fonction = value;}
        }

        /// <summary>
        /// Get:
        /// Retourner le type
        /// Set:
        /// Affecte le type
        /// </summary>
        public TypeFonctionTree Type
		{
			get {return (TypeFonctionTree)donneesFonctionTree.Type;}
			set {donneesFonctionTree.Type = Convert.ToInt16(value);}
		}

        /// <summary>
        /// Copies the data through DFonctionTree.Copie and copies the parent chain by calling Copie
        /// on each ancestor up to the root. The Fonction object is shared with the original, not
        /// copied.
        /// </summary>
        public object Copie()
        {
            FonctionTree fonctionTree = new FonctionTree();

            fonctionTree.DonneesFonctionTree = donneesFonctionTree.Copie() as DFonctionTree;

            if(parent != null)
            {
                fonctionTree.Parent = parent.Copie() as FonctionTree;
            }

            fonctionTree.Fonction = fonction;

            return fonctionTree;
        }

        public object Clone()
        {
            return Copie();
        }

         /// <summary>
         /// Returns 0 only when the texts match and either both parents are null or the parents are
         /// Equal, which re-enters this method one level up. Example: node "B" under "A" and node
         /// "B" under "C" differ because "A" and "C" differ. Otherwise it returns -1, never a
         /// positive value.
         /// </summary>
         public int CompareTo(object unObjet)
        {
            FonctionTree fonctionTree = unObjet as FonctionTree;

            if(donneesFonctionTree.Texte == fonctionTree.DonneesFonctionTree.Texte)
            {
                if((parent != null && fonctionTree.Parent != null && parent.Equals(fonctionTree.Parent) ||
                   (parent == null && fonctionTree.Parent == null)))
                {
                    return 0;
                }
            }

            return -1;
        }

        public override bool Equals(object unObjet)
        {
            return (CompareTo(unObjet) == 0);
        }

        public override int GetHashCode()
        {
            return donneesFonctionTree.Texte.GetHashCode();
        }
	}
}
