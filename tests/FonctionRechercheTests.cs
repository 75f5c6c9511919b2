/*
 * Exercises the catalogue's function data through both access layers against a small seeded
 * database: functions, the function tree, gamme–function links, colour links, 1+1 combinations,
 * references with their accessories, and search trees with their models. Every test first calls
 * OuvrirBase, which builds a fresh catalogue from INSERT rows and opens it in m_acces; Base and
 * Culture then feed every access object. Noms and Refs flatten result lists into space-separated
 * names, so one string comparison checks both contents and order. Persistence-layer checks also
 * use Assert.Same, since that layer is expected to hand back one shared instance per key.
 */
using System;
using System.Globalization;
using LogADCatalogue;
using LogCatalogue;
using LogCatalogue.Metier;
using LogCataloguePersistance;
using Xunit;

namespace BackEnd.Tests
{
	/// <summary>
	/// Les fonctions, l'arbre des fonctions et leurs liens, les arbres de recherche et leurs modeles,
	/// par les deux couches d'acces : LogADCatalogue (003) et LogCataloguePersistance (007).
	/// </summary>
	public class FonctionRechercheTests
	{
		/// <summary>
		/// Set only by OuvrirBase; until then Base and Culture dereference null and throw
		/// NullReferenceException.
		/// </summary>
		private AccesBaseCatalogue m_acces;

		/// <summary>
		/// Database handed to every access call; it comes from the AccesBaseCatalogue that the most
		/// recent OuvrirBase created.
		/// </summary>
		private LogASA.Database Base { get { return m_acces.BaseCatalogue; } }

		/// <summary>
		/// Always CultureInfo.InvariantCulture, because OuvrirBase builds m_acces with that
		/// culture.
		/// </summary>
		private CultureInfo Culture { get { return m_acces.CultureInfo; } }

		/// <summary>Base catalogue avec deux gammes, deux couleurs, quatre fonctions, leur arbre et leurs liens.</summary>
		private void OuvrirBase(params string[] parAutres)
		{
			// Seed rows whose IDs the tests reuse: gammes 7 Alpha and 8 Beta, colours 3 Blanc and
			// 5 Noir, functions 10 to 13. The fourth FonctionTreeUT value is the sort order used
			// by the LogADCatalogue layer and the last one is the order used by the persistence
			// layer: node 5 Prise has 2 then 1, node 6 Inter has 1 then 2, so the two layers list
			// the same leaves in opposite order.
			string[] lignes = new string[] {
				"INSERT INTO MountTypeUT VALUES (4, 'Encastre', 'Encastré', 1)",
				"INSERT INTO GammeUT VALUES (7, 'Alpha', 'Gamme Alpha', 4, 'alpha.png', NULL, 0, 1)",
				"INSERT INTO GammeUT VALUES (8, 'Beta', 'Gamme Beta', 4, 'beta.png', NULL, 0, 2)",
				"INSERT INTO CouleurBase VALUES (3, 'Blanc', 'Blanc pur')",
				"INSERT INTO CouleurBase VALUES (5, 'Noir', 'Noir mat')",
				"INSERT INTO FonctionUT VALUES (10, 'Prise', 'Prise 2P+T', 0, 'Prise', 1, NULL)",
				"INSERT INTO FonctionUT VALUES (11, 'Inter', 'Interrupteur', 0, NULL, NULL, NULL)",
				"INSERT INTO FonctionUT VALUES (12, 'Plaque', 'Plaque simple', 4, NULL, NULL, NULL)",
				"INSERT INTO FonctionUT VALUES (13, 'Combi', 'Combinaison 1+1', 50, NULL, NULL, NULL)",
				// arbre : 1 Appareillage > 3 Prises et inters > 5 Prise (ordre 2), 6 Inter (ordre 1) ; 2 Plaques > 4 > 7 Plaque
				"INSERT INTO FonctionTreeUT VALUES (1, -1, 1, 2, -1, 'Appareillage', 0, 'app', 2)",
				"INSERT INTO FonctionTreeUT VALUES (2, -1, 1, 1, -1, 'Plaques', 0, 'pla', 1)",
				"INSERT INTO FonctionTreeUT VALUES (3, 1, 2, 1, -1, 'Prises et inters', 0, 'pri', 1)",
				"INSERT INTO FonctionTreeUT VALUES (4, 2, 2, 1, -1, 'Toutes', 0, 'tou', 1)",
				"INSERT INTO FonctionTreeUT VALUES (5, 3, 3, 2, 10, 'Prise', 0, 'prise', 1)",
				"INSERT INTO FonctionTreeUT VALUES (6, 3, 3, 1, 11, 'Inter', 0, 'inter', 2)",
				"INSERT INTO FonctionTreeUT VALUES (7, 4, 3, 1, 12, 'Plaque', 4, 'plaque', 1)",
				"INSERT INTO LienGammeFonctionUT VALUES (10, 7, 'notice.pdf', 'schema.png', 'prise.png', 'Desc', 2, 3)",
				"INSERT INTO LienGammeFonctionUT VALUES (10, 8, NULL, NULL, NULL, NULL, NULL, NULL)",
				"INSERT INTO LienGammeFonctionUT VALUES (11, 7, NULL, NULL, 'inter.png', NULL, NULL, NULL)",
				"INSERT INTO LienGammeFonctionCouleurUT VALUES (10, 7, 3, 'p1.png', 'p2.png', 'p3.png')",
				"INSERT INTO LienGammeFonctionCouleurUT VALUES (10, 8, 5, 'n1.png', NULL, NULL)",
				"INSERT INTO LienGammeFonctionCouleurUT VALUES (11, 7, 5, 'i1.png', NULL, NULL)",
				"INSERT INTO Fonction1Plus1UT VALUES (13, 10, 11, 12)"
			};
			// Extra rows go after the seeded ones, so a test's added rows can depend on them; with
			// no arguments the result equals lignes.
			string[] toutes = new string[lignes.Length + parAutres.Length];
			lignes.CopyTo(toutes, 0);
			parAutres.CopyTo(toutes, lignes.Length);
			// A new access object per call means each test reads its own freshly built catalogue,
			// not the rows another test wrote.
			m_acces = new AccesBaseCatalogue("Braroren9", BaseTest.CreerCatalogue(toutes), CultureInfo.InvariantCulture);
			// Base and Culture are only usable once this succeeds.
			m_acces.OuvrirConnexion(false);
		}

		/// <summary>
		/// Turns a mixed list into one comparable string by picking a display value per element
		/// type: name for functions, text for tree nodes, gamme name for gamme links, first picture
		/// file for colour links, model name for search-tree links. Elements of any other type add
		/// nothing.
		/// </summary>
		private static string Noms(System.Collections.IEnumerable parListe)
		{
			// Starts empty, so an empty list yields "" after Trim.
			string noms = "";
			// Enumeration follows list order, so an assertion on the result also checks the order
			// the access layer produced.
			foreach (object element in parListe)
			{
				// One branch per result type; each appends its value followed by a space.
				if (element is Fonction) noms += ((Fonction)element).DonneesFonction.Nom + " ";
				else if (element is FonctionTree) noms += ((FonctionTree)element).DonneesFonctionTree.Texte + " ";
				else if (element is DFonctionTree) noms += ((DFonctionTree)element).Texte + " ";
				else if (element is LienGammeFonction) noms += ((LienGammeFonction)element).Gamme.DonneesGamme.Nom + " ";
				else if (element is LienGammeFonctionCouleurUT) noms += ((LienGammeFonctionCouleurUT)element).DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName1 + " ";
				else if (element is RechercheTree) noms += ((RechercheTree)element).DonneesRechercheTree.Texte + " ";
				else if (element is LienRechercheTreeModel) noms += ((LienRechercheTreeModel)element).Modele.DonneesModel.Nom + " ";
			}
			// Removes the trailing space left by the last element, e.g. "Alpha Beta " becomes
			// "Alpha Beta".
			return noms.Trim();
		}

