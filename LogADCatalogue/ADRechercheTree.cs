/*
 * Lists the distinct text values one search filter can take in a tree-shaped search, narrowed by
 * the values already chosen at earlier filter levels. Lire picks one SQL query from a nested
 * decision on how many earlier values there are (none, one, two or three), on the current filter's
 * Type and Niveau, and on the Type and Niveau of the earlier values. Within one hierarchy the
 * queries follow nIdParent links in RechercheTree; across hierarchies they pair
 * LienRechercheTreeRef rows that share an nIdRef. The query runs on the database passed to the
 * constructor, and each returned value is appended to the caller's list as a new RechercheTree.
 */
using System;

namespace LogADCatalogue
{
    public class ADRechercheTree
    {
        /// <summary>
        /// Database every query built by Lire is run against through ExecuteQuery; it is set once
        /// in the constructor and never replaced.
        /// </summary>
        private LogASA.Database m_baseCatalogue;
        private System.Globalization.CultureInfo m_cultureInfo;

        /// <summary>
        /// Only stores the two arguments, so a null database is accepted here and only fails later,
        /// when Lire reaches ExecuteQuery.
        /// </summary>
        public ADRechercheTree(LogASA.Database parBaseCatalogue, System.Globalization.CultureInfo parCultureInfo)
        {
            m_baseCatalogue = parBaseCatalogue;
            m_cultureInfo = parCultureInfo;
        }

        /// <summary>
        /// Escapes a text value so it can be placed between single quotes in a query
        /// </summary>
        private static string EchapperTexte(string parTexte)
        {
            // Doubling each quote keeps a value inside its SQL string literal, e.g. l'eau becomes
            // l''eau. A null input returns null, which string concatenation then turns into an
            // empty literal ''.
            return parTexte == null ? null : parTexte.Replace("'", "''");
        }

