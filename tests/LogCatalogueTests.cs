using System.Collections;
using LogBase;
using LogCatalogue;
using LogCatalogue.Metier;
using Xunit;

namespace BackEnd.Tests
{
	public class LogCatalogueTests
	{
		private static Reference Ref(string parCode, TypeReference parType)
		{
			Reference laReference = new Reference();
			laReference.DonneesReference.Reference = parCode;
			laReference.DonneesReference.Libelle = "Libelle " + parCode;
			laReference.Type = parType;
			return laReference;
		}

		private static ReferenceNomenclature Nomenclature(string parCode, string parCategorie)
		{
			ReferenceNomenclature laNomenclature = new ReferenceNomenclature();
			laNomenclature.Reference = Ref(parCode, TypeReference.Principale);
			if (parCategorie != null)
			{
				laNomenclature.Reference.Categorie = new Categorie();
				laNomenclature.Reference.Categorie.DonneesCategorie.Nom = parCategorie;
			}
			return laNomenclature;
		}

		private static Fonction Fonction(string parNom)
		{
			Fonction laFonction = new Fonction();
			laFonction.DonneesFonction.Nom = parNom;
			return laFonction;
		}

		private static string Codes(ArrayList parListe)
		{
			string codes = "";
			foreach (ReferenceNomenclature laNomenclature in parListe)
				codes += laNomenclature.Reference.DonneesReference.Reference + " ";
			return codes.Trim();
		}

		[Fact]
		public void ListesTrouventParIdEtParNom()
		{
			ListeDDesignP designs = new ListeDDesignP();
			foreach (string nom in new string[] { "Ovale", "Carre" })
			{
				DDesignP design = new DDesignP();
				design.ID = (short)designs.Count;
				design.Nom = nom;
				designs.Add(design);
			}
			Assert.Equal("Carre", designs.Find((short)1).Nom);
			Assert.Equal(0, designs.Find("Ovale").ID);
			Assert.Null(designs.Find((short)7));
			Assert.Null(designs.Find("Rond"));

			// Une couleur se retrouve par ses cinq identifiants, un seul qui differe suffit a la manquer
			ListeDCouleur couleurs = new ListeDCouleur();
			DCouleur couleur = new DCouleur();
			couleur.ID = 3; couleur.IDCouleurBase = 1; couleur.IDCouleurWellavioDefaut = 2; couleur.IDDesignP = 4; couleur.IDGamme = 5; couleur.IDMatiere = 6;
			couleurs.Add(couleur);
			Assert.Same(couleur, couleurs.Find((short)3));
			Assert.Same(couleur, couleurs.Find(1, 2, 4, 5, 6));
			Assert.Null(couleurs.Find(1, 2, 9, 5, 6));

			// ListeFonction refuse un second nom identique et ne trouve plus une fonction a supprimer
			ListeFonction fonctions = new ListeFonction();
			Assert.Equal(0, fonctions.Add(Fonction("Prise")));
			Assert.Equal(-1, fonctions.Add(Fonction("Prise")));
			fonctions.Add(Fonction("Interrupteur"));
			Assert.NotNull(fonctions.Find("Interrupteur"));
			fonctions.Find("Interrupteur").EtatASupprimer();
			Assert.Null(fonctions.Find("Interrupteur"));
		}

		[Fact]
		public void TrisOrdonnentLesListes()
		{
			ArrayList fonctions = new ArrayList(new object[] { Fonction("Variateur"), Fonction("Bouton"), Fonction("Prise") });
			fonctions.Sort(new TriFonction());
			Assert.Equal("Bouton", ((Fonction)fonctions[0]).DonneesFonction.Nom);
			Assert.Equal("Variateur", ((Fonction)fonctions[2]).DonneesFonction.Nom);

			// Filtres : par type, puis par niveau
			ArrayList filtres = new ArrayList();
			short[,] typesNiveaux = { { 2, 1 }, { 1, 3 }, { 1, 2 } };
			for (int i = 0; i < 3; i++)
			{
				Filtre filtre = new Filtre();
				filtre.DonneesFiltre.Type = typesNiveaux[i, 0];
				filtre.DonneesFiltre.Niveau = typesNiveaux[i, 1];
				filtres.Add(filtre);
			}
			filtres.Sort(new TriFiltre());
			Assert.Equal(new short[] { 1, 1, 2 }, new short[] { ((Filtre)filtres[0]).DonneesFiltre.Type, ((Filtre)filtres[1]).DonneesFiltre.Type, ((Filtre)filtres[2]).DonneesFiltre.Type });
			Assert.Equal(2, ((Filtre)filtres[0]).DonneesFiltre.Niveau);

			// Arbre de recherche : par type, niveau puis texte
			ArrayList arbres = new ArrayList();
			string[] textes = { "Serie B", "Famille", "Serie A" };
			short[] niveaux = { 2, 1, 2 };
			for (int i = 0; i < 3; i++)
			{
				RechercheTree noeud = new RechercheTree();
				noeud.DonneesRechercheTree.Texte = textes[i];
				noeud.DonneesRechercheTree.Niveau = niveaux[i];
				arbres.Add(noeud);
			}
			arbres.Sort(new TriRechercheTree());
			Assert.Equal("Famille Serie A Serie B", arbres[0] + " " + arbres[1] + " " + arbres[2]);

			// Nomenclature : le code de reference et la cle de tri (categorie + code) vont en ordre decroissant,
			// l'ordre alphabetique ignore la casse
			ArrayList nomenclature = new ArrayList(new object[] { Nomenclature("B2", "Prises"), Nomenclature("a3", null), Nomenclature("C1", "Eclairage") });
			nomenclature.Sort(new TriReferenceNomenclature());
			Assert.Equal("C1 B2 a3", Codes(nomenclature));
			nomenclature.Sort(new TriReferenceNomenclatureBis());
			Assert.Equal("a3 B2 C1", Codes(nomenclature));
			nomenclature.Sort(new TriReferenceNomenclatureOrdreAlphabetique());
			Assert.Equal("a3 B2 C1", Codes(nomenclature));
		}

