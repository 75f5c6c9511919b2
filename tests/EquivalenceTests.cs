/*
 * Checks ADEquivalence reads against a fresh equivalence database built from Equivalence.sql and
 * seeded with five Correspondence rows for two manufacturers. Ouvrir creates the file, opens it
 * through AccesBaseEquivalence with a fr-FR culture, and hands that access's connection and
 * culture to ADEquivalence; each test closes the access itself. Nouvelle fills the three key
 * fields that a single lookup reads: manufacturer, line number and range.
 */
using System.Globalization;
using LogADEquivalence;
using LogBase;
using LogEquivalence.Exceptions;
using LogEquivalence.Metier;
using Xunit;

namespace BackEnd.Tests
{
	public class EquivalenceTests
	{
		/// <summary>Ouvre une base d'equivalences neuve (Equivalence.sql) avec deux constructeurs, en culture fr-FR.</summary>
		private static ADEquivalence Ouvrir(out AccesBaseEquivalence parAcces)
		{
			// The seed rows cover the edge cases checked later: one row has an empty reference and
			// no label or price, and the second manufacturer's name holds an apostrophe doubled
			// for SQL.
			string fichier = BaseTest.Creer("LogADEquivalence/Equivalence.sql");
			BaseTest.Executer(fichier,
				"INSERT INTO Correspondence VALUES ('Legrand', 1, 'Celiane', 'C001', 'Prise 2P+T', 12.75)",
				"INSERT INTO Correspondence VALUES ('Legrand', 2, 'Celiane', 'C002', 'Interrupteur', 8.5)",
				"INSERT INTO Correspondence VALUES ('Legrand', 1, 'Mosaic', 'M001', 'Prise Mosaic', 10)",
				"INSERT INTO Correspondence VALUES ('Legrand', 3, 'Mosaic', '', NULL, NULL)",
				"INSERT INTO Correspondence VALUES ('L''Artisan', 1, 'Rustique', 'R001', NULL, NULL)");
			parAcces = new AccesBaseEquivalence("moteur", fichier, new CultureInfo("fr-FR"));
			parAcces.OuvrirConnexion();
			return new ADEquivalence(parAcces.BaseEquivalence, parAcces.CultureInfo);
		}

		/// <summary>
		/// Only the key fields are set; everything else keeps the defaults of a new Equivalence,
		/// which later asserts compare against.
		/// </summary>
		private static Equivalence Nouvelle(string parConstructeur, short parNumeroLigne, string parGammeDesign)
		{
			Equivalence equivalence = new Equivalence();
			equivalence.DonneesEquivalence.Constructeur = parConstructeur;
			equivalence.DonneesEquivalence.NumeroLigne = parNumeroLigne;
			equivalence.DonneesEquivalence.GammeDesign = parGammeDesign;
			return equivalence;
		}

