/*
 * Runs the bus-bar, Icc, mechanism, link, cable and fuse-cartridge access code twice: once through
 * the LogADCatalogue instance classes and once through the LogCataloguePersistance static classes.
 * Every test starts from a fresh catalogue built by Ouvrir. Both layers go through the same check
 * helpers (VerifierBusBars, VerifierMecanique, VerifierSections, VerifierCartouches), so each
 * expected value sits in one place and comes straight from the rows Ouvrir inserts. Write checks
 * follow one cycle: write a new or cloned object to get ID max plus one, write it again to update
 * without adding a row, then mark it with EtatASupprimer and write once more to delete it. The
 * persistence layer hands out shared instances, which the tests check with Assert.Same.
 */
using System;
using System.Globalization;
using System.Linq;
using iAnywhere.Data.AsaClient;
using LogADCatalogue;
using LogASA;
using LogCatalogue;
using LogCataloguePersistance;
using Xunit;

namespace BackEnd.Tests
{
	/// <summary>
	/// Jeux de barres (BusBar, BusBarIcc, BusBarMec, BusBarLink), câbles et cartouches fusibles,
	/// par LogADCatalogue (003) et par LogCataloguePersistance (007).
	/// </summary>
	public class BusBarCableFusibleTests
	{
		/// <summary>Base catalogue avec trois jeux de barres, deux Icc, deux mécaniques liées, des câbles, des cartouches et deux supports.</summary>
		private static AccesBaseCatalogue Ouvrir()
		{
			// The thread culture is fixed to invariant before the database is built, so decimal
			// reads and writes in the code under test do not depend on the machine's culture. The
			// cartridge tests switch to fr-FR for one block and put this value back in a finally.
			System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			// BusBar columns are, in order, ID, Systeme, MontageBarres, HauteurBarres,
			// LargeurBarres, NbPole, Entraxe, NbBarresParPole, Intensite, Vignette, EncloseUsed
			// and Type, as VerifierBusBars reads them back. BusBarLink rows pair a bus bar with a
			// mechanism and an optional Icc: bus bar 1 with mechanism 1 and Icc 1, bus bar 2 with
			// mechanism 1 and no Icc, bus bar 3 with mechanism 2 and Icc 2. Only cables C1 to C3
			// have style 3; C4 is there to be filtered out.
			string fichier = BaseTest.CreerCatalogue(
				"INSERT INTO BusBar VALUES (1, 1, 2, 50, 10, 4, 60, 1, 630, 'bb1.png', 0, 1)",
				"INSERT INTO BusBar VALUES (2, 1, 2, 50, 10, 4, 60, 2, 1000, 'bb2.png', 0, NULL)",
				"INSERT INTO BusBar VALUES (3, 2, 1, 30, 5, 3, 45, 1, 250, 'bb3.png', 1, 2)",
				"INSERT INTO BusBarIcc VALUES (1, 50, 10, 1, 10, 100, 11, 110, 12, 120, 13, 130, 14, 140, 15, 150, 16, 160, 17, 170, 'Icc 50x10')",
				"INSERT INTO BusBarIcc VALUES (2, 30, 5, 1, 20, 200, 21, 210, 22, 220, 23, 230, 24, 240, 25, 250, 26, 260, 27, 270, 'Icc 30x5')",
				"INSERT INTO BusBarMec VALUES (1, 1, 2, 3, -1, -1, 1200, '600', '400')",
				"INSERT INTO BusBarMec VALUES (2, 2, 1, 1, -1, -1, 800, '800', '600')",
				"INSERT INTO BusBarLink VALUES (1, 1, 1)",
				"INSERT INTO BusBarLink VALUES (2, 1, NULL)",
				"INSERT INTO BusBarLink VALUES (3, 2, 2)",
				"INSERT INTO Cable VALUES ('C1', 'Cu', 3, 2.5, 24)",
				"INSERT INTO Cable VALUES ('C2', 'Al', 3, 2.5, 19)",
				"INSERT INTO Cable VALUES ('C3', 'Cu', 3, 1.5, 17.5)",
				"INSERT INTO Cable VALUES ('C4', 'Cu', 2, 4, 30)",
				"INSERT INTO CartoucheFusible VALUES (1, 'gG 10A', '10x38', 'gG', 10, 0.5)",
				"INSERT INTO CartoucheFusible VALUES (2, 'aM 10A', '10x38', 'aM', 10, 0.25)",
				"INSERT INTO CartoucheFusible VALUES (3, 'gG 16A', '14x51', 'gG', 16, 1.5)",
				"INSERT INTO Catalog VALUES (1, 'Cat', 'Catalogue', 1.0, NULL, 0, 'Braroren')",
				"INSERT INTO Ref (nIdRef, szRef, szRefLabel, nUnit, nRefType, nIdCat) VALUES (50, 'SUP-BB-01', 'Support 1', 1, 0, 1)",
				"INSERT INTO Ref (nIdRef, szRef, szRefLabel, nUnit, nRefType, nIdCat) VALUES (52, 'SUP-BB-02', 'Support 2', 1, 0, 1)");
			AccesBaseCatalogue acces = new AccesBaseCatalogue("Braroren9", fichier, CultureInfo.InvariantCulture);
			// The connection is opened and left open for the caller. Tests pass
			// acces.BaseCatalogue and acces.CultureInfo from this object to every access call.
			acces.OuvrirConnexion(false);
			return acces;
		}

		/// <summary>
		/// Counts the rows of a table with SELECT COUNT(*) read through a data reader. The table
		/// name is concatenated into the SQL, so only the fixed table names of these tests are
		/// passed here.
		/// </summary>
		private static int Compter(AccesBaseCatalogue parAcces, string parTable)
		{
			AsaDataReader reader = (AsaDataReader)parAcces.BaseCatalogue.ExecuteQuery("SELECT COUNT(*) FROM " + parTable, Database.returnType.DataReader);
			// COUNT(*) returns exactly one row, so a single Read positions on it. The reader is
			// closed before returning.
			reader.Read();
			int nombre = (int)reader.GetValue(0);
			reader.Close();
			return nombre;
		}

