using System;
using System.Globalization;
using System.Text;
using System.Collections;

using iAnywhere.Data.AsaClient;

using LogBase;
using LogASA;
using LogCatalogue;

namespace LogCataloguePersistance
{
	
	///#################################################
	///		CLASSE		:ADBehFamRulePersistance
	///		RESUME		:Gere la persistance des BehFamRule dans la base ASA
	///#################################################
	public static class ADBehFamRulePersistance
	{
		#region Attributs
		/// <summary>
		/// Contient les differentes instance de regle comportementale
		/// </summary>
		private static Hashtable m_behavFamRuleTable = new Hashtable(); // Le type de m_behavFamRuleTable est Hashtable
		#endregion
	
		#region Méthode(s)

		/// <summary>
		/// Retourne l'EA associé à la règle d'ID idBehavFamRule et la famille d'ID idBehavFam
		/// </summary>
		/// <param name="idBehavFamRule">ID de l'EA recherché</param>
		/// <param name="idBehavFam">ID de la famille d'EA recherché</param>   
		/// <returns>instance d'un objet BehFamRule </returns>
		public static LogCatalogue.BehFamRule GetBehavFamRule(short idBehavFamRule, short idBehavFam)
		{
			LogCatalogue.BehFamRule retValue;
            // The rule id is shifted by Const.KEY_SIZE and the family id is added. The same rule
            // id under two families gives two instances. Keys stay distinct only while idBehavFam
            // is non-negative and fits in KEY_SIZE bits.
            int cle = Convert.ToInt32(((idBehavFamRule << Const.KEY_SIZE)+idBehavFam));
			// Find-or-create is atomic under the lock, so there is one shared instance per (rule,
			// family) pair.
			lock (m_behavFamRuleTable.SyncRoot)
			{
				retValue = m_behavFamRuleTable[cle] as BehFamRule;
				if (retValue == null)
				{
					retValue = new BehFamRule();
					retValue.DonneesBehFamRule.IDBehFamRule = idBehavFamRule;
					retValue.DonneesBehFamRule.IDBehFam = idBehavFam;
					m_behavFamRuleTable.Add(cle, retValue);
				}//if (retValue == null)
			}//lock (m_behavFamRuleTable.SyncRoot)
			return retValue;
		}//Fin de la méthode GetBehavFamRule