		/// <summary>
		/// Reads function 10 through the LogADCatalogue layer and checks that its tree node, gamme
		/// links and colour links come with it.
		/// </summary>
		[Fact]
		public void LitUneFonctionAvecSonNoeudSesGammesEtSesCouleurs_003()
		{
			OuvrirBase();
			// Built with Base and Culture, so the single-argument Lire overloads below need no
			// connection arguments.
			ADFonction adFonction = new ADFonction(Base, Culture);
			// The short cast selects the read-by-ID overload rather than the read-by-name one.
			Fonction prise = adFonction.Lire((short)10);
			Assert.Equal("Prise 2P+T", prise.DonneesFonction.Libelle);
			Assert.Equal((short)1, prise.DonneesFonction.TypeSupportFixation);
			// Function 10 is attached to leaf node 5 "Prise", whose parent is node 3.
			Assert.Equal("Prise", prise.Parent.DonneesFonctionTree.Texte);
			Assert.Equal("Prises et inters", prise.Parent.Parent.DonneesFonctionTree.Texte);
			// Two LienGammeFonctionUT rows exist for function 10, gammes 7 then 8, giving "Alpha
			// Beta".
			Assert.Equal("Alpha Beta", Noms(prise.ListeLienGammeFonction));
			// Index 0 is the gamme 7 link, the only row for function 10 that carries file names.
			Assert.Equal("notice.pdf", ((LienGammeFonction)prise.ListeLienGammeFonction[0]).DonneesLienGammeFonction.FichierNotice);
			// Colour links of function 10 are (gamme 7, colour 3, p1.png) and (gamme 8, colour 5,
			// n1.png); the (11, 7, 5) row belongs to Inter and must not appear.
			Assert.Equal("p1.png n1.png", Noms(prise.ListeLienGammeFonctionCouleurUT));
			// Index 1 is the colour 5 link, so its CouleurBase resolves to Noir.
			Assert.Equal("Noir", ((LienGammeFonctionCouleurUT)prise.ListeLienGammeFonctionCouleurUT[1]).CouleurBase.DonneesCouleurBase.Nom);
			// Read by name resolves "Inter" to function 11.
			Assert.Equal((short)11, adFonction.Lire("Inter").DonneesFonction.ID);
			// Both an unknown name and an empty name are expected to return null, not throw.
			Assert.Null(adFonction.Lire("Inconnue"));
			Assert.Null(adFonction.Lire(""));
			ListeFonction standards = new ListeFonction();
			// Only functions whose type value is the Standard one (10 and 11) are added to the
			// list.
			adFonction.Lire(standards, TypeFonction.Standard);
			Assert.Equal("Prise Inter", Noms(standards));
		}

		/// <summary>
		/// Same reads through the static persistance layer, which also has to return one shared
		/// instance per function ID.
		/// </summary>
		[Fact]
		public void LitUneFonctionAvecSonNoeudSesGammesEtSesCouleurs_007()
		{
			OuvrirBase();
			Fonction prise = ADFonctionPersistance.Lire((short)10, Base, Culture);
			// GetFonction(10) is expected to return the very object Lire just produced.
			Assert.Same(prise, ADFonctionPersistance.GetFonction(10));
			Assert.Equal("Prise 2P+T", prise.DonneesFonction.Libelle);
			Assert.Equal("Prise", prise.Parent.DonneesFonctionTree.Texte);
			Assert.Equal("Prises et inters", prise.Parent.Parent.DonneesFonctionTree.Texte);
			Assert.Equal("Alpha Beta", Noms(prise.ListeLienGammeFonction));
			Assert.Equal("p1.png n1.png", Noms(prise.ListeLienGammeFonctionCouleurUT));
			Assert.Equal("Noir", ((LienGammeFonctionCouleurUT)prise.ListeLienGammeFonctionCouleurUT[1]).CouleurBase.DonneesCouleurBase.Nom);
			// Arguments are evaluated left to right, so GetFonction(11) runs before the name
			// lookup; both must yield one object.
			Assert.Same(ADFonctionPersistance.GetFonction(11), ADFonctionPersistance.Lire("Inter", Base, Culture));
			Assert.Null(ADFonctionPersistance.Lire("Inconnue", Base, Culture));
			ListeFonction standards = new ListeFonction();
			// The list-by-type overload fills the caller's list; with Standard it keeps 10 and 11.
			ADFonctionPersistance.Lire(standards, TypeFonction.Standard, Base, Culture);
			Assert.Equal("Prise Inter", Noms(standards));
		}

		/// <summary>
		/// Data-level reads: a parameterless access object receives Base and Culture on each call
		/// and returns data objects and lists, not business objects.
		/// </summary>
		[Fact]
		public void LitLesDonneesDesFonctionsEtDeLeursGammesParLesListesPartagees_003()
		{
			OuvrirBase();
			ADFonction adFonction = new ADFonction();
			// Returns the data record directly, so Libelle is read without going through
			// DonneesFonction.
			Assert.Equal("Plaque simple", adFonction.Lire((short)12, Base, Culture).Libelle);
			Assert.Equal((short)11, adFonction.Lire("Inter", Base, Culture).ID);
			// Only function 12 has the Plaque type value.
			Assert.Equal(1, adFonction.Lire_Type(TypeFonction.Plaque, Base, Culture).Count);
			// Counts all four seeded functions.
			Assert.Equal(4, adFonction.Lire(Base, Culture).Count);

			ADLienGammeFonction adLien = new ADLienGammeFonction();
			// Argument order here is gamme then function: (7, 10) is the row carrying prise.png.
			Assert.Equal("prise.png", adLien.Lire((short)7, (short)10, Base, Culture).FichierImage);
			// Function 10 has two gamme links, gammes 7 and 8.
			Assert.Equal(2, adLien.Lire_Fonction(10, Base, Culture).Count);
			// Lire_FonctionGamme takes function then gamme, the reverse of Lire above; (10, 8)
			// gives a single row whose IDGamme is 8.
			Assert.Equal((short)8, ((DLienGammeFonction)adLien.Lire_FonctionGamme(10, 8, Base, Culture)[0]).IDGamme);
			// All three LienGammeFonctionUT rows.
			Assert.Equal(3, adLien.Lire(Base, Culture).Count);

			ADLienGammeFonctionCouleurUT adCouleur = new ADLienGammeFonctionCouleurUT();
			// Order is gamme, function, colour: (7, 10, 3) is the row whose second picture is
			// p2.png.
			Assert.Equal("p2.png", adCouleur.Lire((short)7, (short)10, (short)3, Base, Culture).SzPictureFonctGamCoulFileName2);
			Assert.Equal(2, adCouleur.Lire_Fonction(10, Base, Culture).Count);
			// Gamme 7 appears in (10, 7, 3) and (11, 7, 5), hence two rows.
			Assert.Equal(2, adCouleur.Lire_Gamme(7, Base, Culture).Count);
			// Colour 5 appears in (10, 8, 5) and (11, 7, 5), hence two rows.
			Assert.Equal(2, adCouleur.Lire_CouleurBase(5, Base, Culture).Count);
			Assert.Equal(3, adCouleur.Lire(Base, Culture).Count);
		}