		/// <summary>
		/// Builds a search criterion with the characteristics rows 1 and 2 share: system 1,
		/// mounting 2, 50 x 10 bars, 4 poles, spacing 60. Intensite, EncloseUsed and Type keep
		/// their defaults, which the searches treat as optional, as the absent case shows. Only the
		/// bar count per pole tells the two rows apart, so Critere(2) matches row 2 alone.
		/// </summary>
		private static BusBar Critere(short parNbBarresParPole)
		{
			BusBar busBar = new BusBar();
			busBar.DonneesBusBar.Systeme = 1;
			busBar.DonneesBusBar.MontageBarres = 2;
			busBar.DonneesBusBar.HauteurBarres = 50;
			busBar.DonneesBusBar.LargeurBarres = 10;
			busBar.DonneesBusBar.NbPole = 4;
			busBar.DonneesBusBar.Entraxe = 60;
			busBar.DonneesBusBar.NbBarresParPole = parNbBarresParPole;
			return busBar;
		}

		/// <summary>Contrôles communs aux deux couches sur les jeux de barres lus.</summary>
		private static void VerifierBusBars(ListeBusBar parListe, BusBar parLu, ListeSectionBusBar parSections, BusBar parCherche)
		{
			// parListe comes from an extended read of the whole table, parLu from an extended read
			// of ID 3, parSections from ObtenirSection, and parCherche from a characteristic
			// search with Critere(2). Each layer must turn Ouvrir's rows into exactly these
			// values.
			Assert.Equal(3, parListe.Count);
			BusBar premier = (BusBar)parListe[0];
			// The short array follows the column order of row 1, skipping the thumbnail, so one
			// comparison proves every numeric column is mapped to the right field.
			Assert.Equal(new short[] { 1, 1, 2, 50, 10, 4, 60, 1, 630, 0, 1 }, new short[] { premier.DonneesBusBar.ID,
				premier.DonneesBusBar.Systeme, premier.DonneesBusBar.MontageBarres, premier.DonneesBusBar.HauteurBarres,
				premier.DonneesBusBar.LargeurBarres, premier.DonneesBusBar.NbPole, premier.DonneesBusBar.Entraxe,
				premier.DonneesBusBar.NbBarresParPole, premier.DonneesBusBar.Intensite, premier.DonneesBusBar.EncloseUsed,
				premier.DonneesBusBar.Type });
			Assert.Equal("bb1.png", premier.DonneesBusBar.Vignette);
			// Row 2 stores NULL in Type, and the reader turns it into -1.
			Assert.Equal((short)-1, ((BusBar)parListe[1]).DonneesBusBar.Type);
			// lecture étendue : les liens du jeu de barres, avec leur mécanique et leur Icc
			LienBusBar lien = (LienBusBar)Assert.Single(premier.ListeLienBusBar);
			// Bus bar 1's single link reaches mechanism 1 (bar length 1200) and Icc 1, which shows
			// the extended read loads both ends of the link.
			Assert.Equal((short)1200, lien.BusBarMec.DonneesBusBarMec.LongueurBar);
			Assert.Equal("Icc 50x10", lien.BusbarIcc.DonneesBusBarIcc.BusBarIccLabel);
			// Bus bar 2's only link has a NULL Icc column. The link is still loaded, but its
			// BusbarIcc stays null.
			Assert.Null(((LienBusBar)Assert.Single(((BusBar)parListe[1]).ListeLienBusBar)).BusbarIcc);

			Assert.True(parLu.IsEtatSauvegarde());
			// Row 3 differs from rows 1 and 2 in each field checked here (bb3.png, spacing 45,
			// Type 2), so these values prove the read used the requested ID 3.
			Assert.Equal("bb3.png", parLu.DonneesBusBar.Vignette);
			Assert.Equal((short)45, parLu.DonneesBusBar.Entraxe);
			Assert.Equal((short)2, parLu.DonneesBusBar.Type);
			Assert.Equal("Icc 30x5", ((LienBusBar)Assert.Single(parLu.ListeLienBusBar)).BusbarIcc.DonneesBusBarIcc.BusBarIccLabel);

			// sections triées par hauteur et largeur, intensité max par nombre de barres par pôle
			Assert.Equal(2, parSections.Count);
			// Sections are keyed by height and width. 30 x 5 sorts before 50 x 10, so it sits at
			// index 0, and its only entry comes from row 3: one bar per pole, intensity 250.
			Assert.Equal(0, parSections.IndexOf(30, 5));
			Assert.Equal((short)250, parSections.ObtenirSection(30, 5).DonneesSectionBusBar.IntensiteMax[(short)1]);
			SectionBusBar section = parSections.ObtenirSection(50, 10);
			// Rows 1 and 2 share the 50 x 10 section and differ only in bars per pole. They merge
			// into one section whose IntensiteMax maps 1 to 630 and 2 to 1000, listed in key
			// order.
			Assert.Equal(new object[] { (short)1, (short)2 }, section.DonneesSectionBusBar.IntensiteMax.GetKeyList().Cast<object>());
			Assert.Equal(new object[] { (short)630, (short)1000 }, section.DonneesSectionBusBar.IntensiteMax.GetValueList().Cast<object>());

			// The search fills the criterion object with the matching row's ID and thumbnail and
			// leaves it in the saved state.
			Assert.Equal((short)2, parCherche.DonneesBusBar.ID);
			Assert.Equal("bb2.png", parCherche.DonneesBusBar.Vignette);
			Assert.True(parCherche.IsEtatSauvegarde());
		}

