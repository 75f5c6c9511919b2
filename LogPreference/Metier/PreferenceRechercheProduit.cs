/*
 * Pairs the stored search preferences with a column list, both created in the constructor and
 * exposed read-only, and presents the stored short as the TypeRecherche enum by casting both ways.
 */
using LogCommun;
using LogPreference.Donnees;

namespace LogPreference.Metier
{
	/// <summary>
	/// Description résumée de PreferenceRechercheProduit.
	/// </summary>
	public class PreferenceRechercheProduit
	{
		#region Variables
		private	DPreferenceRechercheProduit		donneesPreferenceRechercheProduit;
		private	ListeColonnes					laListeColonnes;
		#endregion

		public PreferenceRechercheProduit()
		{
			donneesPreferenceRechercheProduit = new DPreferenceRechercheProduit();
			laListeColonnes = new ListeColonnes();
		}

		#region Accesseurs

		public DPreferenceRechercheProduit DonneesPreferenceRechercheProduit
		{
			get { return donneesPreferenceRechercheProduit; }
		}
	
		public ListeColonnes ListeColonnes
		{
			get { return laListeColonnes; }
		}
		
		public TypeRecherche TypeRecherche
		{
			// A stored short matching no member still casts without error, giving an unnamed enum
			// value.
			get {return (TypeRecherche) donneesPreferenceRechercheProduit.TypeRecherche;}
			set {donneesPreferenceRechercheProduit.TypeRecherche = (short) value;}
		}

		#endregion Accesseurs


		#region Methodes publiques

		public void Initialiser()
		{
			// Only the column list is emptied; the search preferences keep their values.
			laListeColonnes.Clear();
		}

		#endregion
	}

	/// <summary>
	/// Each member is a distinct power of two, and the largest, 64, fits the short used for
	/// storage.
	/// </summary>
	public enum TypeRecherche
	{
		Reference = 1,
		Designation = 2,
		Tous = 4,
		AuMoinsUn = 8,
		Egal = 16,
		Contient = 32,
		ReferenceLocale = 64
	}
}