		/// <summary>
		/// Reads the function tree by level, parent and allowed function types through the
		/// LogADCatalogue layer, then resolves a node ID from its properties.
		/// </summary>
		[Fact]
		public void LitLArbreDesFonctionsParNiveauParentEtTypes_003()
		{
			OuvrirBase();
			ADFonctionTree adArbre = new ADFonctionTree(Base, Culture);
			ListeFonctionTree niveau1 = new ListeFonctionTree();
			// Level 1 with no parent and no type filter returns both roots, sorted on the fourth
			// value: Plaques (1) before Appareillage (2).
			adArbre.Lire(niveau1, 1, null, null);
			Assert.Equal("Plaques Appareillage", Noms(niveau1));
			ListeFonctionTree feuilles = new ListeFonctionTree();
			// Children of node 3 at level 3, sorted the same way: Inter (1) before Prise (2).
			adArbre.Lire(feuilles, 3, adArbre.Lire((short)3), null);
			Assert.Equal("Inter Prise", Noms(feuilles));
			// feuilles[0] is node 6, whose function 11 is loaded with its label.
			Assert.Equal("Interrupteur", ((FonctionTree)feuilles[0]).Fonction.DonneesFonction.Libelle);
			// The function loaded for a node points back to that same node object as its Parent.
			Assert.Same(feuilles[0], ((FonctionTree)feuilles[0]).Fonction.Parent);

			ListeTypeFonction types = new ListeTypeFonction();
			types.Add(TypeFonction.Plaque);
			types.Add(TypeFonction.Double);
			ListeFonctionTree plaques = new ListeFonctionTree();
			// With a type filter, only branches that lead to a function of an allowed type
			// survive; Appareillage holds only Prise and Inter, so level 1 keeps Plaques alone.
			adArbre.Lire(plaques, 1, null, types);
			Assert.Equal("Plaques", Noms(plaques));
			plaques.Clear();
			adArbre.Lire(plaques, 2, adArbre.Lire((short)2), types);
			Assert.Equal("Toutes", Noms(plaques));
			plaques.Clear();
			// A null parent with a type filter still narrows level 3 to node 7, whose function 12
			// is the plaque.
			adArbre.Lire(plaques, 3, null, types);
			Assert.Equal("Plaque", Noms(plaques));

			// CompleterID matches a node on level, order, function name and parent: level 3, order
			// 2, Prise under node 3 is node 5.
			FonctionTree noeud = new FonctionTree();
			noeud.DonneesFonctionTree.Niveau = 3;
			noeud.DonneesFonctionTree.Ordre = 2;
			noeud.Fonction = new Fonction();
			noeud.Fonction.DonneesFonction.Nom = "Prise";
			noeud.Parent = adArbre.Lire((short)3);
			adArbre.CompleterID(noeud);
			Assert.Equal((short)5, noeud.DonneesFonctionTree.ID);
			// No node under node 3 has order 9, so the ID becomes -1 instead of keeping 5.
			noeud.DonneesFonctionTree.Ordre = 9;
			adArbre.CompleterID(noeud);
			Assert.Equal((short)-1, noeud.DonneesFonctionTree.ID);
			// ID -1 finds no node and returns null.
			Assert.Null(adArbre.Lire((short)-1));
		}

		/// <summary>
		/// Same tree reads through the persistence layer, which sorts siblings on its own order
		/// column.
		/// </summary>
		[Fact]
		public void LitLArbreDesFonctionsParNiveauParentEtTypes_007()
		{
			OuvrirBase();
			ListeFonctionTree niveau1 = new ListeFonctionTree();
			ADFonctionTreePersistance.Lire(niveau1, 1, null, null, Base, Culture);
			Assert.Equal("Plaques Appareillage", Noms(niveau1));
			ListeFonctionTree feuilles = new ListeFonctionTree();
			ADFonctionTreePersistance.Lire(feuilles, 3, ADFonctionTreePersistance.Lire((short)3, Base, Culture), null, Base, Culture);
			// trie sur nOrder2 dans cette couche
			Assert.Equal("Prise Inter", Noms(feuilles));
			// Inter, now second, carries the last-column value 2 from its seed row.
			Assert.Equal((short)2, ((FonctionTree)feuilles[1]).DonneesFonctionTree.Ordre2);
			// As in the other layer, the loaded function's Parent is the node itself.
			Assert.Same(feuilles[0], ((FonctionTree)feuilles[0]).Fonction.Parent);

			ListeTypeFonction types = new ListeTypeFonction();
			types.Add(TypeFonction.Plaque);
			ListeFonctionTree plaques = new ListeFonctionTree();
			ADFonctionTreePersistance.Lire(plaques, 1, null, types, Base, Culture);
			Assert.Equal("Plaques", Noms(plaques));
			plaques.Clear();
			// A null parent at level 2 with the Plaque filter still yields only Toutes, under
			// Plaques.
			ADFonctionTreePersistance.Lire(plaques, 2, null, types, Base, Culture);
			Assert.Equal("Toutes", Noms(plaques));
			plaques.Clear();
			// Node 4 is reached through GetFonctionTree, the persistence layer's per-ID instance.
			ADFonctionTreePersistance.Lire(plaques, 3, ADFonctionTreePersistance.GetFonctionTree(4), types, Base, Culture);
			Assert.Equal("Plaque", Noms(plaques));

			// Level 3, order 1 and function Inter under node 3 match node 6.
			FonctionTree noeud = new FonctionTree();
			noeud.DonneesFonctionTree.Niveau = 3;
			noeud.DonneesFonctionTree.Ordre = 1;
			noeud.Fonction = new Fonction();
			noeud.Fonction.DonneesFonction.Nom = "Inter";
			noeud.Parent = ADFonctionTreePersistance.Lire((short)3, Base, Culture);
			ADFonctionTreePersistance.CompleterID(noeud, Base, Culture);
			Assert.Equal((short)6, noeud.DonneesFonctionTree.ID);
			// A fresh Fonction belongs to no node, so the node lookup by function returns null.
			Fonction sansNoeud = new Fonction();
			Assert.Null(ADFonctionTreePersistance.Lire(sansNoeud, Base, Culture));
		}

		/// <summary>
		/// Data-level tree reads through a parameterless ADFonctionTree.
		/// </summary>
		[Fact]
		public void LitLesDonneesDeLArbreDesFonctions_003()
		{
			OuvrirBase();
			ADFonctionTree adArbre = new ADFonctionTree();
			// A parent carrying only its ID is enough to select its children: node 1 has one child
			// at level 2.
			FonctionTree appareillage = new FonctionTree();
			appareillage.DonneesFonctionTree.ID = 1;
			Assert.Equal("Prises et inters", Noms(adArbre.Lire_NiveauParentType(2, appareillage, null, Base, Culture)));
			Assert.Equal("Toutes", adArbre.Lire((short)4, Base, Culture).Texte);
			// Function 11 hangs on node 6.
			Assert.Equal((short)6, adArbre.Lire_Fonction((short)11, Base, Culture).ID);
			// The string overload resolves to node 7.
			Assert.Equal((short)7, adArbre.Lire_Fonction("plaque", Base, Culture).ID);
			// The full list offers Find by node ID; node 7's text is Plaque.
			Assert.Equal("Plaque", adArbre.Lire(Base, Culture).Find((short)7).Texte);
			ListeTypeFonction types = new ListeTypeFonction();
			types.Add(TypeFonction.Plaque);
			// la requete ne garde que les noeuds dont la fonction est d'un type autorise
			Assert.Equal("Plaque", Noms(adArbre.Lire_NiveauParentType(3, null, types, Base, Culture)));
		}

		/// <summary>
		/// Reads gamme–function links in both layers and completes their IDs from the names of
		/// their gamme, mount type and function.
		/// </summary>
		[Fact]
		public void LitEtCompleteLesLiensGammeFonction()
		{
			OuvrirBase();
			ADLienGammeFonction adLien = new ADLienGammeFonction(Base, Culture);
			// Row (10, 7) carries Desc, 2 and 3 in its last three columns.
			LienGammeFonction lien = adLien.Lire((short)7, (short)10);
			Assert.Equal("Desc", lien.DonneesLienGammeFonction.Descriptif);
			Assert.Equal((short)2, lien.DonneesLienGammeFonction.FonctionCombinaison);
			Assert.Equal((short)3, lien.DonneesLienGammeFonction.TypeFormeMecanisme);
			// No LienGammeFonctionUT row pairs gamme 8 with function 11, so null.
			Assert.Null(adLien.Lire((short)8, (short)11));
			LienGammeFonction lien7 = ADLienGammeFonctionPersistance.Lire((short)7, (short)10, Base, Culture);
			Assert.Equal("schema.png", lien7.DonneesLienGammeFonction.FichierSchema);
			// The persistence link shares the instance returned by GetGamme(7).
			Assert.Same(ADGammePersistance.GetGamme(7), lien7.Gamme);

			// The gamme is identified by its name together with its mount type name, the function
			// by its name.
			LienGammeFonction aCompleter = new LienGammeFonction();
			aCompleter.Gamme = new Gamme();
			aCompleter.Gamme.DonneesGamme.Nom = "Beta";
			aCompleter.Gamme.TypeMontage.DonneesTypeMontage.Nom = "Encastre";
			aCompleter.Fonction = new Fonction();
			aCompleter.Fonction.DonneesFonction.Nom = "Prise";
			// Beta with Encastre is gamme 8, Prise is function 10, and the pair (10, 8) has a link
			// row.
			adLien.CompleterID(aCompleter);
			Assert.Equal((short)8, aCompleter.DonneesLienGammeFonction.IDGamme);
			Assert.Equal((short)10, aCompleter.DonneesLienGammeFonction.IDFonction);
			aCompleter.Fonction.DonneesFonction.Nom = "Inter";
			ADLienGammeFonctionPersistance.CompleterID(aCompleter, Base, Culture);
			// Inter has links only with gamme 7, so with Beta the gamme ID comes back -1.
			Assert.Equal((short)-1, aCompleter.DonneesLienGammeFonction.IDGamme);
			aCompleter.Gamme.DonneesGamme.Nom = "Alpha";
			ADLienGammeFonctionPersistance.CompleterID(aCompleter, Base, Culture);
			// Switching to Alpha gives the existing pair (11, 7).
			Assert.Equal((short)7, aCompleter.DonneesLienGammeFonction.IDGamme);
			Assert.Equal((short)11, aCompleter.DonneesLienGammeFonction.IDFonction);
			// un lien sans gamme garde l'identifiant de gamme qu'il porte
			aCompleter.Gamme = null;
			// Both layers are checked; the function ID stays 11 after the persistence call as
			// well.
			adLien.CompleterID(aCompleter);
			Assert.Equal((short)7, aCompleter.DonneesLienGammeFonction.IDGamme);
			ADLienGammeFonctionPersistance.CompleterID(aCompleter, Base, Culture);
			Assert.Equal((short)11, aCompleter.DonneesLienGammeFonction.IDFonction);
		}

