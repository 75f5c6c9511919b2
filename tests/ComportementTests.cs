/*
 * Runs one catalogue fixture through the 003 layer (instances built on a Database and CultureInfo)
 * and the 007 layer (static Persistance classes given them on each call). It checks that both
 * layers read Behav, BehGrp, BehTerm, BehFam, BehFamRule, BehFamComp and BehFamAccess rows alike,
 * and that both write, modify and delete Behav, BehGrp, BehTerm and BehFamRule rows. Each test
 * opens its own catalogue with Ouvrir and flattens results with Joindre into strings.
 * VerifierLecture holds the read expectations shared by both layers. The 007 tests also check that
 * read objects are the ones held in that layer's caches.
 */
using System;
using System.Collections;
using System.Globalization;
using LogADCatalogue;
using LogASA;
using LogCatalogue;
using LogCataloguePersistance;
using Xunit;

namespace BackEnd.Tests
{
	/// <summary>
	/// Comportements, familles, groupes, terminaux, regles, accessoires et composants de famille,
	/// par les deux couches d'acces (003 et 007).
	/// </summary>
	public class ComportementTests
	{
		/// <summary>
		/// With false, every table is empty, which the new-id test needs. With true, Vis (id 1) is
		/// used by terminal T0, rule 10 and a component, while Libre (id 3) is used nowhere. Rule
		/// id 10 exists in both families, and references 100 and 101 belong to groups 1 and 2.
		/// </summary>
		private static AccesBaseCatalogue Ouvrir(bool parAvecLignes)
		{
			string fichier = !parAvecLignes ? BaseTest.CreerCatalogue() : BaseTest.CreerCatalogue(
				"INSERT INTO Behav VALUES (1, 'Vis', 'Vis M6', 2, 3)",
				"INSERT INTO Behav VALUES (2, 'Ecrou', 'Ecrou M6', NULL, NULL)",
				"INSERT INTO Behav VALUES (3, 'Libre', 'Jamais utilise', 0, 0)",
				"INSERT INTO BehFam VALUES (1, 'FamA', 'Famille A', 1)",
				"INSERT INTO BehFam VALUES (2, 'FamB', 'Famille B', NULL)",
				"INSERT INTO BehGrp VALUES (1, 'GrpA', 'Groupe A')",
				"INSERT INTO BehGrp VALUES (2, 'GrpB', 'Groupe B')",
				"INSERT INTO BehTerm VALUES (1, 0, 'T0', 1, 5)",
				"INSERT INTO BehTerm VALUES (1, 1, 'T1', 2, 6)",
				"INSERT INTO BehTerm VALUES (2, 0, 'U0', 2, 7)",
				"INSERT INTO BehFamRule VALUES (1, 10, 2, 1, 2, NULL, NULL, NULL, 3)",
				"INSERT INTO BehFamRule VALUES (1, 11, 0, 2, NULL, NULL, NULL, NULL, 1)",
				"INSERT INTO BehFamRule VALUES (2, 12, 4, 1, NULL, NULL, NULL, NULL, 2)",
				"INSERT INTO BehFamRule VALUES (2, 10, 3, 2, 1, NULL, NULL, NULL, 5)",
				"INSERT INTO BehFamAccess VALUES (1, 100)",
				"INSERT INTO BehFamAccess VALUES (1, 101)",
				"INSERT INTO BehFamAccess VALUES (2, 100)",
				"INSERT INTO BehFamComp VALUES (1, 1, 4)",
				"INSERT INTO BehFamComp VALUES (1, 2, NULL)",
				"INSERT INTO Ref (nIdRef, szRef, szRefLabel, nIdBehGrp, nUnit, nRefType, nIdCat, nIdSisterRef) VALUES (100, 'R100', 'Ref 100', 1, 1, 0, -1, -1)",
				"INSERT INTO Ref (nIdRef, szRef, szRefLabel, nIdBehGrp, nUnit, nRefType, nIdCat, nIdSisterRef) VALUES (101, 'R101', 'Ref 101', 2, 1, 0, -1, -1)");
			AccesBaseCatalogue acces = new AccesBaseCatalogue("Braroren9", fichier, CultureInfo.InvariantCulture);
			acces.OuvrirConnexion(false);
			return acces;
		}

