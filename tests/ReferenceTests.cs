/*
 * Integration tests that seed a small catalogue database through BaseTest.CreerCatalogue and read
 * it through two data-access layers side by side. The 003 layer uses instance classes such as
 * ADReference built from the base and culture. The 007 layer uses static ...Persistance classes
 * whose Get... methods return one cached object per key, and those objects are filled in place by
 * reads. Every test opens its own catalogue with Ouvrir and closes the connection at the end. Most
 * assertions run the same query through both layers against the same seeded rows. Ids sorts the
 * ids, so the order in which results come back does not matter.
 */
using System;
using System.Collections;
using System.Globalization;
using LogADCatalogue;
using LogCatalogue;
using LogCatalogue.Metier;
using LogCataloguePersistance;
using LogPreference.Metier;
using Xunit;

namespace BackEnd.Tests
{
	/// <summary>Les références et ce qui s'y rattache, par les deux couches (003 et 007).</summary>
	public class ReferenceTests
	{
		/// <summary>
		/// Réf. 1 : groupe fictif (famille 30 : accessoires 2 et 3, règle Egal sur -PlaqueUT et -MecanUT, quantité 2) ;
		/// réf. 2 : plaque de 4 demi-modules ; réf. 3 : mécanisme.
		/// </summary>
		private static AccesBaseCatalogue Ouvrir()
		{
			// Each typed value table (DatSmall_1, DatLong_1, DatReal_1, DatString_1 and the three
			// list tables) pairs a reference id with one Model id. The list tables store up to
			// three values plus a joined text form such as '1;2;3'. Family 30 has two rules: the
			// first links Behav 101 and 102 with quantity 2, and the second names only 101 with
			// quantity 9. ComposeUnGroupeFictifParSesRegles relies on the second rule contributing
			// nothing.
			string fichier = BaseTest.CreerCatalogue(
				"INSERT INTO Catalog VALUES (1, 'Cat', 'Catalogue', 1.5, 'papier', 0, 'Braroren')",
				"INSERT INTO Categ VALUES (3, 'Categ', 'Catégorie', 0)",
				"INSERT INTO Model VALUES (10, '-NbModUT', 'Nb modules', NULL, 128, NULL, 'f', NULL, 'DatSmall_1')",
				"INSERT INTO Model VALUES (11, 'Longueur', 'Longueur', 'mm', 1, NULL, 'f', NULL, 'DatLong_1')",
				"INSERT INTO Model VALUES (12, 'Couleur', 'Couleur', NULL, 32, NULL, 'f', NULL, 'DatString_1')",
				"INSERT INTO Model VALUES (13, 'Poids', 'Poids', 'kg', 2, NULL, 'f', NULL, 'DatReal_1')",
				"INSERT INTO Model VALUES (14, 'Poles', 'Pôles', NULL, 128, 16384, 'f', NULL, 'DatLstSmall_1')",
				"INSERT INTO Model VALUES (15, 'Marques', 'Marques', NULL, 32, 16384, 'f', NULL, 'DatLstString_1')",
				"INSERT INTO Model VALUES (16, 'Calibres', 'Calibres', 'A', 2, 16384, 'f', NULL, 'DatLstReal_1')",
				"INSERT INTO Ref VALUES (1, 'ABC 100', 'LOC 1', 'Kit interrupteur', 123, 456, 20, 30, 3, 10, 'p1.png', 12.5, 1, 2, 1, 'd1.dwg', 5, 'i1.png', 2, NULL)",
				"INSERT INTO Ref VALUES (2, 'ABC 200', 'LOC 2', 'Plaque blanche', NULL, NULL, 21, NULL, NULL, NULL, NULL, NULL, 1, 0, 1, NULL, 6, NULL, NULL, NULL)",
				"INSERT INTO Ref VALUES (3, 'XYZ 300', NULL, 'Mecanisme va-et-vient', NULL, NULL, 22, NULL, NULL, NULL, NULL, NULL, 1, 0, 1, NULL, -1, NULL, NULL, NULL)",
				"INSERT INTO DatSmall_1 VALUES (2, 10, 4)", "INSERT INTO DatSmall_1 VALUES (3, 10, 2)",
				"INSERT INTO DatLong_1 VALUES (1, 11, 2500)", "INSERT INTO DatLong_1 VALUES (2, 11, 1500)",
				"INSERT INTO DatString_1 VALUES (1, 12, 'Blanc')", "INSERT INTO DatString_1 VALUES (2, 12, 'Anthracite')",
				"INSERT INTO DatReal_1 VALUES (1, 13, 1.5)", "INSERT INTO DatReal_1 VALUES (2, 13, 0.25)",
				"INSERT INTO DatLstSmall_1 VALUES (1, 14, 1, 2, 3, '1;2;3')", "INSERT INTO DatLstSmall_1 VALUES (2, 14, 4, NULL, NULL, '4')",
				"INSERT INTO DatLstString_1 VALUES (1, 15, 'a', 'b', 'c', 'a;b;c')", "INSERT INTO DatLstString_1 VALUES (2, 15, 'x', NULL, NULL, 'x')",
				"INSERT INTO DatLstReal_1 VALUES (1, 16, 10, 16, 20, '10;16;20')", "INSERT INTO DatLstReal_1 VALUES (2, 16, 2.5, NULL, NULL, '2.5')",
				"INSERT INTO Behav VALUES (100, '-GrpFict', 'Groupe fictif', 0, 0)",
				"INSERT INTO Behav VALUES (101, '-PlaqueUT', 'Plaque', 0, 0)",
				"INSERT INTO Behav VALUES (102, '-MecanUT', 'Mécanisme', 0, 0)",
				"INSERT INTO BehGrp VALUES (20, 'Fict', 'Fictif')", "INSERT INTO BehGrp VALUES (21, 'Plaq', 'Plaque')", "INSERT INTO BehGrp VALUES (22, 'Meca', 'Mécanisme')",
				"INSERT INTO BehTerm VALUES (20, 1, 'T', 100, 0)", "INSERT INTO BehTerm VALUES (21, 1, 'T', 101, 0)", "INSERT INTO BehTerm VALUES (22, 1, 'T', 102, 0)",
				"INSERT INTO BehFam VALUES (30, 'Kit', 'Famille kit', 100)",
				"INSERT INTO BehFamAccess VALUES (30, 2)", "INSERT INTO BehFamAccess VALUES (30, 3)",
				"INSERT INTO BehFamComp VALUES (30, 101, 1)",
				"INSERT INTO BehFamRule VALUES (30, 1, 2, 101, 102, NULL, NULL, NULL, 2)",
				"INSERT INTO BehFamRule VALUES (30, 2, 0, 101, NULL, NULL, NULL, NULL, 9)",
				"INSERT INTO MountTypeUT VALUES (4, 'Encastre', 'Encastré', 1)",
				"INSERT INTO GammeUT VALUES (7, 'Alpha', 'Gamme Alpha', 4, 'alpha.png', NULL, 2, 1)",
				"INSERT INTO LienGammeRefUT VALUES (7, 2)", "INSERT INTO LienGammeRefUT VALUES (7, 3)",
				"INSERT INTO TechDoc VALUES (50, 'Doc1', 'Notice', 1, 'doc1.pdf', 'Braroren')",
				"INSERT INTO TechDoc VALUES (51, 'Doc2', 'Schéma', 2, 'doc2.pdf', NULL)",
				"INSERT INTO TechDocRef VALUES (50, 1)", "INSERT INTO TechDocRef VALUES (51, 1)",
				"INSERT INTO SymbolNew VALUES (60, 'Sym1', 'Symbole 1', 1, 's1.png')",
				"INSERT INTO SymbolNew VALUES (61, 'Sym2', 'Symbole 2', 2, 's2.png')",
				"INSERT INTO LienSymbolNewRef VALUES (60, 1)", "INSERT INTO LienSymbolNewRef VALUES (61, 2)",
				"INSERT INTO SisterRef VALUES (5, 'Soeur5', 'Sœur 5')", "INSERT INTO SisterRef VALUES (6, 'Soeur6', 'Sœur 6')",
				"INSERT INTO RefGrp VALUES (70, 'Groupe', 1, 'grp.png')", "INSERT INTO RefGrp VALUES (71, 'Groupe2', 2, NULL)",
				"INSERT INTO RefGrpPanels VALUES (70, 'v1.png', 1)", "INSERT INTO RefGrpPanels VALUES (70, 'v2.png', 2)",
				"INSERT INTO FindRefGrp VALUES (70, 5, 3)", "INSERT INTO FindRefGrp VALUES (71, 6, 2)",
				"INSERT INTO PictoStructureUT VALUES (40, 'Piece', 'Pièce', 'piece.png', 2, 2)",
				"INSERT INTO PictoStructureUT VALUES (41, 'Subdiv', NULL, 'sub.png', 1, 1)",
				"INSERT INTO PictoStructureUT VALUES (42, 'Tableau', 'Tableau', 'tab.png', 4, 3)",
				"INSERT INTO Codification VALUES (1, 7, 'CodeA', 'Code A', 2, 40)",
				"INSERT INTO Codification VALUES (2, 8, 'CodeB', NULL, 1, 41)",
				"INSERT INTO Custom VALUES ('Cle1', 'Val1')", "INSERT INTO Custom VALUES ('Cle2', 'Val2')");
			// The invariant culture makes numeric values such as 1.5 and 2.5 read the same on any
			// machine. BaseCatalogue and CultureInfo from this accessor are what the tests pass to
			// both layers. Each caller closes the connection with FermerConnexion.
			AccesBaseCatalogue acces = new AccesBaseCatalogue("Braroren9", fichier, CultureInfo.InvariantCulture);
			acces.OuvrirConnexion(false);
			return acces;
		}