		/// <summary>
		/// Resolves 1+1 combinations both from the combined function and from its two positions
		/// plus plaque.
		/// </summary>
		[Fact]
		public void LitLesFonctions1Plus1ParLeursPositionsOuLeurFonctionFictive()
		{
			OuvrirBase();
			ADFonction adFonction = new ADFonction(Base, Culture);
			ADFonction1Plus1 ad1Plus1 = new ADFonction1Plus1(Base, Culture);
			Fonction combi = adFonction.Lire((short)13);
			// Row (13, 10, 11, 12) links combined function 13 to position 1 Prise, position 2
			// Inter and plaque 12.
			Fonction1Plus1 parFictive = ad1Plus1.Lire(combi);
			Assert.Equal("Prise", parFictive.FonctionPos1.DonneesFonction.Nom);
			Assert.Equal("Inter", parFictive.FonctionPos2.DonneesFonction.Nom);
			Assert.Equal("Plaque", parFictive.FonctionPlaque.DonneesFonction.Nom);
			// The reverse lookup from the three parts finds combination 13.
			Fonction1Plus1 parPositions = ad1Plus1.Lire(parFictive.FonctionPos1, parFictive.FonctionPos2, parFictive.FonctionPlaque);
			Assert.Equal((short)13, parPositions.DonneesFonction1Plus1.ID);
			// Swapping positions 1 and 2 matches no row, so position order matters.
			Assert.Null(ad1Plus1.Lire(parFictive.FonctionPos2, parFictive.FonctionPos1, parFictive.FonctionPlaque));
			// Missing positions also return null.
			Assert.Null(ad1Plus1.Lire(null, null, parFictive.FonctionPlaque));

			Fonction1Plus1 persistant = ADFonction1Plus1Persistance.Lire(ADFonctionPersistance.Lire((short)13, Base, Culture), Base, Culture);
			// The persistence result shares the instance GetFonction(12) returns for the plaque.
			Assert.Same(ADFonctionPersistance.GetFonction(12), persistant.FonctionPlaque);
			Assert.Equal("Inter", persistant.FonctionPos2.DonneesFonction.Nom);
			// Reading by parts returns the same combination instance that reading by function
			// produced.
			Assert.Same(persistant, ADFonction1Plus1Persistance.Lire(persistant.FonctionPos1, persistant.FonctionPos2, persistant.FonctionPlaque, Base));
			// A new Fonction with no combination row yields null.
			Assert.Null(ADFonction1Plus1Persistance.Lire(new Fonction(), Base, Culture));
		}

		/// <summary>
		/// Reads colour links by key, by gamme or by colour, and expects IDNonDefiniException when
		/// a required ID is not set.
		/// </summary>
		[Fact]
		public void LitLesLiensGammeFonctionCouleurParFonctionGammeOuCouleurEtRefuseLesIdNonDefinis()
		{
			OuvrirBase();
			ADLienGammeFonctionCouleurUT adLien = new ADLienGammeFonctionCouleurUT(Base, Culture);
			// Key order is gamme 8, function 10, colour 5; the loaded link carries its gamme,
			// function and colour objects.
			LienGammeFonctionCouleurUT lien = adLien.Lire((short)8, (short)10, (short)5, true);
			Assert.Equal("Beta", lien.GammeUT.DonneesGamme.Nom);
			Assert.Equal("Prise", lien.FonctionUT.DonneesFonction.Nom);
			Assert.Equal("Noir", lien.CouleurBase.DonneesCouleurBase.Nom);
			// No (11, 8, 5) row exists, so null.
			Assert.Null(adLien.Lire((short)8, (short)11, (short)5, false));
			Gamme alpha = new Gamme();
			alpha.DonneesGamme.ID = 7;
			ListeLienGammeFonctionCouleurUT liste = new ListeLienGammeFonctionCouleurUT();
			// A gamme with only ID 7 set is enough; its rows are (10, 7, 3) p1.png and (11, 7, 5)
			// i1.png.
			adLien.Lire(liste, alpha, false);
			Assert.Equal("p1.png i1.png", Noms(liste));
			// The gamme passed in is reused as the GammeUT of each link rather than read again.
			Assert.Same(alpha, ((LienGammeFonctionCouleurUT)liste[1]).GammeUT);
			Assert.Equal("Inter", ((LienGammeFonctionCouleurUT)liste[1]).FonctionUT.DonneesFonction.Nom);
			CouleurBase noir = new CouleurBase();
			noir.DonneesCouleurBase.ID = 5;
			liste.Clear();
			// Colour 5 rows are (10, 8, 5) n1.png and (11, 7, 5) i1.png; the second belongs to
			// gamme 7, Alpha.
			adLien.Lire(liste, noir, false);
			Assert.Equal("n1.png i1.png", Noms(liste));
			Assert.Equal("Alpha", ((LienGammeFonctionCouleurUT)liste[1]).GammeUT.DonneesGamme.Nom);
			// A function ID of -1 in the key is rejected with IDNonDefiniException.
			Assert.Throws<IDNonDefiniException>(() => adLien.Lire((short)7, (short)-1, (short)3, false));
			// A new Fonction's ID counts as undefined and is rejected the same way.
			Assert.Throws<IDNonDefiniException>(() => adLien.Lire(new ListeLienGammeFonctionCouleurUT(), new Fonction(), false));

			// The persistence key takes plain ints in the same gamme, function, colour order.
			LienGammeFonctionCouleurUT persistant = ADLienGammeFonctionCouleurUTPersistance.Lire(8, 10, 5, false, Base, Culture);
			// The key lookup must return the instance Lire produced.
			Assert.Same(persistant, ADLienGammeFonctionCouleurUTPersistance.GetLienGammeFonctionCouleurUT(8, 10, 5));
			Assert.Equal("Noir", persistant.CouleurBase.DonneesCouleurBase.Nom);
			Assert.Equal("Prise", persistant.FonctionUT.DonneesFonction.Nom);
			liste.Clear();
			ADLienGammeFonctionCouleurUTPersistance.Lire(liste, alpha, false, Base, Culture);
			Assert.Equal("p1.png i1.png", Noms(liste));
			liste.Clear();
			ADLienGammeFonctionCouleurUTPersistance.Lire(liste, noir, false, Base, Culture);
			Assert.Equal("n1.png i1.png", Noms(liste));
			// The colour object passed in becomes the CouleurBase of the links read.
			Assert.Same(noir, ((LienGammeFonctionCouleurUT)liste[0]).CouleurBase);
			Assert.Throws<IDNonDefiniException>(() => ADLienGammeFonctionCouleurUTPersistance.Lire(-1, 10, 5, false, Base, Culture));
			// A new CouleurBase's ID counts as undefined.
			Assert.Throws<IDNonDefiniException>(() => ADLienGammeFonctionCouleurUTPersistance.Lire(liste, new CouleurBase(), false, Base, Culture));
		}