		/// <summary>
		/// Applies parTexte to each element in enumeration order and joins the results with commas,
		/// so list order is part of every expected string; an empty list gives an empty string.
		/// </summary>
		private static string Joindre(IEnumerable parListe, Func<object, string> parTexte)
		{
			ArrayList textes = new ArrayList();
			foreach (object element in parListe)
			{
				textes.Add(parTexte(element));
			}
			return string.Join(",", (string[])textes.ToArray(typeof(string)));
		}

		/// <summary>
		/// Only the name is set, so the Utilise and CompleterID checks that use these objects pass
		/// only if the lookup goes by name.
		/// </summary>
		private static Behav NouveauBehav(string parNom)
		{
			Behav behav = new Behav();
			behav.DonneesBehav.Nom = parNom;
			return behav;
		}

		// Ce que les deux couches doivent lire des memes lignes
		private static void VerifierLecture(ListeBehav parBehavs, BehGrp parGrpB, BehFam parFamA, ListeBehFamRule parRegles,
			ListeBehFamComp parComposants, ListeBehFamAccess parAccesFamille, ListeReference parReferencesVis, ListeBehFamAccess parAccesReference)
		{
			// Null Nature and Type read as -1 (row 2, Ecrou), while explicit zeros stay 0 (row 3,
			// Libre).
			Assert.Equal("1:Vis:Vis M6:2:3,2:Ecrou:Ecrou M6:-1:-1,3:Libre:Jamais utilise:0:0", Joindre(parBehavs, o =>
			{
				DBehav d = ((Behav)o).DonneesBehav;
				return d.ID + ":" + d.Nom + ":" + d.Libelle + ":" + d.Nature + ":" + d.Type;
			}));
			Assert.Equal((short)2, parGrpB.DonneesBehGrp.ID);
			Assert.Equal("Groupe B", parGrpB.DonneesBehGrp.Libelle);
			// Group B's one terminal comes from row (2, 0, 'U0', 2, 7): Behav 2 resolves to Ecrou,
			// and the terminal's BehGrp links back to the group that was read, hence Groupe B.
			Assert.Equal("2:0:U0:Ecrou:7:Groupe B", Joindre(parGrpB.ListeBehTerm, o =>
			{
				BehTerm t = (BehTerm)o;
				return t.DonneesBehTerm.IDBehGrp + ":" + t.DonneesBehTerm.Ordre + ":" + t.DonneesBehTerm.Terminal + ":"
					+ t.Behav.DonneesBehav.Nom + ":" + t.DonneesBehTerm.Usage + ":" + t.BehGrp.DonneesBehGrp.Libelle;
			}));
			Assert.Equal((short)1, parFamA.DonneesBehFam.ID);
			Assert.Equal("Famille A", parFamA.DonneesBehFam.Libelle);
			Assert.Equal((short)1, parFamA.DonneesBehFam.IDBehMain);
			// Type 2 reads as Egal and 0 as InferieurOuEgal. A NULL second Behav leaves Behav2
			// null, shown as '-'. A NULL third one gives a null Behav3 with IDBehav3 -1, shown as
			// True. Family B's rule 10 must not appear here.
			Assert.Equal("10:Egal:Vis:Ecrou:True:3:FamA,11:InferieurOuEgal:Ecrou:-:True:1:FamA", Joindre(parRegles, o =>
			{
				BehFamRule r = (BehFamRule)o;
				return r.DonneesBehFamRule.IDBehFamRule + ":" + r.RuleType + ":" + r.Behav1.DonneesBehav.Nom + ":"
					+ (r.Behav2 == null ? "-" : r.Behav2.DonneesBehav.Nom) + ":" + (r.Behav3 == null && r.DonneesBehFamRule.IDBehav3 == -1) + ":"
					+ r.DonneesBehFamRule.Quantite + ":" + r.BehFam.DonneesBehFam.Nom;
			}));
			// The NULL quantity of component (1, 2) reads as 0.
			Assert.Equal("FamA:Vis:4,FamA:Ecrou:0", Joindre(parComposants, o =>
			{
				BehFamComp c = (BehFamComp)o;
				return c.BehFam.DonneesBehFam.Nom + ":" + c.Behav.DonneesBehav.Nom + ":" + c.DonneesBehFamComp.Quantite;
			}));
			Assert.Equal("1:100:R100:True,1:101:R101:True", Joindre(parAccesFamille, o =>
			{
				BehFamAccess a = (BehFamAccess)o;
				return a.BehFam.DonneesBehFam.ID + ":" + a.DonneesBehFamAccess.IDReference + ":" + a.Reference.DonneesReference.Reference + ":"
					+ ((a.Reference.DonneesReference.Type & (int)TypeReference.AccessoiresDivers) != 0);
			}));
			// Seule R100 (groupe A) a un terminal au comportement Vis
			Assert.Equal("R100", Joindre(parReferencesVis, o => ((Reference)o).DonneesReference.Reference));
			// Reading by reference 100 returns one access per family linked to it, each with its
			// BehFam resolved, family 1 then family 2.
			Assert.Equal("1:FamA:100,2:FamB:100", Joindre(parAccesReference, o =>
			{
				BehFamAccess a = (BehFamAccess)o;
				return a.DonneesBehFamAccess.IDBehFam + ":" + a.BehFam.DonneesBehFam.Nom + ":" + a.Reference.DonneesReference.IDReference;
			}));
		}