		/// <summary>
		/// Builds a reference carrying only its id, which is the key the readers use. Tests pass 99
		/// for a row that does not exist and -1 to get IDNonDefiniException.
		/// </summary>
		private static Reference Ref(short parId)
		{
			Reference reference = new Reference();
			reference.DonneesReference.IDReference = parId;
			return reference;
		}

		/// <summary>
		/// Wraps search criteria or behaviour names in the non-generic ArrayList that the read
		/// overloads take.
		/// </summary>
		private static ArrayList Liste(params string[] parElements)
		{
			return new ArrayList(parElements);
		}

		/// <summary>Ce qu'une lecture étendue avec caractéristiques rend pour les réf. 1 et 2, quelle que soit la couche.</summary>
		private static void VerifierReferencesLues(Reference parKit, Reference parPlaque)
		{
			// Product and maker codes come back zero-padded to six digits: 123 reads as "000123".
			// A NULL code reads as "000000", as checked for the plaque below.
			DReference d = parKit.DonneesReference;
			Assert.Equal("ABC 100", d.Reference);
			Assert.Equal("LOC 1", d.ReferenceLocale);
			Assert.Equal("Kit interrupteur", d.Libelle);
			Assert.Equal("000123", d.CodeProduit);
			Assert.Equal("000456", d.CodeFabriquant);
			Assert.Equal(10, d.QteEmballage);
			Assert.Equal(12.5, d.Prix);
			Assert.Equal("d1.dwg", d.FichierDrawing);
			Assert.Equal((short)5, d.IDSisterRef);
			Assert.Equal((short)2, d.NbDemiModules);
			Assert.Equal("Braroren", parKit.Catalogue.DonneesCatalogue.Constructeur);
			Assert.Equal("Categ", parKit.Categorie.DonneesCategorie.Nom);
			Assert.Equal("Sym1", parKit.LienSymbolNewRef.SymbolNew.DonneesSymbolNew.Nom);
			Assert.Equal(2, parKit.ListeTechDoc.Count);
			Assert.Equal("Schéma", ((TechDoc)parKit.ListeTechDoc[1]).DonneesTechDoc.Libelle);
			Assert.Equal("Fict", parKit.BehGrp.DonneesBehGrp.Nom);
			Assert.Equal("-GrpFict", ((BehTerm)parKit.ListeBehTerm[0]).Behav.DonneesBehav.Nom);
			Assert.Equal("Kit", parKit.BehFamPro.DonneesBehFam.Nom);
			// The kit has one BehFamComp row, from family 30. It has no BehFamAccess, because the
			// access rows of family 30 point to refs 2 and 3 only.
			Assert.Single(parKit.ListeBehFamComp);
			Assert.Empty(parKit.ListeBehFamAccess);
			Assert.Equal(2500L, ((DatLong1)parKit.ListeDatLong1[0]).DonneesDatLong1.Valeur);
			Assert.Equal("Blanc", ((DatString1)parKit.ListeDatString1[0]).DonneesDatString1.Valeur);
			Assert.Equal(1.5f, ((DatReal1)parKit.ListeDatReal1[0]).DonneesDatReal1.Valeur);
			Assert.Equal((short)3, ((DatLstSmall1)parKit.ListeDatLstSmall1[0]).DonneesDatLstSmall1.Valeur3);
			Assert.Equal("b", ((DatLstString1)parKit.ListeDatLstString1[0]).DonneesDatLstString1.Valeur2);
			Assert.Equal(16f, ((DatLstReal1)parKit.ListeDatLstReal1[0]).DonneesDatLstReal1.Valeur2);
			Assert.Equal("Poids", ((DatReal1)parKit.ListeDatReal1[0]).Modele.DonneesModel.Nom);
			// DatSmall_1 has rows only for refs 2 and 3, so the kit's list is empty.
			Assert.Empty(parKit.ListeDatSmall1);
			Assert.Equal(LogBase.TypeSource.Catalogue, parKit.Source);

			// la plaque : type déduit de son comportement, quantité de poste des demi-modules -NbModUT
			Assert.True(parPlaque.EstPlaque());
			// Ref 2 has 4 half-modules under model 10 (-NbModUT), and its post quantity reads 2.0.
			Assert.Equal(2.0, parPlaque.QuantitePoste);
			// The plaque reaches family 30 through BehFamAccess (30, 2) and range 7 through
			// LienGammeRefUT (7, 2).
			Assert.Equal("Kit", ((BehFamAccess)parPlaque.ListeBehFamAccess[0]).BehFam.DonneesBehFam.Nom);
			Assert.Equal("Alpha", ((LienGammeRef)parPlaque.ListeLienGammeRef[0]).Gamme.DonneesGamme.Nom);
			Assert.Equal("000000", parPlaque.DonneesReference.CodeProduit);
		}

