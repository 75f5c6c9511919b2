/*
 * Unit tests for the Projet, Chantier, ListeDocuments and PreferenceRechercheProduit business
 * objects. Each test builds an object, sets some fields, then checks defaults, lookups or a reset.
 * The copy tests change the source after calling Copie, which proves the copy keeps its own values
 * instead of sharing them.
 */
using LogPreference.Metier;
using LogProjet;
using Xunit;

namespace BackEnd.Tests
{
	public class ProjetPreferenceTests
	{
		[Fact]
		public void Projet_CommenceParSesTextesEtCopieLeursValeurs()
		{
			// A new Projet already holds three free-text entries named Format, Version and Tarif.
			// Only Format starts with a value ("Projet"); the other two are set here before
			// copying.
			Projet projet = new Projet();
			Assert.Equal("Format", projet.Format.DonneesTexteLibre.Nom);
			Assert.Equal("Projet", projet.Format.DonneesTexteLibre.Valeur);
			Assert.Equal("Version", projet.Version.DonneesTexteLibre.Nom);
			Assert.Equal("Tarif", projet.Tarif.DonneesTexteLibre.Nom);
			projet.Version.DonneesTexteLibre.Valeur = "3.1";
			projet.Tarif.DonneesTexteLibre.Valeur = "2024";

			// Copie returns the base type, so the cast is needed. Tarif is set to "2025" on the
			// source only after copying, so the copy must still read "2024".
			Projet copie = (Projet)projet.Copie();
			projet.Tarif.DonneesTexteLibre.Valeur = "2025";
			Assert.Equal("Projet", copie.Format.DonneesTexteLibre.Valeur);
			Assert.Equal("3.1", copie.Version.DonneesTexteLibre.Valeur);
			Assert.Equal("2024", copie.Tarif.DonneesTexteLibre.Valeur);
		}

		[Fact]
		public void Chantier_CopieSesDonnees()
		{
			Chantier chantier = new Chantier();
			chantier.DonneesChantier.NomChantier = "Ecole";
			chantier.DonneesChantier.NumFacture = "F12";
			chantier.DonneesChantier.VilleLivraison = "Lyon";

			// Renaming the source to "Mairie" after the copy must leave "Ecole" in the copy.
			Chantier copie = (Chantier)chantier.Copie();
			chantier.DonneesChantier.NomChantier = "Mairie";
			Assert.Equal("Ecole", copie.DonneesChantier.NomChantier);
			Assert.Equal("F12", copie.DonneesChantier.NumFacture);
			Assert.Equal("Lyon", copie.DonneesChantier.VilleLivraison);
		}

		[Fact]
		public void ListeDocuments_RechercheParLibelleEtType()
		{
			ListeDocuments liste = new ListeDocuments();
			Document plan = new Document();
			plan.DonneesDocument.LibelleDocument = "Plan";
			plan.DonneesDocument.TypeDocument = 1;
			// Both documents share the label "Plan" and differ only by type, so Rechercher must
			// match on both: ("Plan", 2) gives devis, while ("Plan", 3) and ("Devis", 1) give
			// null.
			Document devis = new Document();
			devis.DonneesDocument.LibelleDocument = "Plan";
			devis.DonneesDocument.TypeDocument = 2;
			liste.Add(plan);
			liste.Add(devis);

			Assert.Same(devis, liste.Rechercher("Plan", 2));
			Assert.Null(liste.Rechercher("Plan", 3));
			Assert.Null(liste.Rechercher("Devis", 1));
		}

		[Fact]
		public void PreferenceRechercheProduit_DefautsTypeRechercheEtInitialiser()
		{
			// Defaults of a fresh preference: AuMoinsUn search, first column frozen and sorted,
			// and at most 25 references shown.
			PreferenceRechercheProduit preference = new PreferenceRechercheProduit();
			Assert.Equal(TypeRecherche.AuMoinsUn, preference.TypeRecherche);
			Assert.True(preference.DonneesPreferenceRechercheProduit.FigerPremiereColonne);
			Assert.True(preference.DonneesPreferenceRechercheProduit.TrierPremiereColonne);
			Assert.Equal(25, preference.DonneesPreferenceRechercheProduit.MaxReferenceAffichee);

			// TypeRecherche is a flags value, and the property keeps the combined bits as set.
			preference.TypeRecherche = TypeRecherche.Reference | TypeRecherche.Contient;
			Assert.Equal(TypeRecherche.Reference | TypeRecherche.Contient, preference.TypeRecherche);

			preference.ListeColonnes.Add("Reference");
			// Initialiser empties ListeColonnes even after a column was added.
			preference.Initialiser();
			Assert.Empty(preference.ListeColonnes);
		}
	}
}
