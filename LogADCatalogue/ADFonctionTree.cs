/*
 * Reads the function tree stored in table FonctionTreeUT from the catalogue database, in two
 * independent ways. The methods that take a Database and a CultureInfo argument run their query
 * through ExecuterRequete. ExecuterRequete merges each row into one static list of DFonctionTree
 * records shared by every instance, and those methods then answer from that list. The methods that
 * use the fields set by the two-argument constructor build new FonctionTree objects on every call,
 * each with its Parent found by recursive lookups up the tree and its Fonction loaded through
 * ADFonction. CompleterID works the other way: it fills in database IDs for an in-memory node and
 * its ancestors from their known field values.
 */
using System;
using System.Data;
using System.Globalization;

using LogASA;
using LogCatalogue;
using LogCatalogue.Metier;
using iAnywhere.Data.AsaClient;

namespace LogADCatalogue
{
    /// <summary>
    /// Description résumée de ADFonctionTree
    /// </summary>
    public class ADFonctionTree
    {
        #region Attribut

        /// <summary>
        /// Created lazily by getInstance; instances built directly through either constructor are
        /// separate from it.
        /// </summary>
        static ADFonctionTree _ADFonctionTree;
        /// <summary>
        /// Cache of DFonctionTree records looked up by nIdFonctionTree, shared by all instances
        /// because it is static. ExecuterRequete adds or overwrites records but never removes them,
        /// so it keeps nodes read by earlier queries even when a later query no longer returns
        /// them.
        /// </summary>
        static ListeDFonctionTree _ListeDFonctionTree;
        #endregion

        #region Methode

        /// <summary>
        /// Returns the one shared instance, creating it on first use through the parameterless
        /// constructor, which also resets the shared cache.
        /// </summary>
        public static ADFonctionTree getInstance()
        {
            if (_ADFonctionTree == null)
            {
                _ADFonctionTree = new ADFonctionTree();
            }
            return _ADFonctionTree;
        }

        /// <summary>
        /// Constructeur de classe
        /// </summary>
        public ADFonctionTree()
        {
            // Replaces the static cache, so every parameterless construction, including the first
            // call to getInstance, discards the records cached so far for all instances; the
            // two-argument constructor leaves the cache untouched.
            _ListeDFonctionTree = new ListeDFonctionTree();
        }

        /// <summary>
        /// Lit un élément de la FonctionTree dans la base de donnee
        /// en fonction de son identifiant
        /// </summary>
        /// <param name="parIdFonctionTree"></param>
        /// <param name="parBaseCatalogue"></param>
        /// <param name="parCultureInfo"></param>
        /// <returns></returns>
        public DFonctionTree Lire(short parIdFonctionTree,
            Database parBaseCatalogue,
            CultureInfo parCultureInfo)
        {
            string requete = "SELECT nIdFonctionTree, nIdParent, nLevel, nOrder, nIdFonction, szValue, nType, szFonctionTreeName "
                + "FROM FonctionTreeUT WHERE nIdFonctionTree = "
                + parIdFonctionTree;

            // The subset returned by ExecuterRequete is ignored; the answer is taken from the
            // cache, which now holds the row if the table has it.
            ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);

            // If the table has no such row but an earlier query cached a record with this ID, that
            // earlier record is still returned.
            return _ListeDFonctionTree.Find(parIdFonctionTree);
        }

