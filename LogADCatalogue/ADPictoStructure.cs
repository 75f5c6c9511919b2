/*
 * Reads PictoStructureUT rows in two separate ways. In the shared way, getInstance returns a
 * lazily created instance. Its Lire overloads take a Database, run a query through
 * ExecuterRequete, which merges the rows into a static cache keyed by picto name, and then answer
 * from that cache. In the instance way, the constructor that takes a Database is used: Lire(short)
 * builds a PictoStructure straight from one row, and the list Lire walks all IDs in nOrder order
 * and keeps the ones whose type flags match. Any call to the parameterless constructor replaces
 * the static cache with an empty list.
 */
using System;
using System.Data;
using iAnywhere.Data.AsaClient;
using System.Globalization;

using LogASA;
using LogBase;


using LogCatalogue;
using LogCatalogue.Metier;

namespace LogADCatalogue
{
	public class ADPictoStructure
	{
		/// <summary>
		/// This instance is shared and handed out by getInstance.
		/// </summary>
		private static ADPictoStructure _ADPictoStructure;
		/// <summary>
		/// This cache is shared by every instance and filled by ExecuterRequete.
		/// </summary>
		private static ListeDPictoStructure _ListeDPictoStructure;

		private Database m_baseCatalogue;

		private CultureInfo m_cultureInfo;

		/// <summary>
		/// The instance is created on the first call. No lock guards this check.
		/// </summary>
		public static ADPictoStructure getInstance()
		{
			if (_ADPictoStructure == null)
				_ADPictoStructure = new ADPictoStructure();
			return _ADPictoStructure;
		}
		public ADPictoStructure()
		{
			_ListeDPictoStructure = new ListeDPictoStructure();
		}
		public DPictoStructure Lire(short parIdPictoStructure, LogASA.Database parBaseCatalogue, CultureInfo parCultureInfo)
		{

            string requete = "SELECT nIdPicto, szPictoName, szPictolabel, szPictoFileName, nType, nOrder FROM PictoStructureUT WHERE nIdPicto = " + parIdPictoStructure.ToString();
			ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);
			// The answer is looked up in the cache by ID. It is null when no row was found and
			// nothing with that ID was cached earlier.
			return _ListeDPictoStructure.Find(parIdPictoStructure);

		}
		public DPictoStructure Lire(string parNomPictoStructure, LogASA.Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
            string requete = "SELECT nIdPicto, szPictoName, szPictolabel, szPictoFileName, nType, nOrder FROM PictoStructureUT WHERE szPictoName = '" + parNomPictoStructure.Replace("'", "''") + "'";
			ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);
			return _ListeDPictoStructure.Find(parNomPictoStructure);
		}
		public ListeDPictoStructure Lire(LogASA.Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
            string requete = "SELECT nIdPicto, szPictoName, szPictolabel, szPictoFileName, nType, nOrder FROM PictoStructureUT ORDER BY nOrder";
			ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);
			// The caller gets the shared cache itself, so any change made to the returned list
			// changes the cache.
			return _ListeDPictoStructure;
		}
		public ListeDPictoStructure Lire_Type(short parType, LogASA.Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
            string requete = "SELECT nIdPicto, szPictoName, szPictolabel, szPictoFileName, nType, nOrder FROM PictoStructureUT WHERE nType = " + parType.ToString();
			ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);
			// The cache is filtered, not the query result, because the cache can also hold entries
			// loaded by earlier calls.
			ListeDPictoStructure listeDPictoStructure = new ListeDPictoStructure();
			foreach (DPictoStructure unDPictoStructure in _ListeDPictoStructure)
			{
				if (unDPictoStructure.Type == parType)
				{
					listeDPictoStructure.Add(unDPictoStructure);
				}
			}
			return listeDPictoStructure;

		}
		private void ExecuterRequete(string parRequete, LogASA.Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
            AsaDataReader reader = (AsaDataReader)parBaseCatalogue.ExecuteQuery(parRequete, Database.returnType.DataReader);
			while (reader.Read())
			{
				DPictoStructure unDPictoStructure;
				// The lock covers only the find-or-add step. The fields are set after the lock is
				// released.
				lock (_ListeDPictoStructure.SyncRoot)
				{
					// Entries are matched by picto name, so reading a row again refreshes the
					// existing entry instead of adding a duplicate.
					unDPictoStructure = _ListeDPictoStructure.Find((string)reader.GetValue(1));
					if (unDPictoStructure == null)
					{
						unDPictoStructure = new DPictoStructure();
						_ListeDPictoStructure.Add(unDPictoStructure);
					}
				}
				unDPictoStructure.ID = (short)reader.GetValue(0);
				unDPictoStructure.NomPicto = (string)reader.GetValue(1);
				if (reader.GetValue(2) != System.DBNull.Value)
					unDPictoStructure.Label = (string)reader.GetValue(2);
				unDPictoStructure.Fichier = (string)reader.GetValue(3);
				unDPictoStructure.Type = (short)reader.GetValue(4);
				unDPictoStructure.Ordre = (short)reader.GetValue(5);
			}
			reader.Close();
		}


		/// <summary>
		/// This constructor leaves the static cache alone. Lire(short) and the list Lire need the
		/// database it stores.
		/// </summary>
		public ADPictoStructure(LogASA.Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		/// <summary>
		/// Returns null when no row has that ID. The name, file, type and order columns must not be
		/// NULL, or their casts throw.
		/// </summary>
		public PictoStructure Lire(short parID)
		{
            string requete = "SELECT szPictoName, szPictolabel, szPictoFileName, nType, nOrder FROM PictoStructureUT WHERE nIdPicto = " + parID.ToString();
            AsaDataReader reader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);
			if (reader.Read())
			{
				PictoStructure unPictoStructure = new PictoStructure();
				unPictoStructure.LesDPictoStructure.ID = parID;
				unPictoStructure.LesDPictoStructure.NomPicto = (string)reader.GetValue(0);
				if (reader.GetValue(1) != System.DBNull.Value)
					unPictoStructure.LesDPictoStructure.Label = (string)reader.GetValue(1);
				unPictoStructure.LesDPictoStructure.Fichier = (string)reader.GetValue(2);
				unPictoStructure.LesDPictoStructure.Type = (short)reader.GetValue(3);
				unPictoStructure.LesDPictoStructure.Ordre = (short)reader.GetValue(4);
				reader.Close();
				return unPictoStructure;
			}
			reader.Close();
			return null;
		}
		/// <summary>
		/// Items are appended to parListe, which is not cleared first.
		/// </summary>
		public void Lire(ref ListePictoStructure parListe, TypePictoStructure parTypePictoStructure)
		{
			string requete = "SELECT nIdPicto FROM PictoStructureUT ORDER BY nOrder ";
			AsaDataReader reader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);
			while (reader.Read())
			{
				// This is one more query per ID, run while the outer reader is still open.
				PictoStructure unPictoStructure = Lire((short)reader.GetValue(0));
				// The picto is kept when the bitwise AND of the two types is nonzero. For example,
				// a picto type of 2 with a parameter of 3 gives 2, so it is kept, while a
				// parameter of 1 gives 0, so it is skipped.
				if (unPictoStructure != null && Convert.ToBoolean(unPictoStructure.TypePicto & parTypePictoStructure))
				{
					parListe.Add(unPictoStructure);
				}
			}
			reader.Close();
		}
	}
}