		[Fact]
		public void JeuxDeBarresParLogADCatalogue()
		{
			AccesBaseCatalogue acces = Ouvrir();
			ADBusBar ad = new ADBusBar(acces.BaseCatalogue, acces.CultureInfo);
			ListeBusBar liste = new ListeBusBar();
			// The true argument asks for the extended read, which also loads each bus bar's links
			// with their mechanism and Icc. VerifierBusBars depends on those links.
			ad.Lire(liste, true);
			BusBar lu = new BusBar();
			// Lire takes the ID from the object itself, so it is set before the call. Without it
			// the read throws IDNonDefiniException, as UnIdentifiantNonDefiniEstRefuse checks.
			lu.DonneesBusBar.ID = 3;
			ad.Lire(lu, true);
			ListeSectionBusBar sections = new ListeSectionBusBar();
			ad.ObtenirSection(ref sections);
			BusBar cherche = Critere(2);
			ad.RechercherNomVignetteParCaracteristique(cherche);
			VerifierBusBars(liste, lu, sections, cherche);

			// critères facultatifs : une intensité qui n'existe pas ne trouve rien
			BusBar absent = Critere(2);
			// No row holds intensity 999. Once set, the intensity joins the search, so nothing
			// matches and the criterion's ID comes back as -1, even though its other
			// characteristics match rows 1 and 2.
			absent.DonneesBusBar.Intensite = 999;
			absent.DonneesBusBar.EncloseUsed = 0;
			absent.DonneesBusBar.Type = 1;
			ad.RechercherNomVignetteParCaracteristique(absent);
			Assert.Equal((short)-1, absent.DonneesBusBar.ID);

			// CompleterID must give ID 1 to an object carrying row 1's characteristics.
			BusBar copie = (BusBar)((BusBar)liste[0]).Clone();
			ad.CompleterID(copie);
			Assert.Equal((short)1, copie.DonneesBusBar.ID);

			// écriture : création (nouvel id = max + 1), modification, suppression
			BusBar neuf = (BusBar)lu.Clone();
			// Row 3 cloned with a new intensity is written as a new row with ID 4, one past the
			// highest stored ID 3.
			neuf.DonneesBusBar.Intensite = 400;
			ad.Ecrire(neuf, false);
			Assert.Equal((short)4, neuf.DonneesBusBar.ID);
			Assert.Equal(4, ad.ObtenirNombreElementsCatalogue());
			// Writing the same object again updates its row in place, so the catalogue count stays
			// at 4.
			ad.Ecrire(neuf, false);
			Assert.Equal(4, ad.ObtenirNombreElementsCatalogue());
			// Deletion is driven by state: EtatASupprimer marks the object, and the next Ecrire
			// removes the row and moves the object to the deleted state. The count drops back to
			// 3.
			neuf.EtatASupprimer();
			ad.Ecrire(neuf, false);
			Assert.True(neuf.IsEtatSupprime());
			Assert.Equal(3, ad.ObtenirNombreElementsCatalogue());
		}

		[Fact]
		public void JeuxDeBarresParLogCataloguePersistance()
		{
			AccesBaseCatalogue acces = Ouvrir();
			Database db = acces.BaseCatalogue;
			ListeBusBar liste = new ListeBusBar();
			ADBusBarPersistance.Lire(liste, true, db, acces.CultureInfo);
			// The persistence layer keeps the bus bars it reads in a shared store, so GetBusBar(1)
			// returns the very object placed in the list.
			Assert.Same(liste[0], ADBusBarPersistance.GetBusBar(1));
			BusBar lu = new BusBar();
			lu.DonneesBusBar.ID = 3;
			ADBusBarPersistance.Lire(lu, true, db, acces.CultureInfo);
			ListeSectionBusBar sections = new ListeSectionBusBar();
			ADBusBarPersistance.ObtenirSection(ref sections, db);
			BusBar cherche = Critere(2);
			ADBusBarPersistance.RechercherNomVignetteParCaracteristique(cherche, db);
			VerifierBusBars(liste, lu, sections, cherche);

			// liste[2] is row 3, so CompleterID must give ID 3.
			BusBar copie = (BusBar)((BusBar)liste[2]).Clone();
			ADBusBarPersistance.CompleterID(copie, db);
			Assert.Equal((short)3, copie.DonneesBusBar.ID);

			BusBar neuf = (BusBar)lu.Clone();
			// The thumbnail name contains an apostrophe. Writing it, updating it, and reading it
			// back into a fresh object with ID 4 checks that the quote survives the SQL round trip
			// unchanged.
			neuf.DonneesBusBar.Vignette = "bb'4.png";
			ADBusBarPersistance.Ecrire(neuf, false, db, acces.CultureInfo);
			Assert.Equal((short)4, neuf.DonneesBusBar.ID);
			Assert.Equal(4, ADBusBarPersistance.ObtenirNombreElementsCatalogue(db));
			ADBusBarPersistance.Ecrire(neuf, false, db, acces.CultureInfo);
			BusBar relu = new BusBar();
			relu.DonneesBusBar.ID = 4;
			ADBusBarPersistance.Lire(relu, db, acces.CultureInfo);
			Assert.Equal("bb'4.png", relu.DonneesBusBar.Vignette);
			neuf.EtatASupprimer();
			ADBusBarPersistance.Ecrire(neuf, false, db, acces.CultureInfo);
			// After the marked object is written, the count is back to the three seed rows.
			Assert.Equal(3, ADBusBarPersistance.ObtenirNombreElementsCatalogue(db));
		}

		[Fact]
		public void IccEtMecaniqueParLogADCatalogue()
		{
			AccesBaseCatalogue acces = Ouvrir();
			ADBusBarIcc adIcc = new ADBusBarIcc(acces.BaseCatalogue, acces.CultureInfo);
			BusBarIcc icc = new BusBarIcc();
			icc.DonneesBusBarIcc.IDBusBarIcc = 2;
			adIcc.Lire(icc);
			// The array picks height, width, bars per pole, and the first and last Icc/distance
			// pairs of row 2 (20/200 and 27/270). Together these show the sixteen Icc and distance
			// columns are read in order.
			Assert.Equal(new short[] { 30, 5, 1, 20, 200, 27, 270 }, new short[] { icc.DonneesBusBarIcc.HeightBar,
				icc.DonneesBusBarIcc.WidthBar, icc.DonneesBusBarIcc.BarByPole, icc.DonneesBusBarIcc.Icc1,
				icc.DonneesBusBarIcc.DistIcc1, icc.DonneesBusBarIcc.Icc8, icc.DonneesBusBarIcc.DistIcc8 });
			Assert.Equal("Icc 30x5", icc.DonneesBusBarIcc.BusBarIccLabel);
			// With its ID cleared to -1, CompleterID must find row 2 again from the remaining
			// fields and put 2 back.
			icc.DonneesBusBarIcc.IDBusBarIcc = -1;
			adIcc.CompleterID(icc);
			Assert.Equal((short)2, icc.DonneesBusBarIcc.IDBusBarIcc);
			// Writing the unchanged row 2 adds nothing. After the label changes, the extended
			// write gives the object ID 3 and the table grows to three rows, so the changed Icc is
			// stored as a new row.
			adIcc.Ecrire(icc, false);
			icc.DonneesBusBarIcc.BusBarIccLabel = "Icc neuve";
			adIcc.Ecrire(icc, true);
			Assert.Equal((short)3, icc.DonneesBusBarIcc.IDBusBarIcc);
			Assert.Equal(3, Compter(acces, "BusBarIcc"));
			// Deleting the new Icc leaves the two seed rows.
			icc.EtatASupprimer();
			adIcc.Ecrire(icc, false);
			Assert.Equal(2, Compter(acces, "BusBarIcc"));

			ADBusBarMec adMec = new ADBusBarMec(acces.BaseCatalogue, acces.CultureInfo);
			BusBarMec mec = new BusBarMec();
			mec.DonneesBusBarMec.IDMecanique = 1;
			// The extended read of mechanism 1 also loads its links, with their bus bars and Icc,
			// which VerifierMecanique inspects.
			adMec.Lire(mec, true);
			VerifierMecanique(mec);
			BusBarMec copie = (BusBarMec)mec.Clone();
			adMec.CompleterID(copie);
			Assert.Equal((short)1, copie.DonneesBusBarMec.IDMecanique);
			// Same pattern as the Icc above. A plain write of the unchanged copy, then the
			// extended write after changing the bar length, gives ID 3 and a third BusBarMec row;
			// deleting it returns to two.
			adMec.Ecrire(copie, false);
			copie.DonneesBusBarMec.LongueurBar = 1500;
			adMec.Ecrire(copie, true);
			Assert.Equal((short)3, copie.DonneesBusBarMec.IDMecanique);
			Assert.Equal(3, Compter(acces, "BusBarMec"));
			copie.EtatASupprimer();
			adMec.Ecrire(copie, false);
			Assert.Equal(2, Compter(acces, "BusBarMec"));
		}

