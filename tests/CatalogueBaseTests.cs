/*
 * Checks that AccesBaseCatalogue opens a catalogue built by BaseTest and reads its identity from
 * the Info and Pays_Version rows. It also checks that opening fails on a file without an Info
 * table, and that ADGammePersistance reads a Gamme into its cache.
 */
using System;
using System.Globalization;
using iAnywhere.Data.AsaClient;
using LogADCatalogue;
using LogCatalogue;
using LogCataloguePersistance;
using Xunit;

namespace BackEnd.Tests
{
	public class CatalogueBaseTests
	{
		/// <summary>
		/// The single Info row and Pays_Version row here supply every identity value that the first
		/// two tests expect back.
		/// </summary>
		private static string CreerBase()
		{
			return BaseTest.CreerCatalogue(
				"INSERT INTO Info VALUES ('France', 'fr', 'Braroren', '9.1')",
				"INSERT INTO Pays_Version VALUES ('3.0.66')");
		}

		[Fact]
		public void OuvreUneBaseCatalogueEtLitSonIdentite()
		{
			AccesBaseCatalogue acces = new AccesBaseCatalogue("Braroren9", CreerBase(), CultureInfo.InvariantCulture);
			acces.OuvrirConnexion();
			Assert.Equal("9.1", acces.Version);
			Assert.Equal("France", acces.Pays);
			Assert.Equal("fr", acces.Langue);
			Assert.Equal("Braroren", acces.Logiciel);
			Assert.Equal("3.0.66", acces.VersionIndice);
			acces.FermerConnexion();
		}

		[Fact]
		public void OuvertureSansLectureEtParUneConnexion()
		{
			string fichier = CreerBase();
			AccesBaseCatalogue sansLecture = new AccesBaseCatalogue("Braroren9", fichier, "dba", "sql", CultureInfo.InvariantCulture);
			// Passing false opens the connection without reading the identity, so Version stays
			// null.
			sansLecture.OuvrirConnexion(false);
			Assert.Null(sansLecture.Version);
			sansLecture.FermerConnexion();

			// This constructor takes an existing AsaConnection to the same file instead of a file
			// name, and still reads the identity.
			AccesBaseCatalogue parConnexion = new AccesBaseCatalogue(new AsaConnection("dbf=" + fichier), CultureInfo.InvariantCulture);
			parConnexion.OuvrirConnexion();
			Assert.Equal("3.0.66", parConnexion.VersionIndice);
			parConnexion.FermerConnexion();
		}

		[Fact]
		public void UnFichierQuiNEstPasUneBaseCatalogueEchoue()
		{
			// Creer(null) yields a file with no Info table, so the default opening, which reads
			// the identity, fails with the database's own error text.
			AccesBaseCatalogue acces = new AccesBaseCatalogue("Braroren9", BaseTest.Creer(null), CultureInfo.InvariantCulture);
			Exception e = Assert.Throws<Exception>(() => acces.OuvrirConnexion());
			Assert.Contains("no such table: Info", e.Message);
			acces.FermerConnexion();
		}

		[Fact]
		public void LitUneGammeParSonIdentifiant()
		{
			string fichier = BaseTest.CreerCatalogue(
				"INSERT INTO MountTypeUT VALUES (4, 'Encastre', 'Encastré', 1)",
				"INSERT INTO GammeUT VALUES (7, 'Alpha', 'Gamme Alpha', 4, 'alpha.png', NULL, 2, 1)");
			AccesBaseCatalogue acces = new AccesBaseCatalogue("Braroren9", fichier, CultureInfo.InvariantCulture);
			acces.OuvrirConnexion(false);

			Gamme gamme = ADGammePersistance.Lire(7, acces.BaseCatalogue, acces.CultureInfo);
			Assert.Equal("Alpha", gamme.DonneesGamme.Nom);
			Assert.Equal("Gamme Alpha", gamme.DonneesGamme.Libelle);
			Assert.Equal("alpha.png", gamme.DonneesGamme.FichierImage);
			Assert.Equal((short)2, gamme.DonneesGamme.Type);
			Assert.Equal("Encastre", gamme.TypeMontage.DonneesTypeMontage.Nom);
			// Lire leaves the Gamme in the cache, so GetGamme(7) hands back the same instance; an
			// undefined id reads as null rather than throwing.
			Assert.Same(gamme, ADGammePersistance.GetGamme(7));
			Assert.Null(ADGammePersistance.Lire(LogBase.ObjetEnregistrable.IdNonDefini, acces.BaseCatalogue, acces.CultureInfo));
			acces.FermerConnexion();
		}
	}
}
