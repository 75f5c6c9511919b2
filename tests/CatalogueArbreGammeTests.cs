/*
 * Checks the catalogue tree (catalogues, categories, families, models) and the range data (mount
 * types, ranges, designs, materials, colours, base colours, finishes, range-reference links). It
 * goes through the LogADCatalogue classes, the LogCataloguePersistance statics and the getInstance
 * singletons, with each test on a new database filled by Ouvrir. OuvrirArbre and OuvrirGammes hold
 * the two seed data sets. Noms turns a list into a space-separated string of names, so one
 * assertion compares both content and order. Some tests insert extra rows mid-test. The
 * persistence store and the singletons keep shared objects, checked with Assert.Same and reset
 * through the ADMatiere and ADCouleur constructors.
 */
using System;
using System.Globalization;
using LogASA;
using LogADCatalogue;
using LogCatalogue;
using LogCatalogue.Metier;
using LogCataloguePersistance;
using Xunit;

namespace BackEnd.Tests
{
	/// <summary>L'arbre du catalogue, les gammes et les finitions par les deux couches d'accès.</summary>
	public class CatalogueArbreGammeTests
	{
		private static AccesBaseCatalogue Ouvrir(params string[] parLignes)
		{
			// Unlike the bus-bar helper, this one leaves the thread culture as it is. It builds a
			// catalogue from the given INSERT lines and returns it with an open connection.
			AccesBaseCatalogue acces = new AccesBaseCatalogue("Braroren9", BaseTest.CreerCatalogue(parLignes), CultureInfo.InvariantCulture);
			acces.OuvrirConnexion(false);
			return acces;
		}

		private static AccesBaseCatalogue OuvrirArbre()
		{
			// Catalog columns read back as ID, Nom, Libelle, Version, CataloguePapier, Type,
			// Constructeur; catalogue 2 leaves the paper catalogue and type NULL. Model 2 leaves
			// its unit and column width NULL, which the persistence read turns into an empty
			// string and -1.
			return Ouvrir(
				"INSERT INTO Catalog VALUES (1, 'CatA', 'Catalogue A', 2.5, 'Papier A', 3, 'Maker A')",
				"INSERT INTO Catalog VALUES (2, 'CatB', 'Catalogue B', 1.0, NULL, NULL, 'Maker B')",
				"INSERT INTO Categ VALUES (1, 'Cat1', 'Catégorie 1', 2)",
				"INSERT INTO Categ VALUES (2, 'Cat2', 'Catégorie 2', 3)",
				"INSERT INTO Family VALUES (1, 'Fam1')",
				"INSERT INTO Family VALUES (2, 'Fam2')",
				"INSERT INTO Model VALUES (1, 'Mod1', 'Modèle 1', 'mm', 5, 2, '%d', 10, 'DatLong_1')",
				"INSERT INTO Model VALUES (2, 'Mod2', 'Modèle 2', NULL, 6, NULL, '%s', NULL, 'DatString_1')");
		}

		// Deux montages, trois gammes, deux designs, matières, couleurs, couleurs de base, trois finitions
		// (F2 a F1 pour finition Wellavio par défaut, F3 elle-même) et deux liens gamme-référence.
		private static AccesBaseCatalogue OuvrirGammes()
		{
			// The last column of the mount-type, range, design, material, colour and finish rows
			// sets the order lists are read in. That gives Saillie before Encastre; Beta, Gamma,
			// Alpha; Design2 before Design1; Plastique before Metal; colour 41 before 40; and F2,
			// F1, F3.
			return Ouvrir(
				"INSERT INTO MountTypeUT VALUES (4, 'Encastre', 'Encastré', 2)",
				"INSERT INTO MountTypeUT VALUES (5, 'Saillie', 'En saillie', 1)",
				"INSERT INTO GammeUT VALUES (7, 'Alpha', 'Gamme Alpha', 4, 'alpha.png', NULL, 2, 3)",
				"INSERT INTO GammeUT VALUES (8, 'Beta', 'Gamme Beta', 4, 'beta.png', 'beta.txt', 2, 1)",
				"INSERT INTO GammeUT VALUES (9, 'Gamma', 'Gamme Gamma', 5, 'gamma.png', NULL, 1, 2)",
				"INSERT INTO DesignPUT VALUES (20, 'Design1', 'Design un', 7, 'd1.png', NULL, 1, 2)",
				"INSERT INTO DesignPUT VALUES (21, 'Design2', 'Design deux', 7, 'd2.png', 'd2.txt', 1, 1)",
				"INSERT INTO CouleurBase VALUES (1, 'Blanc', 'Blanc pur')",
				"INSERT INTO CouleurBase VALUES (2, 'Noir', 'Noir mat')",
				"INSERT INTO MatiereUT VALUES (30, 'Metal', 'Métal', 7, 'metal.png', NULL, 1, 2)",
				"INSERT INTO MatiereUT VALUES (31, 'Plastique', 'Plastique mat', 7, 'plast.png', 'plast.txt', 1, 1)",
				"INSERT INTO CouleurUT VALUES (40, 1, 7, 30, 20, 'c40.png', -1, 1, 2)",
				"INSERT INTO CouleurUT VALUES (41, 2, 7, 31, 20, NULL, 40, 1, 1)",
				"INSERT INTO FinitionUT VALUES (50, 'F1', 'Finition 1', 7, 30, 'f1.png', NULL, 40, 41, -1, -1, 64, 2)",
				"INSERT INTO FinitionUT VALUES (51, 'F2', 'Finition 2', 7, 30, 'f2.png', 'f2.txt', 41, 40, -1, 50, 64, 1)",
				"INSERT INTO FinitionUT VALUES (52, 'F3', 'Finition 3', 7, 31, 'f3.png', NULL, 40, 40, 41, 52, 3, 3)",
				"INSERT INTO LienGammeRefUT VALUES (7, 100)",
				"INSERT INTO LienGammeRefUT VALUES (8, 100)");
		}

