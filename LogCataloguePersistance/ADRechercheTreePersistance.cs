/*
 * Reads search-tree entries from the catalogue database and hands them back as shared, cached
 * objects. Lire builds one SQL query from the filter's level and type and from up to three
 * selected values, runs it, and appends one object per returned row to the caller's list. Each
 * row's id goes through GetRechercheTree, so every call, from any thread, gets the same instance
 * for the same id, and that instance is refreshed in place with the row's level, type and text.
 * Echapper doubles apostrophes in every value pasted into the query text. The only shared state is
 * the static id-to-object table, which is guarded by a lock.
 */
using System;
using System.Collections;
using iAnywhere.Data.AsaClient;

using LogASA;

using LogCatalogue;

namespace LogCataloguePersistance
{
    /// <summary>
    /// Static holder of the id-keyed cache (m_rechercheTreesTable) that Lire fills through
    /// GetRechercheTree; entries are only ever added, so the table lives and grows for the whole
    /// process.
    /// </summary>
    public static class ADRechercheTreePersistance
    {

        //@Memory optim
        static private System.Collections.Hashtable m_rechercheTreesTable = new Hashtable();

        //@Memory optim
        static public RechercheTree GetRechercheTree(Int16 idRechercheTree)
        {
            // Stays null until the lookup below finds or creates an entry; after the lock block it
            // is always non-null.
            RechercheTree rechercheTree = null;

            // The lookup and the Add must happen as one step: if two threads both missed for the
            // same id and both called Add, the second Hashtable.Add would throw ArgumentException
            // for the duplicate key.
            lock (m_rechercheTreesTable.SyncRoot)
            {
                // The Hashtable indexer returns null for a missing key instead of throwing. The
                // key is a boxed Int16, so only an Int16 with the same value matches; an Int32
                // with the same number would not find the entry.
                rechercheTree = m_rechercheTreesTable[idRechercheTree] as RechercheTree;
                
                // A miss creates the single instance for this id; every later call with the same
                // id returns that same object.
                if (rechercheTree == null)
                {
                    //nouveau
                    rechercheTree = new RechercheTree();
                    // Only the id is set here; level, type and text are left at their defaults
                    // until a caller such as Lire fills them in.
                    rechercheTree.DonneesRechercheTree.ID = idRechercheTree;
                    // Nothing ever removes entries, so the table holds one object per distinct id
                    // ever requested.
                    m_rechercheTreesTable.Add(idRechercheTree, rechercheTree);
                }
            }

            // The instance is shared, so changes a caller makes to it are seen by every other
            // holder of the same id.
            return rechercheTree;
        }

        //double les apostrophes d'une valeur placée dans la requête
        static private string Echapper(string texte)
        {
            // Doubles each single quote so the value stays inside the quoted SQL literal; for
            // example l'eau becomes l''eau. A null input returns null, and concatenating null in
            // C# yields an empty string, so the query then compares szValue = ''.
            return texte == null ? null : texte.Replace("'", "''");
        }
       
