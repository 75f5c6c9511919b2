/*
 * Links a Gamme to either a Finition or separate Couleur objects for plaque, enjoliveur and
 * insert, on top of a DGammeFinition data object. The CouleurPlaque and CouleurEnjoliveur getters
 * prefer the colour carried by the Finition and fall back to the locally set one, while their
 * setters write only the local field. GetGamme, CompareTo, Equals, GetHashCode and IsValide all
 * branch on whether a Finition is set. Clone deep-copies the data and each linked object that is
 * present.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// GammeFinition hérite de ObjetEnregistrable
	/// </summary>
	public class GammeFinition : ObjetEnregistrable, IComparable, ICloneable
	{
        private DGammeFinition donneesGammeFinition;

        private Finition finition;
        /// <summary>
        /// FinitionWellavio and CouleurEnjoliveurWellavio are stored and cloned but take no part in
        /// comparison, hashing or validation.
        /// </summary>
        private Finition finitionWellavio;
        private Couleur couleurPlaque;
        private Couleur couleurEnjoliveur;
        private Couleur couleurEnjoliveurWellavio;
        private Couleur couleurInsert;

		public GammeFinition()
		{
            donneesGammeFinition = new DGammeFinition();

            finition = null;
            finitionWellavio = null;
            couleurPlaque = null;
            couleurEnjoliveur = null;
            couleurEnjoliveurWellavio = null;
            couleurInsert = null;
		}

        public DGammeFinition DonneesGammeFinition
        {
            get{return donneesGammeFinition;}
            set{donneesGammeFinition = value;}
        }

        public Finition Finition
        {
            get {return finition;}
            set {finition = value;}
        }

        public Finition FinitionWellavio
        {
            get {return finitionWellavio;}
            set {finitionWellavio = value;}
        }

        //CouleurPlaque = Finition.CouleurPlaque ? couleurPlaque
        public Couleur CouleurPlaque
        {
            get
            {
                return GetCouleurPlaque();
            }
            // Writes only the local field. If the Finition carries its own plaque colour, the
            // getter keeps returning that one, so a value set here can read back differently.
            set
            {
                couleurPlaque = value;
            }
        }

        //CouleurEnjoliveur = Finition.CouleurEnjoliveur ? couleurEnjoliveur
        public Couleur CouleurEnjoliveur
        {
            get
            {
                return GetCouleurEnjoliveur();
            }
            set
            {
                couleurEnjoliveur = value;
            }
        }

        public Couleur CouleurEnjoliveurWellavio
        {
            get {return couleurEnjoliveurWellavio;}
            set {couleurEnjoliveurWellavio = value;} 
        }

        public Couleur CouleurInsert
        {
            get {return couleurInsert;}
            set {couleurInsert = value;}
        }

        /// <summary>
        /// Comme il y a soit une finition, soit des couleurs, 
        /// si on a une finition, la GAmme est celle de fintion
        /// Sinon on contient des couleurs, et donc la gamme est celle des couleurs
        /// </summary>
        public Gamme GetGamme()
        {
            // The Finition takes precedence: if it is set but its Gamme is null, null is returned
            // without looking at the colours. Without a Finition, only the plaque colour's Gamme
            // is consulted; the enjoliveur and insert colours are ignored.
            if(finition != null)
            {
                return finition.Gamme;
            }

            if(couleurPlaque != null)
            {
                return couleurPlaque.Gamme;
            }

            return null;
        }

        /// <summary>
        /// Retourne la couleur d'enjoliveur correspondante à la finition ou la couleur seule
        /// </summary>
        protected Couleur GetCouleurEnjoliveur()
        {
            //si la finition récuppère la couleur
            if(finition != null && finition.CouleurEnjoliveur != null)
            {
                return finition.CouleurEnjoliveur;
            }
            //si la couleeur a été initialisée, récupperation de cette couleur
            else if(couleurEnjoliveur != null)
            {
                // Also reached when a Finition exists but has no enjoliveur colour, so the local
                // colour fills in for it.
                return couleurEnjoliveur;
            }

            return null;
        }

        /// <summary>
        /// Retourner la couleur de plaque en fonction de la finition ou de la couleur seule
        /// </summary>
        protected Couleur GetCouleurPlaque()
        {
            //si la finition récuppère la couleur
            if(finition != null && finition.CouleurPlaque != null)
            {
                return finition.CouleurPlaque;
            }
            //si la couleeur a été initialisée, récupperation de cette couleur
            else if(couleurPlaque != null)
            {
                return couleurPlaque;
            }

            return null;
        }

        /// <summary>
        /// Orders by Gamme first, then effective plaque colour, then effective enjoliveur colour,
        /// then the local insert field; the first non-zero result wins. A missing colour sorts
        /// before a present one, so if this side has a plaque colour and the other has none, the
        /// result is 1. This side's GetGamme must be non-null, because the first step calls
        /// CompareTo on it.
        /// </summary>
        public int CompareTo(object unObjet)
        {
            GammeFinition gammeFinition = unObjet as GammeFinition;

            int retour;

            retour = GetGamme().CompareTo(gammeFinition.GetGamme());

            if(retour != 0)
            {
                return retour;
            }

            // If exactly one side is missing a plaque colour, the order is decided at once. When
            // both are null, retour is still 0 from the Gamme step and the next colour is tried.
            if(CouleurPlaque != null && gammeFinition.CouleurPlaque == null || CouleurPlaque == null && gammeFinition.CouleurPlaque != null)
            {
                return CouleurPlaque != null ? 1 : -1;
            }
            //si l'une n'est pas null
            else if(CouleurPlaque != null)
            {
                retour = CouleurPlaque.CompareTo(gammeFinition.CouleurPlaque);
            }

            if(retour != 0)
            {
                return retour;
            }

            if(CouleurEnjoliveur != null && gammeFinition.CouleurEnjoliveur == null || CouleurEnjoliveur == null && gammeFinition.CouleurEnjoliveur != null)
            {
                return CouleurEnjoliveur != null ? 1 : -1;
            }
            else if(CouleurEnjoliveur != null)
            {
                retour = CouleurEnjoliveur.CompareTo(gammeFinition.CouleurEnjoliveur);
            }

            if(retour != 0)
            {
                return retour;
            }

            // Uses the local insert field rather than a getter, because insert colours are not
            // taken from the Finition. The other side is read through CouleurInsert, which returns
            // the same field.
            if(couleurInsert != null && gammeFinition.CouleurInsert == null || couleurInsert == null && gammeFinition.CouleurInsert != null)
            {
                return couleurInsert != null ? 1 : -1;
            }
            else if(couleurInsert != null)
            {
                retour = couleurInsert.CompareTo(gammeFinition.CouleurInsert);
            }

            return retour;
        }

        /// <summary>
        /// Falls back to reference equality when the argument is not a GammeFinition or either side
        /// has no Gamme. CompareTo is therefore reached only when both Gammes exist.
        /// </summary>
        public override bool Equals(object unObjet)
        {
            GammeFinition gammeFinition = unObjet as GammeFinition;
            if(gammeFinition == null || GetGamme() == null || gammeFinition.GetGamme() == null)
            {
                return ReferenceEquals(this, unObjet);
            }
            return (CompareTo(unObjet) == 0);
        }

        /// <summary>
        /// There are three cases. With a Finition set, it returns the Finition's hash. Otherwise,
        /// if both the local enjoliveur and plaque colours are set, it returns the XOR of their
        /// hashes, also XORed with the insert's hash when present. Otherwise it returns the data
        /// record's ID.
        /// </summary>
        public override int GetHashCode()
        {
            if(finition != null)
            {
                return finition.GetHashCode();
            }
            //cas des Insert
            else if((couleurEnjoliveur != null) && (couleurPlaque != null))
            {
                if(couleurInsert != null)
                {
                    return couleurEnjoliveur.GetHashCode() ^ couleurPlaque.GetHashCode() ^ couleurInsert.GetHashCode();
                }
                else
                {
                    return couleurEnjoliveur.GetHashCode() ^ couleurPlaque.GetHashCode();
                }
            }

            return donneesGammeFinition.ID;
        }

        /// <summary>
        /// Clones the local colour fields, not the getter results, so the clone keeps the same
        /// split between Finition-supplied and locally set colours.
        /// </summary>
        public object Clone()
        {
            GammeFinition gammeFinition = new GammeFinition();
            
            gammeFinition.DonneesGammeFinition = donneesGammeFinition.Clone() as DGammeFinition;

            if(finition != null)
            {
                gammeFinition.Finition = finition.Clone() as Finition;
            }

            if(finitionWellavio != null)
            {
                gammeFinition.FinitionWellavio = finitionWellavio.Clone() as Finition;
            }

            if(couleurPlaque != null)
            {
                gammeFinition.CouleurPlaque = couleurPlaque.Clone() as Couleur;
            }

            if(couleurEnjoliveur != null)
            {
                gammeFinition.CouleurEnjoliveur = couleurEnjoliveur.Clone() as Couleur;
            }

            if(couleurEnjoliveurWellavio != null)
            {
                gammeFinition.CouleurEnjoliveurWellavio = couleurEnjoliveurWellavio.Clone() as Couleur;
            }

            if(couleurInsert != null)
            {
                gammeFinition.CouleurInsert = couleurInsert.Clone() as Couleur;
            }

            return gammeFinition;
        }

        /// <summary>
        /// Two shapes are accepted. With a Finition, it must be valid, and the data's IDFinition
        /// must be set (not -1) and equal that Finition's own ID. Without one, the local enjoliveur
        /// and plaque colours must both be present and valid, and each must match a set colour ID
        /// in the data. An invalid Finition does not fall back to the colour check, the insert
        /// colour is not checked, and base.IsValide must also pass.
        /// </summary>
        public override bool IsValide()
        {
            //il faut faire la différenece entre les finition normales ou Inserts
            bool retour = false;
            
            if(finition != null)
            {
                if(finition.IsValide() && (donneesGammeFinition.IDFinition != -1) && (donneesGammeFinition.IDFinition == finition.DonneesFinition.ID))
                {
                    retour = true;
                }
                else
                {
                    retour = false;
                }
            }
            else if(couleurEnjoliveur != null && couleurEnjoliveur.IsValide() && donneesGammeFinition.IDCouleurEnjoliveur != -1 && couleurEnjoliveur.DonneesCouleur.ID == donneesGammeFinition.IDCouleurEnjoliveur
                 && couleurPlaque != null && couleurPlaque.IsValide() && donneesGammeFinition.IDCouleurPlaque != -1 && couleurPlaque.DonneesCouleur.ID == donneesGammeFinition.IDCouleurPlaque)
            {
                retour = true;
            }
            else
            {
                retour = false;
            }

            retour = retour && base.IsValide();

            return retour;
        }
	}
}
