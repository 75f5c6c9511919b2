// Stand-in for SQL Anywhere's AsaConnection (iAnywhere.Data.AsaClient): the engine is replaced by SQLite
// through Mono.Data.Sqlite. The base is the SQLite file named by dbf= (or, without dbf=, by eng=).
using System;
using System.Data;
using Mono.Data.Sqlite;

namespace iAnywhere.Data.AsaClient
{
	public class AsaConnection
	{
		private string connectionString = "";
		private SqliteConnection connexion;

		static AsaConnection()
		{
			SqliteFunction.RegisterFunction(typeof(FonctionString));
		}

		public AsaConnection()
		{
		}

		public AsaConnection(string parConnectionString)
		{
			ConnectionString = parConnectionString;
		}

		public string ConnectionString
		{
			get { return connectionString; }
			set { connectionString = value; }
		}

		public ConnectionState State
		{
			get { return connexion == null ? ConnectionState.Closed : connexion.State; }
		}

		internal SqliteConnection Connexion
		{
			get { return connexion; }
		}

		/// <summary>Le fichier de la base : dbf=, sinon eng= (uid, pwd et start sont lus et non verifies).</summary>
		private string NomFichier()
		{
			string dbf = null, eng = null;
			foreach (string partie in connectionString.Split(';'))
			{
				int egal = partie.IndexOf('=');
				if (egal < 0) continue;
				string cle = partie.Substring(0, egal).Trim().ToLowerInvariant();
				string valeur = partie.Substring(egal + 1).Trim();
				if (cle == "dbf") dbf = valeur;
				else if (cle == "eng") eng = valeur;
			}
			return dbf != null ? dbf : eng;
		}

		public void Open()
		{
			try
			{
				connexion = new SqliteConnection("Data Source=" + NomFichier() + ";FailIfMissing=True");
				connexion.Open();
			}
			catch (SqliteException e)
			{
				connexion = null;
				throw new AsaException(e);
			}
		}

		public void Close()
		{
			if (connexion != null)
			{
				connexion.Close();
				connexion = null;
			}
		}
	}

	/// <summary>STRING( ... ) de SQL Anywhere : joint ses arguments en texte ; NULL quand ils sont tous NULL.</summary>
	[SqliteFunction(Name = "STRING", Arguments = -1, FuncType = FunctionType.Scalar)]
	internal class FonctionString : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			System.Text.StringBuilder texte = new System.Text.StringBuilder();
			bool toutNull = true;
			foreach (object valeur in args)
			{
				texte.Append(Convert.ToString(valeur, System.Globalization.CultureInfo.InvariantCulture));
				toutNull = toutNull && (valeur == null || valeur is DBNull);
			}
			return toutNull ? (object)DBNull.Value : texte.ToString();
		}
	}
}