		[Fact]
		public void LitUneReferenceEtendue003()
		{
			AccesBaseCatalogue acces = Ouvrir();
			ADReference ad = new ADReference(acces.BaseCatalogue, acces.CultureInfo);
			Reference kit = Ref(1), plaque = Ref(2);
			// Lire returns true when the row exists. The two true flags ask for the extended read
			// with characteristics that VerifierReferencesLues checks.
			Assert.True(ad.Lire(kit, null, true, true));
			Assert.True(ad.Lire(plaque, null, true, true));
			VerifierReferencesLues(kit, plaque);
			// A missing id (99) makes Lire return false, while an unset id (-1) throws
			// IDNonDefiniException.
			Assert.False(ad.Lire(Ref(99), null, false, false));
			Assert.Throws<IDNonDefiniException>(() => ad.Lire(Ref(-1), null, false, false));
			acces.FermerConnexion();
		}

		[Fact]
		public void LitUneReferenceEtendue007()
		{
			AccesBaseCatalogue acces = Ouvrir();
			Reference kit = ADReferencePersistance.GetReference(1), plaque = ADReferencePersistance.GetReference(2);
			Assert.True(ADReferencePersistance.Lire(kit, null, true, true, acces.BaseCatalogue, acces.CultureInfo));
			Assert.True(ADReferencePersistance.Lire(plaque, null, true, true, acces.BaseCatalogue, acces.CultureInfo));
			VerifierReferencesLues(kit, plaque);
			Assert.Same(kit, ADReferencePersistance.GetReference(1));
			Assert.False(ADReferencePersistance.Lire(Ref(99), null, false, false, acces.BaseCatalogue, acces.CultureInfo));
			acces.FermerConnexion();
		}

		[Fact]
		public void ComposeUnGroupeFictifParSesRegles()
		{
			AccesBaseCatalogue acces = Ouvrir();
			ADReference ad = new ADReference(acces.BaseCatalogue, acces.CultureInfo);
			ListeReferenceNomenclature composition003 = new ListeReferenceNomenclature();
			Reference kit = Ref(1);
			// Each layer reads the kit first and then calls GetComposition on the loaded
			// reference, appending to its own list.
			ad.Lire(kit, null, false, false);
			ad.GetComposition(composition003, kit);

			ListeReferenceNomenclature composition007 = new ListeReferenceNomenclature();
			Reference kit007 = ADReferencePersistance.GetReference(1);
			ADReferencePersistance.Lire(kit007, null, false, false, acces.BaseCatalogue, acces.CultureInfo);
			ADReferencePersistance.GetComposition(composition007, kit007, acces.BaseCatalogue, acces.CultureInfo);

			foreach (ListeReferenceNomenclature composition in new ListeReferenceNomenclature[] { composition003, composition007 })
			{
				// seule la règle Egal compose : la plaque (Behav1) puis le mécanisme (Behav2), chacun en quantité 2
				Assert.Equal(2, composition.Count);
				Assert.Equal("ABC 200", ((ReferenceNomenclature)composition[0]).Reference.DonneesReference.Reference);
				Assert.Equal("XYZ 300", ((ReferenceNomenclature)composition[1]).Reference.DonneesReference.Reference);
				// Both items come from the first rule of family 30, with quantity 2. The second
				// rule, with quantity 9, adds no line, so the count stays at 2.
				Assert.Equal(2, ((ReferenceNomenclature)composition[1]).Quantite);
			}

			// une référence qui n'est pas un groupe fictif n'a pas de composition
			ListeReferenceNomenclature vide = new ListeReferenceNomenclature();
			// Both layers append to the same list, and neither ref 2 nor ref 3 is a fictitious
			// group. The list therefore stays empty.
			ad.GetComposition(vide, Ref(2));
			ADReferencePersistance.GetComposition(vide, ADReferencePersistance.GetReference(3), acces.BaseCatalogue, acces.CultureInfo);
			Assert.Empty(vide);
			acces.FermerConnexion();
		}