		private static string Noms(System.Collections.IEnumerable parListe)
		{
			// Adds one name per recognised element, followed by a space. Colours contribute their
			// ID, links contribute their range's name, and elements of any other type are skipped.
			// Trim drops the final space, so an empty list gives an empty string.
			string noms = "";
			foreach (object objet in parListe)
			{
				if (objet is Gamme) noms += ((Gamme)objet).DonneesGamme.Nom + " ";
				else if (objet is TypeMontage) noms += ((TypeMontage)objet).DonneesTypeMontage.Nom + " ";
				else if (objet is DesignP) noms += ((DesignP)objet).DonneesDesignP.Nom + " ";
				else if (objet is Matiere) noms += ((Matiere)objet).DonneesMatiere.Nom + " ";
				else if (objet is Couleur) noms += ((Couleur)objet).DonneesCouleur.ID + " ";
				else if (objet is Finition) noms += ((Finition)objet).DonneesFinition.Nom + " ";
				else if (objet is CouleurBase) noms += ((CouleurBase)objet).DonneesCouleurBase.Nom + " ";
				else if (objet is LienGammeRef) noms += ((LienGammeRef)objet).Gamme.DonneesGamme.Nom + " ";
			}
			return noms.Trim();
		}

		[Fact]
		public void ArbreDuCatalogueParLogADCatalogue()
		{
			AccesBaseCatalogue acces = OuvrirArbre();
			Database db = acces.BaseCatalogue;
			ADCatalogue adCatalogue = new ADCatalogue(db, acces.CultureInfo);
			Catalogue catalogue = new Catalogue();
			catalogue.DonneesCatalogue.ID = 1;
			adCatalogue.Lire(catalogue);
			// Each field of Catalog row 1 is checked, so a shifted column mapping shows up here.
			Assert.Equal("CatA", catalogue.DonneesCatalogue.Nom);
			Assert.Equal(2.5f, catalogue.DonneesCatalogue.Version);
			Assert.Equal("Papier A", catalogue.DonneesCatalogue.CataloguePapier);
			Assert.Equal(3, catalogue.DonneesCatalogue.Type);
			Assert.Equal("Maker A", catalogue.DonneesCatalogue.Constructeur);
			Catalogue parConstructeur = new Catalogue();
			parConstructeur.DonneesCatalogue.Constructeur = "Maker B";
			// For a catalogue, CompleterID looks the row up by maker: Maker B gives 2.
			adCatalogue.CompleterID(parConstructeur);
			Assert.Equal((short)2, parConstructeur.DonneesCatalogue.ID);
			Categorie categorie = new Categorie();
			categorie.DonneesCategorie.ID = 2;
			new ADCategorie(db, acces.CultureInfo).Lire(categorie);
			Assert.Equal("Cat2", categorie.DonneesCategorie.Nom);
			Assert.Equal((short)3, categorie.DonneesCategorie.Type);
			// Renaming category 2 to Cat1 and completing its ID replaces 2 with 1, so the lookup
			// goes by name and overrides the ID already held.
			categorie.DonneesCategorie.Nom = "Cat1";
			new ADCategorie(db, acces.CultureInfo).CompleterID(categorie);
			Assert.Equal((short)1, categorie.DonneesCategorie.ID);
			Famille famille = new Famille();
			famille.DonneesFamille.IDFamily = 2;
			new ADFamille(db, acces.CultureInfo).Lire(famille);
			Assert.Equal("Fam2", famille.DonneesFamille.NomFamille);
			// An unknown family name sets the ID to -1 instead of keeping 2.
			famille.DonneesFamille.NomFamille = "Inconnue";
			new ADFamille(db, acces.CultureInfo).CompleterID(famille);
			Assert.Equal((short)-1, famille.DonneesFamille.IDFamily);
			Model model = new Model();
			model.DonneesModel.ID = 1;
			// Model 1 has every column filled. The NULL handling of model 2 is checked in the
			// persistence test.
			new ADModel(db, acces.CultureInfo).Lire(model);
			Assert.Equal("Mod1", model.DonneesModel.Nom);
			Assert.Equal("mm", model.DonneesModel.Unite);
			Assert.Equal(5, model.DonneesModel.Type);
			Assert.Equal((short)10, model.DonneesModel.LargeurColonne);
			Assert.Equal("DatLong_1", model.DonneesModel.Table);
			acces.FermerConnexion();
		}

		[Fact]
		public void ArbreDuCatalogueParPersistance()
		{
			AccesBaseCatalogue acces = OuvrirArbre();
			Database db = acces.BaseCatalogue;
			// GetCatalogue gives the object for ID 2, which Lire then fills from its row.
			Catalogue catalogue = ADCataloguePersistance.GetCatalogue(2);
			ADCataloguePersistance.Lire(catalogue, db);
			Assert.Equal("Catalogue B", catalogue.DonneesCatalogue.Libelle);
			Assert.Equal(1.0f, catalogue.DonneesCatalogue.Version);
			Assert.Equal("Maker B", catalogue.DonneesCatalogue.Constructeur);
			catalogue.DonneesCatalogue.Constructeur = "Maker A";
			ADCataloguePersistance.CompleterID(catalogue, db);
			// The lookup by maker replaces ID 2 with 1 once the maker is changed to Maker A.
			Assert.Equal((short)1, catalogue.DonneesCatalogue.ID);
			Categorie categorie = ADCategoriePersistance.GetCategorie(1);
			ADCategoriePersistance.Lire(categorie, db);
			Assert.Equal("Catégorie 1", categorie.DonneesCategorie.Libelle);
			categorie.DonneesCategorie.Nom = "Cat2";
			ADCategoriePersistance.CompleterID(categorie, db);
			Assert.Equal((short)2, categorie.DonneesCategorie.ID);
			Famille famille = ADFamillePersistance.GetFamille(1);
			ADFamillePersistance.Lire(famille, db);
			Assert.Equal("Fam1", famille.DonneesFamille.NomFamille);
			famille.DonneesFamille.NomFamille = "Fam2";
			ADFamillePersistance.CompleterID(famille, db);
			// As in the instance layer, a family found by name takes that row's ID, 2 here.
			Assert.Equal((short)2, famille.DonneesFamille.IDFamily);
			// Par le nom : l'unité et la largeur NULL gardent leur valeur par défaut
			Model model = ADModelPersistance.GetModelByName("Mod2");
			ADModelPersistance.Lire(model, db);
			Assert.Equal((short)2, model.DonneesModel.ID);
			Assert.Equal("", model.DonneesModel.Unite);
			Assert.Equal((short)-1, model.DonneesModel.LargeurColonne);
			Assert.Equal("%s", model.DonneesModel.Format);
			// GetModelByID returns the shared instance, so two calls give the same object.
			Assert.Same(ADModelPersistance.GetModelByID(1), ADModelPersistance.GetModelByID(1));
			acces.FermerConnexion();
		}

