/*
 * Holds product-search display preferences as plain fields with get/set properties, with defaults
 * set in the constructor and the search type stored as a raw short.
 */
namespace LogPreference.Donnees
{
	public class DPreferenceRechercheProduit
	{
		#region Variables
		private bool	figerPremiereColonne;
		private bool	trierPremiereColonne;
		private int		maxReferenceAffichee;
		private short	typeRecherche;
		#endregion

		public DPreferenceRechercheProduit()
		{
			figerPremiereColonne = true;
			trierPremiereColonne = true;
			maxReferenceAffichee = 25;
			// The default search type is AuMoinsUn, stored as its numeric value 8.
			typeRecherche = (short) Metier.TypeRecherche.AuMoinsUn;
		}
		
		#region Accesseurs

		public bool FigerPremiereColonne
		{
			get {return figerPremiereColonne;}
			set {figerPremiereColonne = value;}
		}

		public bool TrierPremiereColonne
		{
			get {return trierPremiereColonne;}
			set {trierPremiereColonne = value;}
		}

		public int MaxReferenceAffichee
		{
			get {return maxReferenceAffichee;}
			// Any int is accepted here, including zero or negative values.
			set {maxReferenceAffichee = value;}
		}
		
		public short TypeRecherche
		{
			get {return typeRecherche;}
			set {typeRecherche = value;}
		}
		
		#endregion Accesseurs
	}
}