		/// <summary>
		/// Writes a colour link, then updates and deletes it through Ecrire, and checks each state
		/// by reading back.
		/// </summary>
		[Fact]
		public void EcritUnLienGammeFonctionCouleurQuiSeRelitSousLesDeuxCouches()
		{
			OuvrirBase();
			ADLienGammeFonctionCouleurUT adLien = new ADLienGammeFonctionCouleurUT(Base, Culture);
			// Key (function 11, gamme 8, colour 3) has no seeded row, so this is an insert; the
			// apostrophe in the file name checks that a quote is written and read back unchanged.
			LienGammeFonctionCouleurUT nouveau = new LienGammeFonctionCouleurUT();
			nouveau.DonneesLienGammeFonctionCouleurUT.nIdFonction = 11;
			nouveau.DonneesLienGammeFonctionCouleurUT.nIdGamme = 8;
			nouveau.DonneesLienGammeFonctionCouleurUT.nIdCouleur = 3;
			nouveau.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName1 = "l'inter.png";
			adLien.Ecrire(nouveau, false);
			// After Ecrire the object is marked saved.
			Assert.True(nouveau.IsEtatSauvegarde());
			LienGammeFonctionCouleurUT relu = adLien.Lire((short)8, (short)11, (short)3, false);
			Assert.Equal("l'inter.png", relu.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName1);
			// Colour 3 of the written row resolves to Blanc.
			Assert.Equal("Blanc", relu.CouleurBase.DonneesCouleurBase.Nom);
			relu.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName2 = "bis.png";
			// Ecrire on an object read from the database updates the existing row; the new second
			// picture is read back.
			adLien.Ecrire(relu, false);
			Assert.Equal("bis.png", adLien.Lire((short)8, (short)11, (short)3, false).DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName2);
			// Marking for deletion makes the next Ecrire remove the row and set the deleted state.
			relu.EtatASupprimer();
			adLien.Ecrire(relu, false);
			Assert.True(relu.IsEtatSupprime());
			Assert.Null(adLien.Lire((short)8, (short)11, (short)3, false));

			// Key (function 12, gamme 7, colour 5) is new; function 12 had no colour link before.
			LienGammeFonctionCouleurUT autre = new LienGammeFonctionCouleurUT();
			autre.DonneesLienGammeFonctionCouleurUT.nIdFonction = 12;
			autre.DonneesLienGammeFonctionCouleurUT.nIdGamme = 7;
			autre.DonneesLienGammeFonctionCouleurUT.nIdCouleur = 5;
			autre.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName3 = "plaque.png";
			ADLienGammeFonctionCouleurUTPersistance.Ecrire(autre, false, Base);
			Assert.True(autre.IsEtatSauvegarde());
			ListeLienGammeFonctionCouleurUT liste = new ListeLienGammeFonctionCouleurUT();
			// Function 12 now has exactly this row, so index 0 is the one just written.
			ADLienGammeFonctionCouleurUTPersistance.Lire(liste, ADFonctionPersistance.Lire((short)12, Base, Culture), false, Base, Culture);
			Assert.Equal("plaque.png", ((LienGammeFonctionCouleurUT)liste[0]).DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName3);
			Assert.Equal("Noir", ((LienGammeFonctionCouleurUT)liste[0]).CouleurBase.DonneesCouleurBase.Nom);
		}

		/// <summary>
		/// Cache keys must not collide when ID sums match: 7 + 11 + 5 and 8 + 11 + 4 both give 23.
		/// </summary>
		[Fact]
		public void LaCleDuCacheDistingueLesLiensGammeFonctionCouleurDeMemeSomme_007()
		{
			// gamme 7 / couleur 5 et gamme 8 / couleur 4 : meme somme des identifiants pour la fonction 11
			OuvrirBase("INSERT INTO CouleurBase VALUES (4, 'Gris', 'Gris clair')",
				"INSERT INTO LienGammeFonctionCouleurUT VALUES (11, 8, 4, 'g1.png', NULL, NULL)");
			LienGammeFonctionCouleurUT noir = ADLienGammeFonctionCouleurUTPersistance.Lire(7, 11, 5, false, Base, Culture);
			LienGammeFonctionCouleurUT gris = ADLienGammeFonctionCouleurUTPersistance.Lire(8, 11, 4, false, Base, Culture);
			// Two distinct objects, each carrying its own row's IDs and picture.
			Assert.NotSame(noir, gris);
			Assert.Equal("i1.png", noir.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName1);
			Assert.Equal((short)8, gris.DonneesLienGammeFonctionCouleurUT.nIdGamme);
			Assert.Equal((short)4, gris.DonneesLienGammeFonctionCouleurUT.nIdCouleur);
			Assert.Equal("g1.png", gris.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName1);
		}

		/// <summary>
		/// Repeated reads of a function, by the tree or by ID, must not append its gamme or colour
		/// links twice.
		/// </summary>
		[Fact]
		public void LesLiensDUneFonctionNeSontPasDoublesParLArbreNiParLesRelectures()
		{
			OuvrirBase();
			ADFonctionTree adArbre = new ADFonctionTree(Base, Culture);
			ListeFonctionTree feuilles = new ListeFonctionTree();
			// Reading leaves also loads each leaf's function links: Inter has only Alpha, Prise
			// has Alpha and Beta.
			adArbre.Lire(feuilles, 3, adArbre.Lire((short)3), null);
			Assert.Equal("Alpha", Noms(((FonctionTree)feuilles[0]).Fonction.ListeLienGammeFonction));
			Assert.Equal("Alpha Beta", Noms(((FonctionTree)feuilles[1]).Fonction.ListeLienGammeFonction));

			Fonction prise = null;
			// Three reads of the same function; its lists must still hold two entries each
			// afterwards.
			for (int i = 0; i < 3; i++)
			{
				prise = ADFonctionPersistance.Lire((short)10, Base, Culture);
			}
			Assert.Equal("Alpha Beta", Noms(prise.ListeLienGammeFonction));
			Assert.Equal("p1.png n1.png", Noms(prise.ListeLienGammeFonctionCouleurUT));
			feuilles.Clear();
			// Reading the tree again through the persistence layer hands back the same function
			// instance, still with two links each.
			ADFonctionTreePersistance.Lire(feuilles, 3, ADFonctionTreePersistance.GetFonctionTree(3), null, Base, Culture);
			Assert.Same(prise, ((FonctionTree)feuilles[0]).Fonction);
			Assert.Equal("Alpha Beta", Noms(prise.ListeLienGammeFonction));
			Assert.Equal("p1.png n1.png", Noms(prise.ListeLienGammeFonctionCouleurUT));
		}

		/// <summary>
		/// Writing back colour links that were only read must not add rows.
		/// </summary>
		[Fact]
		public void UnLienGammeFonctionCouleurLuSeReecritSansDoublon_007()
		{
			OuvrirBase();
			LienGammeFonctionCouleurUT lien = ADLienGammeFonctionCouleurUTPersistance.Lire(7, 10, 3, false, Base, Culture);
			// A link freshly read is already in the saved state.
			Assert.True(lien.IsEtatSauvegarde());
			ADLienGammeFonctionCouleurUTPersistance.Ecrire(lien, false, Base);
			ListeLienGammeFonctionCouleurUT liste = new ListeLienGammeFonctionCouleurUT();
			// Gamme 8 has a single colour link, (10, 8, 5) n1.png.
			ADLienGammeFonctionCouleurUTPersistance.Lire(liste, ADGammePersistance.Lire(8, Base, Culture), false, Base, Culture);
			Assert.True(((LienGammeFonctionCouleurUT)liste[0]).IsEtatSauvegarde());
			ADLienGammeFonctionCouleurUTPersistance.Ecrire((LienGammeFonctionCouleurUT)liste[0], false, Base);

			ListeLienGammeFonctionCouleurUT parCouleur = new ListeLienGammeFonctionCouleurUT();
			ADLienGammeFonctionCouleurUTPersistance.Lire(parCouleur, lien.CouleurBase, false, Base, Culture);
			// Colour 3 still has only p1.png, so rewriting the first link added nothing.
			Assert.Equal("p1.png", Noms(parCouleur));
			parCouleur.Clear();
			ADLienGammeFonctionCouleurUTPersistance.Lire(parCouleur, ((LienGammeFonctionCouleurUT)liste[0]).CouleurBase, false, Base, Culture);
			// Colour 5 still has n1.png and i1.png only.
			Assert.Equal("n1.png i1.png", Noms(parCouleur));
		}

