namespace LogCataloguePersistance
{
	/// <summary>
	/// Keeps one shared Famille instance per family ID, so every caller asking for the same ID gets
	/// the same object.
	/// </summary>
	public class ADFamillePersistance
	{
		#region membres
		// Table de hashage contenant les Familles
		private static System.Collections.Hashtable m_famillesTable = new System.Collections.Hashtable();
		#endregion
		
		#region Accesseurs
		/// <summary>
		/// Returns the cached Famille for this ID. If none is cached, it creates an empty one that
		/// holds only the ID, without reading the database. The lock means two concurrent callers
		/// never add the same key twice.
		/// </summary>
		public static LogCatalogue.Metier.Famille GetFamille(short idFamille)
		{
			LogCatalogue.Metier.Famille laFamille;
			/// Verrouillage de la table des familles
			lock(m_famillesTable.SyncRoot)
			{
				//La fonction retourne la famille de ID souhaité 
				laFamille = m_famillesTable[idFamille] as LogCatalogue.Metier.Famille;
				// Si l'espace correspondant est vide, création d'une famille correspondante
				if(laFamille == null)
				{
					laFamille = new LogCatalogue.Metier.Famille();
					laFamille.DonneesFamille.IDFamily = idFamille;
					m_famillesTable.Add(idFamille, laFamille);
				}
			}
			return laFamille;
		}
		#endregion
		
		#region Methodes metier
		/// <summary>
		/// Does nothing if the family is already in the saved state. If no row matches, the state
		/// is left unchanged, so the next call queries again.
		/// </summary>
		public static void Lire(LogCatalogue.Metier.Famille parFamille, LogASA.Database baseCatalogue)
		{
			// Vérification de l'identifiant
			if(parFamille.DonneesFamille.IDFamily == -1)
			{
				throw new LogCatalogue.IDNonDefiniException("parFamille.DonneesFamille.IDFamily = -1");
			}
			// Vérification de l'état de sauvegarde de la famille //
			if(parFamille.IsEtatSauvegarde())
			{
				return;
			}
			// Chaine SQL de lecture d'une famille Famille
			string req = "SELECT nIdFamily, szFamilyName FROM Family WHERE nIdFamily = " + parFamille.DonneesFamille.IDFamily.ToString();
			// Exécution de la requête récupération du résultat
			iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader)baseCatalogue.ExecuteQuery(req, LogASA.Database.returnType.DataReader);
			
			// lecture des résultats retourner dans l'objet parFamille
			if(reader.Read())
			{
				// The unboxing cast only succeeds if the driver returns the column as Int16. Any
				// other numeric type throws InvalidCastException.
				parFamille.DonneesFamille.IDFamily = (short) reader.GetValue(0);
				parFamille.DonneesFamille.NomFamille = (string) reader.GetValue(1);
				
				// Mise a jour l'état de la famille : plus a sauvegarder
				parFamille.EtatSauvegarde();
			}
			
			// Fermeture du curseur de la base de donnée
			reader.Close(); 
		}
		
		/// <summary>
		/// Sets the ID to -1 when no family has this name. If several rows match, the first one
		/// read wins. A null name is searched as the empty name.
		/// </summary>
		public static void CompleterID(LogCatalogue.Metier.Famille parFamille, LogASA.Database baseCatalogue)
		{
			// Recupeartion de l'identifiant a partir du nom de la famille
			string req = "SELECT nIdFamily FROM Family WHERE szFamilyName = '" + (parFamille.DonneesFamille.NomFamille ?? "").Replace("'", "''") + "'";
			
			// Exécution de la requête récupération du résultat
			iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader)baseCatalogue.ExecuteQuery(req, LogASA.Database.returnType.DataReader);
			
			if(reader.Read())
			{
				parFamille.DonneesFamille.IDFamily = (short) reader.GetValue(0);
			}
			else
			{
				parFamille.DonneesFamille.IDFamily = -1;
			}
			// Fermeture du curseur de la base de donnée
			reader.Close();
		}
		#endregion
	}
}