		[Fact]
		public void La003LitComportementsFamillesGroupesReglesAccessoiresEtComposants()
		{
			AccesBaseCatalogue acces = Ouvrir(true);
			Database b = acces.BaseCatalogue;
			CultureInfo c = acces.CultureInfo;

			ListeBehav behavs = new ListeBehav();
			new ADBehav(b, c).Lire(behavs);
			BehGrp grpB = new BehGrp();
			grpB.DonneesBehGrp.Nom = "GrpB";
			// CompleterID finds the group by its name GrpB and sets ID 2, which Lire then reads
			// by; FamA gets ID 1 the same way below.
			new ADBehGrp(b, c).CompleterID(grpB);
			new ADBehGrp(b, c).Lire(grpB, true);
			BehFam famA = new BehFam();
			famA.DonneesBehFam.Nom = "FamA";
			new ADBehFam(b, c).CompleterID(famA);
			new ADBehFam(b, c).Lire(famA);
			ListeBehFamRule regles = new ListeBehFamRule();
			new ADBehFamRule(b, c).Lire(regles, famA);
			ListeBehFamComp composants = new ListeBehFamComp();
			new ADBehFamComp(b, c).Lire(composants, famA);
			ADBehFamAccess adAcces = new ADBehFamAccess(b, c);
			ListeBehFamAccess accesFamille = new ListeBehFamAccess();
			adAcces.Lire(accesFamille, famA, false, false);
			ListeReference referencesVis = new ListeReference();
			adAcces.GetReferences(referencesVis, accesFamille, "Vis");
			// For this layer, a new Reference holding only ID 100 is enough for the read by
			// reference.
			Reference r100 = new Reference();
			r100.DonneesReference.IDReference = 100;
			ListeBehFamAccess accesReference = new ListeBehFamAccess();
			adAcces.Lire(accesReference, r100);
			VerifierLecture(behavs, grpB, famA, regles, composants, accesFamille, referencesVis, accesReference);

			// Utilise : vrai pour un comportement employe, faux pour un inemploye ou inconnu (id -1)
			foreach (string nom in new string[] { "Vis", "Libre", "Inconnu" })
			{
				bool attendu = nom == "Vis";
				Assert.Equal(attendu, new ADBehTerm(b, c).Utilise(NouveauBehav(nom)));
				Assert.Equal(attendu, new ADBehFamRule(b, c).Utilise(NouveauBehav(nom)));
				Assert.Equal(attendu, new ADBehFamComp(b, c).Utilise(NouveauBehav(nom)));
			}
			Behav ecrou = NouveauBehav("Ecrou");
			// The rule class's CompleterID also accepts a Behav and sets its ID from the name,
			// Ecrou giving 2.
			new ADBehFamRule(b, c).CompleterID(ecrou);
			Assert.Equal((short)2, ecrou.DonneesBehav.ID);
			acces.FermerConnexion();
		}

