using System;
using System.Text;
using System.Collections;

using iAnywhere.Data.AsaClient;

using LogBase;
using LogASA;
using LogCatalogue;

namespace LogCataloguePersistance
{
	///#################################################
	///		CLASSE		:ADBehavPersistance
	///		RESUME		:Gere la persistance des Behav dans la base ASA
	///#################################################
	public static class ADBehavPersistance
	{
		#region Attributs
		/// <summary>
		/// Contient les differentes instance d'EA
		/// </summary>
		private static Hashtable m_behavTable = new Hashtable(); // Le type de m_behavTable est Hashtable
		#endregion
	
		#region Méthode(s)

		/// <summary>
		/// Retourne l'EA d'ID idBehav 
		/// </summary>
		/// <param name="idBehav">ID de l'EA recherché</param>     
		/// <returns>instance d'un objet Behav </returns>
		public static LogCatalogue.Behav GetBehav(short idBehav)
		{
			// Returns one shared instance per id, keyed by boxed short, so lookups must pass a
			// short.
			LogCatalogue.Behav retValue;
			lock (m_behavTable.SyncRoot)
			{
				retValue = m_behavTable[idBehav] as Behav;
				if (retValue == null)
				{
					retValue = new Behav();
					retValue.DonneesBehav.ID = idBehav;
					m_behavTable.Add(idBehav, retValue);
				}//if (retValue == null)
			}//lock (m_behavTable.SyncRoot)
			return retValue;
		}//Fin de la méthode GetBehav

		/// <summary>
		/// Méthode s'occupant de la lecture d'un EA dans la base de données ASA
		/// </summary>
		/// <param name="parBehav">Instance de l'EA à lire dans la base ASA</param>
		/// <param name="baseCatalogue">Base de données ASA de la source des données</param>
		public static void Lire(LogCatalogue.Behav parBehav, LogASA.Database baseCatalogue)
		{
			// Vérification que l'ID du behav est définie
			if (parBehav.DonneesBehav.ID == -1)
			{
				throw new IDNonDefiniException("parBehav.DonneesBehav.ID = -1");
			}//if (parBehav.DonneesBehav.ID == -1)

			// An already-saved behav is not read again. When no row matches, it stays unsaved and
			// a later call queries again.
			if (parBehav.IsEtatSauvegarde())
                return;

			// Préparation de la chaîne de requête pour la base de données
			string query = "SELECT szBehavName, szBehavLabel, nNature, nType "
							+ "FROM Behav "
							+ "WHERE nIdBehav = " + parBehav.DonneesBehav.ID.ToString();
			// Réalisation de la requete et récupération du résultat dans un DataReader
            AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(query, LogASA.Database.returnType.DataReader);
			if (reader.Read())
			{
				// A NULL name or label makes the cast fail. A NULL nature or type leaves the
				// previous values in place.
				parBehav.DonneesBehav.Nom = (string)reader.GetValue(0);
				parBehav.DonneesBehav.Libelle = (string)reader.GetValue(1);
				if (reader.GetValue(2) != DBNull.Value) parBehav.DonneesBehav.Nature = (short) reader.GetValue(2);
				if (reader.GetValue(3) != DBNull.Value) parBehav.DonneesBehav.Type = (short) reader.GetValue(3);

                parBehav.EtatSauvegarde();
			}// End of if(reader.Read())
			reader.Close();
		}//Fin de la méthode Lire

		/// <summary>
		/// Méthode s'occupant de la lecture des EA dans la base de données ASA
		/// </summary>
		/// <param name="parListeBehav">Liste de Behav</param>
		/// <param name="baseCatalogue">Base de données ASA de la source des données</param>
		public static void Lire(LogCatalogue.ListeBehav parListeBehav, LogASA.Database baseCatalogue)
		{
			// Préparation de la chaîne de requête pour la base de données
			string query = "SELECT nIdBehav "
							+ "FROM Behav";
			// Réalisation de la requete et récupération du résultat dans un DataReader
            AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(query, LogASA.Database.returnType.DataReader);
			// Each Behav is read while this reader is still open, so every row triggers its own
			// query.
			while (reader.Read())
			{
				LogCatalogue.Behav behav = GetBehav((short)reader.GetValue(0));
				if (behav.DonneesBehav.ID != -1)
				{
					Lire(behav, baseCatalogue);
				}//if (behav.DonneesBehav.ID != -1)
				// Every row is added, including behavs that were already saved.
				parListeBehav.Add(behav);
			}// End of while(reader.Read())
			reader.Close();
		}//Fin de la méthode Lire