		private static void VerifierMecanique(BusBarMec parMec)
		{
			// Row 1 stores -1 in both reference columns, so no reference object is attached and
			// ReferenceMecanique stays null. Envelope width and depth are text columns, compared
			// as the strings 600 and 400.
			Assert.Equal(new short[] { 1, 2, 3, -1, -1, 1200 }, new short[] { parMec.DonneesBusBarMec.BusBarMounting,
				parMec.DonneesBusBarMec.Position, parMec.DonneesBusBarMec.Mounting, parMec.DonneesBusBarMec.IDRefMecanique,
				parMec.DonneesBusBarMec.IDRefSupportInt, parMec.DonneesBusBarMec.LongueurBar });
			Assert.Equal("600", parMec.DonneesBusBarMec.LargeurEnv);
			Assert.Equal("400", parMec.DonneesBusBarMec.ProfEnv);
			Assert.Null(parMec.ReferenceMecanique);
			// lecture étendue : les liens de la mécanique, dans l'ordre de la table
			Assert.Equal(2, parMec.ListeLienBusBar.Count);
			// BusBarLink rows 1 and 2 both point at mechanism 1. The first link holds bus bar 1
			// and Icc 1, whose first distance is 100; the second holds bus bar 2.
			LienBusBar lien = (LienBusBar)parMec.ListeLienBusBar[0];
			Assert.Equal("bb1.png", lien.Busbar.DonneesBusBar.Vignette);
			Assert.Equal((short)1, lien.DonneesLienBusbar.IDbusBarIcc);
			Assert.Equal((short)100, lien.BusbarIcc.DonneesBusBarIcc.DistIcc1);
			Assert.Equal("bb2.png", ((LienBusBar)parMec.ListeLienBusBar[1]).Busbar.DonneesBusBar.Vignette);
		}

		[Fact]
		public void IccEtMecaniqueParLogCataloguePersistance()
		{
			AccesBaseCatalogue acces = Ouvrir();
			Database db = acces.BaseCatalogue;
			// GetBusBarIcc hands out the shared instance for ID 1, which Lire then fills. The
			// values checked are the first and last pairs of row 1.
			BusBarIcc icc = ADBusBarIccPersistance.GetBusBarIcc(1);
			ADBusBarIccPersistance.Lire(icc, db);
			Assert.Equal(new short[] { 50, 10, 1, 10, 100, 17, 170 }, new short[] { icc.DonneesBusBarIcc.HeightBar,
				icc.DonneesBusBarIcc.WidthBar, icc.DonneesBusBarIcc.BarByPole, icc.DonneesBusBarIcc.Icc1,
				icc.DonneesBusBarIcc.DistIcc1, icc.DonneesBusBarIcc.Icc8, icc.DonneesBusBarIcc.DistIcc8 });
			// Only the height and label are set, and they match no stored row. CompleterID
			// therefore leaves the ID at -1, and the first write inserts row 3.
			BusBarIcc neuve = new BusBarIcc();
			neuve.DonneesBusBarIcc.HeightBar = 50;
			neuve.DonneesBusBarIcc.BusBarIccLabel = "Icc neuve";
			ADBusBarIccPersistance.CompleterID(neuve, db);
			Assert.Equal((short)-1, neuve.DonneesBusBarIcc.IDBusBarIcc);
			ADBusBarIccPersistance.Ecrire(neuve, false, db);
			Assert.Equal((short)3, neuve.DonneesBusBarIcc.IDBusBarIcc);
			// A second write of the same object updates row 3 in place, so the count stays at 3.
			ADBusBarIccPersistance.Ecrire(neuve, false, db);
			Assert.Equal(3, Compter(acces, "BusBarIcc"));
			neuve.EtatASupprimer();
			ADBusBarIccPersistance.Ecrire(neuve, false, db);
			Assert.Equal(2, Compter(acces, "BusBarIcc"));

			BusBarMec mec = ADBusBarMecPersistance.GetBusBarMec(1);
			ADBusBarMecPersistance.Lire(mec, true, db, acces.CultureInfo);
			VerifierMecanique(mec);
			// Reading mechanism 1 through this layer gives the same checks as the instance layer.
			// GetBusBarMec(1) afterwards still returns the filled object.
			Assert.Same(mec, ADBusBarMecPersistance.GetBusBarMec(1));
			BusBarMec copie = (BusBarMec)mec.Clone();
			// The clone with a new envelope depth is written as row 3 and then updated. A fresh
			// read of ID 3 must see depth 500 before the copy is deleted.
			copie.DonneesBusBarMec.ProfEnv = "500";
			ADBusBarMecPersistance.Ecrire(copie, false, db, acces.CultureInfo);
			Assert.Equal((short)3, copie.DonneesBusBarMec.IDMecanique);
			ADBusBarMecPersistance.Ecrire(copie, false, db, acces.CultureInfo);
			BusBarMec relue = new BusBarMec();
			relue.DonneesBusBarMec.IDMecanique = 3;
			ADBusBarMecPersistance.Lire(relue, db, acces.CultureInfo);
			Assert.Equal("500", relue.DonneesBusBarMec.ProfEnv);
			copie.EtatASupprimer();
			ADBusBarMecPersistance.Ecrire(copie, false, db, acces.CultureInfo);
			Assert.Equal(2, Compter(acces, "BusBarMec"));
		}