        /// <summary>
        /// Merges every row of the table into the cache and returns the cache object itself, not a
        /// copy, so callers share it. It may also contain records no longer present in the table.
        /// </summary>
        public ListeDFonctionTree Lire(Database parBaseCatalogue, CultureInfo parCultureInfo)
        {
            string requete = "SELECT nIdFonctionTree, nIdParent, nLevel, nOrder, nIdFonction, szValue, nType, szFonctionTreeName "
                + "FROM FonctionTreeUT";
            ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);
            return _ListeDFonctionTree;
        }

        public DFonctionTree Lire_Fonction(short parIdFonction,
            Database parBaseCatalogue,
            CultureInfo parCultureInfo)
        {
            string requete = "SELECT nIdFonctionTree, nIdParent, nLevel, nOrder, nIdFonction, szValue, nType, szFonctionTreeName "
                + "FROM FonctionTreeUT WHERE nIdFonction = "
                + parIdFonction;

            ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);

            // Scans the whole cache rather than only the rows just read, so the first cached
            // record in list order whose IDFonction matches wins. That holds even when several
            // tree nodes use the same function or the match came from an earlier query.
            foreach (DFonctionTree dFT in _ListeDFonctionTree)
            {
                if (dFT.IDFonction == parIdFonction) return dFT;
            }
            return null;
        }

        public DFonctionTree Lire_Fonction(string parName,
            Database parBaseCatalogue,
            CultureInfo parCultureInfo)
        {
            // Single quotes are doubled to keep the name inside the SQL literal, so l'outil
            // becomes 'l''outil'; a null name becomes an empty literal.
            string requete = "SELECT nIdFonctionTree, nIdParent, nLevel, nOrder, nIdFonction, szValue, nType, szFonctionTreeName "
                + "FROM FonctionTreeUT WHERE szFonctionTreeName = '"
                + (parName ?? "").Replace("'", "''") + "'";

            ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);

            // The cache is matched with string.Equals, an exact ordinal comparison, so the result
            // can differ from the database's own comparison of szFonctionTreeName; a null parName
            // matches no cached name here.
            foreach (DFonctionTree dFT in _ListeDFonctionTree)
            {
                if (dFT.Name.Equals(parName)) return dFT;
            }
            return null;
        }

        /// <summary>
        /// Returns the nodes of level parNiveau, optionally only the children of parParent, ordered
        /// by nOrder. When allowed function types are given, a node is kept only if functions of an
        /// allowed type sit below it: level 1 is kept through a grandchild, level 2 through a child
        /// and level 3 through its own nIdFonction.
        /// </summary>
        public ListeDFonctionTree Lire_NiveauParentType(short parNiveau,
            FonctionTree parParent, 
            ListeTypeFonction parListeTypeFonctionAutorisee,
            Database parBaseCatalogue,
            CultureInfo parCultureInfo)
        {
            string requete = "";

            // A null or empty type list means no type filtering at all, so only the level and the
            // parent restrict the rows.
            if (parListeTypeFonctionAutorisee == null || parListeTypeFonctionAutorisee.Count == 0)
            {
                if (parParent != null)
                {
                    requete = "SELECT DISTINCT nIdFonctionTree, nIdParent, nLevel, nOrder, nIdFonction, szValue, nType, szFonctionTreeName "
                        + "FROM FonctionTreeUT WHERE nLevel = "
                        + parNiveau + " AND nIdParent = " + parParent.DonneesFonctionTree.ID
                        + " ORDER BY nOrder ";
                }
                else
                {
                    // Without a parent, nodes of that level from every branch are returned.
                    requete = "SELECT DISTINCT nIdFonctionTree, nIdParent, nLevel, nOrder, nIdFonction, szValue, nType, szFonctionTreeName "
                        + "FROM FonctionTreeUT WHERE nLevel = "
                        + parNiveau + " ORDER BY nOrder ";
                }
            }
            else
            {
                switch (parNiveau)
                {
                    case 1:
                        // Keeps level-1 nodes having a grandchild (ft1 to ft2 to ft3) whose
                        // function has an allowed type. DISTINCT collapses the repeats a node gets
                        // from several qualifying grandchildren. parParent is not used in this
                        // query and is applied only in the loop below. The type list enters
                        // through its string conversion, which must give the inside of the IN
                        // clause, such as 1, 4.
                        requete = "SELECT DISTINCT ft1.nIdFonctionTree, ft1.nIdParent, ft1.nLevel, ft1.nOrder, "
                            + "ft1.nIdFonction, ft1.szValue, ft1.nType, ft1.szFonctionTreeName "
                            + "FROM FonctionTreeUT ft1, FonctionTreeUT ft2, FonctionTreeUT ft3, FonctionUT "
                            + "WHERE ft1.nLevel = " + parNiveau
                            + " AND ft2.nIdParent = ft1.nIdFonctionTree AND ft3.nIdParent = ft2.nIdFonctionTree "
                            + "AND FonctionUT.nType in ( " + parListeTypeFonctionAutorisee + " ) "
                            + "AND ft3.nIdFonction = FonctionUT.nIdFonction ORDER BY ft1.nOrder ";
                        break;
                    case 2:
                        if (parParent != null)
                        {
                            // Keeps level-2 nodes with at least one child whose function type is
                            // allowed; with a parent, only that parent's children.
                            requete = "SELECT DISTINCT ft2.nIdFonctionTree, ft2.nIdParent, ft2.nLevel, ft2.nOrder, "
                                + "ft2.nIdFonction, ft2.szValue, ft2.nType, ft2.szFonctionTreeName "
                                + "FROM FonctionTreeUT ft2, FonctionTreeUT ft3, FonctionUT WHERE ft2.nLevel = "
                                + parNiveau + " AND ft2.nIdParent = " + parParent.DonneesFonctionTree.ID
                                + " AND ft3.nIdParent = ft2.nIdFonctionTree AND FonctionUT.nType in ( "
                                + parListeTypeFonctionAutorisee + " ) AND ft3.nIdFonction = FonctionUT.nIdFonction "
                                + "ORDER BY ft2.nOrder ";
                        }
                        else
                        {
                            requete = "SELECT DISTINCT ft2.nIdFonctionTree, ft2.nIdParent, ft2.nLevel, ft2.nOrder, "
                                + "ft2.nIdFonction, ft2.szValue, ft2.nType, ft2.szFonctionTreeName "
                                + "FROM FonctionTreeUT ft2, FonctionTreeUT ft3, FonctionUT WHERE ft2.nLevel = "
                                + parNiveau + " AND ft3.nIdParent = ft2.nIdFonctionTree AND FonctionUT.nType in ( "
                                + parListeTypeFonctionAutorisee + " ) AND ft3.nIdFonction = FonctionUT.nIdFonction "
                                + "ORDER BY ft2.nOrder ";
                        }
                        break;
                    case 3:
                        if (parParent != null)
                        {
                            // At level 3 the node's own nIdFonction must refer to a function of an
                            // allowed type.
                            requete = "SELECT DISTINCT FonctionTreeUT.nIdFonctionTree, FonctionTreeUT.nIdParent, "
                                + "FonctionTreeUT.nLevel, FonctionTreeUT.nOrder, FonctionTreeUT.nIdFonction, "
                                + "FonctionTreeUT.szValue, FonctionTreeUT.nType, FonctionTreeUT.szFonctionTreeName "
                                + "FROM FonctionTreeUT, FonctionUT WHERE FonctionTreeUT.nLevel = "
                                + parNiveau + " AND FonctionTreeUT.nIdParent = " + parParent.DonneesFonctionTree.ID
                                + " AND FonctionUT.nType in ( " + parListeTypeFonctionAutorisee + " ) AND "
                                + "FonctionTreeUT.nIdFonction = FonctionUT.nIdFonction ORDER BY FonctionTreeUT.nOrder ";
                        }
                        else
                        {
                            requete = "SELECT DISTINCT FonctionTreeUT.nIdFonctionTree, FonctionTreeUT.nIdParent, "
                                + "FonctionTreeUT.nLevel, FonctionTreeUT.nOrder, FonctionTreeUT.nIdFonction, "
                                + "FonctionTreeUT.szValue, FonctionTreeUT.nType, FonctionTreeUT.szFonctionTreeName "
                                + "FROM FonctionTreeUT, FonctionUT WHERE FonctionTreeUT.nLevel = "
                                + parNiveau + " AND FonctionUT.nType in ( " + parListeTypeFonctionAutorisee + " ) "
                                + "AND FonctionTreeUT.nIdFonction = FonctionUT.nIdFonction "
                                + "ORDER BY FonctionTreeUT.nOrder ";
                        }
                        break;
                    default:
                        // Pas de code
                        break;
                }
            }

            // Seuls les noeuds retenus par la requête, pas toute la liste partagée
            ListeDFonctionTree lus = ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);
            // A fresh list is returned so callers do not receive the shared cache, but its entries
            // are the cached objects themselves, so changing them changes the cache.
            ListeDFonctionTree liste = new ListeDFonctionTree();

            // lus holds only this query's records, in the nOrder order of the query, so the result
            // keeps that order.
            foreach (DFonctionTree dFT in lus)
            {
                // Re-checks level and parent in memory. With a type list at level 1 this is the
                // only place parParent restricts the result: for a parent with ID 5, only rows
                // whose IDParent is 5 are kept.
                if (parParent != null)
                {
                    if ((dFT.Niveau == parNiveau) && (dFT.IDParent == parParent.DonneesFonctionTree.ID))
                    {
                        liste.Add(dFT);
                    }
                }
                else if (parListeTypeFonctionAutorisee != null)
                {
                    // Both remaining branches keep every row of the requested level, whatever the
                    // type list.
                    if (dFT.Niveau == parNiveau)
                    {
                        liste.Add(dFT);
                    }
                }
                else
                {
                    if (dFT.Niveau == parNiveau)
                    {
                        liste.Add(dFT);
                    }
                }
            }
            return liste;
        }

        /// <summary>
        /// Runs the query and, for each row, updates or creates the cached record with that
        /// nIdFonctionTree. It returns only the records touched by this query, in reader order.
        /// Columns are read by position, so every SELECT must list nIdFonctionTree, nIdParent,
        /// nLevel, nOrder, nIdFonction, szValue, nType and szFonctionTreeName in that order.
        /// </summary>
        private ListeDFonctionTree ExecuterRequete(string parRequete, Database parBaseCatalogue, CultureInfo parCultureInfo)
        {
            ListeDFonctionTree lus = new ListeDFonctionTree();
            AsaDataReader enreg = (AsaDataReader)parBaseCatalogue.ExecuteQuery(parRequete,
                Database.returnType.DataReader);

            while (enreg.Read())
            {
                // Looking the ID up before creating a record keeps one object per tree node across
                // queries, so records handed out earlier also see the refreshed values.
                DFonctionTree dFT = _ListeDFonctionTree.Find((short)enreg.GetValue(0));
                if (dFT == null)
                {
                    dFT = new DFonctionTree();
                    _ListeDFonctionTree.Add(dFT);
                }
                // The casts unbox the reader values directly, so each numeric column must come
                // back as a short and each text column as a string. A NULL value arrives as DBNull
                // and makes the cast throw.
                dFT.ID = (short)(enreg.GetValue(0));
                dFT.IDParent = (short)(enreg.GetValue(1));
                dFT.Niveau = (short)(enreg.GetValue(2));
                dFT.Ordre = (short)(enreg.GetValue(3));
                dFT.IDFonction = (short)enreg.GetValue(4);
                dFT.Texte = (string)(enreg.GetValue(5));
                dFT.Type = (short)(enreg.GetValue(6));
                dFT.Name = (string)(enreg.GetValue(7));
                // A row repeated in the result set would put the same cached object into lus
                // twice, which the DISTINCT queries above avoid.
                lus.Add(dFT);
            }
            enreg.Close();
            return lus;
        }
        #endregion

        /// <summary>
        /// Connexion à la base de données
        /// </summary>
        private Database m_baseCatalogue;

        /// <summary>
        /// Culture des chaînes de caractères lues en base
        /// </summary>
        private CultureInfo m_cultureInfo;

        /// <summary>
        /// Constructeur
        /// </summary>
        public ADFonctionTree(Database parBaseCatalogue, CultureInfo parCultureInfo)
        {
            // Only this constructor sets the connection and culture used by the FonctionTree
            // methods below; an instance from getInstance or the parameterless constructor leaves
            // both null.
            m_baseCatalogue = parBaseCatalogue;
            m_cultureInfo = parCultureInfo;
        }

        /// <summary>
        /// Renseigne la liste des éléments de la FonctionTree pour le noeud Parent
        /// au niveau parNiveau
        /// </summary>
        /// <param name="parListe">La liste à renseigner<par>
        /// <param name="parNiveau"></param>
        /// <param name="parParent">Parent.</par>
        public void Lire(ListeFonctionTree parListe, short parNiveau, FonctionTree parParent,
            ListeTypeFonction parListeTypeFonctionAutorisee)
        {
            // Requête utilisée
            string page = "";

            #region requete
            // Builds the same level, parent and type queries as Lire_NiveauParentType but selects
            // seven columns, leaving out szFonctionTreeName. The rows are used as they come, with
            // no filtering in memory, so at level 1 with a type list parParent has no effect here.
            if (parListeTypeFonctionAutorisee == null || parListeTypeFonctionAutorisee.Count == 0)
            {
                if (parParent != null)
                {
                    page =
                        "SELECT DISTINCT nIdFonctionTree, nIdParent, nLevel, nOrder, nIdFonction, szValue, nType " +
                        " FROM FonctionTreeUT WHERE nLevel = " + parNiveau + " AND nIdParent = " +
                        parParent.DonneesFonctionTree.ID + " ORDER BY nOrder ";
                }
                else
                {
                    page =
                        "SELECT DISTINCT nIdFonctionTree, nIdParent, nLevel, nOrder, nIdFonction, szValue, nType " +
                        " FROM FonctionTreeUT WHERE nLevel = " + parNiveau + " ORDER BY nOrder ";
                }
            }
            else
            {
                switch (parNiveau)
                {
                    case 1:
                        page =
                            "SELECT DISTINCT ft1.nIdFonctionTree, ft1.nIdParent, ft1.nLevel, ft1.nOrder, ft1.nIdFonction, " +
                            " ft1.szValue, ft1.nType FROM FonctionTreeUT ft1, FonctionTreeUT ft2, FonctionTreeUT ft3, FonctionUT " +
                            " WHERE ft1.nLevel = " + parNiveau
                            + " AND ft2.nIdParent = ft1.nIdFonctionTree AND ft3.nIdParent = ft2.nIdFonctionTree " +
                            " AND FonctionUT.nType in ( " + parListeTypeFonctionAutorisee +
                            " ) AND ft3.nIdFonction = FonctionUT.nIdFonction ORDER BY ft1.nOrder ";
                        break;
                    case 2:
                        if (parParent != null)
                        {
                            page =
                                "SELECT DISTINCT ft2.nIdFonctionTree, ft2.nIdParent, ft2.nLevel, ft2.nOrder, " +
                                " ft2.nIdFonction, ft2.szValue, ft2.nType FROM FonctionTreeUT ft2, FonctionTreeUT ft3, FonctionUT " +
                                " WHERE ft2.nLevel = " + parNiveau + " AND ft2.nIdParent = " +
                                parParent.DonneesFonctionTree.ID +
                                " AND ft3.nIdParent = ft2.nIdFonctionTree AND FonctionUT.nType in ( " +
                                parListeTypeFonctionAutorisee + " ) AND ft3.nIdFonction = FonctionUT.nIdFonction " +
                                "ORDER BY ft2.nOrder ";
                        }
                        else
                        {
                            page =
                                "SELECT DISTINCT ft2.nIdFonctionTree, ft2.nIdParent, ft2.nLevel, ft2.nOrder, " +
                                " ft2.nIdFonction, ft2.szValue, ft2.nType FROM FonctionTreeUT ft2, FonctionTreeUT ft3, FonctionUT " +
                                " WHERE ft2.nLevel = " + parNiveau +
                                " AND ft3.nIdParent = ft2.nIdFonctionTree AND FonctionUT.nType in ( " +
                                parListeTypeFonctionAutorisee + " ) AND ft3.nIdFonction = FonctionUT.nIdFonction " +
                                "ORDER BY ft2.nOrder ";
                        }
                        break;

                    case 3:
                        if (parParent != null)
                        {
                            page =
                                "SELECT DISTINCT FonctionTreeUT.nIdFonctionTree, FonctionTreeUT.nIdParent, FonctionTreeUT.nLevel, FonctionTreeUT.nOrder, " +
                                " FonctionTreeUT.nIdFonction, FonctionTreeUT.szValue, FonctionTreeUT.nType FROM FonctionTreeUT, FonctionUT " +
                                " WHERE FonctionTreeUT.nLevel = " + parNiveau +
                                " AND FonctionTreeUT.nIdParent = " + parParent.DonneesFonctionTree.ID
                                + " AND FonctionUT.nType in ( " + parListeTypeFonctionAutorisee +
                                " ) AND FonctionTreeUT.nIdFonction = FonctionUT.nIdFonction " +
                                "ORDER BY FonctionTreeUT.nOrder ";
                        }
                        else
                        {
                            page =
                                "SELECT DISTINCT FonctionTreeUT.nIdFonctionTree, FonctionTreeUT.nIdParent, FonctionTreeUT.nLevel, FonctionTreeUT.nOrder, " +
                                " FonctionTreeUT.nIdFonction, FonctionTreeUT.szValue, FonctionTreeUT.nType FROM FonctionTreeUT, FonctionUT " +
                                " WHERE FonctionTreeUT.nLevel = " + parNiveau
                                + " AND FonctionUT.nType in ( " + parListeTypeFonctionAutorisee +
                                " ) AND FonctionTreeUT.nIdFonction = FonctionUT.nIdFonction " +
                                "ORDER BY FonctionTreeUT.nOrder ";
                        }
                        break;
                    default:
                        // Pas de code
                        break;
                }
            }
            #endregion

            // These helpers share this instance's connection and culture, and each result row
            // makes further queries through them.
            ADFonctionTree adFonctionTree = new ADFonctionTree(m_baseCatalogue, m_cultureInfo);
            ADFonction adFonction = new ADFonction(m_baseCatalogue, m_cultureInfo);

            // This reader stays open while the Parent and Fonction lookups below run their own
            // queries on the same m_baseCatalogue.
            AsaDataReader enreg = (AsaDataReader)m_baseCatalogue.ExecuteQuery(page,
                Database.returnType.DataReader);

            while (enreg.Read())
            {
                // Every row yields a new FonctionTree rather than a cached one, so two calls
                // return distinct objects for the same node.
                FonctionTree dFT = new FonctionTree();

                dFT.DonneesFonctionTree.ID = (short)(enreg.GetValue(0));
                dFT.DonneesFonctionTree.IDParent = (short)(enreg.GetValue(1));
                dFT.DonneesFonctionTree.Niveau = (short)(enreg.GetValue(2));
                dFT.DonneesFonctionTree.Ordre = (short)(enreg.GetValue(3));
                dFT.DonneesFonctionTree.IDFonction = (short)enreg.GetValue(4);
                dFT.DonneesFonctionTree.Texte = (string)(enreg.GetValue(5));
                dFT.DonneesFonctionTree.Type = (short)(enreg.GetValue(6));

                // Loads the parent chain recursively, one query per ancestor, until an IDParent of
                // -1 or an ID with no row ends it. If a node's parent exists and that parent's
                // IDParent is -1, the chain costs one query. The Parent is a new object even when
                // parParent was passed in.
                dFT.Parent = adFonctionTree.Lire(dFT.DonneesFonctionTree.IDParent);
                dFT.Fonction = adFonction.Lire(dFT.DonneesFonctionTree.IDFonction);
                // The back-link from the function to this node is set only when a function was
                // loaded; Lire(short) below does not set it.
                if (dFT.Fonction != null)
                {
                    dFT.Fonction.Parent = dFT;
                }

                // Rows are appended in nOrder order; parListe is not cleared, so entries already
                // in it stay in front.
                parListe.Add(dFT);
            }

            enreg.Close();
        }

        /// <summary>
        /// Retourne la FonctionTree associée à son identifiant.
        /// </summary>
        /// <param name="parIDFonctionTree"></param>
        /// <returns>La FonctionTree.</returns>
        public FonctionTree Lire(short parIDFonctionTree)
        {
            // -1 is the no-node ID, the value CompleterID writes when no row matches; returning
            // here ends the recursive Parent walk without a query.
            if (parIDFonctionTree == -1)
            {
                return null;
            }

            // Requête sur la table FonctionTreeUT
            string page =
                "SELECT nIdFonctionTree, nIdParent, nLevel, nOrder, nIdFonction, szValue, nType FROM FonctionTreeUT WHERE nIdFonctionTree = " +
                parIDFonctionTree;
            AsaDataReader enreg = (AsaDataReader)m_baseCatalogue.ExecuteQuery(page, Database.returnType.DataReader);
            // Only the first row is used, since nIdFonctionTree is matched by equality.
            if (enreg.Read())
            {
                FonctionTree dFT = new FonctionTree();
                dFT.DonneesFonctionTree.ID = (short)(enreg.GetValue(0));
                dFT.DonneesFonctionTree.IDParent = (short)(enreg.GetValue(1));
                dFT.DonneesFonctionTree.Niveau = (short)(enreg.GetValue(2));
                dFT.DonneesFonctionTree.Ordre = (short)(enreg.GetValue(3));
                dFT.DonneesFonctionTree.IDFonction = (short)enreg.GetValue(4);
                dFT.DonneesFonctionTree.Texte = (string)(enreg.GetValue(5));
                dFT.DonneesFonctionTree.Type = (short)(enreg.GetValue(6));
                ADFonctionTree adFonctionTree = new ADFonctionTree(m_baseCatalogue, m_cultureInfo);
                // The recursion climbs toward the root through Parent; unlike the list reader, the
                // loaded Fonction is not given this node as its Parent.
                dFT.Parent = adFonctionTree.Lire(dFT.DonneesFonctionTree.IDParent);
                // Lecture des fonctions associées à la fonction
                ADFonction adFonction = new ADFonction(m_baseCatalogue, m_cultureInfo);
                dFT.Fonction = adFonction.Lire(dFT.DonneesFonctionTree.IDFonction);
                enreg.Close();
                return dFT;
            }
            enreg.Close();
            return null;
        }

        /// <summary>
        /// Returns the FonctionTree associated with the Fonction object.
        /// </summary>
        /// <param name="parFonction">The Fonction object.</param>
        /// <returns>The FonctionTree object.</returns>
        public FonctionTree Lire(Fonction parFonction)
        {
            // -1 marks a function without a database ID, the same convention as this class's
            // CompleterID, so no query is made.
            if (parFonction.DonneesFonction.ID == -1)
            {
                return null;
            }

            // Requête sur la table FonctionTreeUT
            string page =
                "SELECT nIdFonctionTree, nIdParent, nLevel, nOrder, nIdFonction, szValue, nType FROM FonctionTreeUT WHERE nIdFonction = " +
                parFonction.DonneesFonction.ID;
            AsaDataReader enreg = (AsaDataReader) m_baseCatalogue.ExecuteQuery(page,
                Database.returnType.DataReader);
            // The query has no ORDER BY, so when several nodes reference the same function, the
            // database decides which row comes first and only that one is returned.
            if (enreg.Read())
            {
                FonctionTree dFT = new FonctionTree();
                dFT.DonneesFonctionTree.ID = (short) (enreg.GetValue(0));
                dFT.DonneesFonctionTree.IDParent = (short) (enreg.GetValue(1));
                dFT.DonneesFonctionTree.Niveau = (short) (enreg.GetValue(2));
                dFT.DonneesFonctionTree.Ordre = (short) (enreg.GetValue(3));
                dFT.DonneesFonctionTree.IDFonction = (short) enreg.GetValue(4);
                dFT.DonneesFonctionTree.Texte = (string) (enreg.GetValue(5));
                dFT.DonneesFonctionTree.Type = (short) (enreg.GetValue(6));
                ADFonctionTree adFonctionTree = new ADFonctionTree(m_baseCatalogue, m_cultureInfo);
                dFT.Parent = adFonctionTree.Lire(dFT.DonneesFonctionTree.IDParent);
                // The caller's Fonction object is attached as it is rather than read again, and
                // its own Parent is left unchanged.
                dFT.Fonction = parFonction;
                enreg.Close();
                return dFT;
            }
            enreg.Close();
            return null;
        }

        /// <summary>
        /// Complète les ID de la FonctionTree et des objets associés
        /// en fonction des informations connues.
        /// </summary>
        /// <param name="parFonctionTree"></param>
        public void CompleterID(FonctionTree parFonctionTree)
        {
            // Ancestors are completed first, through recursion, so the top ancestor queries first
            // and each parent's ID is known before it is copied into IDParent. When Parent is null
            // the existing IDParent is kept.
            if (parFonctionTree.Parent != null)
            {
                ADFonctionTree adFT = new ADFonctionTree(m_baseCatalogue, m_cultureInfo);
                adFT.CompleterID(parFonctionTree.Parent);
                // If the parent was not found its ID is -1, which then becomes this node's
                // IDParent and is searched for as such.
                parFonctionTree.DonneesFonctionTree.IDParent = parFonctionTree.Parent.DonneesFonctionTree.ID;
            }

            // In the same way, the function's ID is resolved before it is used as nIdFonction; a
            // null Fonction keeps the current IDFonction.
            if (parFonctionTree.Fonction != null)
            {
                ADFonction adFonction = new ADFonction(m_baseCatalogue, m_cultureInfo);
                adFonction.CompleterID(parFonctionTree.Fonction);
                parFonctionTree.DonneesFonctionTree.IDFonction = parFonctionTree.Fonction.DonneesFonction.ID;
            }

            // The node is identified by all five stored fields together. For example, parent 12,
            // function 40, type 1, level 3 and order 2 give WHERE nIdParent = 12 AND nIdFonction =
            // 40 AND nType = 1 AND nLevel = 3 AND nOrder = 2. The node's text takes no part in the
            // match.
            string requete = "SELECT nIdFonctionTree "
                + "FROM FonctionTreeUT "
                + "WHERE nIdParent = " + parFonctionTree.DonneesFonctionTree.IDParent
                + " AND nIdFonction = " + parFonctionTree.DonneesFonctionTree.IDFonction
                + " AND nType = " + parFonctionTree.DonneesFonctionTree.Type
                + " AND nLevel = " + parFonctionTree.DonneesFonctionTree.Niveau
                + " AND nOrder = " + parFonctionTree.DonneesFonctionTree.Ordre;

            AsaDataReader enreg = (AsaDataReader)m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);
            // The first matching row supplies the ID; when several rows match, the database
            // decides which one comes first.
            if (enreg.Read())
            {
                parFonctionTree.DonneesFonctionTree.ID = (short)enreg.GetValue(0);
            }
            else
            {
                // -1 marks the node as absent from the table, the same value Lire(short) treats as
                // no node.
                parFonctionTree.DonneesFonctionTree.ID = -1;
            }

            enreg.Close();
        }
    }
}
