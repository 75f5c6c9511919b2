using System;
using System.IO;
using iAnywhere.Data.AsaClient;
using Mono.Data.Sqlite;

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
			string dossier = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dossier, "BackEnd.sln")))
			{
				dossier = Path.GetDirectoryName(dossier.TrimEnd(Path.DirectorySeparatorChar));
			}
			return dossier;
		}

		/// <summary>Cree le fichier de base ; parScript est relatif a la racine du depot (null : base vide).</summary>
		public static string Creer(string parScript)
		{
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

		public static void Executer(string parFichier, params string[] parRequetes)
		{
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
