/*
 * Wraps a LogASA Database for the catalogue and, once it is open, reads descriptive information
 * from the Info and Pays_Version tables. The Database is built from an existing AsaConnection,
 * from engine and database names with the class's built-in user and password, or with given
 * credentials. OuvrirConnexion must be called before Version, Pays, Langue, Logiciel and
 * VersionIndice hold values.
 */
using System;
using iAnywhere.Data.AsaClient;
using LogASA;

namespace LogADCatalogue
{
	/// <summary>
	/// Classe AccesBaseCatalogue.
	/// </summary>
	public class AccesBaseCatalogue
	{
		private const string password = "<password>";
		private const string utilisateur = "admcat";
		private const string nomDuMoteur = "Braroren9";

		private Database baseCatalogue;
		private System.Globalization.CultureInfo cultureInfo;

		/// <summary>
		/// These fields stay null until LireInfosBase runs, and stay null if its table returns no
		/// row; derived classes can read them directly.
		/// </summary>
		protected string version;
		protected string pays;
		protected string langue;
		protected string logiciel;
		protected string versionIndice;

		public AccesBaseCatalogue(AsaConnection parAsaConnection, System.Globalization.CultureInfo parCultureInfo)
		{
			baseCatalogue = new Database(parAsaConnection);
			cultureInfo = parCultureInfo;
		}
		
		public AccesBaseCatalogue(string parEngineName, string parDatabaseName, System.Globalization.CultureInfo parCultureInfo)
		{
			// Uses the user and password constants declared above instead of credentials from the
			// caller.
			baseCatalogue = new Database(parEngineName, parDatabaseName, utilisateur, password);
			cultureInfo = parCultureInfo;
		}
		
		public AccesBaseCatalogue(string parEngineName, string parDatabaseName, string parUserID, string parPassword, System.Globalization.CultureInfo parCultureInfo)
		{
			baseCatalogue = new Database(parEngineName, parDatabaseName, parUserID, parPassword);
			cultureInfo = parCultureInfo;
		}

		public Database BaseCatalogue
		{
			get
			{ 
				return baseCatalogue;
			}
			// Assigning another Database neither opens it nor closes the previous one.
			set
			{
				baseCatalogue = value;
			}
		}

		public System.Globalization.CultureInfo CultureInfo
		{
			get
			{
				return cultureInfo;
			}
			set
			{
				cultureInfo = value;
			}
		}

		public void OuvrirConnexion()
		{
			OuvrirConnexion(true);
		}

		/// <summary>
		/// Passing false opens the connection without querying Info or Pays_Version, which leaves
		/// the descriptive properties unset.
		/// </summary>
		public void OuvrirConnexion(bool lireInfosBase)
		{
			baseCatalogue.OpenConnection();

			if (lireInfosBase)
			{
				LireInfosBase();
			}
		}

		public void FermerConnexion()
		{
			baseCatalogue.CloseConnection();
		}
		
		protected void LireInfosBase()
		{
			string requete = "SELECT szCountry, szLanguage, szSoftware, szVersion FROM Info";
			AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete);
			// Only the first row of Info is read; all four columns are unboxed as string, so a
			// NULL there throws InvalidCastException.
			if (reader.Read())
			{
				pays = (string)reader.GetValue(0);
				langue = (string)reader.GetValue(1);
				logiciel = (string)reader.GetValue(2);
				version= (string)reader.GetValue(3);
			}
			reader.Close();

			// This query runs on its own, so VersionIndice can be set even when Info is empty.
			requete = "SELECT szVersion FROM Pays_Version";
			reader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete);
			if (reader.Read())
			{
				versionIndice = (string)reader.GetValue(0);
			}
			reader.Close();
		}

		public string Version
		{
			get	{ return version; }
		}

		public string Pays
		{
			get	{ return pays; }
		}

		public string Langue
		{
			get	{ return langue; }
		}

		public string Logiciel
		{
			get	{ return logiciel; }
		}

		public string VersionIndice
		{
			get	{ return versionIndice; }
		}
	}
}