		[Fact]
		public void La007LitComportementsFamillesGroupesReglesAccessoiresEtComposants()
		{
			AccesBaseCatalogue acces = Ouvrir(true);
			Database b = acces.BaseCatalogue;
			CultureInfo c = acces.CultureInfo;

			ListeBehav behavs = new ListeBehav();
			ADBehavPersistance.Lire(behavs, b);
			BehGrp grpB = new BehGrp();
			grpB.DonneesBehGrp.Nom = "GrpB";
			ADBehGrpPersistance.CompleterID(grpB, b);
			ADBehGrpPersistance.Lire(grpB, true, b, c);
			BehFam famA = new BehFam();
			famA.DonneesBehFam.Nom = "FamA";
			ADBehFamPersistance.CompleterID(famA, b);
			ADBehFamPersistance.Lire(famA, b);
			ListeBehFamRule regles = new ListeBehFamRule();
			ADBehFamRulePersistance.Lire(regles, famA, b, c);
			ListeBehFamComp composants = new ListeBehFamComp();
			ADBehFamCompPersistance.Lire(composants, famA, b, c);
			ListeBehFamAccess accesFamille = new ListeBehFamAccess();
			ADBehFamAccessPersistance.Lire(accesFamille, famA, false, false, b, c);
			ListeReference referencesVis = new ListeReference();
			ADBehFamAccessPersistance.GetReferences(referencesVis, accesFamille, "Vis", b, c);
			// la reference du cache : l'acces (1, 100) du cache reprend la reference qu'on lui passe
			Reference r100 = ADReferencePersistance.GetReference(100);
			ListeBehFamAccess accesReference = new ListeBehFamAccess();
			ADBehFamAccessPersistance.Lire(accesReference, r100, b, c);
			VerifierLecture(behavs, grpB, famA, regles, composants, accesFamille, referencesVis, accesReference);

			// Les objets lus sont ceux des caches
			Assert.Same(ADBehavPersistance.GetBehav(1), behavs[0]);
			Assert.Same(ADBehavPersistance.GetBehav(2), ((BehTerm)grpB.ListeBehTerm[0]).Behav);
			// The cache keys are a terminal's group and order (2, 0) and a rule's rule id then
			// family (10, 1); rule id 10 alone would be ambiguous, since families 1 and 2 both
			// have it.
			Assert.Same(ADBehTermPersistance.GetBehavTerm(2, 0), grpB.ListeBehTerm[0]);
			Assert.Same(ADBehFamRulePersistance.GetBehavFamRule(10, 1), regles[0]);
			Assert.Same(ADBehFamCompPersistance.GetBehavFamComp(1, 1), composants[0]);
			Assert.Same(ADBehFamAccessPersistance.GetBehavFamAccess(1, 101), accesFamille[1]);
			// The second access of reference 100 belongs to family 2, and it must be the very
			// BehFam the cache holds for id 2.
			Assert.Same(ADBehFamPersistance.GetBehavFam(2), ((BehFamAccess)accesReference[1]).BehFam);

			foreach (string nom in new string[] { "Vis", "Libre", "Inconnu" })
			{
				bool attendu = nom == "Vis";
				Assert.Equal(attendu, ADBehTermPersistance.Utilise(NouveauBehav(nom), b, c));
				Assert.Equal(attendu, ADBehFamRulePersistance.Utilise(NouveauBehav(nom), b, c));
				Assert.Equal(attendu, ADBehFamCompPersistance.Utilise(NouveauBehav(nom), b, c));
			}
			Behav ecrou = NouveauBehav("Ecrou");
			ADBehFamRulePersistance.CompleterID(ecrou, b);
			Assert.Equal((short)2, ecrou.DonneesBehav.ID);
			acces.FermerConnexion();
		}

		// Groupe neuf "GrpC" avec un terminal dont le comportement "Goupille" est neuf aussi
		private static BehGrp NouveauGroupe()
		{
			BehGrp grp = new BehGrp();
			grp.DonneesBehGrp.Nom = "GrpC";
			grp.DonneesBehGrp.Libelle = "Groupe C";
			BehTerm terminal = new BehTerm();
			terminal.BehGrp = grp;
			terminal.DonneesBehTerm.Ordre = 0;
			terminal.DonneesBehTerm.Terminal = "V0";
			terminal.DonneesBehTerm.Usage = 9;
			terminal.Behav = NouveauBehav("Goupille");
			terminal.Behav.DonneesBehav.Libelle = "Goupille 3";
			grp.ListeBehTerm.Add(terminal);
			return grp;
		}

		/// <summary>
		/// Rule 13 of family 3, which has no BehFam row, of type Superieur on Behav 1 (Vis) with
		/// quantity 4; IDBehav2 is left unset.
		/// </summary>
		private static BehFamRule NouvelleRegle()
		{
			BehFamRule regle = new BehFamRule();
			regle.DonneesBehFamRule.IDBehFam = 3;
			regle.DonneesBehFamRule.IDBehFamRule = 13;
			regle.RuleType = TypeRule.Superieur;
			regle.DonneesBehFamRule.IDBehav1 = 1;
			regle.DonneesBehFamRule.Quantite = 4;
			return regle;
		}