		[Fact]
		public void ArbreDejaLuOuSansIdentifiant()
		{
			AccesBaseCatalogue acces = OuvrirArbre();
			Database db = acces.BaseCatalogue;
			// Un objet déjà sauvegardé n'est pas relu
			Famille famille = new Famille();
			famille.DonneesFamille.IDFamily = 1;
			famille.DonneesFamille.NomFamille = "En mémoire";
			// The ID is valid, since row 1 holds Fam1. The unchanged name therefore shows Lire
			// skipped an object already in the saved state.
			famille.EtatSauvegarde();
			ADFamillePersistance.Lire(famille, db);
			Assert.Equal("En mémoire", famille.DonneesFamille.NomFamille);
			// Both layers refuse objects whose ID was never set.
			Assert.Throws<IDNonDefiniException>(() => new ADCatalogue(db, acces.CultureInfo).Lire(new Catalogue()));
			Assert.Throws<IDNonDefiniException>(() => ADModelPersistance.Lire(new Model(), db));
			acces.FermerConnexion();
		}

		[Fact]
		public void GammesEtFinitionsParLogADCatalogue()
		{
			AccesBaseCatalogue acces = OuvrirGammes();
			Database db = acces.BaseCatalogue;
			CultureInfo ci = acces.CultureInfo;
			ADTypeMontage adTypeMontage = new ADTypeMontage(db, ci);
			ListeTypeMontage montages = new ListeTypeMontage();
			// Mount types come back in their order column, Saillie first. A plain read leaves each
			// type's ListeGamme empty.
			adTypeMontage.Lire(montages);
			Assert.Equal("Saillie Encastre", Noms(montages));
			Assert.Empty(((TypeMontage)montages[0]).ListeGamme);
			// A read by ID returns the object, or null when no row matches, as for -1.
			TypeMontage encastre = adTypeMontage.Lire((short)4);
			Assert.Null(adTypeMontage.Lire((short)-1));
			ADGamme adGamme = new ADGamme(db, ci);
			ListeGamme gammes = new ListeGamme();
			// All three ranges come back by their order column (Beta 1, Gamma 2, Alpha 3).
			// Restricted to the Encastre type, Gamma drops out.
			adGamme.Lire(gammes);
			Assert.Equal("Beta Gamma Alpha", Noms(gammes));
			gammes = new ListeGamme();
			adGamme.Lire(gammes, encastre);
			Assert.Equal("Beta Alpha", Noms(gammes));
			Gamme beta = (Gamme)gammes[0];
			// Beta is the only range with a description file. Its TypeMontage is loaded along with
			// it.
			Assert.Equal("beta.txt", beta.DonneesGamme.FichierDescriptif);
			Assert.Equal("Encastre", beta.TypeMontage.DonneesTypeMontage.Nom);
			ADDesignP adDesignP = new ADDesignP(db, ci);
			ListeDesignP designs = new ListeDesignP();
			// Designs and materials of range 7 follow their order column. Lire(matieres, false)
			// takes no range and gives the same two, since both rows belong to Alpha.
			adDesignP.Lire(designs, (short)7);
			Assert.Equal("Design2 Design1", Noms(designs));
			DesignP design1 = adDesignP.Lire((short)20);
			Assert.Equal("Alpha", design1.Gamme.DonneesGamme.Nom);
			ADMatiere adMatiere = new ADMatiere(db, ci);
			ListeMatiere matieres = new ListeMatiere();
			adMatiere.Lire(matieres, (short)7);
			Assert.Equal("Plastique Metal", Noms(matieres));
			Assert.Equal("Plastique mat", ((Matiere)matieres[0]).DonneesMatiere.Libelle);
			matieres = new ListeMatiere();
			adMatiere.Lire(matieres, false);
			Assert.Equal("Plastique Metal", Noms(matieres));
			Matiere metal = adMatiere.Lire((short)30);
			Assert.Equal("Alpha", metal.Gamme.DonneesGamme.Nom);
			ADCouleur adCouleur = new ADCouleur(db, ci);
			ListeCouleur couleurs = new ListeCouleur();
			// Colours of range 7 and design 20, with 1 as third filter: both 40 and 41 qualify, 41
			// first by order. Colour 41 points at 40 as CouleurWellavioDefaut; 40 stores -1 there,
			// so its own link is null.
			adCouleur.Lire(couleurs, (short)7, (short)20, (short)1);
			Assert.Equal("41 40", Noms(couleurs));
			Couleur c41 = (Couleur)couleurs[0];
			Assert.Equal("Noir", c41.CouleurBase.DonneesCouleurBase.Nom);
			Assert.Equal("Plastique", c41.Matiere.DonneesMatiere.Nom);
			Assert.Equal("Design1", c41.DesignP.DonneesDesignP.Nom);
			Assert.Equal((short)40, c41.CouleurWellavioDefaut.DonneesCouleur.ID);
			Assert.Null(c41.CouleurWellavioDefaut.CouleurWellavioDefaut);
			Couleur c40 = adCouleur.Lire((short)40);
			ADCouleurBase adCouleurBase = new ADCouleurBase(db, ci);
			ListeCouleurBase bases = new ListeCouleurBase();
			adCouleurBase.Lire(bases);
			Assert.Equal("Blanc Noir", Noms(bases));
			Assert.Equal("Noir mat", adCouleurBase.Lire((short)2).DonneesCouleurBase.Libelle);
			ADFinition adFinition = new ADFinition(db, ci);
			ListeFinition finitions = new ListeFinition();
			// Finishes of range 7, material 30 and type 64 are F1 and F2; F3 is material 31, type
			// 3. F2's default finish is F1, its plate colour is 41, and its insert column holds
			// -1, so CouleurInsert is null.
			adFinition.Lire(finitions, (short)7, (short)30, (short)64);
			Assert.Equal("F2 F1", Noms(finitions));
			Finition f2 = (Finition)finitions[0];
			Assert.Equal("F1", f2.FinitionWellavioDefaut.DonneesFinition.Nom);
			Assert.Equal((short)41, f2.CouleurPlaque.DonneesCouleur.ID);
			Assert.Null(f2.CouleurInsert);
			finitions = new ListeFinition();
			// Type 3 in range 7 gives only F3. Reading finishes for a material fills its
			// ListeFinition: F2 F1 for Metal, and only F3 for Plastique with type 3.
			adFinition.Lire(finitions, (short)7, (short)3, false);
			Assert.Equal("F3", Noms(finitions));
			adFinition.Lire(metal, false);
			Assert.Equal("F2 F1", Noms(metal.ListeFinition));
			Matiere plastique = adMatiere.Lire((short)31);
			adFinition.Lire(plastique, (short)3, false);
			Assert.Equal("F3", Noms(plastique.ListeFinition));
			Finition f3 = adFinition.Lire((short)52);
			// F3 names itself as its default finish, and the read links the object to itself.
			Assert.Same(f3, f3.FinitionWellavioDefaut);
			Assert.Equal((short)41, f3.CouleurInsert.DonneesCouleur.ID);
			Assert.Null(adFinition.Lire((short)-1));
			// Plate 41 with 40 as second colour matches only F2. Without the second colour no
			// finish matches, so the result is null.
			Assert.Equal("F2", adFinition.Lire(c41, c40, null).DonneesFinition.Nom);
			Assert.Null(adFinition.Lire(c41, null, null));
			// Dans Beta : F4 a 40 pour plaque sans être une finition de 40 (Alpha) ; 42 est sa propre couleur Wellavio
			db.ExecuteQuery("INSERT INTO FinitionUT VALUES (53, 'F4', 'Finition 4', 8, 30, 'f4.png', NULL, 40, -1, -1, -1, 64, 4)", Database.returnType.NonQueryExecute);
			db.ExecuteQuery("INSERT INTO CouleurUT VALUES (42, 1, 8, 30, 20, NULL, 42, 1, 3)", Database.returnType.NonQueryExecute);
			// Colour 40 appears in F1, F2 and F3. F4 also has 40 as plate but belongs to range 8,
			// while colour 40 is in range 7, so F4 is left out.
			adFinition.Lire(c40, false);
			Assert.Equal("F2 F1 F3", Noms(c40.ListeFinition));
			// Colour 42 names itself as its default colour, and the read links the object to
			// itself.
			Couleur c42 = adCouleur.Lire((short)42);
			Assert.Same(c42, c42.CouleurWellavioDefaut);
			ListeLienGammeRef liens = new ListeLienGammeRef();
			Reference reference = new Reference();
			reference.DonneesReference.IDReference = 100;
			// Both range links for reference 100 come back, Alpha then Beta. Each link holds the
			// Reference object passed in.
			new ADLienGammeRef(db, ci).Lire(liens, reference);
			Assert.Equal("Alpha Beta", Noms(liens));
			Assert.Same(reference, ((LienGammeRef)liens[0]).Reference);
			acces.FermerConnexion();
		}

