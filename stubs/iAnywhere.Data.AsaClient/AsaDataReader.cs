// Stand-in for SQL Anywhere's AsaDataReader (iAnywhere.Data.AsaClient): reads SQLite's rows, usable as IDataReader.
using System;
using System.Data;
using Mono.Data.Sqlite;

namespace iAnywhere.Data.AsaClient
{
	public class AsaDataReader : IDataReader
	{
		private SqliteDataReader lecteur;

		internal AsaDataReader(SqliteDataReader parLecteur)
		{
			lecteur = parLecteur;
		}

		public bool Read()
		{
			try
			{
				return lecteur.Read();
			}
			catch (SqliteException e)
			{
				throw new AsaException(e);
			}
		}

		public object GetValue(int i) { return lecteur.GetValue(i); }
		public string GetString(int i) { return lecteur.GetString(i); }
		public float GetFloat(int i) { return lecteur.GetFloat(i); }
		public void Close() { lecteur.Close(); }
		public object this[int i] { get { return lecteur[i]; } }
		public object this[string name] { get { return lecteur[name]; } }

		#region IDataReader
		public int Depth { get { return lecteur.Depth; } }
		public bool IsClosed { get { return lecteur.IsClosed; } }
		public int RecordsAffected { get { return lecteur.RecordsAffected; } }
		public int FieldCount { get { return lecteur.FieldCount; } }
		public DataTable GetSchemaTable() { return lecteur.GetSchemaTable(); }
		public bool NextResult() { return lecteur.NextResult(); }
		public void Dispose() { lecteur.Dispose(); }
		public bool GetBoolean(int i) { return lecteur.GetBoolean(i); }
		public byte GetByte(int i) { return lecteur.GetByte(i); }
		public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) { return lecteur.GetBytes(i, fieldOffset, buffer, bufferoffset, length); }
		public char GetChar(int i) { return lecteur.GetChar(i); }
		public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length) { return lecteur.GetChars(i, fieldoffset, buffer, bufferoffset, length); }
		public IDataReader GetData(int i) { return lecteur.GetData(i); }
		public string GetDataTypeName(int i) { return lecteur.GetDataTypeName(i); }
		public DateTime GetDateTime(int i) { return lecteur.GetDateTime(i); }
		public decimal GetDecimal(int i) { return lecteur.GetDecimal(i); }
		public double GetDouble(int i) { return lecteur.GetDouble(i); }
		public Type GetFieldType(int i) { return lecteur.GetFieldType(i); }
		public Guid GetGuid(int i) { return lecteur.GetGuid(i); }
		public short GetInt16(int i) { return lecteur.GetInt16(i); }
		public int GetInt32(int i) { return lecteur.GetInt32(i); }
		public long GetInt64(int i) { return lecteur.GetInt64(i); }
		public string GetName(int i) { return lecteur.GetName(i); }
		public int GetOrdinal(string name) { return lecteur.GetOrdinal(name); }
		public int GetValues(object[] values) { return lecteur.GetValues(values); }
		public bool IsDBNull(int i) { return lecteur.IsDBNull(i); }
		#endregion
	}
}
