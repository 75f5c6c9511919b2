// Stand-in for SQL Anywhere's AsaCommand and AsaDataAdapter (iAnywhere.Data.AsaClient), over SQLite.
using System.Data;
using Mono.Data.Sqlite;

namespace iAnywhere.Data.AsaClient
{
	public class AsaCommand
	{
		private string commandText;
		private AsaConnection connection;

		public AsaCommand(string parCommandText, AsaConnection parConnection)
		{
			commandText = parCommandText;
			connection = parConnection;
		}

		private SqliteCommand Creer()
		{
			if (connection.State != ConnectionState.Open)
			{
				throw new AsaException("Connection is not open", -101);
			}
			return new SqliteCommand(commandText, connection.Connexion);
		}

		public AsaDataReader ExecuteReader()
		{
			try
			{
				return new AsaDataReader(Creer().ExecuteReader());
			}
			catch (SqliteException e)
			{
				throw new AsaException(e);
			}
		}

		public int ExecuteNonQuery()
		{
			try
			{
				return Creer().ExecuteNonQuery();
			}
			catch (SqliteException e)
			{
				throw new AsaException(e);
			}
		}
	}

	public class AsaDataAdapter
	{
		private string commandText;
		private AsaConnection connection;

		public AsaDataAdapter(string parCommandText, AsaConnection parConnection)
		{
			commandText = parCommandText;
			connection = parConnection;
		}

		public int Fill(DataSet parDataSet)
		{
			try
			{
				SqliteDataAdapter adaptateur = new SqliteDataAdapter(commandText, connection.Connexion);
				return adaptateur.Fill(parDataSet);
			}
			catch (SqliteException e)
			{
				throw new AsaException(e);
			}
		}
	}
}