		/// <summary>
		/// Méthode s'occupant de la lecture d'une règle d'EA dans la base de données ASA
		/// </summary>
		/// <param name="parBehFamRule">Instance de la règle à lire dans la base ASA</param>
		/// <param name="baseCatalogue">Base de données ASA de la source des données</param>
		/// <param name="cultureInfo">Information sur la culture languageCode_countryCode</param>
		public static void Lire(LogCatalogue.BehFamRule parBehFamRule, LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			// Vérification que l'ID du BehavFamRule est définie
			if (parBehFamRule.DonneesBehFamRule.IDBehFamRule == -1)
			{
				// -1 marks an undefined rule id. Reading it is refused.
				throw new IDNonDefiniException("parBehFamRule.DonneesBehFamRule.IDBehFamRule = -1");
			}//if (parBehFamRule.DonneesBehFamRule.IDBehFamRule == -1)

			// Once loaded, the cached instance is not read again.
			if (parBehFamRule.IsEtatSauvegarde())
                return;

			// Préparation de la chaîne de requête pour la base de données
			string query = "SELECT nRuleType, nIdBehav1, nIdBehav2, nIdBehav3, nIdBehav4, nIdBehav5, nQte "
							+ "FROM BehFamRule "
							+ "WHERE nIdBehRule = " + parBehFamRule.DonneesBehFamRule.IDBehFamRule.ToString()
							+ (parBehFamRule.DonneesBehFamRule.IDBehFam != -1 ? " AND nIdBehFam = " + parBehFamRule.DonneesBehFamRule.IDBehFam.ToString() : "");
			// Réalisation de la requete et récupération du résultat dans un DataReader
            AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(query, LogASA.Database.returnType.DataReader);
			if (reader.Read())
			{
				// RuleType, IDBehav1 and Quantite are cast without a DBNull check, so a NULL in
				// those columns throws InvalidCastException.
				parBehFamRule.DonneesBehFamRule.RuleType = (short)reader.GetValue(0);
				parBehFamRule.DonneesBehFamRule.IDBehav1 = (short)reader.GetValue(1);
				// Behaviour slots 2 to 5 are optional. A NULL column leaves the slot with the
				// value it already had.
				if (reader.GetValue(2) != DBNull.Value) parBehFamRule.DonneesBehFamRule.IDBehav2 = (short)reader.GetValue(2);
				if (reader.GetValue(3) != DBNull.Value) parBehFamRule.DonneesBehFamRule.IDBehav3 = (short)reader.GetValue(3);
				if (reader.GetValue(4) != DBNull.Value) parBehFamRule.DonneesBehFamRule.IDBehav4 = (short)reader.GetValue(4);
				if (reader.GetValue(5) != DBNull.Value) parBehFamRule.DonneesBehFamRule.IDBehav5 = (short)reader.GetValue(5);
				
				parBehFamRule.DonneesBehFamRule.Quantite = (short)reader.GetValue(6);
				
				// A slot holding -1 has no behaviour. Every other slot is resolved through the
				// shared Behav cache and loaded.
				if (parBehFamRule.DonneesBehFamRule.IDBehav1 != -1)
				{
					parBehFamRule.Behav1 = ADBehavPersistance.GetBehav(parBehFamRule.DonneesBehFamRule.IDBehav1);
					ADBehavPersistance.Lire(parBehFamRule.Behav1, baseCatalogue);
				}//if(parBehFamRule.DonneesBehFamRule.IDBehav1 != -1)

				if (parBehFamRule.DonneesBehFamRule.IDBehav2 != -1)
				{
					parBehFamRule.Behav2 = ADBehavPersistance.GetBehav(parBehFamRule.DonneesBehFamRule.IDBehav2);
					ADBehavPersistance.Lire(parBehFamRule.Behav2, baseCatalogue);
				}//if(parBehFamRule.DonneesBehFamRule.IDBehav2 != -1)		

				if (parBehFamRule.DonneesBehFamRule.IDBehav3 != -1)
				{
					parBehFamRule.Behav3 = ADBehavPersistance.GetBehav(parBehFamRule.DonneesBehFamRule.IDBehav3);
					ADBehavPersistance.Lire(parBehFamRule.Behav3, baseCatalogue);
				}//if(parBehFamRule.DonneesBehFamRule.IDBehav3 != -1)		
	
				if (parBehFamRule.DonneesBehFamRule.IDBehav4 != -1)
				{
					parBehFamRule.Behav4 = ADBehavPersistance.GetBehav(parBehFamRule.DonneesBehFamRule.IDBehav4);
					ADBehavPersistance.Lire(parBehFamRule.Behav4, baseCatalogue);
				}//if(parBehFamRule.DonneesBehFamRule.IDBehav4 != -1)		

				if (parBehFamRule.DonneesBehFamRule.IDBehav5 != -1)
				{
					parBehFamRule.Behav5 = ADBehavPersistance.GetBehav(parBehFamRule.DonneesBehFamRule.IDBehav5);
					ADBehavPersistance.Lire(parBehFamRule.Behav5, baseCatalogue);
				}//if(parBehFamRule.DonneesBehFamRule.IDBehav5 != -1)		

                // The rule is marked loaded only after a row was read. A missing row leaves it
                // unloaded, so the next call queries again.
                parBehFamRule.EtatSauvegarde();
			}// End of if(reader.Read())
			reader.Close();
		}//Fin de la méthode Lire

		/// <summary>
		/// Méthode s'occupant de la lecture des règles d'une famille dans la base de données ASA
		/// </summary>
		/// <param name="parListeBehFamRule">Liste des règles</param>
		/// <param name="parBehFam">Instance de la FamEA à lire dans la base ASA</param>
		/// <param name="baseCatalogue">Base de données ASA de la source des données</param>
		/// <param name="cultureInfo">Information sur la culture languageCode_countryCode</param>
		public static void Lire(LogCatalogue.ListeBehFamRule parListeBehFamRule, LogCatalogue.BehFam parBehFam, LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			// Vérification que l'ID de la BehFam est définie
			if (parBehFam.DonneesBehFam.ID == -1)
			{
				throw new IDNonDefiniException("parBehFam.DonneesBehFam.ID = -1");
			}//if (parBehFam.DonneesBehFam.ID == -1)

			// Préparation de la chaîne de requête pour la base de données
			string query = "SELECT nIdBehRule "
							+ "FROM BehFamRule "
							+ "WHERE nIdBehFam = " + parBehFam.DonneesBehFam.ID.ToString();
			// Réalisation de la requete et récupération du résultat dans un DataReader
            AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(query, LogASA.Database.returnType.DataReader);
			while (reader.Read())
			{
                // The rule is keyed with this family's id, so rules shared across families stay
                // separate instances.
                LogCatalogue.BehFamRule regle = GetBehavFamRule((short)reader.GetValue(0), parBehFam.DonneesBehFam.ID);
				// A rule id of -1 is not read, but the instance is still linked to the family and
				// added to the list.
				if (regle.DonneesBehFamRule.IDBehFamRule != -1)
				{
					Lire(regle, baseCatalogue, cultureInfo);
				}//if (regle.DonneesBehFamRule.IDBehFamRule != -1)
				// The family link is set on every call, even when the rule was already cached.
				regle.BehFam = parBehFam;
				// The list is not cleared first, so repeated calls append the same instances
				// again.
				parListeBehFamRule.Add(regle);
			}// End of while(reader.Read())
			reader.Close();
		}//Fin de la méthode Lire