		[Fact]
		public void LaListePartageeDeLArbreGardeChaqueNoeudEtNeRendQueCeQueLaRequeteRetient_003()
		{
			// 8 Plaque bis : sous une fonction Plaque, sans type de noeud
			OuvrirBase("INSERT INTO FonctionTreeUT VALUES (8, 4, 3, 2, 12, 'Plaque bis', 0, 'plaque2', 2)");
			// le constructeur vide la liste partagee des noeuds
			ADFonctionTree adArbre = new ADFonctionTree();
			// Each read by ID returns the data record from the node list.
			DFonctionTree appareillage = adArbre.Lire((short)1, Base, Culture);
			DFonctionTree plaques = adArbre.Lire((short)2, Base, Culture);
			Assert.Equal("Appareillage", appareillage.Texte);
			Assert.Equal("Plaques", plaques.Texte);
			// Seven seeded nodes plus the one this test inserts.
			Assert.Equal(8, adArbre.Lire(Base, Culture).Count);

			FonctionTree parent = new FonctionTree();
			parent.DonneesFonctionTree.ID = 1;
			Assert.Equal("Prises et inters", Noms(adArbre.Lire_NiveauParentType(2, parent, null, Base, Culture)));
			ListeTypeFonction types = new ListeTypeFonction();
			types.Add(TypeFonction.Plaque);
			// Plaque bis hangs on function 12, so the Plaque filter now returns it after Plaque
			// (orders 1 and 2).
			Assert.Equal("Plaque Plaque bis", Noms(adArbre.Lire_NiveauParentType(3, null, types, Base, Culture)));
			Assert.Equal("Plaques", Noms(adArbre.Lire_NiveauParentType(1, null, types, Base, Culture)));
			parent.DonneesFonctionTree.ID = 2;
			// Toutes is the only level 2 child of node 2 that leads to a plaque.
			Assert.Equal("Toutes", Noms(adArbre.Lire_NiveauParentType(2, parent, types, Base, Culture)));
		}

		/// <summary>
		/// CompleterId resolves all three IDs of a colour link from the names on its objects.
		/// </summary>
		[Fact]
		public void CompleteLesIdDUnLienGammeFonctionCouleurParSesObjets_003()
		{
			OuvrirBase();
			// A new link already holds function, gamme and colour objects, so their names can be
			// set directly.
			LienGammeFonctionCouleurUT lien = new LienGammeFonctionCouleurUT();
			lien.FonctionUT.DonneesFonction.Nom = "Inter";
			lien.GammeUT.DonneesGamme.Nom = "Beta";
			lien.GammeUT.TypeMontage.DonneesTypeMontage.Nom = "Encastre";
			lien.CouleurBase.DonneesCouleurBase.Nom = "Blanc";
			new ADLienGammeFonctionCouleurUT(Base, Culture).CompleterId(lien);
			Assert.Equal((short)11, lien.DonneesLienGammeFonctionCouleurUT.nIdFonction);
			Assert.Equal((short)8, lien.DonneesLienGammeFonctionCouleurUT.nIdGamme);
			Assert.Equal((short)3, lien.DonneesLienGammeFonctionCouleurUT.nIdCouleur);
			// The gamme object itself also receives ID 8, not only the link.
			Assert.Equal((short)8, lien.GammeUT.DonneesGamme.ID);
		}

		/// <summary>
		/// Reference rows: main links 30 to 32 for function 10 and gamme 7 differ by colour and
		/// design; link 30 has two accessories; Wellavio links 40 and 41 belong to function 10, 42
		/// and 43 to function 11; link 40 lists accessories 22 then 21.
		/// </summary>
		private static readonly string[] LignesReferences = new string[] {
			"INSERT INTO Ref (nIdRef, szRef, szRefLabel, nIdBehGrp, nIdBehFamPro, nIdCateg, nUnit, nRefType, nIdCat, nIdSisterRef) VALUES (20, 'R20', 'Prise blanche', -1, -1, -1, 1, 0, -1, -1)",
			"INSERT INTO Ref (nIdRef, szRef, szRefLabel, nIdBehGrp, nIdBehFamPro, nIdCateg, nUnit, nRefType, nIdCat, nIdSisterRef) VALUES (21, 'R21', 'Griffes', -1, -1, -1, 1, 0, -1, -1)",
			"INSERT INTO Ref (nIdRef, szRef, szRefLabel, nIdBehGrp, nIdBehFamPro, nIdCateg, nUnit, nRefType, nIdCat, nIdSisterRef) VALUES (22, 'R22', 'Vis', -1, -1, -1, 1, 0, -1, -1)",
			// la réf. 23, sans code, ne se lit pas
			"INSERT INTO Ref (nIdRef, szRef, szRefLabel, nIdBehGrp, nIdBehFamPro, nIdCateg, nUnit, nRefType, nIdCat, nIdSisterRef) VALUES (23, NULL, 'Sans code', -1, -1, -1, 1, 0, -1, -1)",
			"INSERT INTO LienFonctionCouleurRefUT VALUES (30, 10, 7, 3, -1, 20, NULL, 2)",
			"INSERT INTO LienFonctionCouleurRefUT VALUES (31, 10, 7, 5, -1, 21, -1, NULL)",
			"INSERT INTO LienFonctionCouleurRefUT VALUES (32, 10, 7, 3, 9, 22, NULL, NULL)",
			"INSERT INTO LienFonctionCouleurAccessoireUT VALUES (30, 21)",
			"INSERT INTO LienFonctionCouleurAccessoireUT VALUES (30, 22)",
			"INSERT INTO LienFonctionRefWellavio VALUES (40, 10, 20, 3, 1)",
			"INSERT INTO LienFonctionRefWellavio VALUES (41, 10, 21, 5, 2)",
			"INSERT INTO LienFonctionRefWellavio VALUES (42, 11, 23, 1, 1)",
			"INSERT INTO LienFonctionRefWellavio VALUES (43, 11, 22, 4, 1)",
			"INSERT INTO LienFonctionRefAccessoireWellavio VALUES (40, 22)",
			"INSERT INTO LienFonctionRefAccessoireWellavio VALUES (40, 21)"
		};

		/// <summary>
		/// Like Noms, but prints the reference code: the main reference for main links, the
		/// accessory for accessory links; other element types add nothing.
		/// </summary>
		private static string Refs(System.Collections.IEnumerable parListe)
		{
			string refs = "";
			foreach (object lien in parListe)
			{
				if (lien is LienFonctionCouleurRef) refs += ((LienFonctionCouleurRef)lien).ReferencePrincipale.DonneesReference.Reference + " ";
				else if (lien is LienFonctionCouleurAccessoire) refs += ((LienFonctionCouleurAccessoire)lien).Accessoire.DonneesReference.Reference + " ";
				else if (lien is LienFonctionRefWellavio) refs += ((LienFonctionRefWellavio)lien).ReferencePrincipale.DonneesReference.Reference + " ";
				else if (lien is LienFonctionRefAccessoireWellavio) refs += ((LienFonctionRefAccessoireWellavio)lien).Accessoire.DonneesReference.Reference + " ";
			}
			// Drops the trailing space, so an empty list gives "".
			return refs.Trim();
		}