		[Fact]
		public void CompleterIdRetrouveLesObjetsParLogADCatalogue()
		{
			AccesBaseCatalogue acces = OuvrirGammes();
			Database db = acces.BaseCatalogue;
			CultureInfo ci = acces.CultureInfo;
			ADFinition adFinition = new ADFinition(db, ci);
			Finition f2 = adFinition.Lire((short)51);
			Couleur c40 = new ADCouleur(db, ci).Lire((short)40);
			// Every ID reachable from F2 is cleared, along with colour 40 passed as the insert
			// colour. ADGammeFinition.CompleterID must recover each one from names and parents:
			// finish 51, range 7, plate colour 41 with design 20 and base colour 2, material 30,
			// and colour 40.
			f2.DonneesFinition.ID = -1;
			f2.Gamme.DonneesGamme.ID = -1;
			f2.CouleurPlaque.DonneesCouleur.ID = -1;
			f2.CouleurPlaque.DesignP.DonneesDesignP.ID = -1;
			f2.CouleurPlaque.CouleurBase.DonneesCouleurBase.ID = -1;
			f2.Matiere.DonneesMatiere.ID = -1;
			c40.DonneesCouleur.ID = -1;
			GammeFinition gammeFinition = new GammeFinition();
			gammeFinition.Finition = f2;
			gammeFinition.CouleurInsert = c40;
			new ADGammeFinition(db, ci).CompleterID(gammeFinition);
			Assert.Equal((short)51, f2.DonneesFinition.ID);
			Assert.Equal((short)7, f2.Gamme.DonneesGamme.ID);
			Assert.Equal((short)41, f2.CouleurPlaque.DonneesCouleur.ID);
			Assert.Equal((short)20, f2.CouleurPlaque.DesignP.DonneesDesignP.ID);
			Assert.Equal((short)2, f2.CouleurPlaque.CouleurBase.DonneesCouleurBase.ID);
			Assert.Equal((short)30, f2.Matiere.DonneesMatiere.ID);
			Assert.Equal((short)40, c40.DonneesCouleur.ID);
			// Un nom absent donne l'identifiant non défini
			TypeMontage inconnu = new TypeMontage();
			inconnu.DonneesTypeMontage.Nom = "Inconnu";
			new ADTypeMontage(db, ci).CompleterID(inconnu);
			// With no row named Inconnu, the mount type's ID comes back -1.
			Assert.Equal((short)-1, inconnu.DonneesTypeMontage.ID);
			acces.FermerConnexion();
		}