        /// <summary>
        /// Appends to parListe, without clearing it, every distinct entry whose level and type
        /// equal parFiltre's. When parListeValeurFiltre is given, its one to three values narrow
        /// the result through parent links (nIdParent) in RechercheTree or shared references
        /// (nIdRef) in LienRechercheTreeRef. Branching uses parFiltre.Type/Niveau and each value's
        /// Type/Niveau, while the SQL compares against parFiltre.DonneesFiltre.Niveau/Type. In
        /// every query, alias rt0 is the row returned and alias rt1 is matched on the first value's
        /// text.
        /// </summary>
        static public void Lire(ListeRechercheTree parListe,
                                    Filtre parFiltre,
                                    ListeRechercheTree parListeValeurFiltre,
                                    Database baseCatalogue)
        {
            // An empty string means no query was built; the check at the end then skips the
            // database entirely.
            string requete = "";

            // With no value list, every row at the filter's level and type is returned. A non-null
            // but empty list matches none of the count branches below, so the query stays empty
            // and nothing is added.
            if (parListeValeurFiltre == null)
                requete =
                "SELECT DISTINCT nIdRechercheTree, szValue " +
                "FROM RechercheTree " +
                "WHERE nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                " AND nType = " + parFiltre.DonneesFiltre.Type.ToString();
            else
                if (parListeValeurFiltre.Count == 1)
            {
                // The as cast yields null for an element that is not a RechercheTree, and the
                // first rt1.Type access below would then throw NullReferenceException.
                RechercheTree rt1 = parListeValeurFiltre[0] as RechercheTree;

                //0 -> filtre inverse 1
                if (parFiltre.Type == TypeFiltre.Normal) //normal
                {
                    // Level 1 target (rt0 is a family row). The branches walk nIdParent links
                    // upward from the value's row to rt0, or join through LienRechercheTreeRef
                    // when the value is of the other filter type. DISTINCT is needed because
                    // several child or link rows can lead to the same rt0.
                    if (parFiltre.Niveau == TypeNiveauRechercheTree.FamilleProduit) //1
                    {
                        // Normal value at the series level: its row's parent must be rt0 itself.
                        // For another normal level, rt1's parent is rt2 and rt2's parent is rt0,
                        // two steps up. For a non-normal value, rt0 → child rt2 → grandchild rt3,
                        // and rt3 must share an nIdRef in the link table with the value's row rt1.
                        // Trace: value "X" at the series level with parent id 5 returns the family
                        // row with id 5, provided its level and type match.
                        if (rt1.Type == TypeFiltre.Normal) //normal
                            if (rt1.Niveau == TypeNiveauRechercheTree.SerieProduit) //2
                                requete =
                                "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                                "FROM RechercheTree rt0, RechercheTree rt1 " +
                                "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                                " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                                " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                                " AND rt1.nIdParent = rt0.nIdRechercheTree";
                            else
                                requete =
                                "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                                "FROM RechercheTree rt0, RechercheTree rt1, RechercheTree rt2 " +
                                "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                                " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                                " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                                " AND rt1.nIdParent = rt2.nIdRechercheTree" +
                                " AND rt2.nIdParent = rt0.nIdRechercheTree";
                        else
                            requete =
                                "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                                "FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2, RechercheTree rt3 " +
                                "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                                " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                                " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                                " AND rt2.nIdParent = rt0.nIdRechercheTree" +
                                " AND rt3.nIdParent = rt2.nIdRechercheTree" +
                                " AND lrtr1.nIdRechercheTree = rt3.nIdRechercheTree" +
                                " AND lrtr2.nIdRechercheTree = rt1.nIdRechercheTree" +
                                " AND lrtr1.nIdRef = lrtr2.nIdRef";
                    }

                    else
                        if (parFiltre.Niveau == TypeNiveauRechercheTree.SerieProduit) //2
                        {
                            // Series target (level 2). A normal family value must be rt0's parent.
                            // Any other normal value must be a direct child of rt0. A non-normal
                            // value is tied by a shared nIdRef to some child rt2 of rt0.
                            if (rt1.Type == TypeFiltre.Normal) //normal
                                if (rt1.Niveau == TypeNiveauRechercheTree.FamilleProduit) //1
                                    requete =
                                    "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                                    "FROM RechercheTree rt0, RechercheTree rt1 " +
                                    "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                                    " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                                    " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                                    " AND rt0.nIdParent = rt1.nIdRechercheTree";
                                else
                                    requete =
                                    "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                                    "FROM RechercheTree rt0, RechercheTree rt1 " +
                                    "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                                    " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                                    " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                                    " AND rt1.nIdParent = rt0.nIdRechercheTree";
                            else
                                requete =
                                    "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                                    "FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2 " +
                                    "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                                    " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                                    " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                                    " AND rt2.nIdParent = rt0.nIdRechercheTree" +
                                    " AND lrtr1.nIdRechercheTree = rt2.nIdRechercheTree" +
                                    " AND lrtr2.nIdRechercheTree = rt1.nIdRechercheTree" +
                                    " AND lrtr1.nIdRef = lrtr2.nIdRef";
                        }

                        else
                        {
                            // Any other target level, for example the function level (3). A normal
                            // family value is rt0's grandparent (rt0 → rt2 → rt1). Another normal
                            // value is rt0's direct parent. A non-normal value shares an nIdRef
                            // directly with rt0.
                            if (rt1.Type == TypeFiltre.Normal) //normal
                                if (rt1.Niveau == TypeNiveauRechercheTree.FamilleProduit) //1
                                    requete =
                                    "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                                    "FROM RechercheTree rt0, RechercheTree rt1, RechercheTree rt2 " +
                                    "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                                    " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                                    " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                                    " AND rt2.nIdParent = rt1.nIdRechercheTree" +
                                    " AND rt0.nIdParent = rt2.nIdRechercheTree";
                                else
                                    requete =
                                    "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                                    "FROM RechercheTree rt0, RechercheTree rt1 " +
                                    "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                                    " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                                    " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                                    " AND rt0.nIdParent = rt1.nIdRechercheTree";
                            else
                                requete =
                                    "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                                    "FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1 " +
                                    "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                                    " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                                    " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                                    " AND lrtr1.nIdRechercheTree = rt0.nIdRechercheTree" +
                                    " AND lrtr2.nIdRechercheTree = rt1.nIdRechercheTree" +
                                    " AND lrtr1.nIdRef = lrtr2.nIdRef";
                        }
                }

                else //1
                    if (rt1.Niveau == TypeNiveauRechercheTree.FamilleProduit) //1
                {
                    // Non-normal filter type: rt0 itself must share an nIdRef with a tree row
                    // found below the value. A family value reaches that row two levels down (rt1
                    // → rt2 → rt3), so rt0 is linked to one of the family's grandchildren.
                    requete =
                    "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                    "FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2, RechercheTree rt3 " +
                    "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                    " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                    " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                    " AND rt2.nIdParent = rt1.nIdRechercheTree" +
                    " AND rt3.nIdParent = rt2.nIdRechercheTree" +
                    " AND lrtr1.nIdRechercheTree = rt0.nIdRechercheTree" +
                    " AND lrtr2.nIdRechercheTree = rt3.nIdRechercheTree" +
                    " AND lrtr1.nIdRef = lrtr2.nIdRef";
                }
                else
                    if (rt1.Niveau == TypeNiveauRechercheTree.SerieProduit) //2
                {
                    // A series value is linked through one of its direct children rt2. For any
                    // other value level (the following else), the value's own row rt1 shares the
                    // nIdRef with rt0.
                    requete =
                    "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                    "FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2 " +
                    "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                    " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                    " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                    " AND rt2.nIdParent = rt1.nIdRechercheTree" +
                    " AND lrtr1.nIdRechercheTree = rt0.nIdRechercheTree" +
                    " AND lrtr2.nIdRechercheTree = rt2.nIdRechercheTree" +
                    " AND lrtr1.nIdRef = lrtr2.nIdRef";
                }
                 else
                    requete =
                    "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                    "FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1 " +
                    "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                    " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                    " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                    " AND lrtr1.nIdRechercheTree = rt0.nIdRechercheTree" +
                    " AND lrtr2.nIdRechercheTree = rt1.nIdRechercheTree" +
                    " AND lrtr1.nIdRef = lrtr2.nIdRef";
            }
            else if (parListeValeurFiltre.Count == 2)
            {
                // Position in the list matters: element 0 is always matched as SQL alias rt1 and
                // element 1 as rt2. The branches expect the first value to be the one whose place
                // in the tree is tested, so swapping the two changes which query is built.
                RechercheTree rt1 = parListeValeurFiltre[0] as RechercheTree;
                // When the filter type is not normal (the branch after this normal block), rt0 is
                // always linked by nIdRef to a row under the first value. With a family first
                // value and a series second value, the second value must be a child of the first
                // and rt0 is linked to one of its children. With a family first value and any
                // other second value, the second value is a grandchild of the first and rt0 is
                // linked to it directly. Otherwise the second value must be a child of the first
                // and is linked to rt0.
                RechercheTree rt2 = parListeValeurFiltre[1] as RechercheTree;

                //0 -> filtre inverse 1
                if (parFiltre.Type == TypeFiltre.Normal) //normal
                {
                    // Family target with two values. A normal series first value followed by a
                    // function second value gives a pure tree chain, second → first → rt0. A
                    // series first value followed by a non-function second value keeps the first
                    // value as rt0's child and links the second value by nIdRef to one of the
                    // first value's children. The last query applies when the first value is
                    // normal but not at the series level: its row is a grandchild of rt0 (through
                    // rt3), and the second value shares an nIdRef with it.
                    if (parFiltre.Niveau == TypeNiveauRechercheTree.FamilleProduit) //1
                    {
                        // The first else below pairs with the rt2 level test and the second with
                        // the rt1 level test, because each else binds to the nearest unmatched if.
                        if (rt1.Type == TypeFiltre.Normal) //normal
                            if (rt1.Niveau == TypeNiveauRechercheTree.SerieProduit) //2
                                if (rt2.Niveau == TypeNiveauRechercheTree.FonctionProduit)//3
                                    requete =
                                    "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                                    "FROM RechercheTree rt0, RechercheTree rt1, RechercheTree rt2 " +
                                    "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                                    " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                                    " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                                    " AND rt2.szValue = '" + Echapper(rt2.DonneesRechercheTree.Texte) + "'" +
                                    " AND rt2.nIdParent = rt1.nIdRechercheTree" +
                                    " AND rt1.nIdParent = rt0.nIdRechercheTree";
                                else
                                    requete =
                                    "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                                    "FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2, RechercheTree rt3 " +
                                    "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                                    " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                                    " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                                    " AND rt2.szValue = '" + Echapper(rt2.DonneesRechercheTree.Texte) + "'" +
                                    " AND rt1.nIdParent = rt0.nIdRechercheTree" +
                                    " AND rt3.nIdParent = rt1.nIdRechercheTree" +
                                    " AND lrtr1.nIdRechercheTree = rt2.nIdRechercheTree" +
                                    " AND lrtr2.nIdRechercheTree = rt3.nIdRechercheTree" +
                                    " AND lrtr1.nIdRef = lrtr2.nIdRef";

                            else
                                requete =
                                    "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                                    "FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2, RechercheTree rt3 " +
                                    "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                                    " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                                    " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                                    " AND rt2.szValue = '" + Echapper(rt2.DonneesRechercheTree.Texte) + "'" +
                                    " AND rt1.nIdParent = rt3.nIdRechercheTree" +
                                    " AND rt3.nIdParent = rt0.nIdRechercheTree" +
                                    " AND lrtr1.nIdRechercheTree = rt1.nIdRechercheTree" +
                                    " AND lrtr2.nIdRechercheTree = rt2.nIdRechercheTree" +
                                    " AND lrtr1.nIdRef = lrtr2.nIdRef";
                    }
                    else
                        if (parFiltre.Niveau == TypeNiveauRechercheTree.SerieProduit) //2
                        {
                            // Series target with two values. With a normal family first value and
                            // a function second value, rt0 is the first value's child and the
                            // second value's parent. With a family first value and a non-function
                            // second value, rt0 is still the family's child and one of rt0's
                            // children is linked by nIdRef to the second value. With a normal
                            // first value that is not a family, the first value is rt0's child and
                            // is ref-linked to the second value.
                            if (rt1.Type == TypeFiltre.Normal) //normal
                                if (rt1.Niveau == TypeNiveauRechercheTree.FamilleProduit) //1
                                    if (rt2.Niveau == TypeNiveauRechercheTree.FonctionProduit)//3
                                        requete =
                                        "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                                        "FROM RechercheTree rt0, RechercheTree rt1, RechercheTree rt2 " +
                                        "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                                        " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                                        " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                                        " AND rt2.szValue = '" + Echapper(rt2.DonneesRechercheTree.Texte) + "'" +
                                        " AND rt0.nIdParent = rt1.nIdRechercheTree" +
                                        " AND rt2.nIdParent = rt0.nIdRechercheTree";
                                    else
                                        requete =
                                        "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                                        "FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2, RechercheTree rt3 " +
                                        "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                                        " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                                        " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                                        " AND rt2.szValue = '" + Echapper(rt2.DonneesRechercheTree.Texte) + "'" +
                                        " AND rt0.nIdParent = rt1.nIdRechercheTree" +
                                        " AND rt3.nIdParent = rt0.nIdRechercheTree" +
                                        " AND lrtr1.nIdRechercheTree = rt3.nIdRechercheTree" +
                                        " AND lrtr2.nIdRechercheTree = rt2.nIdRechercheTree" +
                                        " AND lrtr1.nIdRef = lrtr2.nIdRef";
                                else
                                    requete =
                                    "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                                    "FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2 " +
                                    "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                                    " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                                    " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                                    " AND rt2.szValue = '" + Echapper(rt2.DonneesRechercheTree.Texte) + "'" +
                                    " AND rt1.nIdParent = rt0.nIdRechercheTree" +
                                    " AND lrtr1.nIdRechercheTree = rt1.nIdRechercheTree" +
                                    " AND lrtr2.nIdRechercheTree = rt2.nIdRechercheTree" +
                                    " AND lrtr1.nIdRef = lrtr2.nIdRef";
                        }
                        else
                            if (rt1.Type == TypeFiltre.Normal) //normal
                            {
                                // Any other target level. With a family first value and a series
                                // second value the chain is rt0 → second → first through
                                // nIdParent. With a family first value and another second value,
                                // rt0's parent rt3 is a child of the family and rt0 is ref-linked
                                // to the second value. Otherwise the first value is rt0's parent
                                // and rt0 is ref-linked to the second value.
                                if (rt1.Niveau == TypeNiveauRechercheTree.FamilleProduit) //1
                                    if (rt2.Niveau == TypeNiveauRechercheTree.SerieProduit) //2
                                        requete =
                                        "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                                        "FROM RechercheTree rt0, RechercheTree rt1, RechercheTree rt2 " +
                                        "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                                        " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                                        " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                                        " AND rt2.szValue = '" + Echapper(rt2.DonneesRechercheTree.Texte) + "'" +
                                        " AND rt0.nIdParent = rt2.nIdRechercheTree" +
                                        " AND rt2.nIdParent = rt1.nIdRechercheTree";
                                    else
                                        requete =
                                        "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                                        "FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2, RechercheTree rt3 " +
                                        "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                                        " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                                        " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                                        " AND rt2.szValue = '" + Echapper(rt2.DonneesRechercheTree.Texte) + "'" +
                                        " AND rt0.nIdParent = rt3.nIdRechercheTree" +
                                        " AND rt3.nIdParent = rt1.nIdRechercheTree" +
                                        " AND lrtr1.nIdRechercheTree = rt0.nIdRechercheTree" +
                                        " AND lrtr2.nIdRechercheTree = rt2.nIdRechercheTree" +
                                        " AND lrtr1.nIdRef = lrtr2.nIdRef";
                                else
                                    requete =
                                    "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                                    "FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2 " +
                                    "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                                    " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                                    " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                                    " AND rt2.szValue = '" + Echapper(rt2.DonneesRechercheTree.Texte) + "'" +
                                    " AND rt0.nIdParent = rt1.nIdRechercheTree" +
                                    " AND lrtr1.nIdRechercheTree = rt0.nIdRechercheTree" +
                                    " AND lrtr2.nIdRechercheTree = rt2.nIdRechercheTree" +
                                    " AND lrtr1.nIdRef = lrtr2.nIdRef";
                            }
                }

                else //1
                    if (rt1.Niveau == TypeNiveauRechercheTree.FamilleProduit) //1
                        if (rt2.Niveau == TypeNiveauRechercheTree.SerieProduit) //2
                            requete =
                            "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                            "FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2, RechercheTree rt3 " +
                            "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                            " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                            " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                            " AND rt2.szValue = '" + Echapper(rt2.DonneesRechercheTree.Texte) + "'" +
                            " AND rt2.nIdParent = rt1.nIdRechercheTree" +
                            " AND rt3.nIdParent = rt2.nIdRechercheTree" +
                            " AND lrtr1.nIdRechercheTree = rt0.nIdRechercheTree" +
                            " AND lrtr2.nIdRechercheTree = rt3.nIdRechercheTree" +
                            " AND lrtr1.nIdRef = lrtr2.nIdRef";
                        else
                            requete =
                            "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                            "FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2, RechercheTree rt3 " +
                            "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                            " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                            " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                            " AND rt2.szValue = '" + Echapper(rt2.DonneesRechercheTree.Texte) + "'" +
                            " AND rt2.nIdParent = rt3.nIdRechercheTree" +
                            " AND rt3.nIdParent = rt1.nIdRechercheTree" +
                            " AND lrtr1.nIdRechercheTree = rt0.nIdRechercheTree" +
                            " AND lrtr2.nIdRechercheTree = rt2.nIdRechercheTree" +
                            " AND lrtr1.nIdRef = lrtr2.nIdRef";
                    else
                        requete =
                        "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                        "FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2 " +
                        "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                        " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                        " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                        " AND rt2.szValue = '" + Echapper(rt2.DonneesRechercheTree.Texte) + "'" +
                        " AND rt2.nIdParent = rt1.nIdRechercheTree" +
                        " AND lrtr1.nIdRechercheTree = rt0.nIdRechercheTree" +
                        " AND lrtr2.nIdRechercheTree = rt2.nIdRechercheTree" +
                        " AND lrtr1.nIdRef = lrtr2.nIdRef";
            }
            else if (parListeValeurFiltre.Count == 3)
            {
                // With three values, only the filter's own type and level choose the query; the
                // values' types and levels are not examined, so their order alone decides their
                // role.
                RechercheTree rt1 = parListeValeurFiltre[0] as RechercheTree;
                // The second value always ends up linked to the first through nIdParent, either as
                // a child of it or, in the series case, as a child of rt0 which is itself a child
                // of the first.
                RechercheTree rt2 = parListeValeurFiltre[1] as RechercheTree;
                // In every three-value query the third value is reached only through a shared
                // nIdRef in the link table, never through nIdParent. When the filter type is not
                // normal (the final else), the third value must be a child of the second, the
                // second a child of the first, and rt0 must share an nIdRef with the third.
                RechercheTree rt3 = parListeValeurFiltre[2] as RechercheTree;

                //0 -> filtre inverse 1
                if (parFiltre.Type == TypeFiltre.Normal) //normal
                {
                    // Family target: the first value is rt0's child, the second is the first's
                    // child, and the second shares an nIdRef with the third. Series target: rt0 is
                    // the first value's child and the second value's parent, and the second is
                    // ref-linked to the third. Any other level: rt0's parent is the second value,
                    // whose parent is the first, and rt0 itself is ref-linked to the third.
                    if (parFiltre.Niveau == TypeNiveauRechercheTree.FamilleProduit) //1
                        requete =
                            "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                            "FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2, RechercheTree rt3 " +
                            "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                            " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                            " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                            " AND rt2.szValue = '" + Echapper(rt2.DonneesRechercheTree.Texte) + "'" +
                            " AND rt3.szValue = '" + Echapper(rt3.DonneesRechercheTree.Texte) + "'" +
                            " AND rt1.nIdParent = rt0.nIdRechercheTree" +
                            " AND rt2.nIdParent = rt1.nIdRechercheTree" +
                            " AND lrtr1.nIdRechercheTree = rt2.nIdRechercheTree" +
                            " AND lrtr2.nIdRechercheTree = rt3.nIdRechercheTree" +
                            " AND lrtr1.nIdRef = lrtr2.nIdRef";
                    else if (parFiltre.Niveau == TypeNiveauRechercheTree.SerieProduit) //2
                        requete =
                            "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                            "FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2, RechercheTree rt3 " +
                            "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                            " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                            " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                            " AND rt2.szValue = '" + Echapper(rt2.DonneesRechercheTree.Texte) + "'" +
                            " AND rt3.szValue = '" + Echapper(rt3.DonneesRechercheTree.Texte) + "'" +
                            " AND rt0.nIdParent = rt1.nIdRechercheTree" +
                            " AND rt2.nIdParent = rt0.nIdRechercheTree" +
                            " AND lrtr1.nIdRechercheTree = rt2.nIdRechercheTree" +
                            " AND lrtr2.nIdRechercheTree = rt3.nIdRechercheTree" +
                            " AND lrtr1.nIdRef = lrtr2.nIdRef";
                    else
                        requete =
                            "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                            "FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2, RechercheTree rt3 " +
                            "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                            " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                            " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                            " AND rt2.szValue = '" + Echapper(rt2.DonneesRechercheTree.Texte) + "'" +
                            " AND rt3.szValue = '" + Echapper(rt3.DonneesRechercheTree.Texte) + "'" +
                            " AND rt0.nIdParent = rt2.nIdRechercheTree" +
                            " AND rt2.nIdParent = rt1.nIdRechercheTree" +
                            " AND lrtr1.nIdRechercheTree = rt0.nIdRechercheTree" +
                            " AND lrtr2.nIdRechercheTree = rt3.nIdRechercheTree" +
                            " AND lrtr1.nIdRef = lrtr2.nIdRef";
                }

                else //1
                    requete =
                            "SELECT DISTINCT rt0.nIdRechercheTree, rt0.szValue " +
                            "FROM LienRechercheTreeRef lrtr1, LienRechercheTreeRef lrtr2, RechercheTree rt0, RechercheTree rt1, RechercheTree rt2, RechercheTree rt3 " +
                            "WHERE rt0.nLevel = " + parFiltre.DonneesFiltre.Niveau.ToString() +
                            " AND rt0.nType = " + parFiltre.DonneesFiltre.Type.ToString() +
                            " AND rt1.szValue = '" + Echapper(rt1.DonneesRechercheTree.Texte) + "'" +
                            " AND rt2.szValue = '" + Echapper(rt2.DonneesRechercheTree.Texte) + "'" +
                            " AND rt3.szValue = '" + Echapper(rt3.DonneesRechercheTree.Texte) + "'" +
                            " AND rt2.nIdParent = rt1.nIdRechercheTree" +
                            " AND rt3.nIdParent = rt2.nIdRechercheTree" +
                            " AND lrtr1.nIdRechercheTree = rt0.nIdRechercheTree" +
                            " AND lrtr2.nIdRechercheTree = rt3.nIdRechercheTree" +
                            " AND lrtr1.nIdRef = lrtr2.nIdRef";

            }

            // A list of four or more values, or a combination that no branch above covers, leaves
            // the query empty, so the method returns without touching the database or the list.
            if (requete != "")
            {
                //lecture dans le catalogue
                AsaDataReader dataReader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);

                // Each row holds two columns in SELECT order: index 0 is nIdRechercheTree and
                // index 1 is szValue.
                while (dataReader.Read())
                {
                    // The unboxing cast requires the id column to come back as a 16-bit integer,
                    // matching the cache's Int16 keys; any other boxed type throws
                    // InvalidCastException. The instance may already be in the cache from an
                    // earlier call or another caller.
                    RechercheTree rechercheTree = GetRechercheTree((Int16)dataReader.GetValue(0));
                    // The row does not return its level or type. They are taken from the filter,
                    // which the WHERE clause already requires rt0 to match, and they overwrite
                    // whatever the shared instance held before.
                    rechercheTree.DonneesRechercheTree.Niveau = parFiltre.DonneesFiltre.Niveau;
                    rechercheTree.DonneesRechercheTree.Type = parFiltre.DonneesFiltre.Type;
                    // The text is refreshed on every read, so all holders of this instance see the
                    // latest value. A database NULL comes back as DBNull, and the string cast
                    // would throw.
                    rechercheTree.DonneesRechercheTree.Texte = (string)dataReader.GetValue(1);

                    // The same id cannot appear twice in one result because of DISTINCT. Repeated
                    // calls with the same list can still add the same instance again, since the
                    // list is never cleared here.
                    parListe.Add(rechercheTree);//on ajoute à la liste en paramètre
                }
                // The reader is closed only after every row has been consumed.
                dataReader.Close(); //fermeture du curseur
            }
        }
    }
}