		/// <summary>
		/// Reads main references, accessories and Wellavio links through the LogADCatalogue layer.
		/// </summary>
		[Fact]
		public void LitLesReferencesEtAccessoiresDesFonctions_003()
		{
			OuvrirBase(LignesReferences);
			ADFonction adFonction = new ADFonction(Base, Culture);
			Fonction prise = adFonction.Lire((short)10);
			Gamme alpha = new Gamme();
			alpha.DonneesGamme.ID = 7;
			CouleurBase blanc = new CouleurBase();
			blanc.DonneesCouleurBase.ID = 3;
			DesignP design = new DesignP();
			design.DonneesDesignP.ID = 9;
			ADLienFonctionCouleurRef adRef = new ADLienFonctionCouleurRef(Base, Culture);
			ListeLienFonctionCouleurRef liens = new ListeLienFonctionCouleurRef();
			// With no design, only row 30 qualifies: row 31 is colour 5 and row 32 has design 9.
			adRef.Lire(liens, prise, alpha, blanc, null);
			Assert.Equal("R20", Refs(liens));
			LienFonctionCouleurRef lien = (LienFonctionCouleurRef)liens[0];
			// Row 30's last value, 2, is its rosette choice.
			Assert.Equal((short)2, lien.DonneesLienFonctionCouleurRef.TypeChoixRosette);
			Assert.True((lien.ReferencePrincipale.DonneesReference.Type & Convert.ToInt32(TypeReference.Principale)) != 0);
			liens.Clear();
			// Design 9 selects row 32 alone, R22.
			adRef.Lire(liens, prise, alpha, blanc, design);
			Assert.Equal("R22", Refs(liens));
			Assert.Equal((short)9, ((LienFonctionCouleurRef)liens[0]).DonneesLienFonctionCouleurRef.IDDesignPl);
			liens.Clear();
			// A SansCouleur function ignores colour, so rows 30 and 31 both qualify; row 32 stays
			// out because no design is given.
			prise.Type = TypeFonction.SansCouleur;
			adRef.Lire(liens, prise, alpha, blanc, null);
			Assert.Equal("R20 R21", Refs(liens));

			ListeLienFonctionCouleurAccessoire accessoires = new ListeLienFonctionCouleurAccessoire();
			// Accessories of main link 30 are references 21 and 22.
			new ADLienFonctionCouleurAccessoire(Base, Culture).Lire(accessoires, 30);
			Assert.Equal("R21 R22", Refs(accessoires));
			Assert.True((((LienFonctionCouleurAccessoire)accessoires[0]).Accessoire.DonneesReference.Type & Convert.ToInt32(TypeReference.AccessoiresDivers)) != 0);

			ADLienFonctionRefWellavio adWellavio = new ADLienFonctionRefWellavio(Base, Culture);
			ListeLienFonctionRefWellavio wellavio = new ListeLienFonctionRefWellavio();
			// Function 10 has Wellavio links 40 (R20) and 41 (R21).
			adWellavio.Lire(wellavio, prise);
			Assert.Equal("R20 R21", Refs(wellavio));
			// Row 41 carries 5 as its maximum and 2 as its type.
			Assert.Equal((short)5, ((LienFonctionRefWellavio)wellavio[1]).DonneesLienFonctionRefWellavio.NbMaxFonctionParRef);
			Assert.Equal((short)2, ((LienFonctionRefWellavio)wellavio[1]).DonneesLienFonctionRefWellavio.Type);
			// Row 40 gives 3 for reference 20 with function 10; no row pairs reference 22 with
			// function 10, so 0.
			Assert.Equal(3, adWellavio.getnbMaxFc(20, 10));
			Assert.Equal(0, adWellavio.getnbMaxFc(22, 10));
			// le lien dont la référence ne se lit pas est sauté, le suivant est lu
			wellavio = new ListeLienFonctionRefWellavio();
			adWellavio.Lire(wellavio, adFonction.Lire((short)11));
			Assert.Equal("R22", ((LienFonctionRefWellavio)Assert.Single(wellavio)).ReferencePrincipale.DonneesReference.Reference);
			ListeLienFonctionRefAccessoireWellavio accessoiresWellavio = new ListeLienFonctionRefAccessoireWellavio();
			new ADLienFonctionRefAccessoireWellavio(Base, Culture).Lire(accessoiresWellavio, 40);
			// Order follows the accessory rows as inserted, 22 then 21, not the reference IDs.
			Assert.Equal("R22 R21", Refs(accessoiresWellavio));
		}

		/// <summary>
		/// Same reference reads through the persistence layer, with shared instances checked.
		/// </summary>
		[Fact]
		public void LitLesReferencesEtAccessoiresDesFonctions_007()
		{
			OuvrirBase(LignesReferences);
			Fonction prise = ADFonctionPersistance.Lire((short)10, Base, Culture);
			Gamme alpha = ADGammePersistance.Lire(7, Base, Culture);
			CouleurBase blanc = new CouleurBase();
			blanc.DonneesCouleurBase.ID = 3;
			ListeLienFonctionCouleurRef liens = new ListeLienFonctionCouleurRef();
			ADLienFonctionCouleurRefPersistance.Lire(liens, prise, alpha, blanc, null, Base, Culture);
			Assert.Equal("R20", Refs(liens));
			// Main link 30 is the instance cached under its ID.
			Assert.Same(ADLienFonctionCouleurRefPersistance.GetLienFonctionCouleurRef(30), liens[0]);
			// The main reference is the instance cached for reference 20.
			Assert.Same(ADReferencePersistance.GetReference(20), ((LienFonctionCouleurRef)liens[0]).ReferencePrincipale);
			Assert.Equal((short)2, ((LienFonctionCouleurRef)liens[0]).DonneesLienFonctionCouleurRef.TypeChoixRosette);
			liens.Clear();
			prise.Type = TypeFonction.SansCouleur;
			ADLienFonctionCouleurRefPersistance.Lire(liens, prise, alpha, blanc, null, Base, Culture);
			Assert.Equal("R20 R21", Refs(liens));

			ListeLienFonctionCouleurAccessoire accessoires = new ListeLienFonctionCouleurAccessoire();
			ADLienFonctionCouleurAccessoirePersistance.Lire(accessoires, 30, Base, Culture);
			Assert.Equal("R21 R22", Refs(accessoires));

			ListeLienFonctionRefWellavio wellavio = new ListeLienFonctionRefWellavio();
			ADLienFonctionRefWellavioPersistance.Lire(wellavio, prise, Base, Culture);
			Assert.Equal("R20 R21", Refs(wellavio));
			Assert.Same(ADLienFonctionRefWellavioPersistance.GetLienFonctionRefWellavio(41), wellavio[1]);
			// Row 41 gives 5 for reference 21 with function 10.
			Assert.Equal(5, ADLienFonctionRefWellavioPersistance.getnbMaxFc(21, 10, Base));
			wellavio = new ListeLienFonctionRefWellavio();
			ADLienFonctionRefWellavioPersistance.Lire(wellavio, ADFonctionPersistance.Lire((short)11, Base, Culture), Base, Culture);
			Assert.Equal("R22", ((LienFonctionRefWellavio)Assert.Single(wellavio)).ReferencePrincipale.DonneesReference.Reference);
			ListeLienFonctionRefAccessoireWellavio accessoiresWellavio = new ListeLienFonctionRefAccessoireWellavio();
			ADLienFonctionRefAccessoireWellavioPersistance.Lire(accessoiresWellavio, 40, Base, Culture);
			Assert.Equal("R22 R21", Refs(accessoiresWellavio));
			// Wellavio accessory links are keyed by link and reference: (40, 21) is index 1.
			Assert.Same(ADLienFonctionRefAccessoireWellavioPersistance.GetLienFonctionRefAccessoireWellavio(40, 21), accessoiresWellavio[1]);
		}

		/// <summary>
		/// Search tree rows give ID, parent, level, a value that separates Normal nodes 1 to 6 from
		/// Dimensions nodes 7 and 8, and text; LienRechercheTreeRef joins leaves and dimension
		/// nodes through references 20 and 21; LienRechercheTreeModel gives node, model and order.
		/// </summary>
		private static readonly string[] LignesRecherche = new string[] {
			"INSERT INTO RechercheTree VALUES (1, -1, 1, 0, 'Prises')",
			"INSERT INTO RechercheTree VALUES (2, -1, 1, 0, 'Eclairage')",
			"INSERT INTO RechercheTree VALUES (3, 1, 2, 0, 'Serie A')",
			"INSERT INTO RechercheTree VALUES (4, 2, 2, 0, 'Serie B')",
			"INSERT INTO RechercheTree VALUES (5, 3, 3, 0, 'Prise 16A')",
			"INSERT INTO RechercheTree VALUES (6, 4, 3, 0, 'Spot')",
			"INSERT INTO RechercheTree VALUES (7, -1, 1, 1, 'Petit')",
			"INSERT INTO RechercheTree VALUES (8, -1, 1, 1, 'Grand')",
			"INSERT INTO LienRechercheTreeRef VALUES (5, 20)",
			"INSERT INTO LienRechercheTreeRef VALUES (7, 20)",
			"INSERT INTO LienRechercheTreeRef VALUES (6, 21)",
			"INSERT INTO LienRechercheTreeRef VALUES (8, 21)",
			"INSERT INTO Model VALUES (50, 'Largeur', 'Largeur', 'mm', 1, NULL, '%d', 10, 'DatSmall_1')",
			"INSERT INTO Model VALUES (51, 'Teinte', 'Teinte', NULL, 4, NULL, '%s', 20, 'DatString_1')",
			"INSERT INTO LienRechercheTreeModel VALUES (1, 50, 2)",
			"INSERT INTO LienRechercheTreeModel VALUES (1, 51, 1)",
			"INSERT INTO LienRechercheTreeModel VALUES (3, 50, 1)"
		};