		[Fact]
		public void LiensParLogADCatalogue()
		{
			AccesBaseCatalogue acces = Ouvrir();
			ADBusBar adBusBar = new ADBusBar(acces.BaseCatalogue, acces.CultureInfo);
			ADBusBarMec adMec = new ADBusBarMec(acces.BaseCatalogue, acces.CultureInfo);
			AdLienBusBar adLien = new AdLienBusBar(acces.BaseCatalogue, acces.CultureInfo);
			BusBar bb3 = new BusBar();
			bb3.DonneesBusBar.ID = 3;
			// Bus bar 3, mechanism 1 and Icc 1 are read without the extended flag. The link below
			// is built from these objects, not from IDs.
			adBusBar.Lire(bb3);
			BusBarMec mec1 = new BusBarMec();
			mec1.DonneesBusBarMec.IDMecanique = 1;
			adMec.Lire(mec1);
			BusBarIcc icc1 = new BusBarIcc();
			icc1.DonneesBusBarIcc.IDBusBarIcc = 1;
			new ADBusBarIcc(acces.BaseCatalogue, acces.CultureInfo).Lire(icc1);

			LienBusBar lien = new LienBusBar();
			lien.Busbar = bb3;
			lien.BusBarMec = mec1;
			// In the seed data, bus bar 3 is linked only to mechanism 2. The pair of bus bar 3 and
			// mechanism 1 does not exist until this first write inserts it, bringing BusBarLink to
			// four rows.
			Assert.False(adLien.Existe(lien));
			adLien.Ecrire(lien);
			Assert.True(adLien.Existe(lien));
			Assert.Equal(4, Compter(acces, "BusBarLink"));
			// modification : seul l'Icc du lien change
			lien.BusbarIcc = icc1;
			// The link now exists, so this write updates it. Bus bar 3's links read back as its
			// original link, then this one, now carrying Icc 1's label.
			adLien.Ecrire(lien);
			ListeLienBusBar liens = new ListeLienBusBar();
			adLien.Lire(liens, bb3);
			Assert.Equal(2, liens.Count);
			Assert.Equal("Icc 50x10", ((LienBusBar)liens[1]).BusbarIcc.DonneesBusBarIcc.BusBarIccLabel);
			lien.EtatASupprimer();
			// Writing the marked link removes only that row, back to three.
			adLien.Ecrire(lien);
			Assert.Equal(3, Compter(acces, "BusBarLink"));

			// écriture étendue d'un nouveau jeu de barres : ses liens sont créés avec lui
			BusBar neuf = (BusBar)bb3.Clone();
			neuf.DonneesBusBar.Entraxe = 70;
			LienBusBar lienNeuf = new LienBusBar();
			lienNeuf.Busbar = neuf;
			lienNeuf.BusBarMec = mec1;
			neuf.ListeLienBusBar = new ListeLienBusBar();
			neuf.ListeLienBusBar.Add(lienNeuf);
			// The extended write gives the new bus bar ID 4 and hands it to its link before the
			// link is stored. The link ends up with bus bar 4 and mechanism 1, and Existe finds
			// it.
			adBusBar.Ecrire(neuf, true);
			Assert.Equal((short)4, lienNeuf.DonneesLienBusbar.IDBusBar);
			Assert.Equal((short)1, lienNeuf.DonneesLienBusbar.IDMecanique);
			Assert.True(adLien.Existe(lienNeuf));
		}

		[Fact]
		public void LiensParLogCataloguePersistance()
		{
			AccesBaseCatalogue acces = Ouvrir();
			Database db = acces.BaseCatalogue;
			// GetBusBar and GetBusBarMec return shared instances that Lire fills. Links read later
			// point back at these same objects.
			BusBar bb3 = ADBusBarPersistance.GetBusBar(3);
			ADBusBarPersistance.Lire(bb3, db, acces.CultureInfo);
			BusBarMec mec1 = ADBusBarMecPersistance.GetBusBarMec(1);
			ADBusBarMecPersistance.Lire(mec1, db, acces.CultureInfo);

			LienBusBar lien = new LienBusBar();
			lien.Busbar = bb3;
			lien.BusBarMec = mec1;
			Assert.False(AdLienBusBarPersistance.Existe(lien, db, acces.CultureInfo));
			AdLienBusBarPersistance.Ecrire(lien, db, acces.CultureInfo);
			Assert.True(AdLienBusBarPersistance.Existe(lien, db, acces.CultureInfo));
			// The Icc also comes from the shared store. It is read before the link is rewritten,
			// so the link carries a fully loaded Icc 2.
			lien.BusbarIcc = ADBusBarIccPersistance.GetBusBarIcc(2);
			ADBusBarIccPersistance.Lire(lien.BusbarIcc, db);
			AdLienBusBarPersistance.Ecrire(lien, db, acces.CultureInfo);
			// This link holds only an Icc. CompleterID fills IDbusBarIcc from it, 2 here, with no
			// bus bar or mechanism set.
			LienBusBar complete = new LienBusBar();
			complete.BusbarIcc = lien.BusbarIcc;
			AdLienBusBarPersistance.CompleterID(complete, db, acces.CultureInfo);
			Assert.Equal((short)2, complete.DonneesLienBusbar.IDbusBarIcc);

			ListeLienBusBar liens = new ListeLienBusBar();
			// Mechanism 1 now has three links: bus bar 1, bus bar 2, and the new bus bar 3 link
			// last. The store keys links by bus bar ID then mechanism ID, so GetLienBusBar(3, 1)
			// returns that same object, and its Busbar is bb3 itself.
			AdLienBusBarPersistance.Lire(liens, mec1, db, acces.CultureInfo);
			Assert.Equal(3, liens.Count);
			LienBusBar lu = (LienBusBar)liens[2];
			Assert.Same(lu, AdLienBusBarPersistance.GetLienBusBar(3, 1));
			Assert.Same(bb3, lu.Busbar);
			Assert.Equal("Icc 30x5", lu.BusbarIcc.DonneesBusBarIcc.BusBarIccLabel);
			lien.EtatASupprimer();
			AdLienBusBarPersistance.Ecrire(lien, db, acces.CultureInfo);
			// Deleting the added link returns BusBarLink to its three seed rows.
			Assert.Equal(3, Compter(acces, "BusBarLink"));

			BusBar neuf = (BusBar)bb3.Clone();
			neuf.DonneesBusBar.Entraxe = 70;
			LienBusBar lienNeuf = new LienBusBar();
			lienNeuf.Busbar = neuf;
			lienNeuf.BusBarMec = mec1;
			neuf.ListeLienBusBar = new ListeLienBusBar();
			neuf.ListeLienBusBar.Add(lienNeuf);
			// As in the instance layer, the extended write hands the new bus bar's ID 4 to its
			// link and stores the link.
			ADBusBarPersistance.Ecrire(neuf, true, db, acces.CultureInfo);
			Assert.Equal((short)4, lienNeuf.DonneesLienBusbar.IDBusBar);
			Assert.True(AdLienBusBarPersistance.Existe(lienNeuf, db, acces.CultureInfo));
		}