		/// <summary>
		/// Unlike VerifierLecture, this prints IDBehav2 as a number, so an unset second Behav shows
		/// as -1, and Behav1 as '-' when it is not resolved.
		/// </summary>
		private static string TexteRegle(BehFamRule parRegle)
		{
			return parRegle.DonneesBehFamRule.IDBehFamRule + ":" + parRegle.RuleType + ":" + (parRegle.Behav1 == null ? "-" : parRegle.Behav1.DonneesBehav.Nom) + ":"
				+ parRegle.DonneesBehFamRule.IDBehav2 + ":" + parRegle.DonneesBehFamRule.Quantite;
		}

		[Fact]
		public void La003EcritComportementsGroupesTerminauxEtRegles()
		{
			// Pins the thread culture to the invariant culture for the writes below, so the
			// results do not depend on the culture of the machine running the test.
			System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			AccesBaseCatalogue acces = Ouvrir(true);
			Database b = acces.BaseCatalogue;
			CultureInfo c = acces.CultureInfo;
			ADBehGrp adGrp = new ADBehGrp(b, c);
			ADBehav adBehav = new ADBehav(b, c);

			// Creation : groupe 3 (max + 1), comportement 4, terminal
			BehGrp grp = NouveauGroupe();
			BehTerm terminal = (BehTerm)grp.ListeBehTerm[0];
			// Writing with true also writes the terminal and its new Behav. Behav ids 1 to 3
			// exist, so Goupille gets 4, and the terminal's IDBehav is set from it.
			adGrp.Ecrire(grp, true);
			Assert.Equal((short)3, grp.DonneesBehGrp.ID);
			Assert.Equal((short)4, terminal.DonneesBehTerm.IDBehav);
			// A new BehGrp holding only ID 3 is read, so the check sees what reached the database,
			// not the objects in memory.
			BehGrp relu = new BehGrp();
			relu.DonneesBehGrp.ID = 3;
			adGrp.Lire(relu, true);
			BehTerm terminalRelu = (BehTerm)relu.ListeBehTerm[0];
			Assert.Equal("Groupe C:V0:9:Goupille:Goupille 3", relu.DonneesBehGrp.Libelle + ":" + terminalRelu.DonneesBehTerm.Terminal + ":"
				+ terminalRelu.DonneesBehTerm.Usage + ":" + terminalRelu.Behav.DonneesBehav.Nom + ":" + terminalRelu.Behav.DonneesBehav.Libelle);

			// Modification : groupe, terminal et son comportement, retrouves par leur nom
			grp.DonneesBehGrp.Libelle = "Groupe C bis";
			terminal.DonneesBehTerm.Usage = 8;
			terminal.Behav.DonneesBehav.Libelle = "Goupille 4";
			terminal.Behav.DonneesBehav.Type = 5;
			// The second Ecrire on the same objects must update their rows rather than add new
			// ones.
			adGrp.Ecrire(grp, true);
			relu = new BehGrp();
			relu.DonneesBehGrp.ID = 3;
			adGrp.Lire(relu, true);
			terminalRelu = (BehTerm)relu.ListeBehTerm[0];
			Assert.Equal("Groupe C bis:8:Goupille 4:5", relu.DonneesBehGrp.Libelle + ":" + terminalRelu.DonneesBehTerm.Usage + ":"
				+ terminalRelu.Behav.DonneesBehav.Libelle + ":" + terminalRelu.Behav.DonneesBehav.Type);

			// Suppression par Ecrire des objets marques a supprimer
			terminal.EtatASupprimer();
			// Ecrire on a terminal marked for deletion removes its row and moves the terminal to
			// the deleted state, so group 3 then reads no terminals.
			new ADBehTerm(b, c).Ecrire(terminal, false);
			Assert.True(terminal.IsEtatSupprime());
			ListeBehTerm terminaux = new ListeBehTerm();
			new ADBehTerm(b, c).Lire(terminaux, relu);
			Assert.Empty(terminaux);
			// Un terminal supprime laisse l'autre terminal de son groupe (groupe A : T0 et T1)
			BehGrp grpA = new BehGrp();
			grpA.DonneesBehGrp.ID = 1;
			// terminaux is still empty here, so after this read it holds group 1's T0 then T1.
			new ADBehTerm(b, c).Lire(terminaux, grpA);
			((BehTerm)terminaux[0]).EtatASupprimer();
			new ADBehTerm(b, c).Ecrire((BehTerm)terminaux[0], false);
			terminaux = new ListeBehTerm();
			new ADBehTerm(b, c).Lire(terminaux, grpA);
			Assert.Equal("T1", Joindre(terminaux, o => ((BehTerm)o).DonneesBehTerm.Terminal));
			grp.EtatASupprimer();
			// After the group and the Behav are deleted, Utilise finds no terminal for the Behav,
			// the group is no longer found by name, and the deleted Behav's ID reads -1.
			adGrp.Ecrire(grp, false);
			terminal.Behav.EtatASupprimer();
			adBehav.Ecrire(terminal.Behav);
			Assert.False(new ADBehTerm(b, c).Utilise(terminal.Behav));
			adGrp.CompleterID(grp);
			Assert.Equal((short)-1, grp.DonneesBehGrp.ID);
			Assert.Equal((short)-1, terminal.Behav.DonneesBehav.ID);

			// Regles : ecriture puis modifications (etendue et par la couche 007)
			ADBehFamRule adRegle = new ADBehFamRule(b, c);
			BehFamRule regle = NouvelleRegle();
			adRegle.Ecrire(regle, false);
			BehFam fam3 = new BehFam();
			fam3.DonneesBehFam.ID = 3;
			ListeBehFamRule regles = new ListeBehFamRule();
			adRegle.Lire(regles, fam3);
			Assert.Equal("13:Superieur:Vis:-1:4", Joindre(regles, o => TexteRegle((BehFamRule)o)));
			regle.DonneesBehFamRule.IDBehav2 = 2;
			// Modifier with false and the one-argument Modifier are both checked, each by a reread
			// of rule 13: first IDBehav2 becomes 2, then Quantite becomes 6.
			adRegle.Modifier(regle, false);
			BehFamRule relue = new BehFamRule();
			relue.DonneesBehFamRule.IDBehFamRule = 13;
			adRegle.Lire(relue);
			Assert.Equal("13:Superieur:Vis:2:4", TexteRegle(relue));
			regle.DonneesBehFamRule.Quantite = 6;
			adRegle.Modifier(regle);
			relue = new BehFamRule();
			relue.DonneesBehFamRule.IDBehFamRule = 13;
			adRegle.Lire(relue);
			Assert.Equal((short)6, relue.DonneesBehFamRule.Quantite);

			// La regle 10 de la famille A modifiee laisse sa regle 11 ; la famille B lit sa propre regle 10
			BehFam famA = new BehFam();
			famA.DonneesBehFam.ID = 1;
			regles = new ListeBehFamRule();
			adRegle.Lire(regles, famA);
			((BehFamRule)regles[0]).DonneesBehFamRule.Quantite = 7;
			adRegle.Modifier((BehFamRule)regles[0], false);
			regles = new ListeBehFamRule();
			adRegle.Lire(regles, famA);
			Assert.Equal("10:Egal:Vis:2:7,11:InferieurOuEgal:Ecrou:-1:1", Joindre(regles, o => TexteRegle((BehFamRule)o)));
			BehFam famB = new BehFam();
			famB.DonneesBehFam.ID = 2;
			regles = new ListeBehFamRule();
			adRegle.Lire(regles, famB);
			// Family 2's rules come back as 12 then 10, with types 4 and 3 reading as Superieur
			// and SuperieurOuEgal.
			Assert.Equal("12:Superieur:Vis:-1:2,10:SuperieurOuEgal:Ecrou:1:5", Joindre(regles, o => TexteRegle((BehFamRule)o)));
			acces.FermerConnexion();
		}

