using System;
using System.Collections;
using System.IO;
using System.Reflection;
using iAnywhere.Data.AsaClient;
using Mono.Data.Sqlite;

// Les couches d'acces gardent des caches statiques : les tests ne tournent pas en parallele.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BackEnd.Tests
{
	/// <summary>
	/// Fabrique une base neuve dans un dossier temporaire a partir d'un script du depot, et y insere des lignes
	/// par le stand-in de SQL Anywhere.
	/// </summary>
	public static class BaseTest
	{
		public static string Racine()
		{
			// Starts at the test output folder and climbs until a folder holds BackEnd.sln. Past
			// the filesystem root, GetDirectoryName gives null and Path.Combine then throws
			// ArgumentNullException.
			string dossier = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dossier, "BackEnd.sln")))
			{
				// The trim matters when the path ends with a separator: GetDirectoryName of "a/b/"
				// returns "a/b" itself, so without it the loop would not climb.
				dossier = Path.GetDirectoryName(dossier.TrimEnd(Path.DirectorySeparatorChar));
			}
			return dossier;
		}

		/// <summary>Cree le fichier de base ; parScript est relatif a la racine du depot (null : base vide).</summary>
		public static string Creer(string parScript)
		{
			// Each call gets a GUID-named folder, so every test works on its own file. Nothing
			// here deletes the folder afterwards.
			string dossier = Path.Combine(Path.GetTempPath(), "backend-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dossier);
			string fichier = Path.Combine(dossier, "base.db");
			SqliteConnection.CreateFile(fichier);
			if (parScript != null)
			{
				Executer(fichier, File.ReadAllText(Path.Combine(Racine(), parScript)));
			}
			return fichier;
		}

		/// <summary>
		/// Base catalogue neuve (Catalogue.sql) ; vide les caches statiques de LogCataloguePersistance pour que
		/// le test ne voie que ses propres lignes.
		/// </summary>
		public static string CreerCatalogue(params string[] parRequetes)
		{
			// Empties every static IDictionary field, public or not, of every type in the
			// LogCataloguePersistance assembly, and skips fields that are still null. Without
			// this, lookups such as GetBusBar(1) could return objects read from an earlier test's
			// base.
			foreach (Type type in typeof(LogCataloguePersistance.ADGammePersistance).Assembly.GetTypes())
			{
				foreach (FieldInfo champ in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
				{
					if (typeof(IDictionary).IsAssignableFrom(champ.FieldType) && champ.GetValue(null) != null)
					{
						((IDictionary)champ.GetValue(null)).Clear();
					}
				}
			}
			string fichier = Creer("LogADCatalogue/Catalogue.sql");
			Executer(fichier, parRequetes);
			return fichier;
		}

		public static void Executer(string parFichier, params string[] parRequetes)
		{
			// Uses one connection per call and closes it even if a statement throws. Statements
			// run in the given order, and the first failure stops the rest.
			AsaConnection connexion = new AsaConnection("dbf=" + parFichier);
			connexion.Open();
			try
			{
				foreach (string requete in parRequetes)
				{
					new AsaCommand(requete, connexion).ExecuteNonQuery();
				}
			}
			finally
			{
				connexion.Close();
			}
		}
	}
}