		[Fact]
		public void SupprimerToutParLesDeuxCouches()
		{
			// The count arrays below follow this table order: BusBar, BusBarIcc, BusBarMec,
			// BusBarLink.
			string[] tables = { "BusBar", "BusBarIcc", "BusBarMec", "BusBarLink" };
			AccesBaseCatalogue acces = Ouvrir();
			// With false, each SupprimerTout empties only its own table. Links and Icc go, while
			// the three bus bars and two mechanisms stay, giving 3, 0, 2, 0.
			new AdLienBusBar(acces.BaseCatalogue, acces.CultureInfo).SupprimerTout(false);
			new ADBusBarIcc(acces.BaseCatalogue, acces.CultureInfo).SupprimerTout(false);
			Assert.Equal(new int[] { 3, 0, 2, 0 }, Array.ConvertAll(tables, t => Compter(acces, t)));
			// With true, emptying the mechanisms also removes the bus bars, leaving all four
			// tables empty. Starting again from a new file, the extended bus-bar deletion empties
			// all four as well.
			new ADBusBarMec(acces.BaseCatalogue, acces.CultureInfo).SupprimerTout(true);
			Assert.Equal(new int[] { 0, 0, 0, 0 }, Array.ConvertAll(tables, t => Compter(acces, t)));
			acces = Ouvrir();
			new ADBusBar(acces.BaseCatalogue, acces.CultureInfo).SupprimerTout(true);
			Assert.Equal(new int[] { 0, 0, 0, 0 }, Array.ConvertAll(tables, t => Compter(acces, t)));

			// The persistence layer is checked the same way on another new file. Removing only the
			// links and mechanisms leaves 3, 2, 0, 0; the extended Icc deletion then clears the
			// rest.
			acces = Ouvrir();
			AdLienBusBarPersistance.SupprimerTout(false, acces.BaseCatalogue, acces.CultureInfo);
			ADBusBarMecPersistance.SupprimerTout(false, acces.BaseCatalogue, acces.CultureInfo);
			Assert.Equal(new int[] { 3, 2, 0, 0 }, Array.ConvertAll(tables, t => Compter(acces, t)));
			ADBusBarIccPersistance.SupprimerTout(true, acces.BaseCatalogue, acces.CultureInfo);
			Assert.Equal(new int[] { 0, 0, 0, 0 }, Array.ConvertAll(tables, t => Compter(acces, t)));
			acces = Ouvrir();
			ADBusBarPersistance.SupprimerTout(true, acces.BaseCatalogue, acces.CultureInfo);
			// The extended bus-bar deletion has already emptied all four tables, so the extended
			// link deletion runs on empty tables and must not fail.
			AdLienBusBarPersistance.SupprimerTout(true, acces.BaseCatalogue, acces.CultureInfo);
			Assert.Equal(new int[] { 0, 0, 0, 0 }, Array.ConvertAll(tables, t => Compter(acces, t)));
		}

		private static Reference Support(string parNom)
		{
			// Builds a reference known only by its code and its catalogue's maker, which matches
			// the Catalog row Ouvrir inserts. It carries no ID, so CompleterID has to look it up.
			Reference reference = new Reference();
			reference.DonneesReference.Reference = parNom;
			reference.Catalogue = new Catalogue();
			reference.Catalogue.DonneesCatalogue.Constructeur = "Braroren";
			return reference;
		}

		// Mécanique aux références 50 / 52 dont les références ont été échangées
		private static BusBarMec MecaniqueAReferencesRemplacees()
		{
			BusBarMec mec = new BusBarMec();
			// The stored IDs 50 and 52 contradict the attached references: the mechanism reference
			// is SUP-BB-02, row 52, and the support reference is SUP-BB-01, row 50.
			mec.DonneesBusBarMec.IDRefMecanique = 50;
			mec.DonneesBusBarMec.IDRefSupportInt = 52;
			mec.ReferenceMecanique = Support("SUP-BB-02");
			mec.ReferenceSupportIcc = Support("SUP-BB-01");
			return mec;
		}

		[Fact]
		public void CompleterIDDeLaMecaniqueReprendLesIdentifiantsDesReferences()
		{
			AccesBaseCatalogue acces = Ouvrir();
			BusBarMec mec003 = MecaniqueAReferencesRemplacees();
			new ADBusBarMec(acces.BaseCatalogue, acces.CultureInfo).CompleterID(mec003);
			BusBarMec mec007 = MecaniqueAReferencesRemplacees();
			ADBusBarMecPersistance.CompleterID(mec007, acces.BaseCatalogue, acces.CultureInfo);
			// After CompleterID in either layer, the mechanism's ID fields and the references' own
			// IDs come from the references looked up by code, 52 and 50. These replace the stored
			// 50 and 52.
			foreach (BusBarMec mec in new BusBarMec[] { mec003, mec007 })
			{
				Assert.Equal(new short[] { 52, 52, 50, 50 }, new short[] { mec.DonneesBusBarMec.IDRefMecanique,
					mec.ReferenceMecanique.DonneesReference.IDReference, mec.DonneesBusBarMec.IDRefSupportInt,
					mec.ReferenceSupportIcc.DonneesReference.IDReference });
			}
		}

		[Fact]
		public void SupprimerToutEtenduDesLiensVideLesQuatreTables()
		{
			string[] tables = { "BusBar", "BusBarIcc", "BusBarMec", "BusBarLink" };
			AccesBaseCatalogue acces = Ouvrir();
			// With true, the link deletion also removes the bus bars, Icc and mechanisms. Each
			// layer starts from its own new file.
			new AdLienBusBar(acces.BaseCatalogue, acces.CultureInfo).SupprimerTout(true);
			Assert.Equal(new int[] { 0, 0, 0, 0 }, Array.ConvertAll(tables, t => Compter(acces, t)));
			acces = Ouvrir();
			AdLienBusBarPersistance.SupprimerTout(true, acces.BaseCatalogue, acces.CultureInfo);
			Assert.Equal(new int[] { 0, 0, 0, 0 }, Array.ConvertAll(tables, t => Compter(acces, t)));
		}