		[Fact]
		public void RechercheLesReferencesParCriteres()
		{
			AccesBaseCatalogue acces = Ouvrir();
			ADReference ad = new ADReference(acces.BaseCatalogue, acces.CultureInfo);
			LogASA.Database db = acces.BaseCatalogue;
			TypeRecherche parRef = TypeRecherche.Reference, contient = TypeRecherche.Contient;

			// référence sans les blancs, en minuscules ; joker * ; plusieurs critères (OU, ou ET avec Tous)
			Assert.Equal(1, ad.Lire(Liste("abc100"), parRef));
			Assert.Equal(2, ADReferencePersistance.Lire(Liste("ABC*"), parRef, db));
			Assert.Equal(2, ad.Lire(Liste("ABC100", "xyz 300"), parRef));
			Assert.Equal(2, ADReferencePersistance.Lire(Liste("abc100", "XYZ*"), parRef, db));
			Assert.Equal(0, ad.Lire(Liste("ABC*", "XYZ*"), parRef | TypeRecherche.Tous));
			// chaque critère perd ses blancs, pas seulement le dernier
			Assert.Equal(2, ad.Lire(Liste("ABC 100", "XYZ 300"), parRef));
			Assert.Equal(2, ADReferencePersistance.Lire(Liste("ABC 100", "XYZ 300"), parRef, db));
			// Of "ABC 200" and "XYZ 300", only ref 2 carries -PlaqueUT, through BehTerm 21 and
			// Behav 101, so the count drops to 1.
			Assert.Equal(1, ADReferencePersistance.Lire(Liste("ABC 200", "XYZ 300"), parRef, "-PlaqueUT", db));
			// référence locale : chaque critère porte sur szLocalRef
			Assert.Equal(2, ad.Lire(Liste("loc1", "LOC 2"), TypeRecherche.ReferenceLocale));
			Assert.Equal(2, ADReferencePersistance.Lire(Liste("LOC1", "LOC 2"), TypeRecherche.ReferenceLocale, db));
			// désignation qui contient chacun des mots
			Assert.Equal(1, ad.Lire(Liste("Plaque", "blanche"), TypeRecherche.Designation | contient | TypeRecherche.Tous));
			Assert.Equal(2, ADReferencePersistance.Lire(Liste("Plaque", "va-et"), TypeRecherche.Designation | contient, db));
			// An empty criteria list gives a count of 0.
			Assert.Equal(0, ad.Lire(new ArrayList(), parRef));
			// avec un comportement (007)
			Assert.Equal(1, ADReferencePersistance.Lire(Liste("ABC*"), parRef, "-PlaqueUT", db));

			ListeReference liste003 = new ListeReference();
			// The list overloads fill a ListeReference with the same matches the counting
			// overloads count. For example, "ABC100" and "XYZ300" give refs 1 and 3.
			ad.Lire(liste003, Liste("ABC100", "XYZ300"), parRef);
			Assert.Equal(new short[] { 1, 3 }, Ids(liste003));
			ListeReference liste007 = new ListeReference();
			// Ref 3 has a NULL local reference, so only refs 1 and 2 can match by local reference.
			ADReferencePersistance.Lire(liste007, Liste("loc2", "LOC 1"), TypeRecherche.ReferenceLocale, db, acces.CultureInfo);
			Assert.Equal(new short[] { 1, 2 }, Ids(liste007));
			liste003.Clear();
			// Lowercase "mecanisme" finds "Mecanisme va-et-vient", so the designation match
			// ignores case, and the loaded libellé is filled in.
			ad.Lire(liste003, Liste("mecanisme"), TypeRecherche.Designation | contient);
			Assert.Equal(new short[] { 3 }, Ids(liste003));
			Assert.Equal("Mecanisme va-et-vient", ((Reference)liste003[0]).DonneesReference.Libelle);
			liste007.Clear();
			// "ABC*" or "XYZ*" matches all three refs, and the -MecanUT filter keeps only ref 3.
			ADReferencePersistance.Lire(liste007, Liste("ABC*", "XYZ*"), parRef, "-MecanUT", db, acces.CultureInfo);
			Assert.Equal(new short[] { 3 }, Ids(liste007));
			acces.FermerConnexion();
		}

		[Fact]
		public void RechercheParCriteresEtComportement003()
		{
			AccesBaseCatalogue acces = Ouvrir();
			ADReference ad = new ADReference(acces.BaseCatalogue, acces.CultureInfo);

			// deux critères (OU) : réf. 1, 2 et 3 ; seule la réf. 2 porte le comportement -PlaqueUT
			ListeReference liste = new ListeReference();
			// The 003 list overload and the counting overload with a behaviour agree: three refs
			// match by text, and only ref 2 keeps -PlaqueUT.
			ad.Lire(liste, Liste("XYZ*", "ABC*"), TypeRecherche.Reference, "-PlaqueUT");
			Assert.Equal(new short[] { 2 }, Ids(liste));
			Assert.Equal(1, ad.Lire(Liste("XYZ*", "ABC*"), TypeRecherche.Reference, "-PlaqueUT"));
			acces.FermerConnexion();
		}

		private static short[] Ids(ListeReference parListe)
		{
			// Copies each id and sorts ascending, so comparisons ignore the order the readers
			// return.
			short[] ids = new short[parListe.Count];
			for (int i = 0; i < ids.Length; i++)
			{
				ids[i] = ((Reference)parListe[i]).DonneesReference.IDReference;
			}
			Array.Sort(ids);
			return ids;
		}