		/// <summary>
		/// Méthode s'occupant de la création d'un EA dans la base de données ASA
		/// </summary>
		/// <param name="parBehav">Instance de l'objet Behav à créer dans la base ASA</param>
		/// <param name="baseCatalogue">Base de données ASA de la source des données</param>   
		public static void Creer(LogCatalogue.Behav parBehav, LogASA.Database baseCatalogue)
		{
			// Obtention d'un nouvel ID
			ADBehavPersistance.ObtenirNouvelID(parBehav, baseCatalogue);

			// Préparation de la chaîne de commande
			StringBuilder query = new StringBuilder("INSERT INTO Behav (nIdBehav, szBehavName, szBehavLabel, nNature, nType) VALUES (");
			// The ID comes from ObtenirNouvelID, so it is 0 for an empty table and MAX+1
			// otherwise.
			query.Append(parBehav.DonneesBehav.ID);
			query.Append(", '");
			query.Append((parBehav.DonneesBehav.Nom ?? string.Empty).Replace("'", "''"));
			query.Append("', '");
			// The label is not null-coalesced, so it must be set before writing.
			query.Append(parBehav.DonneesBehav.Libelle.Replace("'", "''"));
			query.Append("', ");
			query.Append(parBehav.DonneesBehav.Nature);
			query.Append(", ");
			query.Append(parBehav.DonneesBehav.Type);
			query.Append(")");

			// Exécution de la commande 
			baseCatalogue.Insert(query.ToString());
			parBehav.EtatSauvegarde();
		}//Fin de la méthode Creer

		/// <summary>
		/// Méthode s'occupant de la modification d'un EA dans la base de données ASA
		/// </summary>
		/// <param name="parBehav">Instance de l'objet Behav à modifier dans la base ASA</param>
		/// <param name="baseCatalogue">Base de données ASA de la source des données</param>   
		public static void Modifier(LogCatalogue.Behav parBehav, LogASA.Database baseCatalogue)
		{
			// Vérification que l'ID du Behav est définie
			if (parBehav.DonneesBehav.ID == -1)
			{
				throw new IDNonDefiniException("parBehav.DonneesBehav.ID = -1");
			}//if (parBehav.DonneesBehav.ID == -1)

			// Préparation de la chaîne de commande
			StringBuilder query = new StringBuilder("UPDATE Behav SET szBehavName = '");
            query.Append((parBehav.DonneesBehav.Nom ?? string.Empty).Replace("'", "''"));
			query.Append("', szBehavLabel = '");
			query.Append(parBehav.DonneesBehav.Libelle.Replace("'", "''"));
			query.Append("', nNature = ");
			query.Append(parBehav.DonneesBehav.Nature);
			query.Append(", nType = ");
			query.Append(parBehav.DonneesBehav.Type);
			query.Append(" WHERE nIdBehav = ");
			query.Append(parBehav.DonneesBehav.ID);

			//Execution de la commande
			baseCatalogue.Update(query.ToString());
			parBehav.EtatSauvegarde();
		}//Fin de la méthode Modifier

		/// <summary>
		/// Méthode s'occupant de l'écriture d'un EA dans la base de données ASA
		/// </summary>
		/// <param name="parBehav">Instance de l'objet Behav dans la base ASA</param>
		/// <param name="baseCatalogue">Base de données ASA de la source des données</param>    
		public static void Ecrire(LogCatalogue.Behav parBehav, LogASA.Database baseCatalogue)
		{
			// Complétion de l'ID du Behav
			CompleterID(parBehav, baseCatalogue);

			// The ID is always re-read by name first, so the name is what identifies a behav.
			if (parBehav.DonneesBehav.ID != -1)
			{
				// Si l'objet doit être supprimé dans la base de données
				if (parBehav.IsEtatASupprimer())
				{
					Supprimer(parBehav, baseCatalogue);
				}//if (parBehav.IsEtatASupprimer())
				else
				{
					// Sinon on modifie l'objet dans la base de données
					Modifier(parBehav, baseCatalogue);
				}
				// Returning here keeps an existing behav from falling through to Creer.
				return;
			}//if(parBehav.DonneesBehav.ID != -1)

			// When no row matches the name, the behav is created even if it is marked for
			// deletion.
			Creer(parBehav, baseCatalogue);
		}//Fin de la méthode Ecrire

