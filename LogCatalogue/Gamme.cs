/*
 * Gamme groups a DGamme data record, a TypeMontage and lists of finishes, materials, DesignP,
 * colours, functions and references, and overrides the memory state inherited from
 * ObjetEnregistrable. Setting EtatMemoire pushes the same state down to every material, DesignP,
 * colour and finish in both finish lists, while functions, references and the TypeMontage keep
 * their own state. Two gammes count as equal when their names match and their TypeMontage objects
 * are equal, and the hash code mixes the same two values. Clone copies only the data and the
 * mounting type, so the copy's lists start empty.
 */
#region "using"
using System;
using LogBase;
#endregion

namespace LogCatalogue
{
    /// <summary>
    /// Gamme.
    /// </summary>
    public class Gamme : ObjetEnregistrable, IComparable, ICloneable
    {
        #region Champs

        private DGamme donneesGamme;

		private TypeMontage typeMontage;
        private ListeFinition listeFinitionInvisible;
        private ListeFinition listeFinitionCourte;
        private ListeMatiere listeMatiere;
        private ListeDesignP listeDesignP;
        private ListeCouleur listeCouleur;
        private ListeFonction listeFonction;
		private ListeReference listeReference;				
        #endregion

        #region Constructeur/Destructeur

        /// <summary>
        /// 
        /// </summary>
        public Gamme()
		{			
            // Every list and the TypeMontage start as new empty objects, so the getters return
            // non-null values on a fresh Gamme until a setter stores null.
            donneesGamme = new DGamme();
            typeMontage = new TypeMontage();
            listeFinitionCourte = new ListeFinition();
            listeFinitionInvisible = new ListeFinition();
            listeMatiere = new ListeMatiere();
            listeDesignP = new ListeDesignP();
            listeCouleur = new ListeCouleur();
            listeFonction = new ListeFonction();			
			listeReference = new ListeReference();
		}

        #endregion

        #region Accesseurs

        /// <summary>
        /// Données de la Gamme.
        /// </summary>
        public DGamme DonneesGamme
        {
            get { return donneesGamme; }
            set { donneesGamme = value; }
        }
        /// <summary>
        /// Type de montage pour le masquage ou non du matériel dans GG.
        /// </summary>
        public TypeMontage TypeMontage
        {
            get { return typeMontage; }
            set { typeMontage = value; }
        }
        /// <summary>
        /// ListeFinition de la gamme (Courte)
        /// </summary>
        public ListeFinition ListeFinitionCourte
        {
            get { return listeFinitionCourte; }
            set { listeFinitionCourte = value; }
        }
        /// <summary>
        /// ListeFinition de la gamme (Invisible)
        /// </summary>
        public ListeFinition ListeFinitionInvisible
        {
            get { return listeFinitionInvisible; }
            set { listeFinitionInvisible = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public ListeMatiere ListeMatiere
        {
            get { return listeMatiere; }
            set { listeMatiere = value; }
        }
        /// <summary>
        /// Couleur.
        /// </summary>
        public ListeCouleur ListeCouleur
        {
            get { return listeCouleur; }
            set { listeCouleur = value; }
        }
        /// <summary>
        /// DesignP.
        /// </summary>
        public ListeDesignP ListeDesignP
        {
            get { return listeDesignP; }
            set { listeDesignP = value; }
        }
        /// <summary>
        /// Fonction.
        /// </summary>
        public ListeFonction ListeFonction
        {
            get { return listeFonction; }
            set { listeFonction = value; }
        }
		/// <summary>
		/// ListeReference de la gamme.
		/// </summary>
		public ListeReference ListeReference
		{
			get { return listeReference; }
			set { listeReference = value; }
		}

        /// <summary>
        /// Type de la gamme.
        /// </summary>
        public TypeGamme Type
        {
            // The stored short is read through ushort before the enum cast, so a negative value
            // maps to its unsigned form: -1 becomes 65535. The setter goes through
            // Convert.ToInt16, which throws OverflowException for an enum value above 32767.
            get { return (TypeGamme)((ushort)donneesGamme.Type); }
            set { donneesGamme.Type = Convert.ToInt16(value); }
        }

        /// <summary>
        /// Surcharge de l'accesseur de l'état mémoire.
        /// </summary>
        public override TypeEtatMemoire EtatMemoire
        {
            get { return base.EtatMemoire; }
            set
            {
                base.EtatMemoire = value;
                // Each loop casts its elements to the named type, so a list holding another kind
                // of object throws InvalidCastException part-way through, after the earlier items
                // have already been updated.
                foreach ( Matiere matiere in listeMatiere )
                {
                    matiere.EtatMemoire = value;
                }
                foreach ( DesignP designP in listeDesignP )
                {
                    designP.EtatMemoire = value;
                }
                foreach ( Couleur couleur in listeCouleur )
                {
                    couleur.EtatMemoire = value;
                }
                foreach ( Finition finition in listeFinitionCourte )
                {
                    finition.EtatMemoire = value;
                }
                foreach ( Finition finition1 in listeFinitionInvisible )
                {
                    finition1.EtatMemoire = value;
                }
            }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// 
        /// </summary>
        /// <param name="unObjet"></param>
        /// <returns></returns>
        public int CompareTo(object unObjet)
        {
            // Returns only 0 or -1, so it tells equal from not equal but gives no order. The
            // argument must be a non-null Gamme: anything else becomes null through the as cast,
            // and the member access then throws NullReferenceException.
            Gamme uneGamme = unObjet as Gamme;
            if ( ( donneesGamme.Nom == uneGamme.DonneesGamme.Nom ) &&
               ( typeMontage.Equals(uneGamme.TypeMontage) ) )
            {
                return 0;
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
            // Uses the same two values as CompareTo, so equal gammes hash alike as long as
            // TypeMontage keeps its own Equals and GetHashCode in step. A null Nom throws here.
            return donneesGamme.Nom.GetHashCode() ^ typeMontage.GetHashCode();
        }
        #region ICloneable

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
			Gamme l_Copie = new Gamme();

			l_Copie.DonneesGamme = donneesGamme.Clone() as DGamme;

			// The lists are not copied, so the copy keeps the empty lists from its constructor. If
			// this TypeMontage is null, the copy keeps its own new default TypeMontage rather than
			// null.
			if(typeMontage != null)
			{
				l_Copie.TypeMontage = typeMontage.Clone() as TypeMontage;
			}

			return l_Copie;
        }

        #endregion

        #endregion
    }
}