		[Fact]
		public void LitLesReferencesParComportementEtCompleteLeurId()
		{
			AccesBaseCatalogue acces = Ouvrir();
			ADReference ad = new ADReference(acces.BaseCatalogue, acces.CultureInfo);
			LogASA.Database db = acces.BaseCatalogue;
			Gamme gamme = new Gamme();
			gamme.DonneesGamme.ID = 7;

			ListeReference l003 = new ListeReference(), l007 = new ListeReference();
			// -MecanUT is carried only by ref 3, through BehTerm 22. In the next block, range 7
			// (refs 2 and 3) combined with -PlaqueUT leaves ref 2.
			ad.Lire(l003, "-MecanUT", false, false);
			ADReferencePersistance.Lire(l007, "-MecanUT", false, false, db, acces.CultureInfo);
			Assert.Equal(new short[] { 3 }, Ids(l003));
			Assert.Equal(new short[] { 3 }, Ids(l007));
			l003.Clear(); l007.Clear();
			ad.Lire(l003, "-PlaqueUT", gamme);
			ADReferencePersistance.Lire(l007, "-PlaqueUT", gamme, db, acces.CultureInfo);
			Assert.Equal(new short[] { 2 }, Ids(l003));
			Assert.True(((Reference)l007[0]).EstPlaque());
			l003.Clear(); l007.Clear();
			// "-GrpFict" alone finds ref 1. No reference carries both -PlaqueUT and -MecanUT, and
			// the 007 read with both names returns nothing.
			ad.Lire(l003, Liste("-GrpFict"), false, false);
			ADReferencePersistance.Lire(l007, Liste("-PlaqueUT", "-MecanUT"), false, false, db, acces.CultureInfo);
			Assert.Equal(new short[] { 1 }, Ids(l003));
			Assert.Empty(l007);
			// A list of six behaviour names makes the 003 overload throw ArgumentException.
			Assert.Throws<ArgumentException>(() => ad.Lire(l003, Liste("a", "b", "c", "d", "e", "f"), false, false));
			// The reference-and-name overload tells whether that reference carries the behaviour:
			// ref 1 carries -GrpFict, ref 2 does not.
			Assert.True(ad.Lire(Ref(1), "-GrpFict"));
			Assert.False(ADReferencePersistance.Lire(Ref(2), "-GrpFict", db));

			// CompleterID : l'identifiant par la référence et le constructeur du catalogue
			Reference reference = new Reference();
			reference.DonneesReference.Reference = "XYZ 300";
			reference.Catalogue = new Catalogue();
			reference.Catalogue.DonneesCatalogue.Constructeur = "Braroren";
			// CompleterID matches on the reference text together with the catalogue's
			// Constructeur. "XYZ 300" with the seeded maker gives 3. With "Autre", the id is
			// overwritten with -1 rather than kept at 3.
			ad.CompleterID(reference);
			Assert.Equal((short)3, reference.DonneesReference.IDReference);
			reference.Catalogue.DonneesCatalogue.Constructeur = "Autre";
			ADReferencePersistance.CompleterID(reference, db, acces.CultureInfo);
			Assert.Equal((short)-1, reference.DonneesReference.IDReference);
			acces.FermerConnexion();
		}

		private static Model Modele(short parId)
		{
			// Builds a model carrying only its id, the key for the per-model readers.
			Model modele = new Model();
			modele.DonneesModel.ID = parId;
			return modele;
		}