		[Fact]
		public void LectureEtendueParLogADCatalogue()
		{
			AccesBaseCatalogue acces = OuvrirGammes();
			ListeTypeMontage montages = new ListeTypeMontage();
			// The extended read fills the tree below each mount type: ranges, their materials with
			// finishes, designs with colours, colours with finishes, and the two finish lists of
			// each range.
			new ADTypeMontage(acces.BaseCatalogue, acces.CultureInfo).Lire(montages, true);
			TypeMontage encastre = (TypeMontage)montages[1];
			Assert.Equal("Beta Alpha", Noms(encastre.ListeGamme));
			Gamme alpha = (Gamme)encastre.ListeGamme[1];
			// In this layer, the range loaded under a mount type carries a TypeMontage whose ID is
			// -1, not the Encastre object that lists it.
			Assert.Equal((short)-1, alpha.TypeMontage.DonneesTypeMontage.ID);
			Assert.Equal("Plastique Metal", Noms(alpha.ListeMatiere));
			// Plastique, at index 0, has only F3. Colour 40, reached from the range, lists F2, F1
			// and F3.
			Assert.Equal("F3", Noms(((Matiere)alpha.ListeMatiere[0]).ListeFinition));
			Assert.Equal("Design2 Design1", Noms(alpha.ListeDesignP));
			Assert.Equal("41 40", Noms(((DesignP)alpha.ListeDesignP[1]).ListeCouleur));
			Assert.Equal("41 40", Noms(alpha.ListeCouleur));
			Couleur c40 = (Couleur)alpha.ListeCouleur[1];
			Assert.Equal("Blanc", c40.CouleurBase.DonneesCouleurBase.Nom);
			Assert.Equal("F2 F1 F3", Noms(c40.ListeFinition));
			// The two type-64 finishes land in ListeFinitionCourte without a Gamme attached, and
			// the type-3 F3 lands in ListeFinitionInvisible. An extended read of range 7 by ID
			// gives the same split.
			Assert.Equal("F2 F1", Noms(alpha.ListeFinitionCourte));
			Assert.Null(((Finition)alpha.ListeFinitionCourte[0]).Gamme);
			Assert.Equal("F3", Noms(alpha.ListeFinitionInvisible));
			Gamme parId = new ADGamme(acces.BaseCatalogue, acces.CultureInfo).Lire((short)7, true);
			Assert.Equal("F2 F1", Noms(parId.ListeFinitionCourte));
			TypeMontage saillie = new ADTypeMontage(acces.BaseCatalogue, acces.CultureInfo).Lire((short)5, true);
			// Saillie holds only Gamma.
			Assert.Equal("Gamma", Noms(saillie.ListeGamme));
			acces.FermerConnexion();
		}

		[Fact]
		public void ListesDeDonneesParLesInstancesUniques()
		{
			AccesBaseCatalogue acces = OuvrirGammes();
			Database db = acces.BaseCatalogue;
			CultureInfo ci = acces.CultureInfo;
			// getInstance gives a shared reader that takes the database and culture on each call
			// and returns data objects exposing fields such as ID, Ordre and Libelle.
			Assert.Equal(2, ADTypeMontage.getInstance().Lire(db, ci).Count);
			Assert.Equal((short)2, ADTypeMontage.getInstance().Lire((short)4, db, ci).Ordre);
			Assert.Equal((short)5, ADTypeMontage.getInstance().Lire("Saillie", db, ci).ID);
			Assert.Equal(3, ADGamme.getInstance().Lire(db, ci).Count);
			Assert.Equal("beta.txt", ADGamme.getInstance().Lire((short)8, db, ci).FichierDescriptif);
			Assert.Equal((short)9, ADGamme.getInstance().Lire("Gamma", db, ci).ID);
			Assert.Equal(2, ADGamme.getInstance().Lire_TypeMontage(4, db, ci).Count);
			Assert.Equal("Design un", ADDesignP.getInstance().Lire((short)20, db, ci).Libelle);
			Assert.Equal((short)21, ADDesignP.getInstance().Lire("Design2", db, ci).ID);
			Assert.Equal(2, ADDesignP.getInstance().Lire(db, ci).Count);
			Assert.Equal(2, ADDesignP.getInstance().Lire_Gamme(7, db, ci).Count);
			// Colour 41's default colour ID is 40. The design, range, range-design-type and full
			// reads each find both colours.
			Assert.Equal((short)40, ADCouleur.getInstance().Lire((short)41, db, ci).IDCouleurWellavioDefaut);
			Assert.Equal(2, ADCouleur.getInstance().Lire_DesignP(20, db, ci).Count);
			Assert.Equal(2, ADCouleur.getInstance().Lire_Gamme(7, db, ci).Count);
			Assert.Equal(2, ADCouleur.getInstance().Lire_GammeDesignP(7, 20, 1, db, ci).Count);
			Assert.Equal(2, ADCouleur.getInstance().Lire(db, ci).Count);
			Assert.Equal("Metal", ADMatiere.getInstance().Lire((short)30, db, ci).Nom);
			Assert.Equal((short)31, ADMatiere.getInstance().Lire("Plastique", db, ci).ID);
			Assert.Equal(2, ADMatiere.getInstance().Lire(db, ci).Count);
			Assert.Equal(2, ADMatiere.getInstance().Lire_Gamme(7, db, ci).Count);
			ADFinition adFinition = ADFinition.getInstance();
			Assert.Equal((short)50, adFinition.Lire((short)51, db, ci).IDFinitionWellavioDefaut);
			Assert.Equal((short)41, adFinition.Lire("F3", db, ci).IDCouleurInsert);
			// Counts follow the seed finishes. Range 7 has all three; material 30 has F1 and F2;
			// material 31, range 7, type 3 gives only F3; type 64 gives F1 and F2; colour 40 is
			// used by all three.
			Assert.Equal(3, adFinition.Lire_Gamme(7, db, ci).Count);
			Assert.Equal(2, adFinition.Lire_Matiere(30, db, ci).Count);
			Assert.Equal(2, adFinition.Lire_MatiereGamme(30, 7, db, ci).Count);
			Assert.Equal(1, adFinition.Lire_MatiereGammeType(31, 7, 3, db, ci).Count);
			Assert.Equal(2, adFinition.Lire_GammeType(7, 64, db, ci).Count);
			Assert.Equal(2, adFinition.Lire_MatiereType(30, 64, db, ci).Count);
			Assert.Equal(3, adFinition.Lire_DCouleur(ADCouleur.getInstance().Lire((short)40, db, ci), db, ci).Count);
			Assert.Equal(3, adFinition.Lire(db, ci).Count);
			Assert.Equal("Noir", ADCouleurBase.getInstance().Lire((short)2, db, ci).Nom);
			Assert.Equal((short)1, ADCouleurBase.getInstance().Lire("Blanc", db, ci).ID);
			Assert.Equal(2, ADCouleurBase.getInstance().Lire(db, ci).Count);
			// Une matière Metal dans Beta aussi : chaque gamme garde la sienne ; le constructeur vide ensuite la liste partagée
			db.ExecuteQuery("INSERT INTO MatiereUT VALUES (32, 'Metal', 'Métal', 8, 'metal.png', NULL, 1, 3)", Database.returnType.NonQueryExecute);
			// Metal is read from Alpha first. Range 8's materials must then return the new row 32,
			// and the Alpha object must still read 30 in range 7, so the shared name does not
			// merge the two.
			DMatiere metalAlpha = ADMatiere.getInstance().Lire((short)30, db, ci);
			Assert.Equal((short)32, ((DMatiere)ADMatiere.getInstance().Lire_Gamme(8, db, ci)[0]).ID);
			Assert.Equal("30:7", metalAlpha.ID + ":" + metalAlpha.IDGamme);
			new ADMatiere();
			acces.FermerConnexion();
		}

