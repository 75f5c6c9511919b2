/*
 * Wraps one SQL Anywhere connection and runs SQL text over it, either on a connection passed in or
 * on one built from a connection string. ExecuteQuery opens the connection when needed and returns
 * a reader, a DataSet or an affected-row count, chosen by returnType. Insert, Update and Delete
 * check the upper-cased text for keywords, then call NonQueryExecute. NonQueryExecute does not
 * open the connection, so OpenConnection must run first. Provider errors are rethrown as plain
 * Exceptions built from the first error's source, message and native code.
 */
using System;
using System.Data;
using iAnywhere.Data;
using iAnywhere.Data.AsaClient;

namespace LogASA
{

	public class Database
	{
		private string engineName;
		private string databaseName;
		private string userID;
		private string password;

		public string EngineName
		{
			get
			{
				return engineName;
			}
		}

		public string DataBaseName
		{
			get
			{
				return databaseName;
			}
		}

		public string UserID
		{
			get
			{
				return userID;
			}
		}

		public string Password
		{
			get
			{
				return password;
			}
		}

		/// <summary>
		/// The AsaConnection constructor replaces this initial instance, and the four properties
		/// then stay null.
		/// </summary>
		protected AsaConnection objConnection = new AsaConnection();
		
		public Database(AsaConnection parAsaConnection) 
		{
			objConnection = parAsaConnection;
		}

		public Database(string engineName, string databaseName, string userID, string password)
		{
			// Parameter values are joined into the string exactly as given. The start entry names
			// the engine executable to launch, and dbf names the database file.
			objConnection.ConnectionString = "start=rteng9.exe -c 4096 -gp 4096;" +
											"uid=" + userID + ";" +
											"pwd=" + password + ";" +
											"eng=" + engineName + ";" +
											"dbf=" + databaseName;
			this.engineName = engineName;
			this.databaseName = databaseName;
			this.userID = userID;
			this.password = password;
		}

		public Database(string serverName, string userID, string password)
		{

			// No dbf entry is set and pooling is on, so DataBaseName stays null with this
			// constructor.
			objConnection.ConnectionString = "start=rteng9.exe;" +
											"uid=" + userID + ";" +
											"pwd=" + password + ";" +
											"eng=" + serverName  + ";" +
											"pooling=TRUE";

			engineName = serverName;
			this.userID = userID;
			this.password = password;
		}

		public void OpenConnection()
		{
			try 
			{
				// Any state other than Open leads to an Open call, and an already open connection
				// is left alone.
				if (objConnection.State != ConnectionState.Open) 
				{
					objConnection.Open();
				}
			}
			catch (AsaException e) 
			{
				// Only the first entry of the error collection goes into the message.
				string strError = e.Errors[0].Source + " : " + e.Errors[0].Message + 
					" (" + e.Errors[0].NativeError.ToString() + ")";
				throw new Exception(strError);
			}
		}

		public void CloseConnection()
		{
			try 
			{
				if (objConnection != null) 
				{
					if (objConnection.State == ConnectionState.Open) 
					{
						objConnection.Close();
					}
				}
			}
			catch (AsaException e) 
			{
				string strError = e.Errors[0].Source + " : " + e.Errors[0].Message + 
					" (" + e.Errors[0].NativeError.ToString() + ")";
				throw new Exception(strError);
			}
		}

		
		/// <summary>
		/// Selects the kind of object ExecuteQuery returns, so callers must cast the result to
		/// match.
		/// </summary>
		public enum returnType
			{
				DataReader,
				DataSet,
				NonQueryExecute
			}
		
		public object ExecuteQuery(string query)
		{
			// Defaults to a data reader.
			return ExecuteQuery(query, returnType.DataReader);
		}

		public object ExecuteQuery(string query, returnType retType)
		{
			AsaCommand objDBCmd = null;
			
			// The connection is not closed afterwards, because a returned reader still reads
			// through it. CloseConnection closes it.
			OpenConnection();

