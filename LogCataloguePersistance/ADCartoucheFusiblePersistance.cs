namespace LogCataloguePersistance
{
	public static class ADCartoucheFusiblePersistance
	{
		
		#region membres statiques
		// Table de hashage contenant les cartouches fusibles
		private static System.Collections.Hashtable m_cartoucheFusibleTable = new System.Collections.Hashtable();
		#endregion
		
		#region Accesseurs		
		/// <summary>
		/// Cartridges are cached per ID, and the same instance is returned for the same ID. The
		/// lock stops two threads from both adding the key, which would make Add throw.
		/// </summary>
		public static LogCatalogue.CartoucheFusible GetCartoucheFusible(short idCartoucheFusible)
		{
			LogCatalogue.CartoucheFusible laCartoucheFusible;
			/// Verrouillage de la table des cartouches fusibles
			lock(m_cartoucheFusibleTable.SyncRoot)
			{
				//La fonction retourne la cartoucheFusible de ID souhaité 
				laCartoucheFusible = m_cartoucheFusibleTable[idCartoucheFusible] as LogCatalogue.CartoucheFusible;
				// Si l'espace correspondant est vide, création d'une cartoucheFusible correspondante
				if(laCartoucheFusible == null)
				{
					laCartoucheFusible = new LogCatalogue.CartoucheFusible();
					laCartoucheFusible.DonneesCartoucheFusible.ID = idCartoucheFusible;
					m_cartoucheFusibleTable.Add(idCartoucheFusible, laCartoucheFusible);
				}
			}
			return laCartoucheFusible;
		}		
		#endregion
		
		#region métier
		// Requière la puissance d'une cartouche de type fusible
		public static float GetPuissanceCartouche(string TailleCartouche, string TypeCartouche, float CalibreCartouche, LogASA.Database baseCatalogue)
		{
			// Spaces are removed before comparing, so "10 x 38" and "10x38" both query "10x38".
			// The stored sizes must therefore hold no spaces to match.
			TailleCartouche = TailleCartouche.Replace(" ","");
			float PuissanceCartouche=0;
			string req;
			// An empty type drops the type from the filter, so any type with this size and rating
			// matches. A null type takes the other branch, where it is concatenated as empty text.
			if(TypeCartouche == "")
			{
				req = "SELECT fPvCartouche FROM CartoucheFusible " 
				    + " WHERE szTailleCartouche = '" + EchapperTexte(TailleCartouche) + "'" 
				    + " AND fCalibreCartouche = " + CalibreCartouche.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
			else
			{
				req = "SELECT fPvCartouche FROM CartoucheFusible " 
				    + " WHERE szTailleCartouche = '" + EchapperTexte(TailleCartouche) + "'" 
				    + " AND szTypeCartouche = '" + EchapperTexte(TypeCartouche) + "'"
				    + " AND fCalibreCartouche = " + CalibreCartouche.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
			iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader)baseCatalogue.ExecuteQuery(req, LogASA.Database.returnType.DataReader);
			
			// The result is 0 when no row matches, otherwise the value from the first row.
			if(reader.Read())
			{
				PuissanceCartouche = reader.GetFloat(0);
			}			
			reader.Close();
			return PuissanceCartouche;
		}
		
		public static void Lire(LogCatalogue.ListeCartoucheFusible parListeCartoucheFusibe, LogASA.Database baseCatalogue)
		{
			string req = "SELECT szCartoucheName, szTailleCartouche, szTypeCartouche, fCalibreCartouche, fPVCartouche, nIdCartouche FROM CartoucheFusible"; 
			iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader)baseCatalogue.ExecuteQuery(req, LogASA.Database.returnType.DataReader);
			while(reader.Read())
			{
				// The cached instance for this ID is reused, so its fields are overwritten for
				// every caller holding it.
				LogCatalogue.CartoucheFusible laCartoucheFusible = GetCartoucheFusible((short) reader.GetValue(5));
				laCartoucheFusible.DonneesCartoucheFusible.Nom = (string) reader.GetValue(0);
				laCartoucheFusible.DonneesCartoucheFusible.Taille = (string) reader.GetValue(1);
				laCartoucheFusible.DonneesCartoucheFusible.Type = (string) reader.GetValue(2);
				laCartoucheFusible.DonneesCartoucheFusible.Calibre = (float) reader.GetValue(3);
				laCartoucheFusible.DonneesCartoucheFusible.PV = (float) reader.GetValue(4);
				laCartoucheFusible.EtatSauvegarde();
				parListeCartoucheFusibe.Add(laCartoucheFusible);
			}
			// Fermeture du curseur de la base de donnée
			reader.Close(); 
		}
		
		// 	Lit la cartoucheFusible "parCartoucheFusible" dans la base de données "baseCatalogue"
		//	Le ID de la "parCartoucheFusible" doit être différent de -1, c'est cet ID qui est utilisé 
		// 	Lors de la récupération !
		//	MODIFIE : parCartoucheFusible
		//	LECTURE : baseCatalogue
		public static void Lire(LogCatalogue.CartoucheFusible parCartoucheFusible, LogASA.Database baseCatalogue)
		{
			// Vérification de l'identifiant
			if(parCartoucheFusible.DonneesCartoucheFusible.ID == -1)
			{
				// Reading needs the row ID, and -1 means the cartridge has not been identified in
				// the base.
				throw new LogCatalogue.IDNonDefiniException("parCartoucheFusible.DonneesCartoucheFusible.ID = -1");
			}

			// Vérification de l'état de sauvegarde de la cartoucheFusible
			if(parCartoucheFusible.IsEtatSauvegarde())
			{
				// A saved cartridge keeps its in-memory values without querying.
				return;
			}

			// Chaine SQL de lecture d'une cartoucheFusible CartoucheFusible
			string req = "SELECT szCartoucheName, szTailleCartouche, szTypeCartouche, fCalibreCartouche, fPVCartouche FROM CartoucheFusible WHERE nIdCartouche  = " + parCartoucheFusible.DonneesCartoucheFusible.ID.ToString();
			// Exécution de la requête récupération du résultat
			iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader)baseCatalogue.ExecuteQuery(req, LogASA.Database.returnType.DataReader);
			
			// lecture des résultats retourner dans l'objet parCartoucheFusible
			if(reader.Read())
			{
				parCartoucheFusible.DonneesCartoucheFusible.Nom = (string) reader.GetValue(0);
				parCartoucheFusible.DonneesCartoucheFusible.Taille = (string) reader.GetValue(1);
				parCartoucheFusible.DonneesCartoucheFusible.Type = (string) reader.GetValue(2);
				parCartoucheFusible.DonneesCartoucheFusible.Calibre = (float) reader.GetValue(3);
				parCartoucheFusible.DonneesCartoucheFusible.PV = (float) reader.GetValue(4);
				
				// Mise a jour l'état de la cartoucheFusible : plus a sauvegarder
				parCartoucheFusible.EtatSauvegarde();
			}
			
			// Fermeture du curseur de la base de donnée
			reader.Close(); 
		}

		/// <summary>
		/// Identity rests on name, size and type only. Calibre and PV are not compared, so changing
		/// them leads to an update of the same row rather than a new one.
		/// </summary>
		public static void CompleterID(LogCatalogue.CartoucheFusible parCartoucheFusible, LogASA.Database baseCatalogue)
		{
			// Recupeartion de l'identifiant a partir du nom de la cartoucheFusible
			System.Text.StringBuilder req = new System.Text.StringBuilder("SELECT nIdCartouche FROM CartoucheFusible WHERE szCartoucheName = '");
			req.Append(EchapperTexte(parCartoucheFusible.DonneesCartoucheFusible.Nom));
			req.Append("' AND szTailleCartouche = '");
			req.Append(EchapperTexte(parCartoucheFusible.DonneesCartoucheFusible.Taille));
			req.Append("' AND szTypeCartouche = '");
			req.Append(EchapperTexte(parCartoucheFusible.DonneesCartoucheFusible.Type));
			req.Append("'");
			// Exécution de la requête récupération du résultat
			iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader)baseCatalogue.ExecuteQuery(req.ToString(), LogASA.Database.returnType.DataReader);
			
			if(reader.Read())
			{
				parCartoucheFusible.DonneesCartoucheFusible.ID = (short) reader.GetValue(0);
			}
			else
			{
				// The ID is reset to -1 on no match, even if one was set before.
				parCartoucheFusible.DonneesCartoucheFusible.ID = -1;
			}
			// Fermeture du curseur de la base de donnée
			reader.Close();
        }

		public static int ObtenirNombreElementsCatalogue(LogASA.Database baseCatalogue)
		{
			// Retourne le nombre de cartouches fusibles enregistrées dans la base
			
			System.Int32 leNombre = 0;
			
			string req = "SELECT Count(*) FROM CartoucheFusible";
			iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader)baseCatalogue.ExecuteQuery(req, LogASA.Database.returnType.DataReader);
			if(reader.Read())
			{	
				leNombre = (System.Int32) reader.GetValue(0);
			}
			
			// Fermeture du curseur de la base de donnée
			reader.Close();
			
			return leNombre;
		}

		public static void ObtenirNouvelID(LogCatalogue.CartoucheFusible parCartoucheFusible, LogASA.Database baseCatalogue)
		{
			// Avant de trouver une id, on vérifie d'abord qu'il y a des cartouches fusibles dans la base
			// Sinon, on prend 1
			if(ObtenirNombreElementsCatalogue(baseCatalogue) == 0)
			{
				parCartoucheFusible.DonneesCartoucheFusible.ID = 1;
				return;
			}
			
			short leNouvelId = -1;
			
			string req = "SELECT MAX(nIdCartouche) FROM CartoucheFusible";
			iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader)baseCatalogue.ExecuteQuery(req, LogASA.Database.returnType.DataReader);
			if(reader.Read())
			{
				// On recupère l'identifiant max dans la base de données
				leNouvelId = (short) reader.GetValue(0);
				// On incremente id max : nouveau id
				leNouvelId++;
				// The new ID is the current maximum plus one, so with IDs 3 and 9 the new ID is
				// 10. In the default unchecked context, 32767 wraps to -32768.
				parCartoucheFusible.DonneesCartoucheFusible.ID = leNouvelId;
			}
			
			// Fermeture du curseur de la base de donnée
			reader.Close();
		}
		#endregion
			
		#region méthodes privées
		// Double les apostrophes d'une valeur texte insérée dans une requête
		private static string EchapperTexte(string texte)
		{
			// Null gives null, which a string concatenation or StringBuilder.Append treats as
			// empty text.
			return texte == null ? null : texte.Replace("'", "''");
		}

		// Crée une nouvelle cartoucheFusible dans la base de données
		internal static void Creer(LogCatalogue.CartoucheFusible parCartoucheFusible, LogASA.Database baseCatalogue)
		{
			// The ID must exist before the INSERT is built, since it is the first value written.
			ObtenirNouvelID(parCartoucheFusible, baseCatalogue);
			
			System.Text.StringBuilder req = new System.Text.StringBuilder("INSERT INTO CartoucheFusible" +
			                                                              " (nIdCartouche, szCartoucheName, szTailleCartouche, szTypeCartouche, fCalibreCartouche, fPVCartouche)" +
			                                                              " VALUES (");
			req.Append(parCartoucheFusible.DonneesCartoucheFusible.ID);
			req.Append(", '");
			req.Append(EchapperTexte(parCartoucheFusible.DonneesCartoucheFusible.Nom));
			req.Append("', '");
			req.Append(EchapperTexte(parCartoucheFusible.DonneesCartoucheFusible.Taille));
			req.Append("', '");
			req.Append(EchapperTexte(parCartoucheFusible.DonneesCartoucheFusible.Type));
			req.Append("', ");
			// Floats are formatted with the invariant culture so the SQL always uses a dot as the
			// decimal separator.
			req.Append(parCartoucheFusible.DonneesCartoucheFusible.Calibre.ToString(System.Globalization.CultureInfo.InvariantCulture));
			req.Append(", ");
			req.Append(parCartoucheFusible.DonneesCartoucheFusible.PV.ToString(System.Globalization.CultureInfo.InvariantCulture));
			req.Append(")");
			
			baseCatalogue.Insert(req.ToString());
			parCartoucheFusible.EtatSauvegarde();
		}
	
		// Modifie la cartoucheFusible cliente existante dans la base de données
		internal static void Modifier(LogCatalogue.CartoucheFusible parCartoucheFusible, LogASA.Database baseCatalogue)
		{
			// vérification de l'identifiant 
			if(parCartoucheFusible.DonneesCartoucheFusible.ID == -1)
			{
				// Updating needs the row ID, and -1 means the cartridge was not found.
				throw new LogCatalogue.IDNonDefiniException("parCartoucheFusible.DonneesCartoucheFusible.ID = -1");
			}

			System.Text.StringBuilder req = new System.Text.StringBuilder("UPDATE CartoucheFusible SET szCartoucheName = '");
			req.Append(EchapperTexte(parCartoucheFusible.DonneesCartoucheFusible.Nom));
			req.Append("', szTailleCartouche = '");
			req.Append(EchapperTexte(parCartoucheFusible.DonneesCartoucheFusible.Taille));
			req.Append("', szTypeCartouche = '");
			req.Append(EchapperTexte(parCartoucheFusible.DonneesCartoucheFusible.Type));
			req.Append("', fCalibreCartouche = ");
			req.Append(parCartoucheFusible.DonneesCartoucheFusible.Calibre.ToString(System.Globalization.CultureInfo.InvariantCulture));
			req.Append(", fPVCartouche = ");
			req.Append(parCartoucheFusible.DonneesCartoucheFusible.PV.ToString(System.Globalization.CultureInfo.InvariantCulture));
			req.Append(" WHERE nIdCartouche = ");
			req.Append(parCartoucheFusible.DonneesCartoucheFusible.ID);
			
			baseCatalogue.Update(req.ToString());
			parCartoucheFusible.EtatSauvegarde();
		}
		
		// Supprime la parCartoucheFusible cliente existant dans la base de données
		internal static void Supprimer(LogCatalogue.CartoucheFusible parCartoucheFusible, LogASA.Database baseCatalogue)
		{
			// vérification de l'identifiant 
			if(parCartoucheFusible.DonneesCartoucheFusible.ID == -1)
			{
				// Deleting needs the row ID, and -1 means the cartridge was not found.
				throw new LogCatalogue.IDNonDefiniException("parCartoucheFusible.DonneesCartoucheFusible.ID = -1");
			}
			
			string req = "DELETE FROM CartoucheFusible WHERE nIdCartouche = " + parCartoucheFusible.DonneesCartoucheFusible.ID;
			baseCatalogue.Delete(req);
			// The object is marked deleted, not saved, after the row is removed.
			parCartoucheFusible.EtatSupprime();
		}
		
		// Supprime toutes les cartouches fusibles de la base de données
		public static void SupprimerTout(LogASA.Database baseCatalogue)
		{
			// This empties the whole table. The m_cartoucheFusibleTable cache is not cleared, so
			// cached objects keep their IDs and states.
			string req = "DELETE FROM CartoucheFusible";
			baseCatalogue.Delete(req);
		}
		
		// Exporte la cartoucheFusible dans la base de données
		public static void Ecrire(LogCatalogue.CartoucheFusible parCartoucheFusible, LogASA.Database baseCatalogue)
		{
			// CompleterID always runs first and overwrites any ID the caller set.
			CompleterID(parCartoucheFusible, baseCatalogue);
			// Test si la cartoucheFusible est en base
			if(parCartoucheFusible.DonneesCartoucheFusible.ID != -1)
			{
				if(parCartoucheFusible.IsEtatASupprimer())
				{
					Supprimer(parCartoucheFusible, baseCatalogue);
				}
				else
				{
					Modifier(parCartoucheFusible, baseCatalogue);
				}
			}
			else if(!parCartoucheFusible.IsEtatASupprimer())
			{
				Creer(parCartoucheFusible, baseCatalogue);
			}
		}
		#endregion
	}
}