		[Fact]
		public void GammesEtFinitionsParPersistance()
		{
			AccesBaseCatalogue acces = OuvrirGammes();
			Database db = acces.BaseCatalogue;
			CultureInfo ci = acces.CultureInfo;
			ListeTypeMontage montages = new ListeTypeMontage();
			ADTypeMontagePersistance.Lire(montages, db, ci);
			Assert.Equal("Saillie Encastre", Noms(montages));
			// Reads go through a shared store: mount type 4 read again is the object already in
			// the list, and -1 gives null.
			Assert.Same(montages[1], ADTypeMontagePersistance.Lire(4, db, ci));
			Assert.Null(ADTypeMontagePersistance.Lire(-1, db, ci));
			ListeGamme gammes = new ListeGamme();
			ADGammePersistance.Lire(gammes, db, ci);
			Assert.Equal("Beta Gamma Alpha", Noms(gammes));
			gammes = new ListeGamme();
			ADGammePersistance.Lire(gammes, (TypeMontage)montages[1], db, ci);
			Assert.Equal("Beta Alpha", Noms(gammes));
			// The ranges read under a mount type point back at that same TypeMontage object.
			// Design 20's range is the Alpha object already read at gammes[1].
			Assert.Same(montages[1], ((Gamme)gammes[0]).TypeMontage);
			ListeDesignP designs = new ListeDesignP();
			ADDesignPPersistance.Lire(designs, 7, db, ci);
			Assert.Equal("Design2 Design1", Noms(designs));
			Assert.Equal("d2.txt", ((DesignP)designs[0]).DonneesDesignP.FichierDescriptif);
			Assert.Same(gammes[1], ADDesignPPersistance.Lire(20, db, ci).Gamme);
			ListeMatiere matieres = new ListeMatiere();
			ADMatierePersistance.Lire(matieres, 7, db, ci);
			Assert.Equal("Plastique Metal", Noms(matieres));
			matieres = new ListeMatiere();
			ADMatierePersistance.Lire(matieres, false, db, ci);
			// The read without a range gives the same two materials, since both belong to Alpha.
			Assert.Equal("Plastique Metal", Noms(matieres));
			Matiere metal = ADMatierePersistance.Lire(30, db, ci);
			Assert.Equal("Alpha", metal.Gamme.DonneesGamme.Nom);
			ListeCouleur couleurs = new ListeCouleur();
			ADCouleurPersistance.Lire(couleurs, 7, 20, 1, db, ci);
			Assert.Equal("41 40", Noms(couleurs));
			Couleur c41 = (Couleur)couleurs[0];
			Assert.Equal("Noir", c41.CouleurBase.DonneesCouleurBase.Nom);
			// Colour 41's default colour is the very object at couleurs[1], colour 40, and reading
			// 40 again returns it too. Base colour 2 is shared the same way, and -1 gives null.
			Assert.Same(couleurs[1], c41.CouleurWellavioDefaut);
			Assert.Same(couleurs[1], ADCouleurPersistance.Lire(40, db, ci));
			ListeCouleurBase bases = new ListeCouleurBase();
			ADCouleurBasePersistance.Lire(bases, db);
			Assert.Equal("Blanc Noir", Noms(bases));
			Assert.Same(c41.CouleurBase, ADCouleurBasePersistance.Lire(2, db));
			Assert.Null(ADCouleurBasePersistance.Lire(-1, db));
			ListeFinition finitions = new ListeFinition();
			ADFinitionPersistance.Lire(finitions, 7, 30, 64, db, ci);
			Assert.Equal("F2 F1", Noms(finitions));
			Finition f2 = (Finition)finitions[0];
			Assert.Equal("F1", f2.FinitionWellavioDefaut.DonneesFinition.Nom);
			// F2's plate colour is the cached colour 41. F3 is its own default finish, as in the
			// other layer.
			Assert.Same(c41, f2.CouleurPlaque);
			finitions = new ListeFinition();
			ADFinitionPersistance.Lire(finitions, 7, 3, false, db, ci);
			Finition f3 = (Finition)finitions[0];
			Assert.Same(f3, f3.FinitionWellavioDefaut);
			ADFinitionPersistance.Lire(metal, false, db, ci);
			Assert.Equal("F2 F1", Noms(metal.ListeFinition));
			Matiere plastique = ADMatierePersistance.Lire(31, db, ci);
			ADFinitionPersistance.Lire(plastique, 3, false, db, ci);
			Assert.Equal("F3", Noms(plastique.ListeFinition));
			// A read by ID and a read by plate and second colour both return the cached F2 itself.
			Assert.Same(f2, ADFinitionPersistance.Lire(51, db, ci));
			Assert.Same(f2, ADFinitionPersistance.Lire(c41, (Couleur)couleurs[1], null, db, ci));
			// Dans Beta : F4 a 40 pour plaque sans être une finition de 40 (Alpha) ; 42 est sa propre couleur Wellavio
			db.ExecuteQuery("INSERT INTO FinitionUT VALUES (53, 'F4', 'Finition 4', 8, 30, 'f4.png', NULL, 40, -1, -1, -1, 64, 4)", Database.returnType.NonQueryExecute);
			db.ExecuteQuery("INSERT INTO CouleurUT VALUES (42, 1, 8, 30, 20, NULL, 42, 1, 3)", Database.returnType.NonQueryExecute);
			// Same exclusion as in the instance layer: F4, in range 8, is not listed among colour
			// 40's finishes.
			ADFinitionPersistance.Lire((Couleur)couleurs[1], false, db, ci);
			Assert.Equal("F2 F1 F3", Noms(((Couleur)couleurs[1]).ListeFinition));
			Couleur c42 = ADCouleurPersistance.Lire(42, db, ci);
			Assert.Same(c42, c42.CouleurWellavioDefaut);
			ListeLienGammeRef liens = new ListeLienGammeRef();
			Reference reference = new Reference();
			reference.DonneesReference.IDReference = 100;
			ADLienGammeRefPersistance.Lire(liens, reference, db, ci);
			Assert.Equal("Alpha Beta", Noms(liens));
			// Range links are stored under reference ID then range ID, so GetLienGammeRef(100, 8)
			// is the Beta link.
			Assert.Same(liens[1], ADLienGammeRefPersistance.GetLienGammeRef(100, 8));
			// CompleterID : les identifiants effacés sont retrouvés par les noms et les parents
			f2.DonneesFinition.ID = -1;
			f2.Gamme.DonneesGamme.ID = -1;
			c41.DonneesCouleur.ID = -1;
			c41.DesignP.DonneesDesignP.ID = -1;
			c41.CouleurBase.DonneesCouleurBase.ID = -1;
			metal.DonneesMatiere.ID = -1;
			((TypeMontage)montages[1]).DonneesTypeMontage.ID = -1;
			GammeFinition gammeFinition = new GammeFinition();
			gammeFinition.Finition = f2;
			// Because the store shares instances, the objects cleared above are the ones reached
			// from f2. Completing f2 alone must therefore restore all their IDs, including mount
			// type 4 through Alpha's TypeMontage.
			ADGammeFinitionPersistance.CompleterID(gammeFinition, db, ci);
			Assert.Equal((short)51, f2.DonneesFinition.ID);
			Assert.Equal((short)7, f2.Gamme.DonneesGamme.ID);
			Assert.Equal((short)4, ((TypeMontage)montages[1]).DonneesTypeMontage.ID);
			Assert.Equal((short)41, c41.DonneesCouleur.ID);
			Assert.Equal((short)20, c41.DesignP.DonneesDesignP.ID);
			Assert.Equal((short)2, c41.CouleurBase.DonneesCouleurBase.ID);
			Assert.Equal((short)30, metal.DonneesMatiere.ID);
			acces.FermerConnexion();
		}

