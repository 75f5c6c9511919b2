/*
 * Reads and writes SymbolNew catalogue rows and keeps one shared SymbolNew per ID in a static
 * cache. Reads go through a private overload that runs a query and fills the cached instance for
 * the returned ID, so later reads update the same object. Ecrire picks the write from the object's
 * ID and state. An ID of -1 leads to an insert with a new ID from ObtenirNouvelId; otherwise the
 * row is updated or, if the object is marked for deletion, deleted. Each write then records the
 * resulting state on the object.
 */
using System;
using System.Collections;
using System.Text;
using iAnywhere.Data.AsaClient;
using LogBase;
using LogASA;
using LogCatalogue;

namespace LogCataloguePersistance
{
	public static class ADSymbolNewPersistance
	{
		/// <summary>
		/// Keyed by boxed Int16 IDs, matching the casts used when reading rows.
		/// </summary>
		private static Hashtable m_symbolNewTable = new Hashtable();
		
		public static SymbolNew GetSymbolNew(Int16 idSymbolNew)
		{
			SymbolNew symbolNew;

			lock(m_symbolNewTable.SyncRoot)
			{
				symbolNew = m_symbolNewTable[idSymbolNew] as SymbolNew;

				if(symbolNew == null)
				{
					symbolNew = new SymbolNew();
					symbolNew.DonneesSymbolNew.ID = idSymbolNew;

					m_symbolNewTable.Add(idSymbolNew, symbolNew);
				}
			}

			return symbolNew;
		}

		public static SymbolNew Lire(Int16 parId, Database baseCatalogue)
		{
			// Forwards to the overload below with extended reading set to false.
			return Lire(parId, false, baseCatalogue);
		}

		public static SymbolNew Lire(Int16 parId, bool parLectureEtendue, Database baseCatalogue)
		{
			string requete = "SELECT nIdSymbolNew, szSymbolNewName, szSymbolNewLabel, nType, szPictureSymbolNewFileName " + 
							 "FROM SymbolNew " +
							 "WHERE nIdSymbolNew = " + parId;

			return Lire(requete, parLectureEtendue, baseCatalogue);
		}

		/// <summary>
		/// Fills the cached instance from the first row of parRequete. Only non-null columns are
		/// copied, so earlier values remain for null ones. Returns null when the query yields no
		/// row.
		/// </summary>
		private static SymbolNew Lire(string parRequete, bool parLectureEtendue, Database baseCatalogue)
		{
			AsaDataReader dataReader = (AsaDataReader) baseCatalogue.ExecuteQuery(parRequete);

			if(dataReader.Read())
			{
				SymbolNew symbolNew = GetSymbolNew((Int16) dataReader.GetValue(0));

				if (dataReader.GetValue(1) != DBNull.Value)
					symbolNew.DonneesSymbolNew.Nom = (String) dataReader.GetValue(1);
				if (dataReader.GetValue(2) != DBNull.Value)
					symbolNew.DonneesSymbolNew.Libelle = (String) dataReader.GetValue(2);
				if (dataReader.GetValue(3) != DBNull.Value)
					symbolNew.DonneesSymbolNew.Type = (short)dataReader.GetValue(3);
				if (dataReader.GetValue(4) != DBNull.Value)
					symbolNew.DonneesSymbolNew.FileName = (String) dataReader.GetValue(4);
				dataReader.Close();

				return symbolNew;
			}
			
			dataReader.Close();
			return null;
		}

		/// <summary>
		/// Fills the cached instance for the first row of parRequete, if there is one, and appends
		/// it to parListe.
		/// </summary>
		private static void Lire(ListeSymbolNew parListe, string parRequete, bool parLectureEtendue, Database baseCatalogue)
		{
			AsaDataReader dataReader = (AsaDataReader) baseCatalogue.ExecuteQuery(parRequete);
			if(dataReader.Read())
			{
				SymbolNew symbolNew = ADSymbolNewPersistance.GetSymbolNew ((Int16) dataReader.GetValue(0));

				if (dataReader.GetValue(1) != DBNull.Value)
					symbolNew.DonneesSymbolNew.Nom = (String) dataReader.GetValue(1);
				if (dataReader.GetValue(2) != DBNull.Value)
					symbolNew.DonneesSymbolNew.Libelle = (String) dataReader.GetValue(2);
				if (dataReader.GetValue(3) != DBNull.Value)
					symbolNew.DonneesSymbolNew.Type = (Int16) dataReader.GetValue(3);
				if (dataReader.GetValue(4) != DBNull.Value)
					symbolNew.DonneesSymbolNew.FileName = (String) dataReader.GetValue(4);
				
				parListe.Add(symbolNew);
			}
			dataReader.Close();
		}

