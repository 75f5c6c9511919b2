/*
 * Storable function holding its data record, the tree node that carries it, its symbol and two
 * lists of range links, one plain and one with colours. Type reads and writes the short type code
 * of the data record as a TypeFonction. Equality, hash and ordering all rest on the name alone.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Fonction hérite de ObjetEnregistrable
	/// </summary>
	public class Fonction : ObjetEnregistrable, IComparable
	{
		#region Attributs
		private DFonction donneesFonction;

		private FonctionTree parent;
		private SymbolNew symbolNew;
		private ListeLienGammeFonction listeLienGammeFonction;
		private ListeLienGammeFonctionCouleurUT listeLienGammeFonctionCouleurUT;
		#endregion

		#region Constructeur
		public Fonction()
		{
			donneesFonction = new DFonction();

			parent = null;
			symbolNew = null;
			listeLienGammeFonction = new ListeLienGammeFonction();
			listeLienGammeFonctionCouleurUT = new ListeLienGammeFonctionCouleurUT();
		}
		#endregion

		#region Propriétés
		public DFonction DonneesFonction
		{
			get {return donneesFonction;}
			set {donneesFonction = value;}
		}

		/// <summary>
		/// Noeud de l'arbre des fonctions qui porte la fonction
		/// </summary>
		public FonctionTree Parent
		{
			get {return parent;}
			set {parent = value;}
		}

		public SymbolNew SymbolNew
		{
			get {return symbolNew;}
			set {symbolNew = value;}
		}

		public ListeLienGammeFonction ListeLienGammeFonction
		{
			get {return listeLienGammeFonction;}
			set {listeLienGammeFonction = value;}
		}

		public ListeLienGammeFonctionCouleurUT ListeLienGammeFonctionCouleurUT
		{
			get {return listeLienGammeFonctionCouleurUT;}
			set {listeLienGammeFonctionCouleurUT = value;}
		}

		public TypeFonction Type
		{
			get {return (TypeFonction)donneesFonction.Type;}
			// Convert.ToInt16 on the enum value throws OverflowException if its number falls
			// outside the short range.
			set {donneesFonction.Type = Convert.ToInt16(value);}
		}
		#endregion

		#region Méthodes
		/// <summary>
		/// Comparaison sur le nom (TriFonction inverse les opérandes : ordre alphabétique)
		/// </summary>
		public int CompareTo(object unObjet)
		{
			Fonction laFonction = unObjet as Fonction;
			// A null or non-Fonction argument makes laFonction null and throws
			// NullReferenceException here; a null Nom on the argument also throws.
			return laFonction.DonneesFonction.Nom.CompareTo(donneesFonction.Nom);
		}

		public override bool Equals(object unObjet)
		{
			// The is test runs first, so Equals never reaches the throwing line for other types;
			// two functions with the same name are equal whatever their other fields.
			return (unObjet is Fonction) && (CompareTo(unObjet) == 0);
		}

		public override int GetHashCode()
		{
			return donneesFonction.Nom.GetHashCode();
		}

		public object Copie()
		{
			Fonction laFonction = new Fonction();

			laFonction.DonneesFonction = donneesFonction.Clone() as DFonction;
			// Parent and SymbolNew are shared by reference, not cloned, and the two link lists
			// stay new and empty on the copy.
			laFonction.Parent = parent;
			laFonction.SymbolNew = symbolNew;

			return laFonction;
		}
		#endregion
	}
}