		[Fact]
		public void LectureEtendueParPersistance()
		{
			AccesBaseCatalogue acces = OuvrirGammes();
			ListeTypeMontage montages = new ListeTypeMontage();
			// Unlike the instance layer, Metal at index 1 lists F2 F1, and the mount type and
			// range stay the cached objects. Reading 4 or 7 again with the extended flag returns
			// them.
			ADTypeMontagePersistance.Lire(montages, true, acces.BaseCatalogue, acces.CultureInfo);
			TypeMontage encastre = (TypeMontage)montages[1];
			Assert.Equal("Beta Alpha", Noms(encastre.ListeGamme));
			Gamme alpha = (Gamme)encastre.ListeGamme[1];
			Assert.Equal("Plastique Metal", Noms(alpha.ListeMatiere));
			Assert.Equal("F2 F1", Noms(((Matiere)alpha.ListeMatiere[1]).ListeFinition));
			Assert.Equal("Design2 Design1", Noms(alpha.ListeDesignP));
			Assert.Equal("41 40", Noms(((DesignP)alpha.ListeDesignP[1]).ListeCouleur));
			Assert.Equal("41 40", Noms(alpha.ListeCouleur));
			// La couleur en cache, lue par le design puis par la gamme, ne cumule pas ses finitions
			Assert.Same(((DesignP)alpha.ListeDesignP[1]).ListeCouleur[0], alpha.ListeCouleur[0]);
			Assert.Equal("F2 F1 F3", Noms(((Couleur)alpha.ListeCouleur[0]).ListeFinition));
			Assert.Equal("F2 F1", Noms(alpha.ListeFinitionCourte));
			Assert.Equal("F3", Noms(alpha.ListeFinitionInvisible));
			// Both re-reads hand back the cached objects, with their lists already filled.
			Assert.Same(encastre, ADTypeMontagePersistance.Lire(4, true, acces.BaseCatalogue, acces.CultureInfo));
			Assert.Same(alpha, ADGammePersistance.Lire(7, true, acces.BaseCatalogue, acces.CultureInfo));
			acces.FermerConnexion();
		}