		private static void MarquerASupprimer(BusBar parBusBar)
		{
			// Marks the bus bar and every link in its list for deletion, so a single extended
			// write removes both. It relies on ListeLienBusBar having been filled by an extended
			// read.
			parBusBar.EtatASupprimer();
			foreach (LienBusBar lien in parBusBar.ListeLienBusBar)
			{
				lien.EtatASupprimer();
			}
		}

		[Fact]
		public void EcrireEtenduSupprimeLeJeuDeBarresEtSesLiensParLesDeuxCouches()
		{
			AccesBaseCatalogue acces = Ouvrir();
			ADBusBar ad = new ADBusBar(acces.BaseCatalogue, acces.CultureInfo);
			BusBar bb1 = new BusBar();
			bb1.DonneesBusBar.ID = 1;
			// Bus bar 1 has one link, to mechanism 1 and Icc 1. After the extended write of the
			// marked objects, two bus bars and two links remain.
			ad.Lire(bb1, true);
			MarquerASupprimer(bb1);
			ad.Ecrire(bb1, true);
			Assert.Equal(new int[] { 2, 2 }, new int[] { Compter(acces, "BusBar"), Compter(acces, "BusBarLink") });

			// A new file resets the data, so the persistence layer starts from the same rows.
			acces = Ouvrir();
			bb1 = new BusBar();
			bb1.DonneesBusBar.ID = 1;
			ADBusBarPersistance.Lire(bb1, true, acces.BaseCatalogue, acces.CultureInfo);
			MarquerASupprimer(bb1);
			ADBusBarPersistance.Ecrire(bb1, true, acces.BaseCatalogue, acces.CultureInfo);
			Assert.Equal(new int[] { 2, 2 }, new int[] { Compter(acces, "BusBar"), Compter(acces, "BusBarLink") });
		}

		private static void VerifierSections(ListeSectionCable parSections)
		{
			// CableStyle = 3 seulement, par section croissante ; intensités max par matériau
			Assert.Equal(2, parSections.Count);
			// Section 1.5 comes from C3 alone (Cu, 17.5). Section 2.5 joins C1 and C2, so its
			// IntensiteMax maps Al to 19 and Cu to 24, listed in key order with Al first.
			Assert.Equal(1.5f, ((SectionCable)parSections[0]).DonneeSectionCable.WireSection);
			Assert.Equal(17.5f, ((SectionCable)parSections[0]).DonneeSectionCable.IntensiteMax["Cu"]);
			SectionCable section = parSections.ObtenirSection(2.5f);
			Assert.Equal(new object[] { "Al", "Cu" }, section.DonneeSectionCable.IntensiteMax.GetKeyList().Cast<object>());
			Assert.Equal(new object[] { 19f, 24f }, section.DonneeSectionCable.IntensiteMax.GetValueList().Cast<object>());
		}

		private static void VerifierCartouches(ListeCartoucheFusible parListe, CartoucheFusible parLue)
		{
			// parListe holds all three cartridges. The last one, ID 3, is checked field by field;
			// parLue is cartridge 2, read by ID.
			Assert.Equal(3, parListe.Count);
			CartoucheFusible derniere = (CartoucheFusible)parListe[2];
			Assert.Equal((short)3, derniere.DonneesCartoucheFusible.ID);
			Assert.Equal("gG 16A", derniere.DonneesCartoucheFusible.Nom);
			Assert.Equal("14x51", derniere.DonneesCartoucheFusible.Taille);
			Assert.Equal("gG", derniere.DonneesCartoucheFusible.Type);
			Assert.Equal(16f, derniere.DonneesCartoucheFusible.Calibre);
			Assert.Equal(1.5f, derniere.DonneesCartoucheFusible.PV);
			Assert.Equal("aM 10A", parLue.DonneesCartoucheFusible.Nom);
			Assert.Equal(0.25f, parLue.DonneesCartoucheFusible.PV);
		}