		/// <summary>
		/// Méthode s'occupant de l'écriture d'une BehFamRule dans la base de données ASA
		/// </summary>
		/// <param name="parBehFamRule">Instance de l'objet BehFamRule à ecrire dans la base ASA</param>
		/// <param name="baseCatalogue">Base de données ASA de la source des données</param>   
		public static void Ecrire(LogCatalogue.BehFamRule parBehFamRule, LogASA.Database baseCatalogue)
		{
			// Appel de la méthode de persistance étendue
			ADBehFamRulePersistance.Ecrire(parBehFamRule, false, baseCatalogue);
		}
		
		/// <summary>
		/// Méthode s'occupant de l'écriture d'une BehFamRule dans la base de données ASA
		/// </summary>
		/// <param name="parBehFamRule">Instance de l'objet BehFamRule à écrire dans la base ASA</param>
		/// <param name="parEcritureEtendue">true si l'on désire écrire aussi le parent et les objets liées; false sinon</param>
		/// <param name="baseCatalogue">Base de données ASA de la source des données</param>   
		public static void Ecrire(LogCatalogue.BehFamRule parBehFamRule, bool parEcritureEtendue, LogASA.Database baseCatalogue)
		{
			// Vérification que l'ID de la BehFam est définie
			if (parBehFamRule.DonneesBehFamRule.IDBehFam == -1)
			{
				// Only the family id is checked. The rule id and every behaviour id, including -1,
				// are written as they are.
				throw new IDNonDefiniException("parBehFamRule.DonneesBehFamRule.IDBehFam = -1");
			}//if(parBehFamRule.DonneesBehFamRule.IDBehFam == -1)

			// Construction de la chaîne de commande
			// Insertion dans la table BehFamRule
			StringBuilder query = new StringBuilder("INSERT INTO BehFamRule(nIdBehFam, nIdBehRule, nRuleType, nIdBehav1, nIdBehav2, nIdBehav3, nIdBehav4, nIdBehav5, nQte) values (", 320);
			// All values are numbers, so they are appended without quoting.
			query.Append(parBehFamRule.DonneesBehFamRule.IDBehFam);
			query.Append(", ");
			query.Append(parBehFamRule.DonneesBehFamRule.IDBehFamRule);
			query.Append(", ");
			query.Append(parBehFamRule.DonneesBehFamRule.RuleType);
			query.Append(", ");
			query.Append(parBehFamRule.DonneesBehFamRule.IDBehav1);
			query.Append(", ");
			query.Append(parBehFamRule.DonneesBehFamRule.IDBehav2);
			query.Append(", ");
			query.Append(parBehFamRule.DonneesBehFamRule.IDBehav3);
			query.Append(", ");
			query.Append(parBehFamRule.DonneesBehFamRule.IDBehav4);
			query.Append(", ");
			query.Append(parBehFamRule.DonneesBehFamRule.IDBehav5);
			query.Append(", ");
			query.Append(parBehFamRule.DonneesBehFamRule.Quantite);
			query.Append(")");

			// Exécution de la commande
			baseCatalogue.Insert(query.ToString());
		}//Fin de la méthode Ecrire

		/// <summary>
		/// Méthode s'occupant de la modification d'une BehavFamRule dans la base de données ASA
		/// </summary>
		/// <param name="parBehFamRule">Instance de l'objet BehFamRule à modifier dans la base ASA</param>
		/// <param name="baseCatalogue">Base de données ASA de la source des données</param>   
		public static void Modifier(LogCatalogue.BehFamRule parBehFamRule, LogASA.Database baseCatalogue)
		{
			// Appel de la méthode de persistance étendue
			ADBehFamRulePersistance.Modifier(parBehFamRule, false, baseCatalogue);
		}//Fin de la méthode Modifier
		
