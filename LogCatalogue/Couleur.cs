/*
 * A saveable colour that compares, hashes and clones itself, and passes its memory state down to
 * each Finition it holds. CompareTo and Equals decide identity by the CouleurBase name plus Type,
 * while GetHashCode uses the IDCouleurBase and Type stored in DCouleur. The constructor always
 * creates DCouleur, CouleurBase and an empty ListeFinition, and leaves the other links null.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de Couleur.
	/// </summary>
	public class Couleur : ObjetEnregistrable, IComparable, ICloneable
	{
		#region Variables
		private DCouleur		donneesCouleur;
		private Gamme			gamme;
		private Matiere			matiere;
		private DesignP			designP;
		//this est toujours nul pour une couleur "Wellavio"
		private Couleur			couleurWellavioDefaut;		//couleur équivalente Wellavio par défaut
		private CouleurBase		couleurBase;
		private ListeFinition	listeFinition;
		#endregion
		#region Constructeur
		public Couleur()
		{
			donneesCouleur = new DCouleur();
			gamme = null;
			matiere = null;
			designP = null;
			couleurWellavioDefaut = null;
			couleurBase = new CouleurBase();
			listeFinition = new ListeFinition();
		}
		#endregion
		#region Accesseurs
		public DCouleur DonneesCouleur
		{
			get	{ return donneesCouleur; }
			set { donneesCouleur = value; }
		}
		
		public Gamme Gamme
		{
			get	{ return gamme; }
			set { gamme = value; }
		}
		
		public Matiere Matiere
		{
			get	{ return matiere; }
			set { matiere = value; }
		}
		
		public DesignP DesignP
		{
			get	{ return designP; }
			set { designP = value; }
		}
		
		public Couleur CouleurWellavioDefaut
		{
			get	{ return couleurWellavioDefaut; }
			set { couleurWellavioDefaut = value; }
		}
		
		public CouleurBase CouleurBase
		{
			get	{ return couleurBase; }
			set { couleurBase = value; }
		}
		/// <summary>
		/// The enum is stored in DCouleur as a short: the getter casts it back and the setter
		/// converts it with Convert.ToInt16.
		/// </summary>
		public TypeCouleur Type
		{
			get	{ return (TypeCouleur)donneesCouleur.Type; }
			set { donneesCouleur.Type = Convert.ToInt16(value); }
		}
		public ListeFinition ListeFinition
		{
			get	{ return listeFinition; }
			set { listeFinition = value; }
		}
		
		#endregion
		#region Méthodes
		/// <summary>
		/// Orders first by base colour name with string.Compare, then by Type as an integer. For
		/// example, two colours with the same name and Type values 1 and 2 give -1 when called on
		/// the first.
		/// </summary>
		public int CompareTo(object unObjet)
		{
			Couleur loCouleurTest = unObjet as Couleur;
			if(loCouleurTest.CouleurBase != null && couleurBase != null)
			{
				if(couleurBase.DonneesCouleurBase.Nom == loCouleurTest.CouleurBase.DonneesCouleurBase.Nom && Type == loCouleurTest.Type)
				{
					return 0;
				}
				else
				{
					int lCompare = string.Compare(couleurBase.DonneesCouleurBase.Nom, loCouleurTest.CouleurBase.DonneesCouleurBase.Nom);
					return lCompare != 0 ? lCompare : ((int)Type).CompareTo((int)loCouleurTest.Type);
				}
			}
			else
			{
				// This branch is taken whenever either side has no CouleurBase, so Equals returns
				// false for such a colour.
				return 1;
			}
		}

		public  override Boolean Equals(object unObjet)
		{ 
			return CompareTo(unObjet) == 0;
		}
		
		public override int GetHashCode()
		{
			short lHash;
			lHash = donneesCouleur.IDCouleurBase;
			return lHash.GetHashCode() ^ donneesCouleur.Type.GetHashCode();
		}

		/// <summary>
		/// Every link that is set is deep-copied through its own Clone. ListeFinition is not
		/// copied, so the copy holds the empty list its constructor made.
		/// </summary>
		public object Clone()
		{
			//allocation du nouvel objet
			Couleur lRetour = new Couleur();
			//Recopie des données encapsulées
			lRetour.DonneesCouleur = donneesCouleur.Clone() as DCouleur;
			//Recopie des objets encapsulés
			if(gamme != null)
			{
				lRetour.Gamme = gamme.Clone() as Gamme;
			}
			if(matiere != null)
			{
				lRetour.Matiere = matiere.Clone() as Matiere;
			}
			if(designP != null)
			{
				lRetour.DesignP = designP.Clone() as DesignP;
			}
			if(couleurWellavioDefaut != null)
			{
				lRetour.CouleurWellavioDefaut = couleurWellavioDefaut.Clone() as Couleur;
			}
			if(couleurBase != null)
			{
				lRetour.CouleurBase = couleurBase.Clone() as CouleurBase;
			}
			return lRetour;
		}

		#endregion

		#region base Logbase

		public override TypeEtatMemoire EtatMemoire
		{
			get
			{
				return base.EtatMemoire;
			}
			// Setting the state also pushes it to every Finition in ListeFinition, so that list
			// must not be null at that moment.
			set
			{
				base.EtatMemoire = value;
				foreach (Finition lFinition in listeFinition)
				{
					lFinition.EtatMemoire = value;
				}

			}
		}

		#endregion
	}
}