		/// <summary>
		/// Builds a filter with only its type and level set.
		/// </summary>
		private static Filtre Filtre(TypeFiltre parType, TypeNiveauRechercheTree parNiveau)
		{
			Filtre filtre = new Filtre();
			filtre.Type = parType;
			filtre.Niveau = parNiveau;
			return filtre;
		}

		/// <summary>
		/// Reads arguments as triples of filter type, level and text; a count not divisible by
		/// three throws IndexOutOfRangeException, and a wrongly typed item fails its cast.
		/// </summary>
		private static ListeRechercheTree Valeurs(params object[] parTypeNiveauTexte)
		{
			ListeRechercheTree valeurs = new ListeRechercheTree();
			for (int i = 0; i < parTypeNiveauTexte.Length; i += 3)
			{
				RechercheTree valeur = new RechercheTree();
				valeur.Type = (TypeFiltre)parTypeNiveauTexte[i];
				valeur.Niveau = (TypeNiveauRechercheTree)parTypeNiveauTexte[i + 1];
				valeur.DonneesRechercheTree.Texte = (string)parTypeNiveauTexte[i + 2];
				valeurs.Add(valeur);
			}
			return valeurs;
		}

		/// <summary>Les valeurs d'un filtre, selon les valeurs choisies aux niveaux precedents, par les deux couches.</summary>
		private string[] Rechercher(Filtre parFiltre, ListeRechercheTree parValeurs)
		{
			// Runs the same filter and chosen values through both layers.
			ListeRechercheTree par003 = new ListeRechercheTree();
			new ADRechercheTree(Base, Culture).Lire(par003, parFiltre, parValeurs);
			ListeRechercheTree par007 = new ListeRechercheTree();
			ADRechercheTreePersistance.Lire(par007, parFiltre, parValeurs, Base);
			// Sorting both lists with TriRechercheTree lets the comparison ignore the order each
			// layer returns.
			par003.Sort(new TriRechercheTree());
			par007.Sort(new TriRechercheTree());
			// Element 0 is the LogADCatalogue result, element 1 the persistence one; each test
			// expects both equal.
			return new string[] { Noms(par003), Noms(par007) };
		}

		[Fact]
		public void LitLesValeursDesFiltresDeRechercheSelonLesNiveauxChoisis()
		{
			OuvrirBase(LignesRecherche);
			Filtre famille = Filtre(TypeFiltre.Normal, TypeNiveauRechercheTree.FamilleProduit);
			// No chosen values: all Normal roots, sorted as Eclairage Prises.
			Assert.Equal(new string[] { "Eclairage Prises", "Eclairage Prises" }, Rechercher(famille, null));
			// The Dimensions filter returns only nodes 7 and 8.
			Assert.Equal(new string[] { "Grand Petit", "Grand Petit" }, Rechercher(Filtre(TypeFiltre.Dimensions, TypeNiveauRechercheTree.FamilleProduit), null));
			// un niveau choisi : par l'arbre, puis par les references communes (filtre inverse)
			Filtre serie = Filtre(TypeFiltre.Normal, TypeNiveauRechercheTree.SerieProduit);
			// Prises is node 1; its level 2 child is Serie A.
			Assert.Equal(new string[] { "Serie A", "Serie A" }, Rechercher(serie, Valeurs(TypeFiltre.Normal, TypeNiveauRechercheTree.FamilleProduit, "Prises")));
			// Petit (node 7) shares reference 20 with leaf Prise 16A, which lies under Prises.
			Assert.Equal(new string[] { "Prises", "Prises" }, Rechercher(famille, Valeurs(TypeFiltre.Dimensions, TypeNiveauRechercheTree.FamilleProduit, "Petit")));
			Filtre dimension = Filtre(TypeFiltre.Dimensions, TypeNiveauRechercheTree.FamilleProduit);
			// Eclairage leads to leaf Spot, reference 21, which is shared with Grand.
			Assert.Equal(new string[] { "Grand", "Grand" }, Rechercher(dimension, Valeurs(TypeFiltre.Normal, TypeNiveauRechercheTree.FamilleProduit, "Eclairage")));
			// deux et trois niveaux choisis
			Filtre fonction = Filtre(TypeFiltre.Normal, TypeNiveauRechercheTree.FonctionProduit);
			// Eclairage then Serie B narrows the function level to Spot.
			Assert.Equal(new string[] { "Spot", "Spot" }, Rechercher(fonction, Valeurs(TypeFiltre.Normal, TypeNiveauRechercheTree.FamilleProduit, "Eclairage", TypeFiltre.Normal, TypeNiveauRechercheTree.SerieProduit, "Serie B")));
			// The chain Prises, Serie A, Prise 16A ends on reference 20, shared with Petit.
			Assert.Equal(new string[] { "Petit", "Petit" }, Rechercher(dimension, Valeurs(TypeFiltre.Normal, TypeNiveauRechercheTree.FamilleProduit, "Prises", TypeFiltre.Normal, TypeNiveauRechercheTree.SerieProduit, "Serie A", TypeFiltre.Normal, TypeNiveauRechercheTree.FonctionProduit, "Prise 16A")));
		}

		/// <summary>
		/// Collects the models linked to the chosen search values in both layers.
		/// </summary>
		[Fact]
		public void LitLesModelesDesValeursDeRechercheSansDoublonDansLOrdreDesLiens()
		{
			OuvrirBase(LignesRecherche);
			ListeRechercheTree valeurs = Valeurs(TypeFiltre.Normal, TypeNiveauRechercheTree.FamilleProduit, "Prises", TypeFiltre.Normal, TypeNiveauRechercheTree.SerieProduit, "Serie A");
			ADLienRechercheTreeModel adLien = new ADLienRechercheTreeModel(Base, Culture);
			ListeLienRechercheTreeModel par003 = new ListeLienRechercheTreeModel();
			// Node 1 gives Teinte (order 1) then Largeur (order 2); node 3's Largeur is dropped as
			// a duplicate.
			adLien.Lire(par003, valeurs);
			Assert.Equal("Teinte Largeur", Noms(par003));
			// The Largeur kept is node 1's, order 2, not node 3's order 1.
			Assert.Equal((short)2, ((LienRechercheTreeModel)par003[1]).DonneesLienRechercheTreeModel.Ordre);
			par003.Clear();
			// A single value, Serie A, gives node 3's only model.
			adLien.Lire(par003, (RechercheTree)valeurs[1]);
			Assert.Equal("Largeur", Noms(par003));

			ListeLienRechercheTreeModel par007 = new ListeLienRechercheTreeModel();
			ADLienRechercheTreeModelPersistance.Lire(par007, valeurs, Base, Culture);
			Assert.Equal("Teinte Largeur", Noms(par007));
			// The first link is the instance cached for node 1 and model 51.
			Assert.Same(ADLienRechercheTreeModelPersistance.GetLienModelTreeRecherche(1, 51), par007[0]);
			// The model is the instance cached for ID 50.
			Assert.Same(ADModelPersistance.GetModelByID(50), ((LienRechercheTreeModel)par007[1]).Modele);
			par007.Clear();
			ADLienRechercheTreeModelPersistance.Lire(par007, (RechercheTree)valeurs[1], Base, Culture);
			// Read for Serie A alone, the link belongs to node 3.
			Assert.Equal((short)3, ((LienRechercheTreeModel)par007[0]).DonneesLienRechercheTreeModel.IDRechercheTree);
		}
	}
}