		[Fact]
		public void CablesEtCartouchesParLogADCatalogue()
		{
			AccesBaseCatalogue acces = Ouvrir();
			ListeSectionCable sections = new ListeSectionCable();
			new ADCable(acces.BaseCatalogue, acces.CultureInfo).ObtenirSectionCable(ref sections);
			VerifierSections(sections);

			ADCartoucheFusible ad = new ADCartoucheFusible(acces.BaseCatalogue, acces.CultureInfo);
			// puissance : taille sans espaces, type facultatif, rien trouvé -> 0
			Assert.Equal(0.25f, ad.GetPuissanceCartouche("10 x38", "aM", 10f));
			// Without a type, size 10x38 with rating 10 matches both the gG row (0.5) and the aM
			// row (0.25), and the expected result is the gG row's 0.5. Rating 16 exists only in
			// size 14x51, so 10x38 with gG and 16 gives 0.
			Assert.Equal(0.5f, ad.GetPuissanceCartouche("10x38", "", 10f));
			Assert.Equal(0f, ad.GetPuissanceCartouche("10x38", "gG", 16f));
			ListeCartoucheFusible liste = new ListeCartoucheFusible();
			ad.Lire(liste);
			CartoucheFusible lue = new CartoucheFusible();
			lue.DonneesCartoucheFusible.ID = 2;
			ad.Lire(lue);
			VerifierCartouches(liste, lue);

			CartoucheFusible neuve = new CartoucheFusible();
			neuve.DonneesCartoucheFusible.Nom = "gG 20A";
			neuve.DonneesCartoucheFusible.Taille = "14x51";
			neuve.DonneesCartoucheFusible.Type = "gG";
			neuve.DonneesCartoucheFusible.Calibre = 20f;
			neuve.DonneesCartoucheFusible.PV = 1.75f;
			// A cartridge with no ID is inserted as ID 4, one past the highest stored ID.
			// Rewriting it with a new price updates that row, and GetPuissanceCartouche then
			// returns the new price.
			ad.Ecrire(neuve);
			Assert.Equal((short)4, neuve.DonneesCartoucheFusible.ID);
			neuve.DonneesCartoucheFusible.PV = 2.25f;
			ad.Ecrire(neuve);
			Assert.Equal(2.25f, ad.GetPuissanceCartouche("14x51", "gG", 20f));
			Assert.Equal(4, ad.ObtenirNombreElementsCatalogue());
			neuve.EtatASupprimer();
			ad.Ecrire(neuve);
			Assert.Equal(3, ad.ObtenirNombreElementsCatalogue());
			// Calibre et prix fractionnaires écrits puis relus sous une culture à virgule
			CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// fr-FR uses a comma as decimal separator. The rating 2.5 and price 0.75 must still be
			// stored and found again, and the finally block restores the previous culture even if
			// an assertion fails.
			System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
			try
			{
				CartoucheFusible fractionnaire = new CartoucheFusible();
				fractionnaire.DonneesCartoucheFusible.Taille = "5x20";
				fractionnaire.DonneesCartoucheFusible.Calibre = 2.5f;
				fractionnaire.DonneesCartoucheFusible.PV = 0.75f;
				ad.Ecrire(fractionnaire);
				Assert.Equal(0.75f, ad.GetPuissanceCartouche("5x20", "", 2.5f));
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
			// SupprimerTout empties the cartridge table, so the catalogue count drops to zero.
			ad.SupprimerTout();
			Assert.Equal(0, ad.ObtenirNombreElementsCatalogue());
		}

		[Fact]
		public void CablesEtCartouchesParLogCataloguePersistance()
		{
			AccesBaseCatalogue acces = Ouvrir();
			Database db = acces.BaseCatalogue;
			ListeSectionCable sections = new ListeSectionCable();
			ADCablePersistance.ObtenirSectionCable(ref sections, db);
			VerifierSections(sections);
			// The cable store is keyed by cable name. The object at sections[0], the 1.5 section
			// that only C3 supplies, is the one the store returns for C3.
			Assert.Same(sections[0], ADCablePersistance.GetCable("C3"));

			// Here the space sits after the x and is ignored just the same.
			Assert.Equal(0.25f, ADCartoucheFusiblePersistance.GetPuissanceCartouche("10x 38", "aM", 10f, db));
			Assert.Equal(0.5f, ADCartoucheFusiblePersistance.GetPuissanceCartouche("10x38", "", 10f, db));
			ListeCartoucheFusible liste = new ListeCartoucheFusible();
			ADCartoucheFusiblePersistance.Lire(liste, db);
			// Lire fills the shared store, so GetCartoucheFusible(2) returns the list's second
			// element itself.
			Assert.Same(liste[1], ADCartoucheFusiblePersistance.GetCartoucheFusible(2));
			CartoucheFusible lue = new CartoucheFusible();
			lue.DonneesCartoucheFusible.ID = 2;
			ADCartoucheFusiblePersistance.Lire(lue, db);
			VerifierCartouches(liste, lue);

			CartoucheFusible copie = new CartoucheFusible();
			copie.DonneesCartoucheFusible.Nom = "gG 16A";
			copie.DonneesCartoucheFusible.Taille = "14x51";
			copie.DonneesCartoucheFusible.Type = "gG";
			// The name, size and type of cartridge 3 are enough for CompleterID to find ID 3.
			// Writing then updates row 3 with rating 16 and price 1.25.
			ADCartoucheFusiblePersistance.CompleterID(copie, db);
			Assert.Equal((short)3, copie.DonneesCartoucheFusible.ID);
			copie.DonneesCartoucheFusible.Calibre = 16f;
			copie.DonneesCartoucheFusible.PV = 1.25f;
			ADCartoucheFusiblePersistance.Ecrire(copie, db);
			Assert.Equal(1.25f, ADCartoucheFusiblePersistance.GetPuissanceCartouche("14x51", "gG", 16f, db));
			copie.DonneesCartoucheFusible.Nom = "gG 16A bis";
			// After the rename, the next write gives ID 4 instead of updating row 3, so the
			// renamed cartridge is stored as a new row. Deleting it brings the count back to 3.
			ADCartoucheFusiblePersistance.Ecrire(copie, db);
			Assert.Equal((short)4, copie.DonneesCartoucheFusible.ID);
			copie.EtatASupprimer();
			ADCartoucheFusiblePersistance.Ecrire(copie, db);
			Assert.Equal(3, ADCartoucheFusiblePersistance.ObtenirNombreElementsCatalogue(db));
			// Calibre et prix fractionnaires écrits puis relus sous une culture à virgule
			CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
			try
			{
				CartoucheFusible fractionnaire = new CartoucheFusible();
				fractionnaire.DonneesCartoucheFusible.Taille = "5x20";
				fractionnaire.DonneesCartoucheFusible.Calibre = 2.5f;
				fractionnaire.DonneesCartoucheFusible.PV = 0.75f;
				ADCartoucheFusiblePersistance.Ecrire(fractionnaire, db);
				Assert.Equal(0.75f, ADCartoucheFusiblePersistance.GetPuissanceCartouche("5x20", "", 2.5f, db));
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
			ADCartoucheFusiblePersistance.SupprimerTout(db);
			// On an emptied table, ObtenirNouvelID gives 1.
			ADCartoucheFusiblePersistance.ObtenirNouvelID(copie, db);
			Assert.Equal((short)1, copie.DonneesCartoucheFusible.ID);
		}

		[Fact]
		public void UnIdentifiantNonDefiniEstRefuse()
		{
			AccesBaseCatalogue acces = Ouvrir();
			Database db = acces.BaseCatalogue;
			// Freshly built objects have no ID set. Both layers must refuse to read them, whether
			// keyed by bus bar, mechanism, cartridge or Icc.
			Assert.Throws<IDNonDefiniException>(() => new ADBusBar(db, acces.CultureInfo).Lire(new BusBar()));
			Assert.Throws<IDNonDefiniException>(() => new AdLienBusBar(db, acces.CultureInfo).Lire(new ListeLienBusBar(), new BusBarMec()));
			Assert.Throws<IDNonDefiniException>(() => new ADCartoucheFusible(db, acces.CultureInfo).Lire(new CartoucheFusible()));
			Assert.Throws<IDNonDefiniException>(() => ADBusBarIccPersistance.Lire(new BusBarIcc(), db));
			Assert.Throws<IDNonDefiniException>(() => AdLienBusBarPersistance.Lire(new ListeLienBusBar(), new BusBar(), db, acces.CultureInfo));
			Assert.Throws<IDNonDefiniException>(() => ADBusBarMecPersistance.Lire(new BusBarMec(), db, acces.CultureInfo));
		}
	}
}