			switch (retType) 
			{ 
				case returnType.DataReader:
										
					objDBCmd = new AsaCommand(query, objConnection);
					// Right after OpenConnection this check fails only if Open returned without
					// leaving the connection Open.
					if (objConnection.State == ConnectionState.Open) 
					{
						try 
						{
							AsaDataReader objDataReader;
							objDataReader = objDBCmd.ExecuteReader();
							return objDataReader;	// return the datareader.
						}
						catch (AsaException e) 
						{
							string strError = e.Errors[0].Source + " : " + e.Errors[0].Message + 
								" (" + e.Errors[0].NativeError.ToString() + ")";
							throw new Exception(strError);
							}
					}
					else 
					{
						throw new Exception("Connect to a database first");
					}
					
				case returnType.DataSet:
				
					AsaDataAdapter objDataAdapter = new AsaDataAdapter(query, objConnection);
					DataSet objDataSet = new DataSet();

					if (objConnection.State == ConnectionState.Open) 
					{
						try 
						{
							objDataAdapter.Fill(objDataSet);
							return objDataSet;	// return the Dataset.
						}
						catch (AsaException e) 
						{
							string strError = e.Errors[0].Source + " : " + e.Errors[0].Message + 
								" (" + e.Errors[0].NativeError.ToString() + ")";
							throw new Exception(strError);
						}
					}
					else
					{
						throw new Exception("Connect to a database first");
					}

				case returnType.NonQueryExecute:

					objDBCmd = new AsaCommand(query, objConnection);
					int intRowsEffected=0;
					if (objConnection.State == ConnectionState.Open) 
					{
						try
						{
							intRowsEffected = objDBCmd.ExecuteNonQuery();
							// The count comes back boxed as an object.
							return intRowsEffected;	// return the number of rows affected.
						}
						catch (AsaException e) 
						{
							string strError = e.Errors[0].Source + " : " + e.Errors[0].Message + 
								" (" + e.Errors[0].NativeError.ToString() + ")";
							throw new Exception(strError);
						}
					}
					else
					{
						throw new Exception("Connect to a database first");
					}
					
				// Only reached by an int cast to returnType that matches none of its members.
				default:
					throw new Exception("unsupported return type");
			}
		}


		public int Insert(string query) 
		{
			string strTemp = query.ToUpper();

			// Only substrings are checked, in any order. For example, "insert into t values (1)"
			// passes, while "INSERT INTO t SELECT * FROM s" throws because VALUES is missing.
			if (strTemp == "" || strTemp.IndexOf("INSERT") == -1 || strTemp.IndexOf("INTO") == -1 || strTemp.IndexOf("VALUES") == -1) 
			{
				string strError = "\"" + query + "\" is not a valid Insert type query";
				throw new Exception(strError);
			}

			return NonQueryExecute(query);

		}

		public int Update(string query) 
		{
			string strTemp = query.ToUpper();

			// Needs both UPDATE and SET anywhere in the text.
			if (strTemp == "" || strTemp.IndexOf("UPDATE") == -1 || strTemp.IndexOf("SET") == -1) 
			{
				string strError = "\"" + query + "\" is not a valid Update type query";
				throw new Exception(strError);
			}

			return NonQueryExecute(query);
		}

		public int Delete(string query) 
		{
			string strTemp = query.ToUpper();

			// The single word DELETE anywhere in the text is enough.
			if (strTemp == "" || strTemp.IndexOf("DELETE") == -1) 
			{
				string strError = "\"" + query + "\" is not a valid Delete type query";
				throw new Exception(strError);
			}
			
			return NonQueryExecute(query);
		}

		/// <summary>
		/// Unlike ExecuteQuery, this throws instead of opening a closed connection.
		/// </summary>
		protected int NonQueryExecute(string query) 
		{

			if (objConnection.State == ConnectionState.Open) 
			{
				AsaCommand objDBCmd = new AsaCommand(query, objConnection);
				// Calls made through this method on the shared connection run one at a time, but
				// ExecuteQuery does not take this lock.
				lock (objConnection)
				{
					return objDBCmd.ExecuteNonQuery();
				}
			}
			else
			{
				throw new Exception("Connect to a database first");
			}
		}	
	}
}