		[Fact]
		public void La007EcritComportementsGroupesTerminauxEtRegles()
		{
			System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			AccesBaseCatalogue acces = Ouvrir(true);
			Database b = acces.BaseCatalogue;
			CultureInfo c = acces.CultureInfo;

			BehGrp grp = NouveauGroupe();
			BehTerm terminal = (BehTerm)grp.ListeBehTerm[0];
			// This is the same scenario through the 007 layer, with the same new ids: group 3 and
			// Behav 4.
			ADBehGrpPersistance.Ecrire(grp, true, b, c);
			Assert.Equal((short)3, grp.DonneesBehGrp.ID);
			Assert.Equal((short)4, terminal.DonneesBehTerm.IDBehav);
			BehGrp relu = new BehGrp();
			relu.DonneesBehGrp.ID = 3;
			ADBehGrpPersistance.Lire(relu, true, b, c);
			BehTerm terminalRelu = (BehTerm)relu.ListeBehTerm[0];
			Assert.Equal("Groupe C:V0:9:Goupille:Goupille 3", relu.DonneesBehGrp.Libelle + ":" + terminalRelu.DonneesBehTerm.Terminal + ":"
				+ terminalRelu.DonneesBehTerm.Usage + ":" + terminalRelu.Behav.DonneesBehav.Nom + ":" + terminalRelu.Behav.DonneesBehav.Libelle);

			// Modification (ADBehavPersistance.Modifier compris) ; relecture par des objets hors cache
			grp.DonneesBehGrp.Libelle = "Groupe C bis";
			terminal.DonneesBehTerm.Usage = 8;
			terminal.Behav.DonneesBehav.Libelle = "Goupille 4";
			terminal.Behav.DonneesBehav.Type = 5;
			ADBehGrpPersistance.Ecrire(grp, true, b, c);
			relu = new BehGrp();
			relu.DonneesBehGrp.ID = 3;
			ADBehGrpPersistance.Lire(relu, true, b, c);
			Behav behavRelu = new Behav();
			behavRelu.DonneesBehav.ID = 4;
			ADBehavPersistance.Lire(behavRelu, b);
			Assert.Equal("Groupe C bis:8:Goupille 4:5", relu.DonneesBehGrp.Libelle + ":" + ((BehTerm)relu.ListeBehTerm[0]).DonneesBehTerm.Usage + ":"
				+ behavRelu.DonneesBehav.Libelle + ":" + behavRelu.DonneesBehav.Type);

			terminal.EtatASupprimer();
			ADBehTermPersistance.Ecrire(terminal, false, b, c);
			Assert.True(terminal.IsEtatSupprime());
			ListeBehTerm terminaux = new ListeBehTerm();
			ADBehTermPersistance.Lire(terminaux, relu, b, c);
			Assert.Empty(terminaux);
			BehGrp grpA = new BehGrp();
			grpA.DonneesBehGrp.ID = 1;
			// terminaux is empty after group 3's read, so it receives group 1's T0 and T1.
			ADBehTermPersistance.Lire(terminaux, grpA, b, c);
			((BehTerm)terminaux[0]).EtatASupprimer();
			ADBehTermPersistance.Ecrire((BehTerm)terminaux[0], false, b, c);
			terminaux = new ListeBehTerm();
			ADBehTermPersistance.Lire(terminaux, grpA, b, c);
			Assert.Equal("T1", Joindre(terminaux, o => ((BehTerm)o).DonneesBehTerm.Terminal));
			grp.EtatASupprimer();
			ADBehGrpPersistance.Ecrire(grp, false, b, c);
			terminal.Behav.EtatASupprimer();
			ADBehavPersistance.Ecrire(terminal.Behav, b);
			Assert.False(ADBehTermPersistance.Utilise(terminal.Behav, b, c));
			ADBehGrpPersistance.CompleterID(grp, b);
			Assert.Equal((short)-1, grp.DonneesBehGrp.ID);
			Assert.Equal((short)-1, terminal.Behav.DonneesBehav.ID);

			BehFamRule regle = NouvelleRegle();
			// Unlike the 003 test, IDBehav2 and Quantite are changed together below and saved by a
			// single Modifier.
			ADBehFamRulePersistance.Ecrire(regle, b);
			BehFam fam3 = new BehFam();
			fam3.DonneesBehFam.ID = 3;
			ListeBehFamRule regles = new ListeBehFamRule();
			ADBehFamRulePersistance.Lire(regles, fam3, b, c);
			Assert.Equal("13:Superieur:Vis:-1:4", Joindre(regles, o => TexteRegle((BehFamRule)o)));
			regle.DonneesBehFamRule.IDBehav2 = 2;
			regle.DonneesBehFamRule.Quantite = 6;
			ADBehFamRulePersistance.Modifier(regle, b);
			BehFamRule relue = new BehFamRule();
			relue.DonneesBehFamRule.IDBehFamRule = 13;
			ADBehFamRulePersistance.Lire(relue, b, c);
			Assert.Equal("13:Superieur:Vis:2:6", TexteRegle(relue));

			// La regle 10 de la famille A modifiee laisse sa regle 11 ; la famille B lit sa propre regle 10
			BehFamRule regle10 = ADBehFamRulePersistance.GetBehavFamRule(10, 1);
			// The cached rule 10 of family 1 is first filled from the database, so its other
			// fields hold the stored values when Modifier writes them.
			ADBehFamRulePersistance.Lire(regle10, b, c);
			regle10.DonneesBehFamRule.Quantite = 7;
			ADBehFamRulePersistance.Modifier(regle10, b);
			relue = new BehFamRule();
			// This read gives family 1 as well as rule id 11, whereas rule 13 above was read by
			// its rule id alone.
			relue.DonneesBehFamRule.IDBehFam = 1;
			relue.DonneesBehFamRule.IDBehFamRule = 11;
			ADBehFamRulePersistance.Lire(relue, b, c);
			Assert.Equal("11:InferieurOuEgal:Ecrou:-1:1", TexteRegle(relue));
			BehFam famB = new BehFam();
			famB.DonneesBehFam.ID = 2;
			regles = new ListeBehFamRule();
			ADBehFamRulePersistance.Lire(regles, famB, b, c);
			Assert.Equal("12:Superieur:Vis:-1:2,10:SuperieurOuEgal:Ecrou:1:5", Joindre(regles, o => TexteRegle((BehFamRule)o)));
			acces.FermerConnexion();
		}

