namespace LogCataloguePersistance
{
	/// <summary>
	/// Identity map of catalogues. Every caller asking for the same ID gets the same shared
	/// instance, so data loaded through one reference is seen by all.
	/// </summary>
	public static class ADCataloguePersistance
	{
		#region membres statiques
		// Trable de hashage contenant les catalogues
		static private System.Collections.Hashtable m_catalogueTable = new System.Collections.Hashtable();
		#endregion
		
		#region Accesseurs		
		/// <summary>
		/// Keys are boxed shorts, and an int with the same value is a different Hashtable key, so
		/// the parameter must stay short. The lock stops two threads from both adding a missing ID,
		/// because Hashtable.Add throws on a duplicate key.
		/// </summary>
		public static LogCatalogue.Catalogue GetCatalogue(short idCatalogue)
		{
			LogCatalogue.Catalogue leCatalogue;
			/// Verrouillage de la table des catalogues
			lock(m_catalogueTable.SyncRoot)
			{
				//La fonction retourne le catalogue de ID souhaité 
				leCatalogue = m_catalogueTable[idCatalogue] as LogCatalogue.Catalogue;
				// Si l'espace correspondant est vide, création d'un catalogue correspondant
				if(leCatalogue == null)
				{
					// A new entry holds only its ID; its data is filled in by Lire.
					leCatalogue = new LogCatalogue.Catalogue();
					leCatalogue.DonneesCatalogue.ID = idCatalogue;
					m_catalogueTable.Add(idCatalogue, leCatalogue);
				}
			}
			return leCatalogue;
		}
		#endregion	

		#region Méthodes métier		
		// 	Lit le Catalogue "parCatalogue" dans la base de données "baseCatalogue"
		//	Le ID de "parCatalogue" doit être différent de -1, c'est cet ID qui est utilisé 
		// 	Lors de la récupération !
		//	MODIFIE : parCatalogue
		//	LECTURE : baseCatalogue
		public static void Lire(LogCatalogue.Catalogue parCatalogue, LogASA.Database baseCatalogue)
		{
			// Vérification de l'identifiant
			if(parCatalogue.DonneesCatalogue.ID == -1)
			{
				throw new LogCatalogue.IDNonDefiniException("parCatalogue.DonneesCatalogue.ID = -1");
			}

			// Vérification de l'état de sauvegarde du catalogue
			if(parCatalogue.IsEtatSauvegarde())
			{
				// Once marked as saved, a catalogue is never re-read, even if its row has changed
				// since.
				return;
			}

			string req = "SELECT nIdCat, szCatName, szCatLabel, fVersion, szPaperCat, lCatType, szProviderName FROM Catalog WHERE nIdCat = " + parCatalogue.DonneesCatalogue.ID.ToString();
			iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader)baseCatalogue.ExecuteQuery(req, LogASA.Database.returnType.DataReader);
			// With no matching row the catalogue is left untouched and unmarked, so the next Lire
			// queries again.
			if(reader.Read())
			{
				parCatalogue.DonneesCatalogue.ID = (short) reader.GetValue(0);
				parCatalogue.DonneesCatalogue.Nom = (string) reader.GetValue(1);
				parCatalogue.DonneesCatalogue.Libelle = (string) reader.GetValue(2);
				parCatalogue.DonneesCatalogue.Version = (float) reader.GetValue(3);
				// In the nullable columns 4 to 6, a NULL keeps the previous value rather than
				// clearing it.
				if((reader.GetValue(4)) != System.DBNull.Value)
				{
					parCatalogue.DonneesCatalogue.CataloguePapier = (string) reader.GetValue(4);
				}
				if((reader.GetValue(5)) != System.DBNull.Value)
				{
					parCatalogue.DonneesCatalogue.Type = (int) reader.GetValue(5);
				}
				if((reader.GetValue(6)) != System.DBNull.Value)
				{
					parCatalogue.DonneesCatalogue.Constructeur = (string) reader.GetValue(6);
				}
				parCatalogue.EtatSauvegarde();
			}
			reader.Close();
		}
		
		/// <summary>
		/// Looks the ID up by provider name. Quotes are doubled, so d'angle becomes 'd''angle', and
		/// a null name is matched as ''. Only the first row is used.
		/// </summary>
		public static void CompleterID(LogCatalogue.Catalogue parCatalogue, LogASA.Database baseCatalogue)
		{
			// Recupeartion de l'identifiant a partir du nom du constructeur
			string req = "SELECT nIdCat FROM Catalog WHERE szProviderName = '" + (parCatalogue.DonneesCatalogue.Constructeur ?? "").Replace("'", "''") + "'";
			
			// Exécution de la requête récupération du résultat
			iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader)baseCatalogue.ExecuteQuery(req, LogASA.Database.returnType.DataReader);
			
			if(reader.Read())
			{
				parCatalogue.DonneesCatalogue.ID = (short) reader.GetValue(0);
			}
			else
			{
				// -1 means not found and makes a later Lire throw IDNonDefiniException.
				parCatalogue.DonneesCatalogue.ID = -1;
			}
			// Fermeture du curseur de la base de donnée
			reader.Close();
		}
		#endregion
	}
}
