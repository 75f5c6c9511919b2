/*
 * Represents a finish: a DFinition data object plus the objects it links to, namely a Gamme, a
 * Matiere, three Couleur slots and a default Finition, all null until assigned. Type exposes the
 * stored short as a TypeFinition. Two finishes count as equal when both name and type match.
 * GetHashCode mixes the same two values, so equal finishes hash alike. Clone builds a deep copy,
 * cloning the data and each linked object that is set.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Finition hérite de ObjetEnregistrable
	/// </summary>
	public class Finition : ObjetEnregistrable, IComparable, ICloneable
	{
		private DFinition donneesFinition;

        private Gamme gamme;
        private Matiere matiere;
        private Couleur couleurPlaque;
        private Couleur couleurEnjoliveur;
        private Couleur couleurInsert;
        /// <summary>
        /// A Finition can point at another Finition here. Clone follows this link recursively, so a
        /// chain of such links is copied in full.
        /// </summary>
        private Finition finitionWellavioDefaut;

		public Finition()
		{
            donneesFinition = new DFinition();

            gamme = null;
            matiere = null;
            couleurPlaque = null;
            couleurEnjoliveur = null;
            couleurInsert = null;
            finitionWellavioDefaut = null;
		}

        #region <Get;Set>
        public DFinition DonneesFinition
        {
            get{return donneesFinition;}
            set{donneesFinition = value;}
        }

        public Gamme Gamme
        {
            get{return gamme;}
            set{gamme = value;}
        }

        public Matiere Matiere
        {
            get{return matiere;}
            set{matiere = value;}
        }

        public Couleur CouleurPlaque
        {
            get{return couleurPlaque;}
            set{couleurPlaque = value;}
        }

        public Couleur CouleurEnjoliveur
        {
            get{return couleurEnjoliveur;}
            set{couleurEnjoliveur = value;}
        }

        public Couleur CouleurInsert
        {
            get{return couleurInsert;}
            set{couleurInsert = value;}
        }

        public Finition FinitionWellavioDefaut
        {
            get {return finitionWellavioDefaut;}
            set {finitionWellavioDefaut = value;}
        }

        public TypeFinition Type
		{
			get {return (TypeFinition)donneesFinition.Type;}
			// Convert.ToInt16 throws OverflowException if the enum value lies outside the short
			// range.
			set {donneesFinition.Type = Convert.ToInt16(value);}
		}

        #endregion

        /// <summary>
        /// Works only as an equality test: it returns 0 when name and type match and -1 otherwise,
        /// whichever side calls it, so it gives no sort order. The argument is expected to be a
        /// Finition.
        /// </summary>
        public int CompareTo(object unObjet)
        {
            Finition finition = unObjet as Finition;

            if(donneesFinition.Nom == finition.DonneesFinition.Nom && Type == finition.Type)
            {
                return 0;
            }

            return -1;
        }

        public override bool Equals(object unObjet)
        {
            return (CompareTo(unObjet) == 0);
        }

        public override int GetHashCode()
        {
            return donneesFinition.Nom.GetHashCode() ^ donneesFinition.Type.GetHashCode();
        }
        
        public object Clone()
        {
            Finition finition = new Finition();

            finition.DonneesFinition = donneesFinition.Clone() as DFinition;
            
            if(gamme != null)
            {
                finition.Gamme = gamme.Clone() as Gamme;
            }

            if(matiere != null)
            {
                finition.Matiere = matiere.Clone() as Matiere;
            }

            if(finitionWellavioDefaut != null)
            {
                finition.FinitionWellavioDefaut = finitionWellavioDefaut.Clone() as Finition;
            }

            if(couleurPlaque != null)
            {
                finition.CouleurPlaque = couleurPlaque.Clone() as Couleur;
            }

            if(couleurEnjoliveur != null)
            {
                finition.CouleurEnjoliveur = couleurEnjoliveur.Clone() as Couleur;
            }

            if(couleurInsert != null)
            {
                finition.CouleurInsert = couleurInsert.Clone() as Couleur;
            }

            return finition;
        }
	}
}
