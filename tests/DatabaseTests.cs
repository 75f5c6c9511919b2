/*
 * Exercises the Database wrapper end to end against a freshly created database file. Ouvrir seeds
 * a two-row Produit table and returns an open connection, and each test then reads, writes or
 * provokes errors through it before closing it. The first test then reconnects to the same file
 * through a ready-made connection to check what the earlier writes left.
 */
using System;
using System.Data;
using iAnywhere.Data.AsaClient;
using LogASA;
using Xunit;

namespace BackEnd.Tests
{
	public class DatabaseTests
	{
		/// <summary>
		/// Returns the Database already opened, so callers can query at once; the file path goes
		/// out through parFichier so a test can reconnect to it later.
		/// </summary>
		private static Database Ouvrir(out string parFichier)
		{
			parFichier = BaseTest.Creer(null);
			BaseTest.Executer(parFichier,
				"CREATE TABLE Produit (nId SMALLINT, szNom VARCHAR(20), rPrix REAL)",
				"INSERT INTO Produit VALUES (1, 'Prise', 2.5)",
				"INSERT INTO Produit VALUES (2, 'Interrupteur', 4.25)");
			Database baseDonnees = new Database("moteur", parFichier, "dba", "sql");
			baseDonnees.OpenConnection();
			return baseDonnees;
		}

		[Fact]
		public void OuvreLitEcritEtFerme()
		{
			string fichier;
			Database baseDonnees = Ouvrir(out fichier);

			AsaDataReader reader = (AsaDataReader)baseDonnees.ExecuteQuery("SELECT nId, szNom, rPrix FROM Produit ORDER BY nId", Database.returnType.DataReader);
			Assert.True(reader.Read());
			Assert.Equal((short)1, (short)reader.GetValue(0));
			Assert.Equal("Prise", reader.GetString(1));
			Assert.Equal(2.5f, reader.GetFloat(2));
			// une seconde requete pendant la lecture de la premiere
			IDataReader imbrique = (IDataReader)baseDonnees.ExecuteQuery("SELECT szNom FROM Produit WHERE nId = 2");
			Assert.True(imbrique.Read());
			Assert.Equal("Interrupteur", imbrique.GetValue(0));
			imbrique.Close();
			// The outer reader must still advance after the nested one is closed: one more row,
			// nId 2, then false because the table has two rows.
			Assert.True(reader.Read());
			Assert.False(reader.Read());
			reader.Close();

			DataSet ds = (DataSet)baseDonnees.ExecuteQuery("SELECT * FROM Produit", Database.returnType.DataSet);
			Assert.Equal(2, ds.Tables[0].Rows.Count);

			// The affected row count comes back boxed in object; both rows change, hence 2.
			Assert.Equal(2, (int)baseDonnees.ExecuteQuery("UPDATE Produit SET rPrix = 1", Database.returnType.NonQueryExecute));
			Assert.Equal(1, baseDonnees.Insert("INSERT INTO Produit (nId, szNom, rPrix) VALUES (3, 'Voyant', 7)"));
			Assert.Equal(1, baseDonnees.Update("UPDATE Produit SET szNom = 'Bouton' WHERE nId = 3"));
			Assert.Equal(2, baseDonnees.Delete("DELETE FROM Produit WHERE nId < 3"));
			baseDonnees.CloseConnection();

			// une connexion passee au constructeur
			Database autre = new Database(new AsaConnection("eng=moteur;dbf=" + fichier));
			IDataReader lecture = (IDataReader)autre.ExecuteQuery("SELECT szNom FROM Produit");
			Assert.True(lecture.Read());
			Assert.Equal("Bouton", lecture.GetValue(0));
			Assert.False(lecture.Read());
			lecture.Close();
			autre.CloseConnection();
		}

		[Fact]
		public void RefuseUneRequeteDUneAutreSorte()
		{
			string fichier;
			Database baseDonnees = Ouvrir(out fichier);
			// Each typed method checks the statement kind and throws a plain Exception quoting the
			// SQL; only the Insert message is compared word for word.
			Exception e = Assert.Throws<Exception>(() => baseDonnees.Insert("DELETE FROM Produit"));
			Assert.Equal("\"DELETE FROM Produit\" is not a valid Insert type query", e.Message);
			Assert.Throws<Exception>(() => baseDonnees.Update("INSERT INTO Produit VALUES (4, 'x', 1)"));
			Assert.Throws<Exception>(() => baseDonnees.Delete("UPDATE Produit SET rPrix = 0"));
			baseDonnees.CloseConnection();
			Assert.Equal("Connect to a database first", Assert.Throws<Exception>(() => baseDonnees.Delete("DELETE FROM Produit")).Message);
		}

		[Fact]
		public void UneErreurDuFournisseurDevientLExceptionDeDatabase()
		{
			string fichier;
			Database baseDonnees = Ouvrir(out fichier);
			foreach (Database.returnType type in new Database.returnType[] { Database.returnType.DataReader, Database.returnType.DataSet, Database.returnType.NonQueryExecute })
			{
				// The same missing table fails under all three return types, and the pattern
				// demands the shape 'text : text (number)' around the provider's own text.
				Exception e = Assert.Throws<Exception>(() => baseDonnees.ExecuteQuery("SELECT * FROM Absente", type));
				Assert.Contains("no such table: Absente", e.Message);
				Assert.Matches(@"^.+ : .+ \(\d+\)$", e.Message);
			}
			baseDonnees.CloseConnection();

			Database absente = new Database("moteur", fichier + ".absent", "dba", "sql");
			Assert.Throws<Exception>(() => absente.OpenConnection());
		}
	}
}