		/// <summary>
		/// Sets the ID to the current maximum plus one. With a maximum of 41 the new ID is 42. With
		/// an empty table MAX returns null, so -1 becomes 0.
		/// </summary>
		private static void ObtenirNouvelId(SymbolNew parSymbolNew, Database baseCatalogue)
		{
			short lastID = -1;

			string query = "SELECT MAX( nIdSymbolNew ) FROM SymbolNew";
			AsaDataReader dataReader = (AsaDataReader) baseCatalogue.ExecuteQuery(query);
			if(dataReader.Read())
			{
				if (dataReader.GetValue(0) != DBNull.Value)
					lastID = (Int16) dataReader.GetValue(0);
				lastID++;

				parSymbolNew.DonneesSymbolNew.ID = lastID;
			}
			dataReader.Close();
		}

		private static void Creer(SymbolNew parSymbolNew, bool parEcritureEtendue, Database baseCatalogue)
		{
			// The ID must be assigned before the INSERT is built, because it is written as the
			// first value.
			ObtenirNouvelId(parSymbolNew, baseCatalogue);

			StringBuilder requete = new StringBuilder("INSERT INTO SymbolNew ( nIdSymbolNew, szSymbolNewName, szSymbolNewLabel, nType, szPictureSymbolNewFileName ) VALUES ( '");
			requete.Append(parSymbolNew.DonneesSymbolNew.ID);
			requete.Append("', '");
			// Nom, Libelle and FileName must not be null, since Replace is called on each.
			// Doubling quotes turns d'or into d''or inside the literal.
			requete.Append(parSymbolNew.DonneesSymbolNew.Nom.Replace("'", "''"));
			requete.Append("', '");
			requete.Append(parSymbolNew.DonneesSymbolNew.Libelle.Replace("'", "''"));
			requete.Append("', '");
			requete.Append(parSymbolNew.DonneesSymbolNew.Type);
			requete.Append("', '");
			requete.Append(parSymbolNew.DonneesSymbolNew.FileName.Replace("'", "''"));
			requete.Append("' )");

			baseCatalogue.Insert(requete.ToString());
			// After the insert, the object is marked as saved.
			parSymbolNew.EtatSauvegarde();
		}

		private static void Modifier(SymbolNew parSymbolNew, bool parEcritureEtendue, Database baseCatalogue)
		{
			// An unset ID is rejected before the statement is built, because the WHERE clause
			// selects the row by this ID.
			if(parSymbolNew.DonneesSymbolNew.ID == -1)
				throw new IDNonDefiniException("parSymbolNew.DonneesSymbolNew.nIdSymbolNew == -1");

			StringBuilder requete = new StringBuilder("UPDATE SymbolNew SET ");
			requete.Append("nIdSymbolNew = '");
			requete.Append(parSymbolNew.DonneesSymbolNew.ID);
			requete.Append("',");
			requete.Append("szSymbolNewName = '");
			requete.Append(parSymbolNew.DonneesSymbolNew.Nom.Replace("'", "''"));
			requete.Append("',");
			requete.Append("szSymbolNewLabel = '");
			requete.Append(parSymbolNew.DonneesSymbolNew.Libelle.Replace("'", "''"));
			requete.Append("',");
			requete.Append("nType = '");
			requete.Append(parSymbolNew.DonneesSymbolNew.Type);
			requete.Append("',");
			requete.Append("szPictureSymbolNewFileName = '");
			requete.Append(parSymbolNew.DonneesSymbolNew.FileName.Replace("'", "''"));
			requete.Append("' WHERE nIdSymbolNew = ");
			requete.Append(parSymbolNew.DonneesSymbolNew.ID);

			baseCatalogue.Update(requete.ToString());
			parSymbolNew.EtatSauvegarde();
		}

		private static void Supprimer(SymbolNew parSymbolNew, bool parEcritureEtendue, Database baseCatalogue)
		{
			if(parSymbolNew.DonneesSymbolNew.ID == -1)
				throw new IDNonDefiniException("parSymbolNew.DonneesSymbolNew.nIdSymbolNew == -1");

			// After the delete, EtatSupprime marks the object as deleted, but it stays in the
			// static cache under its ID.
			string requete = "DELETE FROM SymbolNew WHERE nIdSymbolNew = " + parSymbolNew.DonneesSymbolNew.ID;

			baseCatalogue.Delete(requete);
			parSymbolNew.EtatSupprime();
		}

		public static void Ecrire(SymbolNew parSymbolNew, bool parEcritureEtendue, Database baseCatalogue)
		{
			// -1 means the object was never stored, so it is inserted even if it is marked for
			// deletion.
			if(parSymbolNew.DonneesSymbolNew.ID != -1)
			{
				if(parSymbolNew.IsEtatASupprimer())
				{
					Supprimer(parSymbolNew, parEcritureEtendue, baseCatalogue);
				}
				else
				{
					Modifier(parSymbolNew, parEcritureEtendue, baseCatalogue);
				}
			}
			else
			{
				Creer(parSymbolNew, parEcritureEtendue, baseCatalogue);
			}
		}
	}

}