		[Fact]
		public void LitLesValeursTypeesParModeleEtParCaracteristique()
		{
			AccesBaseCatalogue acces = Ouvrir();
			LogASA.Database db = acces.BaseCatalogue;
			CultureInfo ci = acces.CultureInfo;

			// 003 : valeurs distinctes d'un modèle, dans l'ordre du GROUP BY
			ListeDatLong1 longs = new ListeDatLong1();
			// Each model has one value for each of two refs, and the first value read is the lower
			// one: 1500 before 2500, 0.25 before 1.5, 2 before 4, and "Anthracite" before "Blanc".
			new ADDatLong1(db, ci).Lire(longs, Modele(11));
			Assert.Equal(1500L, ((DatLong1)longs[0]).DonneesDatLong1.Valeur);
			ListeDatReal1 reels = new ListeDatReal1();
			new ADDatReal1(db, ci).Lire(reels, Modele(13));
			Assert.Equal(0.25f, ((DatReal1)reels[0]).DonneesDatReal1.Valeur);
			ListeDatSmall1 smalls = new ListeDatSmall1();
			new ADDatSmall1(db, ci).Lire(smalls, Modele(10));
			Assert.Equal((short)2, ((DatSmall1)smalls[0]).DonneesDatSmall1.Valeur);
			ListeDatString1 chaines = new ListeDatString1();
			new ADDatString1(db, ci).Lire(chaines, Modele(12));
			Assert.Equal("Anthracite", ((DatString1)chaines[0]).DonneesDatString1.Valeur);
			ListeDatLstSmall1 lstSmalls = new ListeDatLstSmall1();
			new ADDatLstSmall1(db, ci).Lire(lstSmalls, Modele(14));
			Assert.Equal("1;2;3", ((DatLstSmall1)lstSmalls[0]).DonneesDatLstSmall1.Autre);
			ListeDatLstString1 lstChaines = new ListeDatLstString1();
			new ADDatLstString1(db, ci).Lire(lstChaines, Modele(15));
			// Index 1 holds the single-value list "x", after "a;b;c".
			Assert.Equal("x", ((DatLstString1)lstChaines[1]).DonneesDatLstString1.Autre);
			ListeDatLstReal1 lstReels = new ListeDatLstReal1();
			new ADDatLstReal1(db, ci).Lire(lstReels, Modele(16));
			Assert.Equal(2, lstReels.Count);
			// LireAvecReference attaches a Reference to each value, and the value 2 belongs to ref
			// 3.
			new ADDatSmall1(db, ci).LireAvecReference(smalls, Modele(10));
			Assert.Equal((short)3, ((DatSmall1)smalls[1]).Reference.DonneesReference.IDReference);
			// An unset model id or reference id throws IDNonDefiniException before any value is
			// read.
			Assert.Throws<IDNonDefiniException>(() => new ADDatLong1(db, ci).Lire(longs, Modele(-1)));
			Assert.Throws<IDNonDefiniException>(() => new ADDatReal1(db, ci).Lire(reels, Ref(-1), null));

			// 007 : une valeur par référence, ordonnées par valeur, gardées en cache
			ADDatLong1Persistance.Lire(longs, Modele(11), db);
			Assert.Same(ADDatLong1Persistance.GetDatLong1(2, 11), longs[0]);
			ADDatReal1Persistance.Lire(reels, Modele(13), db);
			// Ref 2 holds 0.25, below 1.5, and ref 3 holds 2, below 4, so each comes first.
			Assert.Equal((short)2, ((DatReal1)reels[0]).DonneesDatReal1.IDReference);
			ADDatSmall1Persistance.Lire(smalls, Modele(10), db);
			Assert.Equal((short)3, ((DatSmall1)smalls[0]).DonneesDatSmall1.IDReference);
			ADDatSmall1Persistance.LireAvecReference(smalls, Modele(10), db);
			// The 007 LireAvecReference links the reference cached by ADReferencePersistance
			// instead of building a new one.
			Assert.Same(ADReferencePersistance.GetReference(2), ((DatSmall1)smalls[0]).Reference);
			ADDatString1Persistance.Lire(chaines, Modele(12), db);
			Assert.Equal("Blanc", ((DatString1)chaines[1]).DonneesDatString1.Valeur);
			ADDatLstSmall1Persistance.Lire(lstSmalls, Modele(14), db);
			ADDatLstString1Persistance.Lire(lstChaines, Modele(15), db);
			ADDatLstReal1Persistance.Lire(lstReels, Modele(16), db);
			Assert.Equal("4", ((DatLstSmall1)lstSmalls[1]).DonneesDatLstSmall1.Autre);
			Assert.Equal("a;b;c", ((DatLstString1)lstChaines[0]).DonneesDatLstString1.Autre);
			Assert.Equal("10;16;20", ((DatLstReal1)lstReels[0]).DonneesDatLstReal1.Autre);
			// The per-reference read for ref 2 gives its single list value, 2.5.
			ADDatLstReal1Persistance.Lire(lstReels, Ref(2), null, db, ci);
			Assert.Equal(2.5f, ((DatLstReal1)lstReels[0]).DonneesDatLstReal1.Valeur1);

			// une caractéristique par son nom, puis le tri des références par sa valeur
			Assert.Equal(1.5f, new ADDatReal1(db, ci).Lire(Ref(1), "Poids").DonneesDatReal1.Valeur);
			Assert.Equal((short)4, new ADDatSmall1(db, ci).Lire(Ref(2), "-NbModUT").DonneesDatSmall1.Valeur);
			Assert.Equal("Anthracite", new ADDatString1(db, ci).Lire(Ref(2), "Couleur").DonneesDatString1.Valeur);
			Assert.Equal((short)4, new ADDatLstSmall1(db, ci).Lire(Ref(2), "Poles").DonneesDatLstSmall1.Valeur1);
			Assert.Equal("Blanc", ADDatString1Persistance.Lire(Ref(1), "Couleur", db, ci).DonneesDatString1.Valeur);
			Assert.Equal((short)2, ADDatSmall1Persistance.Lire(Ref(3), "-NbModUT", db, ci).DonneesDatSmall1.Valeur);
			Assert.Null(ADDatReal1Persistance.Lire(Ref(3), "Poids", db, ci));
			Assert.Equal("1;2;3", ADDatLstSmall1Persistance.Lire(Ref(1), "Poles", db, ci).DonneesDatLstSmall1.Autre);

			ListeReference toutes = new ListeReference();
			toutes.Add(Ref(1)); toutes.Add(Ref(2)); toutes.Add(Ref(3));
			ListeReference trouvees = new ListeReference();
			// From all three refs, the last flag chooses which refs are kept. With true, the refs
			// whose -NbModUT equals 4 are kept, which is ref 2, and it comes back loaded. With
			// false, the refs whose value differs are kept, which is ref 3 with 2; ref 1 has no
			// value and is left out.
			new ADDatSmall1(db, ci).Lire(toutes, trouvees, (short)4, "-NbModUT", true);
			Assert.Equal(new short[] { 2 }, Ids(trouvees));
			Assert.Equal("Plaque blanche", ((Reference)trouvees[0]).DonneesReference.Libelle);
			trouvees.Clear();
			ADDatSmall1Persistance.Lire(toutes, trouvees, (short)4, "-NbModUT", false, db, ci);
			Assert.Equal(new short[] { 3 }, Ids(trouvees));
			trouvees.Clear();
			// Poids with false keeps ref 2 (0.25), and with true keeps ref 1 (1.5). Both calls
			// append, giving {1, 2}.
			new ADDatReal1(db, ci).Lire(toutes, trouvees, 1.5f, "Poids", false);
			ADDatReal1Persistance.Lire(toutes, trouvees, 1.5f, "Poids", true, db, ci);
			Assert.Equal(new short[] { 1, 2 }, Ids(trouvees));
			trouvees.Clear();
			// For lists, "2" matches ref 1's "1;2;3" and "4" matches ref 2, giving {1, 2} again.
			new ADDatLstSmall1(db, ci).Lire(toutes, trouvees, "2", "Poles", true);
			ADDatLstSmall1Persistance.Lire(toutes, trouvees, "4", "Poles", true, db, ci);
			Assert.Equal(new short[] { 1, 2 }, Ids(trouvees));
			acces.FermerConnexion();
		}

