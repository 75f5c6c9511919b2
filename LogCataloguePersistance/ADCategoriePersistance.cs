/*
 * Keeps one shared Categorie object per category id and fills it from the Categ table.
 * GetCategorie hands out the cached instance, creating one that holds only the id on first
 * request. Lire then loads the name, label and type into it once and marks it saved, so later
 * calls do nothing. CompleterID works the other way, finding the id from the name. Every caller
 * asking for the same id gets the same object, so a load done by one caller is seen by all.
 */
using System;
using System.Collections;
using iAnywhere.Data.AsaClient;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Persistance de la classe Categorie.
	/// </summary>
	public static class ADCategoriePersistance
	{
		//Table des catégories
		private static Hashtable m_categoriesTable = new Hashtable();

		public static LogCatalogue.Categorie GetCategorie(short idCategorie)
		{
			LogCatalogue.Categorie categorie;
			
			// The lock covers both the lookup and the Add, so two threads asking for a new id
			// cannot both create and insert it. Keys are boxed short values, so the id must be
			// passed as a short to be found.
			lock (m_categoriesTable.SyncRoot)
			{
				categorie = m_categoriesTable[idCategorie] as LogCatalogue.Categorie;

				if (categorie == null)
				{
					categorie = new LogCatalogue.Categorie();
					categorie.DonneesCategorie.ID = idCategorie;
					m_categoriesTable.Add(idCategorie, categorie);
				}
			}
			
			return categorie;
		}
		
		/// <summary>
		/// Permet de lire les informations d'une catégorie en connaissant son id.
		/// </summary>
		/// <param name="parCategorie">La catégorie à lire</param>
		/// <param name="baseCatalogue">La base de données du catalogue</param>
		public static void Lire(LogCatalogue.Categorie parCategorie,
			LogASA.Database baseCatalogue)
		{
			// -1 marks an unset id; reading with it throws instead of querying.
			if (parCategorie.DonneesCategorie.ID == -1)
			{
				throw new LogCatalogue.IDNonDefiniException("parCategorie.DonneesCategorie.ID = -1");
			}

			// An object already marked saved is not read again, so later changes to its row in the
			// table are not picked up.
			if (parCategorie.IsEtatSauvegarde())
			{
				return;
			}

			String requete = "SELECT nIdCateg, szCategName, " +
								"szCategLabel, nCategType " +
								"FROM Categ " +
								"WHERE nIdCateg = " +
								parCategorie.DonneesCategorie.ID.ToString();

			AsaDataReader dataReader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, LogASA.Database.returnType.DataReader);

			// When no row matches, the object is left as it was and stays unsaved, so the next
			// call queries again.
			if (dataReader.Read())
			{
				parCategorie.DonneesCategorie.ID = (short)dataReader.GetValue(0);
				parCategorie.DonneesCategorie.Nom = (string)dataReader.GetValue(1);
				parCategorie.DonneesCategorie.Libelle = (string)dataReader.GetValue(2);
				parCategorie.DonneesCategorie.Type = (short)dataReader.GetValue(3);

				parCategorie.EtatSauvegarde();
			}
			
			dataReader.Close();
		}

		public static void CompleterID(LogCatalogue.Categorie parCategorie,
			LogASA.Database baseCatalogue)
		{
			// Single quotes are doubled so the name stays one SQL literal: l'axe becomes l''axe. A
			// null name is concatenated as nothing.
			string categorieNom = parCategorie.DonneesCategorie.Nom == null ? null : parCategorie.DonneesCategorie.Nom.Replace("'", "''");
			String requete = "SELECT nIdCateg " +
								"FROM Categ " +
								"WHERE szCategName = '" +
								categorieNom + "'";

			AsaDataReader dataReader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, LogASA.Database.returnType.DataReader);

			if (dataReader.Read())
			{
				parCategorie.DonneesCategorie.ID = (short)dataReader.GetValue(0);
			}
			else
			{
				// -1 is the same marker that Lire rejects, so a name with no match leaves the
				// category unreadable until an id is set.
				parCategorie.DonneesCategorie.ID = -1;
			}
			
			dataReader.Close();
		}
	}
}
