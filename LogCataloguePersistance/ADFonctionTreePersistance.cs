/*
 * Reads the hierarchical function tree in FonctionTreeUT into FonctionTree objects, which a static
 * cache keeps one per node ID. The level-based Lire fills a list with the nodes of one level,
 * optionally under one parent and filtered by allowed function types. For each node it climbs the
 * parent chain through the single-ID Lire and attaches the node's function through
 * ADFonctionPersistance. Lire by function finds the node holding a given function. CompleterID
 * resolves a node's database ID from its parent, function, type, level and order, completing the
 * ancestors first.
 */
using System.Collections;
using System.Globalization;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogBase;
using LogCatalogue;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Description résumée de ADFonctionTreePersistance.
	/// </summary>
    public static class ADFonctionTreePersistance
	{
		#region Attributs Statiques
		/// <summary>
		/// Cache of FonctionTree instances keyed by the boxed short node ID, shared by every read
		/// so each ID maps to one object.
		/// </summary>
		private static Hashtable m_fonctionTreeTable = new Hashtable();
		#endregion

		#region Public		
		public static FonctionTree GetFonctionTree(short idFonctionTree)
		{
			FonctionTree fonctionTree;

			lock (m_fonctionTreeTable.SyncRoot)
			{
				fonctionTree = m_fonctionTreeTable[idFonctionTree] as FonctionTree;
				if (fonctionTree == null)
				{
					fonctionTree = new FonctionTree();
					fonctionTree.DonneesFonctionTree.ID = idFonctionTree;

					m_fonctionTreeTable.Add(idFonctionTree, fonctionTree);
				}
			}

			return fonctionTree;
		}

		public static void Lire(ListeFonctionTree parListe, short parNiveau, FonctionTree parParent, ListeTypeFonction parListeTypeFonctionAutorisee, Database baseCatalogue, CultureInfo cultureInfo)
		{
			string requete = "";

			// Without a type filter, the query selects the nodes of the requested level, ordered
			// by nOrder2. It is restricted to one parent's children when a parent is given.
			if (parListeTypeFonctionAutorisee == null || parListeTypeFonctionAutorisee.Count == 0)
			{				
				if (parParent != null)
				{
					requete = "SELECT DISTINCT nIdFonctionTree, nIdParent, nLevel, nOrder, nIdFonction, szValue, nType, szFonctionTreeName, nOrder2 FROM FonctionTreeUT WHERE nLevel = " + parNiveau.ToString() + " AND nIdParent = " + parParent.DonneesFonctionTree.ID.ToString() + " ORDER BY nOrder2 ";
				}
				else
				{
                    requete = "SELECT DISTINCT nIdFonctionTree, nIdParent, nLevel, nOrder, nIdFonction, szValue, nType, szFonctionTreeName, nOrder2 FROM FonctionTreeUT WHERE nLevel = " + parNiveau.ToString() + " ORDER BY nOrder2 ";
				}
			}
			else
			{
				// With a type filter, the join depth follows the level. A level 1 node is kept
				// only if some grandchild (ft3) carries a function of an allowed type, a level 2
				// node if some child does, and a level 3 node if its own function does. DISTINCT
				// collapses the duplicates produced when several descendants match. The list's
				// ToString output is pasted inside IN ( ), so it must render as comma-separated
				// type values.
				switch(parNiveau)
				{
					case 1:
						// Level 1 does not use parParent, so every matching top-level node is
						// read.
						requete = "SELECT DISTINCT ft1.nIdFonctionTree, ft1.nIdParent, ft1.nLevel, ft1.nOrder, ft1.nIdFonction, ft1.szValue, ft1.nType, ft1.szFonctionTreeName, ft1.nOrder2 FROM FonctionTreeUT ft1, FonctionTreeUT ft2, FonctionTreeUT ft3, FonctionUT WHERE ft1.nLevel = " + parNiveau.ToString() + " AND ft2.nIdParent = ft1.nIdFonctionTree AND ft3.nIdParent = ft2.nIdFonctionTree AND FonctionUT.nType in ( " + parListeTypeFonctionAutorisee.ToString() + " ) AND ft3.nIdFonction = FonctionUT.nIdFonction ORDER BY ft1.nOrder2 ";
						break;

					case 2:
						if (parParent != null)
						{
							requete = "SELECT DISTINCT ft2.nIdFonctionTree, ft2.nIdParent, ft2.nLevel, ft2.nOrder, ft2.nIdFonction, ft2.szValue, ft2.nType, ft2.szFonctionTreeName, ft2.nOrder2 FROM FonctionTreeUT ft2, FonctionTreeUT ft3, FonctionUT WHERE ft2.nLevel = " + parNiveau.ToString() + " AND ft2.nIdParent = " + parParent.DonneesFonctionTree.ID + " AND ft3.nIdParent = ft2.nIdFonctionTree AND FonctionUT.nType in ( " + parListeTypeFonctionAutorisee.ToString() + " ) AND ft3.nIdFonction = FonctionUT.nIdFonction ORDER BY ft2.nOrder2 ";
						}
						else
						{
							requete = "SELECT DISTINCT ft2.nIdFonctionTree, ft2.nIdParent, ft2.nLevel, ft2.nOrder, ft2.nIdFonction, ft2.szValue, ft2.nType, ft2.szFonctionTreeName, ft2.nOrder2 FROM FonctionTreeUT ft2, FonctionTreeUT ft3, FonctionUT WHERE ft2.nLevel = " + parNiveau.ToString() + " AND ft3.nIdParent = ft2.nIdFonctionTree AND FonctionUT.nType in ( " + parListeTypeFonctionAutorisee.ToString() + " ) AND ft3.nIdFonction = FonctionUT.nIdFonction ORDER BY ft2.nOrder2 ";
						}
						break;

					case 3:
						if (parParent != null)
						{
							requete = "SELECT DISTINCT FonctionTreeUT.nIdFonctionTree, FonctionTreeUT.nIdParent, FonctionTreeUT.nLevel, FonctionTreeUT.nOrder, FonctionTreeUT.nIdFonction, FonctionTreeUT.szValue, FonctionTreeUT.nType, FonctionTreeUT.szFonctionTreeName, FonctionTreeUT.nOrder2 FROM FonctionTreeUT, FonctionUT WHERE FonctionTreeUT.nLevel = " + parNiveau.ToString() + " AND FonctionTreeUT.nIdParent = " + parParent.DonneesFonctionTree.ID + " AND FonctionUT.nType in ( " + parListeTypeFonctionAutorisee.ToString() + " ) AND FonctionTreeUT.nIdFonction = FonctionUT.nIdFonction ORDER BY FonctionTreeUT.nOrder2 ";
						}
						else
						{
							requete = "SELECT DISTINCT FonctionTreeUT.nIdFonctionTree, FonctionTreeUT.nIdParent, FonctionTreeUT.nLevel, FonctionTreeUT.nOrder, FonctionTreeUT.nIdFonction, FonctionTreeUT.szValue, FonctionTreeUT.nType, FonctionTreeUT.szFonctionTreeName, FonctionTreeUT.nOrder2 FROM FonctionTreeUT, FonctionUT WHERE FonctionTreeUT.nLevel = " + parNiveau.ToString() + " AND FonctionUT.nType in ( " + parListeTypeFonctionAutorisee.ToString() + " ) AND FonctionTreeUT.nIdFonction = FonctionUT.nIdFonction ORDER BY FonctionTreeUT.nOrder2 ";
						}
						break;
				}
			}

			AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete);

			while(reader.Read())
			{
				// The nine columns are read without DBNull checks, so each must be non-null and
				// come back as Int16 or string for these casts to succeed.
				FonctionTree fonctionTreeLu = GetFonctionTree((short)reader.GetValue(0));
				fonctionTreeLu.DonneesFonctionTree.IDParent = (short)reader.GetValue(1);
				fonctionTreeLu.DonneesFonctionTree.Niveau = (short)reader.GetValue(2);
				fonctionTreeLu.DonneesFonctionTree.Ordre = (short)reader.GetValue(3);
				fonctionTreeLu.DonneesFonctionTree.IDFonction = (short)reader.GetValue(4);
				fonctionTreeLu.DonneesFonctionTree.Texte = (string)reader.GetValue(5);
				fonctionTreeLu.DonneesFonctionTree.Type = (short)reader.GetValue(6);
				fonctionTreeLu.DonneesFonctionTree.Name = (string)reader.GetValue(7);
				fonctionTreeLu.DonneesFonctionTree.Ordre2 = (short)reader.GetValue(8);
				// The parent is loaded through Lire(short), which recurses up the chain until an
				// IDParent of -1 returns null. These nested queries run while this reader is still
				// open.
				fonctionTreeLu.Parent = Lire(fonctionTreeLu.DonneesFonctionTree.IDParent, baseCatalogue, cultureInfo);
				fonctionTreeLu.Fonction = ADFonctionPersistance.Lire(fonctionTreeLu.DonneesFonctionTree.IDFonction, baseCatalogue, cultureInfo);
				
				if (fonctionTreeLu.Fonction != null)
				{
					// Links the function back to its tree node. The single-ID Lire does not set
					// this link itself.
					fonctionTreeLu.Fonction.Parent = fonctionTreeLu;
				}

				parListe.Add(fonctionTreeLu);
			}

			reader.Close();
		}

		public static FonctionTree Lire(short parIDFonctionTree, Database baseCatalogue, CultureInfo cultureInfo)
		{
			// -1 means no node, which ends the upward recursion started by the other Lire
			// overloads.
			if (parIDFonctionTree == -1)
				return null;

			string requete = "SELECT nIdFonctionTree, nIdParent, nLevel, nOrder, nIdFonction, szValue, nType, szFonctionTreeName, nOrder2 FROM FonctionTreeUT WHERE nIdFonctionTree = " + parIDFonctionTree.ToString();

			AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete);

			// Only the first matching row is used. Close is called on both paths because the early
			// return would otherwise skip it.
			if(reader.Read())
			{
				FonctionTree fonctionTreeLu = GetFonctionTree((short)reader.GetValue(0));
				fonctionTreeLu.DonneesFonctionTree.IDParent = (short)reader.GetValue(1);
				fonctionTreeLu.DonneesFonctionTree.Niveau = (short)reader.GetValue(2);
				fonctionTreeLu.DonneesFonctionTree.Ordre = (short)reader.GetValue(3);
				fonctionTreeLu.DonneesFonctionTree.IDFonction = (short)reader.GetValue(4);
				fonctionTreeLu.DonneesFonctionTree.Texte = (string)reader.GetValue(5);
				fonctionTreeLu.DonneesFonctionTree.Type = (short)reader.GetValue(6);
				fonctionTreeLu.DonneesFonctionTree.Name = (string)reader.GetValue(7);
				fonctionTreeLu.DonneesFonctionTree.Ordre2 = (short)reader.GetValue(8);
				fonctionTreeLu.Parent = Lire(fonctionTreeLu.DonneesFonctionTree.IDParent, baseCatalogue, cultureInfo);
				fonctionTreeLu.Fonction = ADFonctionPersistance.Lire(fonctionTreeLu.DonneesFonctionTree.IDFonction, baseCatalogue, cultureInfo);

				reader.Close();

				return fonctionTreeLu;
			}

			reader.Close();
			
			return null;
		}

		public static FonctionTree Lire(Fonction parFonction, Database baseCatalogue, CultureInfo cultureInfo)
		{
			if (parFonction.DonneesFonction.ID == -1)
				return null;

			string requete = "SELECT nIdFonctionTree, nIdParent, nLevel, nOrder, nIdFonction, szValue, nType, szFonctionTreeName, nOrder2 FROM FonctionTreeUT WHERE nIdFonction = " + parFonction.DonneesFonction.ID.ToString();

			AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete);

			if(reader.Read())
			{
				FonctionTree fonctionTreeLu = GetFonctionTree((short)reader.GetValue(0));
				fonctionTreeLu.DonneesFonctionTree.IDParent = (short)reader.GetValue(1);
				fonctionTreeLu.DonneesFonctionTree.Niveau = (short)reader.GetValue(2);
				fonctionTreeLu.DonneesFonctionTree.Ordre = (short)reader.GetValue(3);
				fonctionTreeLu.DonneesFonctionTree.IDFonction = (short)reader.GetValue(4);
				fonctionTreeLu.DonneesFonctionTree.Texte = (string)reader.GetValue(5);
				fonctionTreeLu.DonneesFonctionTree.Type = (short)reader.GetValue(6);
				fonctionTreeLu.DonneesFonctionTree.Name = (string)reader.GetValue(7);
				fonctionTreeLu.DonneesFonctionTree.Ordre2 = (short)reader.GetValue(8);
				fonctionTreeLu.Parent = Lire(fonctionTreeLu.DonneesFonctionTree.IDParent, baseCatalogue, cultureInfo);
				// The caller's function object is attached as is rather than reloaded, so that
				// instance stays linked to the node.
				fonctionTreeLu.Fonction = parFonction;

				reader.Close();
				return fonctionTreeLu;
			}

			reader.Close();
			
			return null;
		}

		/// <summary>
		/// Resolution runs from the root down: the parent's ID is completed first and copied to
		/// IDParent, then the function's ID is copied to IDFonction. The lookup below therefore
		/// uses database IDs. Without a parent or function, the stored IDParent or IDFonction is
		/// used unchanged.
		/// </summary>
		public static void CompleterID(FonctionTree parFonctionTree, Database baseCatalogue, CultureInfo cultureInfo)
		{
			if (parFonctionTree.Parent != null)
			{
				CompleterID(parFonctionTree.Parent, baseCatalogue, cultureInfo);
				parFonctionTree.DonneesFonctionTree.IDParent = parFonctionTree.Parent.DonneesFonctionTree.ID;
			}

			if (parFonctionTree.Fonction != null)
			{
				ADFonctionPersistance.CompleterID(parFonctionTree.Fonction, baseCatalogue);
				parFonctionTree.DonneesFonctionTree.IDFonction = parFonctionTree.Fonction.DonneesFonction.ID;
			}

			// Example: a level 3 node of type 2 and order 5, under parent 40 with function 17, is
			// matched on nIdParent = 40 AND nIdFonction = 17 AND nType = 2 AND nLevel = 3 AND
			// nOrder = 5. The first hit supplies the ID, and no hit resets it to -1.
			string requete = "SELECT nIdFonctionTree FROM FonctionTreeUT WHERE nIdParent = " + parFonctionTree.DonneesFonctionTree.IDParent.ToString() + " AND nIdFonction = " + parFonctionTree.DonneesFonctionTree.IDFonction.ToString() + " AND nType = " + parFonctionTree.DonneesFonctionTree.Type.ToString() + " AND nLevel = " + parFonctionTree.DonneesFonctionTree.Niveau.ToString() + " AND nOrder = " + parFonctionTree.DonneesFonctionTree.Ordre.ToString();

			AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete);

			if(reader.Read())
				parFonctionTree.DonneesFonctionTree.ID = (short)reader.GetValue(0);
			else
				parFonctionTree.DonneesFonctionTree.ID = -1;

			reader.Close();
		}

		#endregion
	}
}
