/*
 * Keeps one shared TechDoc object per document id and loads its name, label, type, file name and
 * provider from the TechDoc table once. GetTechDoc creates the cached instance holding only the
 * id; Lire fills it and marks it saved.
 */
using System;
using System.Collections;
using iAnywhere.Data.AsaClient;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Persistance de la classe TechDoc.
	/// </summary>
	public static class ADTechDocPersistance
	{
		//Table des techDoc
		private static Hashtable m_techDocTable = new Hashtable();

		public static LogCatalogue.TechDoc GetTechDoc(short idTechDoc)
		{
			LogCatalogue.TechDoc techDoc;
			
			// The lookup and insert happen under one lock, so concurrent callers asking for a new
			// id share one instance.
			lock (m_techDocTable.SyncRoot)
			{
				techDoc = m_techDocTable[idTechDoc] as LogCatalogue.TechDoc;

				if (techDoc == null)
				{
					techDoc = new LogCatalogue.TechDoc();
					techDoc.DonneesTechDoc.ID = idTechDoc;
					m_techDocTable.Add(idTechDoc, techDoc);
				}
			}
			
			return techDoc;
		}
		
		/// <summary>
		/// Permet de lire les informations d'un techDoc en connaissant son id.
		/// </summary>
		/// <param name="parTechDoc">Le techDoc à lire</param>
		/// <param name="baseCatalogue">La base de données du catalogue</param>
		public static void Lire(LogCatalogue.TechDoc parTechDoc,
			LogASA.Database baseCatalogue)
		{
			// -1 is the unset-id marker; reading with it throws instead of querying.
			if (parTechDoc.DonneesTechDoc.ID == -1)
			{
				throw new LogCatalogue.IDNonDefiniException("parTechDoc.DonneesTechDoc.ID = -1");
			}

			// A saved object returns at once, so the table is read at most once per successful
			// load.
			if (parTechDoc.IsEtatSauvegarde())
			{
				return;
			}

			String requete = "SELECT szDocName, szDocLabel, " +
				"nDocType, szDocFileName, szProviderName " +
				"FROM TechDoc " +
				"WHERE nIdTechDoc = " +
				parTechDoc.DonneesTechDoc.ID.ToString();

			AsaDataReader dataReader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, LogASA.Database.returnType.DataReader);

			if (dataReader.Read())
			{
				parTechDoc.DonneesTechDoc.Nom = (string)dataReader.GetValue(0);
				parTechDoc.DonneesTechDoc.Libelle = (string)dataReader.GetValue(1);
				parTechDoc.DonneesTechDoc.Type = (short)dataReader.GetValue(2);
				parTechDoc.DonneesTechDoc.FichierDocument = (string)dataReader.GetValue(3);
										
				// Only the provider column is checked for DBNull. The other columns are cast
				// directly, so a null in any of them would fail the cast.
				if (dataReader.GetValue(4) != DBNull.Value)
				{
					parTechDoc.DonneesTechDoc.Constructeur = (string)dataReader.GetValue(4);
				}

				// The object is marked saved only after a row is found, so a missing document is
				// queried again on the next call.
				parTechDoc.EtatSauvegarde();
			}
			
			dataReader.Close();
		}
	}
}