		[Fact]
		public void La003EcritUneRegleParEcrireSansExtension()
		{
			AccesBaseCatalogue acces = Ouvrir(true);
			ADBehFamRule adRegle = new ADBehFamRule(acces.BaseCatalogue, acces.CultureInfo);
			// The one-argument Ecrire must produce the same row as Ecrire(regle, false) in the 003
			// write test.
			adRegle.Ecrire(NouvelleRegle());
			BehFam fam3 = new BehFam();
			fam3.DonneesBehFam.ID = 3;
			ListeBehFamRule regles = new ListeBehFamRule();
			adRegle.Lire(regles, fam3);
			Assert.Equal("13:Superieur:Vis:-1:4", Joindre(regles, o => TexteRegle((BehFamRule)o)));
			acces.FermerConnexion();
		}

		[Fact]
		public void NouvelIDSurTableVideEtIdentifiantsNonDefinis()
		{
			AccesBaseCatalogue acces = Ouvrir(false);
			Database b = acces.BaseCatalogue;
			CultureInfo c = acces.CultureInfo;

			// Table vide : le premier id est 0
			Behav behav = NouveauBehav("Vis");
			new ADBehav(b, c).ObtenirNouvelID(behav);
			Assert.Equal((short)0, behav.DonneesBehav.ID);
			// The ID is put back to -1 so the 007 call starts from the same state as the 003 call,
			// not from the 0 it just assigned.
			behav.DonneesBehav.ID = -1;
			ADBehavPersistance.ObtenirNouvelID(behav, b);
			Assert.Equal((short)0, behav.DonneesBehav.ID);
			BehGrp grp = new BehGrp();
			new ADBehGrp(b, c).ObtenirNouvelID(grp);
			Assert.Equal((short)0, grp.DonneesBehGrp.ID);
			grp.DonneesBehGrp.ID = -1;
			ADBehGrpPersistance.ObtenirNouvelID(grp, b);
			Assert.Equal((short)0, grp.DonneesBehGrp.ID);

			// Identifiants non definis
			Assert.Throws<IDNonDefiniException>(() => new ADBehav(b, c).Lire(new Behav()));
			Assert.Throws<IDNonDefiniException>(() => ADBehFamRulePersistance.Ecrire(new BehFamRule(), false, b));
			// Un terminal dont le groupe n'est pas en base ne s'ecrit pas
			BehTerm terminal = new BehTerm();
			terminal.BehGrp = new BehGrp();
			terminal.BehGrp.DonneesBehGrp.Nom = "Absent";
			// The name Absent matches no BehGrp row, so no group id can be found, and both layers
			// throw the same exception instead of writing.
			Assert.Throws<IDNonDefiniException>(() => new ADBehTerm(b, c).Ecrire(terminal, false));
			Assert.Throws<IDNonDefiniException>(() => ADBehTermPersistance.Ecrire(terminal, false, b, c));
			acces.FermerConnexion();
		}
	}
}
