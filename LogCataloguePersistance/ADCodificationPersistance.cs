/*
 * Loads codification rows from the catalogue and keeps one shared Codification object per ID in a
 * static cache. Lire queries by code, gets the cached instance through GetCodification using the
 * row's own ID, fills in its data, and attaches its default pictogram read through
 * ADPictoStructurePersistance.
 */
using System;
using System.Collections;
using System.Globalization;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogCatalogue;

namespace LogCataloguePersistance
{
	public static class ADCodificationPersistance
	{
		/// <summary>
		/// Keys are boxed Int16 IDs, so an Int32 key with the same number would not find the entry.
		/// </summary>
		private static Hashtable m_codificationsTable = new Hashtable();
		
		public static Codification GetCodification(short idCodification)
		{
			Codification codification;

			// The lookup and the insert run under one lock, so concurrent callers asking for the
			// same ID get the same instance.
			lock(m_codificationsTable.SyncRoot)
			{
				codification = m_codificationsTable[idCodification] as Codification;

				if(codification == null)
				{
					codification = new Codification();
					codification.DonneesCodification.ID = idCodification;

					m_codificationsTable.Add(idCodification, codification);
				}
			}

			return codification;
		}

		public static Codification Lire(Int16 parCode, Database baseCatalogue, CultureInfo cultureInfo)
		{
			string requete = "SELECT nIdCode, szCodeName, szCodeLabel, nTypePicto, nIdPicto " + 
				"FROM Codification " +
				"WHERE nCode = " + parCode;

			AsaDataReader dataReader = (AsaDataReader) baseCatalogue.ExecuteQuery(requete);

			if(dataReader.Read())
			{
				// The cache is keyed by the nIdCode column, not by parCode, so repeated reads of
				// one code update the same object.
				Codification codification = GetCodification((Int16) dataReader.GetValue(0));

				codification.DonneesCodification.Code = parCode;
				codification.DonneesCodification.Nom = (String) dataReader.GetValue(1);
				// A null label leaves any earlier Libelle value unchanged.
				if (dataReader.GetValue(2) != DBNull.Value)
					codification.DonneesCodification.Libelle = (String) dataReader.GetValue(2);
				codification.DonneesCodification.TypePicto = (Int16) dataReader.GetValue(3);
				codification.DonneesCodification.IDPictoDefaut = (Int16) dataReader.GetValue(4);

				codification.PictoDefaut = ADPictoStructurePersistance.Lire(codification.DonneesCodification.IDPictoDefaut, baseCatalogue);

				dataReader.Close();

				return codification;
			}

			// Returns null when no row has this code.
			dataReader.Close();
			return null;
		}
	}

}