		[Fact]
		public void LitCodificationsPictosDocumentsEtDonneesPersonnalisees()
		{
			AccesBaseCatalogue acces = Ouvrir();
			LogASA.Database db = acces.BaseCatalogue;
			CultureInfo ci = acces.CultureInfo;

			// Codification is looked up by its second column, not by its ID: 7 finds the row with
			// ID 1 and 8 finds ID 2. Its default picto comes from the last column, and the 007
			// picto is the cached instance for 41. An unknown key (9) returns null.
			Codification code003 = new ADCodification(db, ci).Lire(7);
			Codification code007 = ADCodificationPersistance.Lire(8, db, ci);
			Assert.Equal("Code A", code003.DonneesCodification.Libelle);
			Assert.Equal("Pièce", code003.PictoDefaut.LesDPictoStructure.Label);
			Assert.Equal((short)2, code007.DonneesCodification.ID);
			Assert.Equal("sub.png", code007.PictoDefaut.LesDPictoStructure.Fichier);
			Assert.Same(ADPictoStructurePersistance.GetPictoStructure(41), code007.PictoDefaut);
			Assert.Null(new ADCodification(db, ci).Lire(9));

			// pictos : ceux d'un type (masque), dans l'ordre nOrder
			ListePictoStructure pictos = new ListePictoStructure();
			// The flags mask selects several picto types at once. Subdiv (order 1) comes before
			// Tableau (order 3).
			new ADPictoStructure(db, ci).Lire(ref pictos, TypePictoStructure.Subdivision | TypePictoStructure.TableauDistribution);
			Assert.Equal("Subdiv", ((PictoStructure)pictos[0]).LesDPictoStructure.NomPicto);
			Assert.Equal("Tableau", ((PictoStructure)pictos[1]).LesDPictoStructure.NomPicto);
			pictos = new ListePictoStructure();
			ADPictoStructurePersistance.Lire(ref pictos, TypePictoStructure.Piece, db);
			Assert.Equal((short)40, ((PictoStructure)Assert.Single(pictos)).LesDPictoStructure.ID);
			// The singleton returns DPictoStructure data objects by id, by name or by type. Its
			// unfiltered read lists Tableau, Subdiv, Piece, which is not the nOrder sequence.
			ADPictoStructure instance = ADPictoStructure.getInstance();
			Assert.Equal("tab.png", instance.Lire((short)42, db, ci).Fichier);
			Assert.Equal((short)41, instance.Lire("Subdiv", db, ci).ID);
			Assert.Equal("Piece", ((DPictoStructure)Assert.Single(instance.Lire_Type(2, db, ci))).NomPicto);
			Assert.Equal(new string[] { "Tableau", "Subdiv", "Piece" }, Noms(instance.Lire(db, ci)));

			Custom custom = new Custom();
			custom.DCustom.Cle = "Cle2";
			// Custom values are found by Cle, and Lire fills Valeur on the object passed in.
			new ADCustom(db, ci).Lire(custom);
			Assert.Equal("Val2", custom.DCustom.Valeur);
			Custom custom007 = new Custom();
			custom007.DCustom.Cle = "Cle1";
			ADCustomPersistance.Lire(custom007, db);
			Assert.Equal("Val1", custom007.DCustom.Valeur);

			SisterRef soeur = new SisterRef();
			soeur.DonneesSisterRef.ID = 6;
			// The 003 read fills a SisterRef built by hand. The 007 read fills the cached instance
			// for 5, and a SisterRef without an id throws.
			new ADSisterRef(db, ci).Lire(soeur);
			Assert.Equal("Sœur 6", soeur.DonneesSisterRef.Libelle);
			ADSisterRefPersistance.Lire(ADSisterRefPersistance.GetSisterRef(5), db);
			Assert.Equal("Soeur5", ADSisterRefPersistance.GetSisterRef(5).DonneesSisterRef.Nom);
			Assert.Throws<IDNonDefiniException>(() => ADSisterRefPersistance.Lire(new SisterRef(), db));

			TechDoc doc = new TechDoc();
			doc.DonneesTechDoc.ID = 50;
			// Ref 1 is linked to docs 50 and 51 in that order, and the 007 list holds the cached
			// TechDoc for 51.
			new ADTechDoc(db, ci).Lire(doc);
			Assert.Equal("Braroren", doc.DonneesTechDoc.Constructeur);
			ListeTechDoc docs = new ListeTechDoc();
			ADTechDocRefPersistance.Lire(docs, Ref(1), db, ci);
			Assert.Equal("doc2.pdf", ((TechDoc)docs[1]).DonneesTechDoc.FichierDocument);
			Assert.Same(ADTechDocPersistance.GetTechDoc(51), docs[1]);
			Assert.Throws<IDNonDefiniException>(() => new ADTechDocRef(db, ci).Lire(docs, Ref(-1)));
			acces.FermerConnexion();
		}

		private static string[] Noms(ListeDPictoStructure parListe)
		{
			string[] noms = new string[parListe.Count];
			for (int i = 0; i < noms.Length; i++)
			{
				noms[i] = ((DPictoStructure)parListe[i]).NomPicto;
			}
			return noms;
		}