		[Fact]
		public void LitLesEquivalencesDUneBase()
		{
			AccesBaseEquivalence acces;
			ADEquivalence ad = Ouvrir(out acces);

			Equivalence equivalence = Nouvelle("Legrand", 1, "Celiane");
			ad.Lire(equivalence);
			Assert.Equal("C001", equivalence.DonneesEquivalence.Reference);
			Assert.Equal("Prise 2P+T", equivalence.DonneesEquivalence.Libelle);
			Assert.Equal(12.75, equivalence.DonneesEquivalence.Prix);
			// A successful read leaves the object in the saved state.
			Assert.True(equivalence.IsEtatSauvegarde());

			// la ligne sans reference est ecartee
			ListeEquivalence duConstructeur = new ListeEquivalence();
			ad.Lire(duConstructeur, "Legrand");
			Assert.Equal(3, duConstructeur.Count);
			Assert.Equal(8.5, ((Equivalence)duConstructeur[1]).DonneesEquivalence.Prix);

			ListeEquivalence deLaGamme = new ListeEquivalence();
			ad.Lire(deLaGamme, "Legrand", "Mosaic");
			Assert.Equal("M001", ((Equivalence)deLaGamme[0]).ToString());
			Assert.Equal(1, deLaGamme.Count);

			ListeEquivalence deLaLigne = new ListeEquivalence();
			ad.Lire(deLaLigne, (short)1, "Legrand", string.Empty);
			Assert.Equal(2, deLaLigne.Count);
			ListeEquivalence deLaLigneEtDeLaGamme = new ListeEquivalence();
			ad.Lire(deLaLigneEtDeLaGamme, (short)1, "Legrand", "Celiane");
			Assert.Equal(12.75, ((Equivalence)deLaLigneEtDeLaGamme[0]).DonneesEquivalence.Prix);
			Assert.Equal(1, deLaLigneEtDeLaGamme.Count);

			ListeConstructeur constructeurs = new ListeConstructeur();
			ad.Lire(constructeurs);
			// Each manufacturer is listed once, even though one of them owns four rows.
			Assert.Equal(2, constructeurs.Count);
			Assert.Contains("L'Artisan", constructeurs.ToArray());

			// un constructeur dont le nom porte une apostrophe, sans libelle ni prix
			ListeGammeDesignP gammes = new ListeGammeDesignP();
			ad.Lire(gammes, "L'Artisan");
			Assert.Equal(new object[] { "Rustique" }, gammes.ToArray());
			ListeEquivalence artisan = new ListeEquivalence();
			ad.Lire(artisan, "L'Artisan");
			Equivalence rustique = (Equivalence)artisan[0];
			Assert.Equal("R001", rustique.DonneesEquivalence.Reference);
			Assert.Equal(string.Empty, rustique.DonneesEquivalence.Libelle);
			// The NULL label and price come back as an empty string and 0.
			Assert.Equal(0, rustique.DonneesEquivalence.Prix);

			acces.FermerConnexion();
		}

		[Fact]
		public void LesEquivalencesDUneGammePortentLeurPrix()
		{
			AccesBaseEquivalence acces;
			ADEquivalence ad = Ouvrir(out acces);
			ListeEquivalence deLaGamme = new ListeEquivalence();
			ad.Lire(deLaGamme, "Legrand", "Celiane");
			Assert.Equal(2, deLaGamme.Count);
			Assert.Equal(12.75, ((Equivalence)deLaGamme[0]).DonneesEquivalence.Prix);
			Assert.Equal(8.5, ((Equivalence)deLaGamme[1]).DonneesEquivalence.Prix);
			acces.FermerConnexion();
		}

		[Fact]
		public void UneDemandeSansConstructeurEstRefusee()
		{
			AccesBaseEquivalence acces;
			ADEquivalence ad = Ouvrir(out acces);
			// An empty manufacturer makes every Lire overload throw EnregistrementNonTrouve, the
			// range-list one included.
			Assert.Throws<EnregistrementNonTrouve>(() => ad.Lire(Nouvelle(string.Empty, 1, "Celiane")));
			Assert.Throws<EnregistrementNonTrouve>(() => ad.Lire(new ListeEquivalence(), string.Empty));
			Assert.Throws<EnregistrementNonTrouve>(() => ad.Lire(new ListeEquivalence(), string.Empty, "Celiane"));
			Assert.Throws<EnregistrementNonTrouve>(() => ad.Lire(new ListeEquivalence(), (short)1, string.Empty, "Celiane"));
			Assert.Throws<EnregistrementNonTrouve>(() => ad.Lire(new ListeGammeDesignP(), string.Empty));
			acces.FermerConnexion();
		}

		[Fact]
		public void UneEquivalenceSauvegardeeNEstPasRelueEtUneAbsenteResteNouvelle()
		{
			AccesBaseEquivalence acces;
			ADEquivalence ad = Ouvrir(out acces);
			Equivalence sauvegardee = Nouvelle("Legrand", 1, "Celiane");
			sauvegardee.EtatSauvegarde();
			// Because EtatSauvegarde was called before the read, Lire skips the object, so
			// Reference keeps its empty default.
			ad.Lire(sauvegardee);
			Assert.Equal(string.Empty, sauvegardee.DonneesEquivalence.Reference);

			Equivalence absente = Nouvelle("Legrand", 9, "Celiane");
			ad.Lire(absente);
			Assert.Equal(TypeEtatMemoire.Nouveau, absente.EtatMemoire);
			acces.FermerConnexion();
		}
	}
}