		/// <summary>
		/// Méthode s'occupant de la modification d'une BehFamRule dans la base de données ASA
		/// </summary>
		/// <param name="parBehFamRule">Instance de l'objet BehFamRule à modifier dans la base ASA</param>
		/// <param name="parMiseAJourEtendue">true si l'on désire aussi modifier les objets liées; false sinon</param>
		/// <param name="baseCatalogue">Base de données ASA de la source des données</param>   
		public static void Modifier(LogCatalogue.BehFamRule parBehFamRule, bool parMiseAJourEtendue, LogASA.Database baseCatalogue)
		{
			// Vérification que l'ID de la BehFam est définie
			if (parBehFamRule.DonneesBehFamRule.IDBehFam == -1)
			{
				// Only the family id is checked before the update.
				throw new IDNonDefiniException("parBehFamRule.DonneesBehFamRule.IDBehFam = -1");
			}//if(parBehFamRule.DonneesBehFamRule.IDBehFam == -1)

			//Construction de la chaîne de commande
			StringBuilder query = new StringBuilder("UPDATE BehFamRule SET nIdBehRule = ", 320);
			// nIdBehRule is set to the same value the WHERE clause matches, so the row's key never
			// changes here.
			query.Append(parBehFamRule.DonneesBehFamRule.IDBehFamRule);
			query.Append(", nRuleType = ");
			query.Append(parBehFamRule.DonneesBehFamRule.RuleType);
			query.Append(", nIdBehav1 = ");
			query.Append(parBehFamRule.DonneesBehFamRule.IDBehav1);
			query.Append(", nIdBehav2 = ");
			query.Append(parBehFamRule.DonneesBehFamRule.IDBehav2);
			query.Append(", nIdBehav3 = ");
			query.Append(parBehFamRule.DonneesBehFamRule.IDBehav3);
			query.Append(", nIdBehav4 = ");
			query.Append(parBehFamRule.DonneesBehFamRule.IDBehav4);
			query.Append(", nIdBehav5 = ");
			query.Append(parBehFamRule.DonneesBehFamRule.IDBehav5);
			query.Append(", nQte = ");
			query.Append(parBehFamRule.DonneesBehFamRule.Quantite);
			// The row is found by family id and rule id together. A pair with no row updates
			// nothing.
			query.Append(" WHERE nIdBehFam = ");
			query.Append(parBehFamRule.DonneesBehFamRule.IDBehFam);
			query.Append(" AND nIdBehRule = ");
			query.Append(parBehFamRule.DonneesBehFamRule.IDBehFamRule);

			//Execution de la commande
			baseCatalogue.Update(query.ToString());
		}//Fin de la méthode Modifier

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
				parBehav.DonneesBehav.ID = (short)reader.GetValue(0);
			}// End of if(reader.Read())
			else
			{
                // -1 marks a behaviour name that is not in the Behav table.
                parBehav.DonneesBehav.ID = (short)(-1);
			}
			reader.Close();
		}//Fin de la méthode CompleterID

		/// <summary>
		/// Retourne un booléen indiquant si cet EA est utilise ou pas
		/// </summary>
		/// <param name="parBehav">Instance de l'objet Behav a verifier.</param>
		/// <param name="baseCatalogue">Base de données ASA de la source des données</param>
		/// <param name="cultureInfo">Information sur la culture languageCode_countryCode</param>
		public static bool Utilise(LogCatalogue.Behav parBehav, LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
            // The id comes from ADBehavPersistance.CompleterID and overwrites any id already on
            // parBehav.
            ADBehavPersistance.CompleterID(parBehav, baseCatalogue);
            if (parBehav.DonneesBehav.ID == -1)
            {
                return false;
            }

            // A rule counts when the behaviour is in any of its five slots. Count(*) counts rows,
            // so a rule that uses it in two slots counts once.
            StringBuilder query = new StringBuilder("SELECT Count(*) FROM BehFamRule WHERE nIdBehav1 = ", 300);
            query.Append(parBehav.DonneesBehav.ID);
			query.Append(" OR nIdBehav2 = ");
			query.Append(parBehav.DonneesBehav.ID);
			query.Append(" OR nIdBehav3 = ");
			query.Append(parBehav.DonneesBehav.ID);
			query.Append(" OR nIdBehav4 = ");
			query.Append(parBehav.DonneesBehav.ID);
			query.Append(" OR nIdBehav5 = ");
			query.Append(parBehav.DonneesBehav.ID);

			// Execution de la commande et récuperation du résultat
            AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(query.ToString(), LogASA.Database.returnType.DataReader);
			// Lecture du nombre d'utilisations
			if (reader.Read() && (int)reader.GetValue(0) > 0 )
			{
                reader.Close();
				return true;
			}// End of if(reader.Read())
			reader.Close();
			return false;
		}//Fin de la méthode Utilise
		#endregion Méthode(s)
	}//Fin de la classe ADBehFamRulePersistance
}