		[Fact]
		public void SupprimerUneGammeMarqueeParLesDeuxCouches()
		{
			AccesBaseCatalogue acces = OuvrirGammes();
			Database db = acces.BaseCatalogue;
			ADGamme adGamme = new ADGamme(db, acces.CultureInfo);
			Gamme beta = adGamme.Lire((short)8);
			// Supprimer leaves an unmarked range in place. Only after EtatASupprimer does row 8
			// go.
			adGamme.Supprimer(beta);
			Assert.NotNull(adGamme.Lire((short)8));
			beta.EtatASupprimer();
			adGamme.Supprimer(beta);
			Assert.Null(adGamme.Lire((short)8));
			Gamme gamma = ADGammePersistance.Lire(9, db, acces.CultureInfo);
			// With the ID cleared, this layer first recovers ID 9 from the range's other data and
			// then deletes that row only; range 7 stays.
			gamma.DonneesGamme.ID = -1;
			gamma.EtatASupprimer();
			ADGammePersistance.Supprimer(gamma, db, acces.CultureInfo);
			Assert.Equal((short)9, gamma.DonneesGamme.ID);
			Assert.Null(ADGammePersistance.Lire(9, db, acces.CultureInfo));
			Assert.NotNull(ADGammePersistance.Lire(7, db, acces.CultureInfo));
			acces.FermerConnexion();
		}

		[Fact]
		public void CouleursDUnSeulTypeParLaListePartagee()
		{
			AccesBaseCatalogue acces = OuvrirGammes();
			Database db = acces.BaseCatalogue;
			// Colour 44 is in range 7 and design 20, but holds 2 where colours 40 and 41 hold 1,
			// the column matched by the third argument of Lire_GammeDesignP.
			db.ExecuteQuery("INSERT INTO CouleurUT VALUES (44, 2, 7, 31, 20, NULL, -1, 2, 3)", Database.returnType.NonQueryExecute);
			// Le constructeur vide la liste partagée : au début pour ce test, à la fin pour les autres
			ADCouleur adCouleur = new ADCouleur();
			// The range read counts all three colours. The range-design-type read drops 44 and
			// keeps 40 and 41.
			Assert.Equal(3, adCouleur.Lire_Gamme(7, db, acces.CultureInfo).Count);
			Assert.Equal(2, adCouleur.Lire_GammeDesignP(7, 20, 1, db, acces.CultureInfo).Count);
			new ADCouleur();
			acces.FermerConnexion();
		}

		[Fact]
		public void LienGammeRefGardeLIdDeLaReferenceParLogADCatalogue()
		{
			AccesBaseCatalogue acces = OuvrirGammes();
			ListeLienGammeRef liens = new ListeLienGammeRef();
			Reference reference = new Reference();
			reference.DonneesReference.IDReference = 100;
			new ADLienGammeRef(acces.BaseCatalogue, acces.CultureInfo).Lire(liens, reference);
			// This layer's link keeps reference ID 100 in its own data, not only in the Reference
			// object.
			Assert.Equal((short)100, ((LienGammeRef)liens[1]).DonneesLienGammeRef.IDReference);
			acces.FermerConnexion();
		}

		[Fact]
		public void LectureEtendueRelueSansDoublonParPersistance()
		{
			AccesBaseCatalogue acces = OuvrirGammes();
			Database db = acces.BaseCatalogue;
			CultureInfo ci = acces.CultureInfo;
			// Three extended reads run over the same cached objects: all mount types, then range
			// 7, then mount type 4. Each list must still hold each element once.
			ADTypeMontagePersistance.Lire(new ListeTypeMontage(), true, db, ci);
			Gamme alpha = ADGammePersistance.Lire(7, true, db, ci);
			Assert.Equal("Beta Alpha", Noms(ADTypeMontagePersistance.Lire(4, true, db, ci).ListeGamme));
			Assert.Equal("Plastique Metal", Noms(alpha.ListeMatiere));
			Assert.Equal("F2 F1", Noms(((Matiere)alpha.ListeMatiere[1]).ListeFinition));
			Assert.Equal("Design2 Design1", Noms(alpha.ListeDesignP));
			Assert.Equal("41 40", Noms(((DesignP)alpha.ListeDesignP[1]).ListeCouleur));
			Assert.Equal("41 40", Noms(alpha.ListeCouleur));
			Assert.Equal("F2 F1 F3", Noms(((Couleur)alpha.ListeCouleur[1]).ListeFinition));
			Assert.Equal("F2 F1", Noms(alpha.ListeFinitionCourte));
			Assert.Equal("F3", Noms(alpha.ListeFinitionInvisible));
			acces.FermerConnexion();
		}

		[Fact]
		public void CompleterIdDUneFinitionQuiEstSaPropreFinitionWellavio()
		{
			AccesBaseCatalogue acces = OuvrirGammes();
			Database db = acces.BaseCatalogue;
			CultureInfo ci = acces.CultureInfo;
			GammeFinition gammeFinition = new GammeFinition();
			// F3's default finish is F3 itself. With its ID cleared, CompleterID in each layer
			// must still return and restore 52 despite the self-reference.
			gammeFinition.Finition = new ADFinition(db, ci).Lire((short)52);
			gammeFinition.Finition.DonneesFinition.ID = -1;
			new ADGammeFinition(db, ci).CompleterID(gammeFinition);
			Assert.Equal((short)52, gammeFinition.Finition.DonneesFinition.ID);
			gammeFinition.Finition = ADFinitionPersistance.Lire(52, db, ci);
			gammeFinition.Finition.DonneesFinition.ID = -1;
			ADGammeFinitionPersistance.CompleterID(gammeFinition, db, ci);
			Assert.Equal((short)52, gammeFinition.Finition.DonneesFinition.ID);
			acces.FermerConnexion();
		}
	}
}