		[Fact]
		public void ClonesEtCopiesSontIndependants()
		{
			ListeFonction fonctions = new ListeFonction();
			fonctions.Add(Fonction("Prise"));
			fonctions.Add(Fonction("Sonnette"));
			((Fonction)fonctions[1]).EtatASupprimer();
			ListeFonction copie = fonctions.Copie() as ListeFonction;
			Assert.Single(copie);
			((Fonction)copie[0]).DonneesFonction.Nom = "Autre";
			Assert.Equal("Prise", ((Fonction)fonctions[0]).DonneesFonction.Nom);

			ReferenceGF referenceGF = new ReferenceGF(Ref("R1", TypeReference.Mecanisme), null);
			referenceGF.LesDReferenceGF.Quantite = 2;
			ReferenceGF copieGF = referenceGF.Copie() as ReferenceGF;
			copieGF.LesDReferenceGF.Quantite = 5;
			Assert.Equal(2, referenceGF.LesDReferenceGF.Quantite);
			Assert.Same(referenceGF.LaReference, copieGF.LaReference);

			Couleur couleur = new Couleur();
			couleur.DonneesCouleur.FichierImage = "blanc.png";
			couleur.DesignP = new DesignP();
			couleur.DesignP.DonneesDesignP.Nom = "Ovale";
			Couleur clone = couleur.Clone() as Couleur;
			clone.DonneesCouleur.FichierImage = "noir.png";
			clone.DesignP.DonneesDesignP.Nom = "Carre";
			Assert.Equal("blanc.png", couleur.DonneesCouleur.FichierImage);
			Assert.Equal("Ovale", couleur.DesignP.DonneesDesignP.Nom);

			// Une reference du catalogue ne se copie pas, un autre materiel si
			Assert.Null(Ref("R1", TypeReference.Mecanisme).Copie());
			Reference autre = Ref("Cable", TypeReference.AutreMateriel);
			Reference copieAutre = autre.Copie() as Reference;
			copieAutre.DonneesReference.Libelle = "Modifie";
			Assert.Equal("Libelle Cable", autre.DonneesReference.Libelle);
		}

		[Fact]
		public void ListeReferencesGFRechercheEtCompare()
		{
			ListeReferencesGF liste = new ListeReferencesGF();
			foreach (object[] ligne in new object[][] { new object[] { "M1", TypeReference.Mecanisme, 1 }, new object[] { "P1", TypeReference.Plaque, 2 } })
			{
				ReferenceGF referenceGF = new ReferenceGF(Ref((string)ligne[0], (TypeReference)ligne[1]), null);
				referenceGF.LesDReferenceGF.Quantite = (int)ligne[2];
				liste.Add(referenceGF);
			}

			Assert.Same(liste[1], liste.Rechercher(Ref("P1", TypeReference.Plaque)));
			Assert.Null(liste.Rechercher(Ref("X9", TypeReference.Plaque)));
			Assert.Same(liste[1], liste.Rechercher(Ref("P1", TypeReference.Plaque), 2));
			Assert.Null(liste.Rechercher(Ref("P1", TypeReference.Plaque), 1));
			Assert.Same(liste[1], liste.Rechercher(TypeReference.Plaque));
			Assert.Same(liste[0], liste.Rechercher(TypeReference.NonDefini));
			Assert.Null(liste.Rechercher(TypeReference.Support));

			// Deux listes sont egales quand elles ont les memes references aux memes quantites
			ListeReferencesGF autre = new ListeReferencesGF();
			for (int i = liste.Count - 1; i >= 0; i--)
			{
				autre.Add(((ReferenceGF)liste[i]).Copie());
			}
			Assert.Equal(0, liste.CompareTo(autre));
			Assert.True(liste.Equals(autre));
			((ReferenceGF)autre[0]).LesDReferenceGF.Quantite = 3;
			Assert.NotEqual(0, liste.CompareTo(autre));
			autre.RemoveAt(0);
			Assert.Equal(1, liste.CompareTo(autre));
			Assert.Equal(-1, autre.CompareTo(liste));

			// Nomenclature : un groupe dont seule M1 est deja listee y ajoute aussi P1, a sa quantite
			ListeReferenceNomenclature nomenclature = new ListeReferenceNomenclature();
			nomenclature.Ajouter(new Materiel(((ReferenceGF)liste[0]).LaReference));
			Materiel groupe = new Materiel();
			groupe.GroupeFonctionnel = new GroupeFonctionnel();
			groupe.GroupeFonctionnel.LaListeReferencesGF = liste;
			groupe.DonneesMateriel.Quantite = 3;
			nomenclature.Ajouter(groupe);
			Assert.Equal("M1 P1", Codes(nomenclature));
			Assert.Equal(new int[] { 4, 6 }, new int[] { ((ReferenceNomenclature)nomenclature[0]).Quantite, ((ReferenceNomenclature)nomenclature[1]).Quantite });
		}
	}
}