        /// <summary>
        /// Gets the list of values of the filter at the tree search level passed as a parameter
        /// </summary>
        /// <param name="parListe">The list of values of the filter where they will be filled</param>
        /// <param name="parFiltre">The filter filled with type and level</param>
        /// <param name="parListeValeurFiltre">If it is the first level, this list must be null, otherwise it must be filled with the values up to the level of the filter</param>
		public void Lire(LogCatalogue.ListeRechercheTree parListe, LogCatalogue.Filtre parFiltre, LogCatalogue.ListeRechercheTree parListeValeurFiltre)
		{
			// Stays empty when no branch below matches, such as a count of earlier values other
			// than 1, 2 or 3. Some inner branches also have no else, e.g. two earlier values where
			// the first is not Normal. In those cases nothing is queried and parListe is left
			// unchanged.
			string szRequete = "";

			// If it is the first level
			if(parListeValeurFiltre == null)
			{
				// With no earlier choice, the only conditions are the filter's own level and type.
				// DISTINCT collapses nodes that share the same text into one value.
				szRequete = "SELECT DISTINCT szValue FROM RechercheTree WHERE nLevel = " + parFiltre.DonneesFiltre.Niveau + " AND nType = " + parFiltre.DonneesFiltre.Type;
			}
			else
			{
				// If it is the second level
				if(parListeValeurFiltre.Count == 1)
				{
					// Every element of parListeValeurFiltre must be a RechercheTree: the 'as' cast
					// gives null otherwise, and reading .Type on it throws.
					LogCatalogue.RechercheTree levierNiveau1 = parListeValeurFiltre[0] as LogCatalogue.RechercheTree;

					// If it is a filter on employees
					if(parFiltre.Type == LogCatalogue.TypeFiltre.Normal)
					{
						// If it is a filter on departments
						if(parFiltre.Niveau == LogCatalogue.TypeNiveauRechercheTree.FamilleProduit)
						{
							// If the first filter is also on employees
							if(levierNiveau1.Type == LogCatalogue.TypeFiltre.Normal)
							{
								// If the first filter is on professional categories
								if(levierNiveau1.Niveau == LogCatalogue.TypeNiveauRechercheTree.SerieProduit)
								{
									// In every query, rt0 is the node being listed, and rt1 is
									// matched by its text alone, so every node carrying that text
									// takes part. Here the chosen SerieProduit value is a direct
									// child of the listed node, so the result is the parents of
									// that value.
									szRequete = "SELECT DISTINCT rt0.szValue FROM RechercheTree rt0, RechercheTree rt1 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
										+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt1.nIdParent = rt0.nIdRechercheTree";
								}
								else
								{
									// The chosen value sits two levels below: rt1's parent is rt2,
									// and rt2's parent is the listed node rt0. The result is the
									// grandparents of the chosen value.
									szRequete = "SELECT DISTINCT rt0.szValue FROM RechercheTree rt0, RechercheTree rt1, RechercheTree rt2 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
										+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt1.nIdParent = rt2.nIdRechercheTree AND rt2.nIdParent = rt0.nIdRechercheTree";
								}
							}
							else
							{
								// The earlier value belongs to the other filter type, so the query
								// crosses hierarchies. It goes down two levels from rt0 to rt3,
								// then keeps rt0 only if rt3 and rt1 each have a
								// LienRechercheTreeRef row with the same nIdRef.
								szRequete = "SELECT DISTINCT rt0.szValue FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2, RechercheTree rt3 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
									+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt2.nIdParent = rt0.nIdRechercheTree AND rt3.nIdParent = rt2.nIdRechercheTree AND lrtr1.nIdRechercheTree = rt3.nIdRechercheTree AND lrtr2.nIdRechercheTree = rt1.nIdRechercheTree AND lrtr1.nIdRef = lrtr2.nIdRef";
							}
						}
						else if(parFiltre.Niveau == LogCatalogue.TypeNiveauRechercheTree.SerieProduit)
						{
							// If the first filter is also on employees
							if(levierNiveau1.Type == LogCatalogue.TypeFiltre.Normal)
							{
								// If the first filter is on departments
								if(levierNiveau1.Niveau == LogCatalogue.TypeNiveauRechercheTree.FamilleProduit)
								{
									// Reverse of the FamilleProduit case: rt0's parent is the
									// chosen value, so the result is the children of that value.
									szRequete = "SELECT DISTINCT rt0.szValue FROM RechercheTree rt0, RechercheTree rt1 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau + " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt0.nIdParent = rt1.nIdRechercheTree";
								}
								else
								{
									// Here the chosen value is a child of rt0, so the result is
									// the parent of that value.
									szRequete = "SELECT DISTINCT rt0.szValue FROM RechercheTree rt0, RechercheTree rt1 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau + " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt1.nIdParent = rt0.nIdRechercheTree";
								}
							}
							else
							{
								// Crosses hierarchies one level down: a child rt2 of rt0 must
								// share an nIdRef with the chosen value rt1 in
								// LienRechercheTreeRef.
								szRequete = "SELECT DISTINCT rt0.szValue FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
									+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt2.nIdParent = rt0.nIdRechercheTree AND lrtr1.nIdRechercheTree = rt2.nIdRechercheTree AND lrtr2.nIdRechercheTree = rt1.nIdRechercheTree AND lrtr1.nIdRef = lrtr2.nIdRef";
							}

						}
						else
						{
							// If the first filter is also on employees
							if(levierNiveau1.Type == LogCatalogue.TypeFiltre.Normal)
							{
								// If the first filter is on departments
								if(levierNiveau1.Niveau == LogCatalogue.TypeNiveauRechercheTree.FamilleProduit)
								{
									// Lists nodes two levels under the chosen FamilleProduit
									// value: rt2 is a child of rt1, and rt0 is a child of rt2.
									szRequete = "SELECT DISTINCT rt0.szValue FROM RechercheTree rt0, RechercheTree rt1, RechercheTree rt2 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
										+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt2.nIdParent = rt1.nIdRechercheTree AND rt0.nIdParent = rt2.nIdRechercheTree";
								}
								else
								{
									// The chosen value is rt0's direct parent, so the result is
									// the children of that value.
									szRequete = "SELECT DISTINCT rt0.szValue FROM RechercheTree rt0, RechercheTree rt1 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
										+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt0.nIdParent = rt1.nIdRechercheTree";
								}
							}
							else
							{
								// No parent walk is needed: rt0 itself must share an nIdRef with
								// the chosen value. Compare the deeper walks used when rt0 is at
								// FamilleProduit or SerieProduit.
								szRequete = "SELECT DISTINCT rt0.szValue FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
									+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND lrtr1.nIdRechercheTree = rt0.nIdRechercheTree AND lrtr2.nIdRechercheTree = rt1.nIdRechercheTree AND lrtr1.nIdRef = lrtr2.nIdRef";
							}						
						}
					}
					// If it is a filter on professional categories
					else
					{
						// If the first filter is on departments
						if(levierNiveau1.Niveau == LogCatalogue.TypeNiveauRechercheTree.FamilleProduit)
						{
							// For a filter that is not Normal, the earlier value's Type is not
							// checked; only its Niveau chooses the path. From a FamilleProduit
							// value the path goes down two levels to rt3, whose linked nIdRef must
							// also be linked to rt0.
							szRequete = "SELECT DISTINCT rt0.szValue FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2, RechercheTree rt3 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
								+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt2.nIdParent = rt1.nIdRechercheTree AND rt3.nIdParent = rt2.nIdRechercheTree AND lrtr1.nIdRechercheTree = rt0.nIdRechercheTree AND lrtr2.nIdRechercheTree = rt3.nIdRechercheTree AND lrtr1.nIdRef = lrtr2.nIdRef";
						}
						else if(levierNiveau1.Niveau == LogCatalogue.TypeNiveauRechercheTree.SerieProduit)
						{
							// From a SerieProduit value the path goes down one level to rt2 before
							// matching rt0 through a shared nIdRef.
							szRequete = "SELECT DISTINCT rt0.szValue FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
								+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt2.nIdParent = rt1.nIdRechercheTree AND lrtr1.nIdRechercheTree = rt0.nIdRechercheTree AND lrtr2.nIdRechercheTree = rt2.nIdRechercheTree AND lrtr1.nIdRef = lrtr2.nIdRef";
						}
						else
						{
							// The earlier value is matched to rt0 directly through a shared
							// nIdRef.
							szRequete = "SELECT DISTINCT rt0.szValue FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
								+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND lrtr1.nIdRechercheTree = rt0.nIdRechercheTree AND lrtr2.nIdRechercheTree = rt1.nIdRechercheTree AND lrtr1.nIdRef = lrtr2.nIdRef";
						}
					}
				}
				else if(parListeValeurFiltre.Count == 2)
				{
					// With two earlier values, levierNiveau1 and levierNiveau2 follow the list
					// order, and each one's text becomes its own equality test (rt1 and rt2).
					LogCatalogue.RechercheTree levierNiveau1 = parListeValeurFiltre[0] as LogCatalogue.RechercheTree;
					LogCatalogue.RechercheTree levierNiveau2 = parListeValeurFiltre[1] as LogCatalogue.RechercheTree;
	
					// If it is a filter on employees
					if(parFiltre.Type == LogCatalogue.TypeFiltre.Normal)
					{
						// If it is a filter on departments
						if(parFiltre.Niveau == LogCatalogue.TypeNiveauRechercheTree.FamilleProduit)
						{
							// If the first filter is also on employees
							if(levierNiveau1.Type == LogCatalogue.TypeFiltre.Normal)
							{
								// If the first filter is on professional categories
								if(levierNiveau1.Niveau == LogCatalogue.TypeNiveauRechercheTree.SerieProduit)
								{
									// If the second filter is on departments
									if(levierNiveau2.Niveau == LogCatalogue.TypeNiveauRechercheTree.FonctionProduit)
									{
										// All three nodes lie on one parent chain: rt2 (the second
										// value) is a child of rt1 (the first value), and rt1 is a
										// child of the listed rt0.
										szRequete = "SELECT DISTINCT rt0.szValue FROM RechercheTree rt0, RechercheTree rt1, RechercheTree rt2 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
											+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt2.szValue = '" + EchapperTexte(levierNiveau2.DonneesRechercheTree.Texte) + "' AND rt2.nIdParent = rt1.nIdRechercheTree AND rt1.nIdParent = rt0.nIdRechercheTree";
									}
									else
									{
										// The second value is not FonctionProduit, so it is joined
										// by nIdRef. The chain runs rt0 to rt1 (the first value)
										// to its child rt3, and rt3 must share an nIdRef with rt2.
										szRequete = "SELECT DISTINCT rt0.szValue FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2, RechercheTree rt3 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
											+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt2.szValue = '" + EchapperTexte(levierNiveau2.DonneesRechercheTree.Texte) + "' AND rt1.nIdParent = rt0.nIdRechercheTree AND rt3.nIdParent = rt1.nIdRechercheTree AND lrtr1.nIdRechercheTree = rt2.nIdRechercheTree AND lrtr2.nIdRechercheTree = rt3.nIdRechercheTree AND lrtr1.nIdRef = lrtr2.nIdRef";
									}
								}
								else
								{
									// The first value is Normal but not SerieProduit, and it is
									// reached two levels under rt0 through rt3. The first value
									// itself must share an nIdRef with the second.
									szRequete = "SELECT DISTINCT rt0.szValue FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2, RechercheTree rt3 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
										+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt2.szValue = '" + EchapperTexte(levierNiveau2.DonneesRechercheTree.Texte) + "' AND rt1.nIdParent = rt3.nIdRechercheTree AND rt3.nIdParent = rt0.nIdRechercheTree AND lrtr1.nIdRechercheTree = rt1.nIdRechercheTree AND lrtr2.nIdRechercheTree = rt2.nIdRechercheTree AND lrtr1.nIdRef = lrtr2.nIdRef";
								}
							}
						}
						else if(parFiltre.Niveau == LogCatalogue.TypeNiveauRechercheTree.SerieProduit)
						{
							// If the first filter is also on employees
							if(levierNiveau1.Type == LogCatalogue.TypeFiltre.Normal)
							{
								// If the first filter is on departments
								if(levierNiveau1.Niveau == LogCatalogue.TypeNiveauRechercheTree.FamilleProduit)
								{
									// If the second filter is on departments
									if(levierNiveau2.Niveau == LogCatalogue.TypeNiveauRechercheTree.FonctionProduit)
									{
										// rt0 sits between the two chosen values: its parent is
										// the first value, and the second value is its child.
										szRequete = "SELECT DISTINCT rt0.szValue FROM RechercheTree rt0, RechercheTree rt1, RechercheTree rt2 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
											+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt2.szValue = '" + EchapperTexte(levierNiveau2.DonneesRechercheTree.Texte) + "' AND rt0.nIdParent = rt1.nIdRechercheTree AND rt2.nIdParent = rt0.nIdRechercheTree";
									}
									else
									{
										// rt0 is a child of the first value, and rt0's child rt3
										// must share an nIdRef with the second value.
										szRequete = "SELECT DISTINCT rt0.szValue FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2, RechercheTree rt3 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
											+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt2.szValue = '" + EchapperTexte(levierNiveau2.DonneesRechercheTree.Texte) + "' AND rt0.nIdParent = rt1.nIdRechercheTree AND rt3.nIdParent = rt0.nIdRechercheTree AND lrtr1.nIdRechercheTree = rt3.nIdRechercheTree AND lrtr2.nIdRechercheTree = rt2.nIdRechercheTree AND lrtr1.nIdRef = lrtr2.nIdRef";
									}
								}
								else
								{
									// The first value is a child of rt0 and must share an nIdRef
									// with the second value.
									szRequete = "SELECT DISTINCT rt0.szValue FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
										+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt2.szValue = '" + EchapperTexte(levierNiveau2.DonneesRechercheTree.Texte) + "' AND rt1.nIdParent = rt0.nIdRechercheTree AND lrtr1.nIdRechercheTree = rt1.nIdRechercheTree AND lrtr2.nIdRechercheTree = rt2.nIdRechercheTree AND lrtr1.nIdRef = lrtr2.nIdRef";
								}
							}
						}
						else
						{
							// If the first filter is also on employees
							if(levierNiveau1.Type == LogCatalogue.TypeFiltre.Normal)
							{
								// If the first filter is on departments
								if(levierNiveau1.Niveau == LogCatalogue.TypeNiveauRechercheTree.FamilleProduit)
								{
									// If the second filter is on professional categories
									if(levierNiveau2.Niveau == LogCatalogue.TypeNiveauRechercheTree.SerieProduit)
									{
										// Chain of three levels: first value to second value to
										// rt0, each a parent of the next.
										szRequete = "SELECT DISTINCT rt0.szValue FROM RechercheTree rt0, RechercheTree rt1, RechercheTree rt2 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
											+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt2.szValue = '" + EchapperTexte(levierNiveau2.DonneesRechercheTree.Texte) + "' AND rt0.nIdParent = rt2.nIdRechercheTree AND rt2.nIdParent = rt1.nIdRechercheTree";
									}
									else
									{
										// The second value is not SerieProduit, so rt0 is found
										// two levels under the first value through rt3. rt0 must
										// then share an nIdRef with the second value.
										szRequete = "SELECT DISTINCT rt0.szValue FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2, RechercheTree rt3 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
											+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt2.szValue = '" + EchapperTexte(levierNiveau2.DonneesRechercheTree.Texte) + "' AND rt0.nIdParent = rt3.nIdRechercheTree AND rt3.nIdParent = rt1.nIdRechercheTree AND lrtr1.nIdRechercheTree = rt0.nIdRechercheTree AND lrtr2.nIdRechercheTree = rt2.nIdRechercheTree AND lrtr1.nIdRef = lrtr2.nIdRef";
									}
								}
								else
								{
									// rt0 is a child of the first value and must share an nIdRef
									// with the second value.
									szRequete = "SELECT DISTINCT rt0.szValue FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
										+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt2.szValue = '" + EchapperTexte(levierNiveau2.DonneesRechercheTree.Texte) + "' AND rt0.nIdParent = rt1.nIdRechercheTree AND lrtr1.nIdRechercheTree = rt0.nIdRechercheTree AND lrtr2.nIdRechercheTree = rt2.nIdRechercheTree AND lrtr1.nIdRef = lrtr2.nIdRef";
								}
							}
						}
					}				
					// If it is a filter on professional categories
					else
					{
						// If the first filter is on departments
						if(levierNiveau1.Niveau == LogCatalogue.TypeNiveauRechercheTree.FamilleProduit)
						{
							// If the second filter is on professional categories
							if(levierNiveau2.Niveau == LogCatalogue.TypeNiveauRechercheTree.SerieProduit)
							{
								// The chosen values form a chain (second is a child of first), and
								// rt3, one level further down, must share an nIdRef with the
								// listed rt0.
								szRequete = "SELECT DISTINCT rt0.szValue FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2, RechercheTree rt3 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
									+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt2.szValue = '" + EchapperTexte(levierNiveau2.DonneesRechercheTree.Texte) + "' AND rt2.nIdParent = rt1.nIdRechercheTree AND rt3.nIdParent = rt2.nIdRechercheTree AND lrtr1.nIdRechercheTree = rt0.nIdRechercheTree AND lrtr2.nIdRechercheTree = rt3.nIdRechercheTree AND lrtr1.nIdRef = lrtr2.nIdRef";
							}
							else
							{
								// The second value is matched as a grandchild of the first,
								// through rt3. The second value itself must then share an nIdRef
								// with rt0.
								szRequete = "SELECT DISTINCT rt0.szValue FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2, RechercheTree rt3 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
									+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt2.szValue = '" + EchapperTexte(levierNiveau2.DonneesRechercheTree.Texte) + "' AND rt2.nIdParent = rt3.nIdRechercheTree AND rt3.nIdParent = rt1.nIdRechercheTree AND lrtr1.nIdRechercheTree = rt0.nIdRechercheTree AND lrtr2.nIdRechercheTree = rt2.nIdRechercheTree AND lrtr1.nIdRef = lrtr2.nIdRef";
							}
						}
						else
						{
							// The second value is a child of the first and must share an nIdRef
							// with rt0.
							szRequete = "SELECT DISTINCT rt0.szValue FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
								+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt2.szValue = '" + EchapperTexte(levierNiveau2.DonneesRechercheTree.Texte) + "' AND rt2.nIdParent = rt1.nIdRechercheTree AND lrtr1.nIdRechercheTree = rt0.nIdRechercheTree AND lrtr2.nIdRechercheTree = rt2.nIdRechercheTree AND lrtr1.nIdRef = lrtr2.nIdRef";
						}
					}
				}
				else if(parListeValeurFiltre.Count == 3)
				{
					// With three earlier values, the branches check only the current filter's Type
					// and Niveau, not the earlier values' Type or Niveau.
					LogCatalogue.RechercheTree levierNiveau1 = parListeValeurFiltre[0] as LogCatalogue.RechercheTree;
					LogCatalogue.RechercheTree levierNiveau2 = parListeValeurFiltre[1] as LogCatalogue.RechercheTree;
					LogCatalogue.RechercheTree levierNiveau3 = parListeValeurFiltre[2] as LogCatalogue.RechercheTree;

					// If it is a filter on employees
					if(parFiltre.Type == LogCatalogue.TypeFiltre.Normal)
					{
						// If it is a filter on departments
						if(parFiltre.Niveau == LogCatalogue.TypeNiveauRechercheTree.FamilleProduit)
						{
							// rt0 to the first value to the second value forms a parent chain. The
							// second value must share an nIdRef with the third value.
							szRequete = "SELECT DISTINCT rt0.szValue FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2, RechercheTree rt3 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
								+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt2.szValue = '" + EchapperTexte(levierNiveau2.DonneesRechercheTree.Texte) + "' AND rt3.szValue = '" + EchapperTexte(levierNiveau3.DonneesRechercheTree.Texte) + "' AND rt1.nIdParent = rt0.nIdRechercheTree AND rt2.nIdParent = rt1.nIdRechercheTree AND lrtr1.nIdRechercheTree = rt2.nIdRechercheTree AND lrtr2.nIdRechercheTree = rt3.nIdRechercheTree AND lrtr1.nIdRef = lrtr2.nIdRef";
						}
						else if(parFiltre.Niveau == LogCatalogue.TypeNiveauRechercheTree.SerieProduit)
						{
							// rt0 is a child of the first value and the parent of the second
							// value. The second value must share an nIdRef with the third value.
							szRequete = "SELECT DISTINCT rt0.szValue FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2, RechercheTree rt3 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
								+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt2.szValue = '" + EchapperTexte(levierNiveau2.DonneesRechercheTree.Texte) + "' AND rt3.szValue = '" + EchapperTexte(levierNiveau3.DonneesRechercheTree.Texte) + "' AND rt0.nIdParent = rt1.nIdRechercheTree AND rt2.nIdParent = rt0.nIdRechercheTree AND lrtr1.nIdRechercheTree = rt2.nIdRechercheTree AND lrtr2.nIdRechercheTree = rt3.nIdRechercheTree AND lrtr1.nIdRef = lrtr2.nIdRef";
						}
						else
						{
							// rt0 is a grandchild of the first value through the second value. rt0
							// must share an nIdRef with the third value.
							szRequete = "SELECT DISTINCT rt0.szValue FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2, RechercheTree rt3 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
								+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt2.szValue = '" + EchapperTexte(levierNiveau2.DonneesRechercheTree.Texte) + "' AND rt3.szValue = '" + EchapperTexte(levierNiveau3.DonneesRechercheTree.Texte) + "' AND rt0.nIdParent = rt2.nIdRechercheTree AND rt2.nIdParent = rt1.nIdRechercheTree AND lrtr1.nIdRechercheTree = rt0.nIdRechercheTree AND lrtr2.nIdRechercheTree = rt3.nIdRechercheTree AND lrtr1.nIdRef = lrtr2.nIdRef";
						}
					}
					// If it is a filter on professional categories
					else
					{
						// The first three values form a chain of parent links. The last of them,
						// rt3, must share an nIdRef with the listed rt0.
						szRequete = "SELECT DISTINCT rt0.szValue FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2, RechercheTree rt3 WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau 
							+ " AND rt0.nType = " + parFiltre.DonneesFiltre.Type + " AND rt1.szValue = '" + EchapperTexte(levierNiveau1.DonneesRechercheTree.Texte) + "' AND rt2.szValue = '" + EchapperTexte(levierNiveau2.DonneesRechercheTree.Texte) + "' AND rt3.szValue = '" + EchapperTexte(levierNiveau3.DonneesRechercheTree.Texte) + "' AND rt2.nIdParent = rt1.nIdRechercheTree AND rt3.nIdParent = rt2.nIdRechercheTree AND lrtr1.nIdRechercheTree = rt0.nIdRechercheTree AND lrtr2.nIdRechercheTree = rt3.nIdRechercheTree AND lrtr1.nIdRef = lrtr2.nIdRef";
					}
				}
			}

			// Skips the database entirely when no query was chosen, so unhandled combinations add
			// no values.
			if(szRequete != "")
			{
				// ExecuteQuery is asked for a DataReader, and the result is cast to the ASA client
				// reader type to iterate the rows.
				iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader)m_baseCatalogue.ExecuteQuery(szRequete, LogASA.Database.returnType.DataReader);
				while(reader.Read())
				{
					// Each returned row becomes a new node. It takes the level and type from the
					// filter being listed, not from the earlier values.
					LogCatalogue.RechercheTree nouveau = new LogCatalogue.RechercheTree();

					nouveau.DonneesRechercheTree.Niveau = parFiltre.DonneesFiltre.Niveau;
					nouveau.DonneesRechercheTree.Type = parFiltre.DonneesFiltre.Type;
					// Column 0 is the selected szValue. A database NULL in that column would make
					// this cast to string throw.
					nouveau.DonneesRechercheTree.Texte = (string)reader.GetValue(0);

					// Values are appended after whatever parListe already holds. Lire never clears
					// the list, so repeated calls accumulate results.
					parListe.Add(nouveau);
				}
				// Closes the reader once all rows have been read.
				reader.Close();
			}
		}
    }
}