		[Fact]
		public void LitEtEcritLesSymboles()
		{
			AccesBaseCatalogue acces = Ouvrir();
			LogASA.Database db = acces.BaseCatalogue;
			CultureInfo ci = acces.CultureInfo;
			ADSymbolNew ad = new ADSymbolNew(db, ci);

			// An unknown symbol id read with the flag set returns null. The 007 read with the flag
			// returns the cached instance for 60.
			Assert.Equal("s2.png", ad.Lire(61).DonneesSymbolNew.FileName);
			Assert.Null(ad.Lire(99, true));
			Assert.Equal("Symbole 1", ADSymbolNewPersistance.Lire(60, db).DonneesSymbolNew.Libelle);
			Assert.Same(ADSymbolNewPersistance.GetSymbolNew(60), ADSymbolNewPersistance.Lire(60, true, db));
			ADSymbolNew instance = ADSymbolNew.getInstance();
			Assert.Equal((short)2, instance.Lire((short)61, db, ci).Type);
			Assert.Equal((short)60, instance.Lire("Sym1", db, ci).ID);
			Assert.Equal(2, instance.Lire(db, ci).Count);

			// The link is read by reference id: ref 2 leads to Sym2 through (61, 2). Ref 3 has no
			// link, and a null reference gives null. The 007 link is cached under (symbol 60, ref
			// 1).
			LienSymbolNewRef lien = new ADLienSymbolNewRef(db, ci).Lire((short)2);
			Assert.Equal("Sym2", lien.SymbolNew.DonneesSymbolNew.Nom);
			Assert.Null(new ADLienSymbolNewRef(db, ci).Lire((short)3));
			Assert.Null(new ADLienSymbolNewRef(db, ci).Lire((Reference)null));
			LienSymbolNewRef lien007 = ADLienSymbolNewRefPersistance.Lire(Ref(1), db, ci);
			Assert.Same(ADLienSymbolNewRefPersistance.GetLienSymbolNewRef(60, 1), lien007);
			Assert.Equal("s1.png", lien007.SymbolNew.DonneesSymbolNew.FileName);

			// Ecrire : création (id suivant le MAX), modification, suppression
			SymbolNew nouveau = new SymbolNew();
			nouveau.DonneesSymbolNew.Nom = "Sym'3";
			nouveau.DonneesSymbolNew.Libelle = "Symbole 3";
			nouveau.DonneesSymbolNew.FileName = "s3.png";
			// A new symbol gets MAX(id) + 1, so 61 becomes 62 here, and the 007 layer then gives
			// 63. The object is marked saved afterwards.
			ad.Ecrire(nouveau, false);
			Assert.Equal((short)62, nouveau.DonneesSymbolNew.ID);
			Assert.True(nouveau.IsEtatSauvegarde());
			SymbolNew nouveau007 = new SymbolNew();
			nouveau007.DonneesSymbolNew.Nom = "Sym4";
			nouveau007.DonneesSymbolNew.Libelle = "Symbole 4";
			nouveau007.DonneesSymbolNew.FileName = "s4.png";
			ADSymbolNewPersistance.Ecrire(nouveau007, false, db);
			Assert.Equal((short)63, nouveau007.DonneesSymbolNew.ID);
			// Writing an already saved symbol updates it in place; its id and new values read back
			// below.
			nouveau.DonneesSymbolNew.Libelle = "Symbole trois";
			ad.Ecrire(nouveau, false);
			nouveau007.DonneesSymbolNew.Type = 5;
			ADSymbolNewPersistance.Ecrire(nouveau007, false, db);
			SymbolNew parNom = new SymbolNew();
			// The apostrophe in "Sym'3" survives both the insert and the CompleterId lookup by
			// name.
			parNom.DonneesSymbolNew.Nom = "Sym'3";
			ad.CompleterId(parNom);
			Assert.Equal((short)62, parNom.DonneesSymbolNew.ID);
			Assert.Equal("Sym'3", ad.Lire(62).DonneesSymbolNew.Nom);
			Assert.Equal("Symbole trois", ad.Lire(62).DonneesSymbolNew.Libelle);
			Assert.Equal((short)5, ad.Lire(63).DonneesSymbolNew.Type);
			SymbolNew ancien = ad.Lire(61);
			// EtatASupprimer followed by Ecrire deletes the row and marks the object deleted.
			// Afterwards, reads of 61 and 63 return null.
			ancien.EtatASupprimer();
			ad.Ecrire(ancien, false);
			Assert.True(ancien.IsEtatSupprime());
			nouveau007.EtatASupprimer();
			ADSymbolNewPersistance.Ecrire(nouveau007, false, db);
			Assert.Null(ad.Lire(61));
			Assert.Null(ad.Lire(63));
			acces.FermerConnexion();
		}

		[Fact]
		public void LitLesGroupesDeReferences()
		{
			AccesBaseCatalogue acces = Ouvrir();
			LogASA.Database db = acces.BaseCatalogue;
			CultureInfo ci = acces.CultureInfo;

			RefGrp groupe = new RefGrp();
			groupe.DonneesRefGrp.ID = 70;
			// The 003 read fills the group passed in, and the 007 read fills the cached group for
			// 71. A group without an id throws.
			new ADRefGrp(db, ci).Lire(groupe);
			Assert.Equal("grp.png", groupe.DonneesRefGrp.NomVignette);
			RefGrp groupe007 = ADRefGrpPersistance.GetRefGrp(71);
			ADRefGrpPersistance.Lire(groupe007, db);
			Assert.Equal((short)2, groupe007.DonneesRefGrp.TypeMontage);
			Assert.Throws<IDNonDefiniException>(() => new ADRefGrp(db, ci).Lire(new RefGrp()));

			ListeRefGrpPanels vignettes = new ListeRefGrpPanels(), vignettes007 = new ListeRefGrpPanels();
			// Group 70 has panels in order 1 and 2, and the 007 panel for (70, 1) is the cached
			// instance.
			new ADRefGrpPanels(db, ci).Lire(vignettes, groupe);
			ADRefGrpPanelsPersistance.Lire(vignettes007, groupe, db);
			Assert.Equal("v2.png", ((RefGrpPanels)vignettes[1]).DonneesRefGrpPanels.NomVignette);
			Assert.Equal((short)2, ((RefGrpPanels)vignettes007[1]).DonneesRefGrpPanels.Ordre);
			Assert.Same(ADRefGrpPanelsPersistance.GetRefGrpPanels(70, 1), vignettes007[0]);

			// par le groupe : sa référence soeur ; par la soeur : son groupe
			FindRefGrp parGroupe = new FindRefGrp(), parGroupe007 = new FindRefGrp();
			// The FindRefGrp row (70, 5, 3) gives sister ref 5 and a count of 3. Both layers keep
			// the group they were given as RefGrp and leave its ID at 70.
			new ADFindRefGrp(db, ci).Lire(parGroupe, groupe);
			ADFindRefGrpPersistance.Lire(parGroupe007, groupe, db, ci);
			foreach (FindRefGrp trouve in new FindRefGrp[] { parGroupe, parGroupe007 })
			{
				Assert.Equal((short)3, trouve.DonneesFindRefGrp.NbRefDansGroupe);
				Assert.Equal("Soeur5", trouve.SisterRef.DonneesSisterRef.Nom);
				Assert.Same(groupe, trouve.RefGrp);
			}
			Assert.Equal((short)70, groupe.DonneesRefGrp.ID);

			SisterRef soeur = new SisterRef();
			soeur.DonneesSisterRef.ID = 6;
			FindRefGrp parSoeur = new FindRefGrp(), parSoeur007 = new FindRefGrp();
			// Sister 6 leads to group 71 with a count of 2. The 007 result reuses the group cached
			// earlier in this test.
			new ADFindRefGrp(db, ci).Lire(parSoeur, soeur);
			ADFindRefGrpPersistance.Lire(parSoeur007, soeur, db, ci);
			Assert.Equal("Groupe2", parSoeur.RefGrp.DonneesRefGrp.Nom);
			Assert.Same(groupe007, parSoeur007.RefGrp);
			Assert.Equal((short)2, parSoeur007.DonneesFindRefGrp.NbRefDansGroupe);
			// A FindRefGrp lookup with a SisterRef whose id was never set throws
			// IDNonDefiniException.
			Assert.Throws<IDNonDefiniException>(() => ADFindRefGrpPersistance.Lire(new FindRefGrp(), new SisterRef(), db, ci));
			acces.FermerConnexion();
		}
	}
}
