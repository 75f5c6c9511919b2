// Stand-in for SQL Anywhere's AsaException and its error list (iAnywhere.Data.AsaClient): carries SQLite's errors.
using System;
using System.Collections;
using Mono.Data.Sqlite;

namespace iAnywhere.Data
{
}

namespace iAnywhere.Data.AsaClient
{
	public class AsaError
	{
		private string source;
		private string message;
		private int nativeError;

		public AsaError(string parSource, string parMessage, int parNativeError)
		{
			source = parSource;
			message = parMessage;
			nativeError = parNativeError;
		}

		public string Source { get { return source; } }
		public string Message { get { return message; } }
		public int NativeError { get { return nativeError; } }
	}

	public class AsaErrorCollection
	{
		private ArrayList erreurs = new ArrayList();

		internal void Add(AsaError parErreur)
		{
			erreurs.Add(parErreur);
		}

		public AsaError this[int index] { get { return (AsaError)erreurs[index]; } }
	}

	public class AsaException : Exception
	{
		private AsaErrorCollection errors = new AsaErrorCollection();

		public AsaException(string parMessage, int parNativeError) : base(parMessage)
		{
			errors.Add(new AsaError("iAnywhere.Data.AsaClient", parMessage, parNativeError));
		}

		public AsaException(SqliteException parErreur) : base(parErreur.Message, parErreur)
		{
			// NativeError carries SQLite's result code here, not the SQL Anywhere error number the
			// real class reports.
			errors.Add(new AsaError("iAnywhere.Data.AsaClient", parErreur.Message.Replace("\r\n", " : ").Replace("\n", " : "), (int)parErreur.ErrorCode));
		}

		public AsaErrorCollection Errors { get { return errors; } }
	}
}