		/// <summary>
		/// Méthode s'occupant de la suppression d'un EA dans la base de données ASA
		/// </summary>
		/// <param name="parBehav">Instance de l'objet Behav à supprimer dans la base ASA</param>
		/// <param name="baseCatalogue">Base de données ASA de la source des données</param>   
		public static void Supprimer(LogCatalogue.Behav parBehav, LogASA.Database baseCatalogue)
		{
			// Vérification que l'ID du behav est définie
			if (parBehav.DonneesBehav.ID == -1)
			{
				throw new IDNonDefiniException("parBehav.DonneesBehav.ID = -1");
			}//if (parBehav.DonneesBehav.ID == -1)

			//Construction de la chaîne de commande
			string query = "DELETE FROM Behav WHERE nIdBehav = " + parBehav.DonneesBehav.ID;
			//Execution de la commande
			baseCatalogue.Delete(query);
			parBehav.EtatSupprime();
		}//Fin de la méthode Supprimer

		/// <summary>
		/// Méthode s'occupant de la complétion de l'ID du EA. 
		/// Si les données relatives à l'EA ne sont pas trouvé dans la base de données ASA alors l'ID de l'EA sera à -1.
		/// </summary>
		/// <param name="parBehav">Instance de l'objet Behav a completer l'ID</param>
		/// <param name="baseCatalogue">Base de données ASA de la source des données</param>
		public static void CompleterID(LogCatalogue.Behav parBehav, LogASA.Database baseCatalogue)
		{
			// Préparation de la commande
            string query = "SELECT nIdBehav FROM Behav WHERE szBehavName = '" + (parBehav.DonneesBehav.Nom ?? string.Empty).Replace("'", "''") + "'";
			// Execution de la commande et récuperation du résultat
            AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(query, LogASA.Database.returnType.DataReader);
			// Affectation de l'id
			if (reader.Read())
			{
				// The cast requires the column to come back as a short. If several rows share the
				// name, the first row read wins.
				parBehav.DonneesBehav.ID = (short)reader.GetValue(0);
			}// End of if(reader.Read())
			else
			{
                parBehav.DonneesBehav.ID = (short)(-1);
			}
			reader.Close();
		}//Fin de la méthode CompleterID

		/// <summary>
		/// Méthode s'occupant de l'obtention d'un nouvel ID pour un EA
		/// L'ID sera construit à partir de l'ID de EA le plus grand présent dans la base de données ASA.
		/// Le nombre maximal d'EA est de 32 767.
		/// S'il n'y a pas de EA déjà présent, la méthode affecte 0 à l'ID du EA.
		/// </summary>
		/// <param name="parBehav">Instance d'un Behav dont l'id doit être obtenu</param>
		/// <param name="baseCatalogue">Base de données ASA de la source des données</param>
		public static void ObtenirNouvelID(LogCatalogue.Behav parBehav, LogASA.Database baseCatalogue)
		{
			// Préparation de la requete pour connaître le nombre d'EA
			string query = "SELECT Count(*) FROM Behav";
			AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(query, LogASA.Database.returnType.DataReader);
			int result;
			if (reader.Read())
			{
				result = (int)reader.GetValue(0) ;
				if (result == 0)
				{
					parBehav.DonneesBehav.ID = 0;
					// The reader is closed here because this path returns before the shared Close
					// below.
					reader.Close();
					return;
				}//if (result == 0)
			}//if (reader.Read())
			reader.Close();
			short tmp = -1;
			// Préparation de la requete pour connaître l'EA avec l'id le plus haut
			query = "SELECT MAX(nIdBehav) FROM Behav";
			// Execution de la commande et récuperation du résultat
            reader = (AsaDataReader)baseCatalogue.ExecuteQuery(query, LogASA.Database.returnType.DataReader);
			// Affectation de l'id
			if (reader.Read())
			{
				// Gaps left by deleted rows are not reused: ids 0, 1 and 5 give 6. IDs are shorts,
				// so 32767 is the highest that can be allocated.
				tmp = (short)reader.GetValue(0);
				tmp ++;
				parBehav.DonneesBehav.ID = tmp;
			}
			reader.Close();		
		}//Fin de la méthode ObtenirNouvelID
		#endregion Méthode(s)
	}//Fin de la classe ADBehavPersistance
}
