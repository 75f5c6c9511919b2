using System;
using System.Collections;
using System.Globalization;
using iAnywhere.Data.AsaClient;

using LogASA;
using LogCatalogue;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Couche d'accès aux données pour la sauvegarde des données dans la S.G.B.D.
	/// </summary>
	public static class ADFonctionPersistance
	{
		/// <summary>
		/// Table du monitoring
		/// </summary>
		static private Hashtable	m_fonctionsTable = new Hashtable();


		/// <summary>
		/// Permet de retrouver une fonction. 
		/// Si la fonction n'existe pas, on la crée
		/// </summary>
		public static Fonction GetFonction(Int16 idFonction)
		{
			Fonction fonction;
			// One shared Fonction per ID. Lire fills this same instance, so every holder sees the
			// latest read.
			lock (m_fonctionsTable.SyncRoot)
			{
				// On cherche le type dans la table
				fonction = m_fonctionsTable[idFonction] as Fonction;

				// Si on ne trouve pas la fonction, on la crée
				if (fonction == null)
				{
					fonction = new Fonction();
					fonction.DonneesFonction.ID = idFonction;
					// on ajoute le fonction dans la table
					m_fonctionsTable.Add(idFonction, fonction);
				}
			}

			return fonction;
		}


		/// <summary>
		/// Permet de lire une <b>Fonction</b>
		/// </summary>
		/// <param name="parIDFonction">ID à lire</param>
		/// <param name="baseCatalogue">Base à utiliser pour lire l'objet</param>
		/// <param name="cultureInfo"></param>
		/// <returns>Null si aucune fonction correspondante n'est trouvée</returns>
		public static Fonction Lire(Int16 parIDFonction, Database baseCatalogue, CultureInfo cultureInfo)
		{
			if (parIDFonction == -1)
			{
				return null;
			}

			string		stringSQL = "SELECT nIdFonction, szFonctionName, szFonctionLabel, nType, szFonctionLabel2, nTypeSupportFixation, nIdSymbolNew "
							+ "FROM FonctionUT WHERE nIdFonction = " + parIDFonction.ToString();
			
			AsaDataReader	reader = (AsaDataReader)baseCatalogue.ExecuteQuery(stringSQL, Database.returnType.DataReader);

			if (reader.Read())
			{
				Fonction		fonction = GetFonction((Int16)reader.GetValue(0));

				fonction.DonneesFonction.Nom = (string)reader.GetValue(1);				// szFonctionName
				fonction.DonneesFonction.Libelle = (string)reader.GetValue(2);			// szFonctionLabel
                fonction.DonneesFonction.Type = (Int16)reader.GetValue(3);				// nType
                // When a nullable column is NULL, the field keeps its previous value on the cached
                // instance, not a default.
                if (reader.GetValue(4) != DBNull.Value)
                {
                    fonction.DonneesFonction.Libelle2 = (string)reader.GetValue(4);			// szFonctionLabel2
                }
                if (reader.GetValue(5) != DBNull.Value)
                {
                    fonction.DonneesFonction.TypeSupportFixation = (Int16)reader.GetValue(5);	// nTypeSupportFixation
                }
                if (reader.GetValue(6) != DBNull.Value)
                {
                    fonction.DonneesFonction.IdSymbolNew = (Int16)reader.GetValue(6);			// nIdSymbolNew
                }
                // Lire le type
				fonction.Parent = ADFonctionTreePersistance.Lire(fonction, baseCatalogue, cultureInfo);

				// Lire les liens gammes-Fonction
				fonction.ListeLienGammeFonction.Clear();
				// The lists are cleared first because the cached instance may already hold entries
				// from an earlier read. Without this, entries would be duplicated.
				ADLienGammeFonctionPersistance.Lire(fonction.ListeLienGammeFonction, fonction, null, baseCatalogue, cultureInfo);

				// Lire les couleur des LienGammeFonction
				fonction.ListeLienGammeFonctionCouleurUT.Clear();
				ADLienGammeFonctionCouleurUTPersistance.Lire(fonction.ListeLienGammeFonctionCouleurUT, fonction, false, baseCatalogue, cultureInfo);

                // SymbolNew is only read for a real symbol ID. Otherwise any earlier value is
                // kept.
                if (fonction.DonneesFonction.IdSymbolNew != -1)
                {
                    fonction.SymbolNew = ADSymbolNewPersistance.Lire(fonction.DonneesFonction.IdSymbolNew, baseCatalogue);
                }

				reader.Close();
				return fonction;
			}

			reader.Close();
			return null;
		}

		/// <summary>
		/// Retrouves le type d'objet Fonction pour le nom donné.
		/// </summary>
		/// <param name="parNomFonction">Nom du type à retrouver</param>
		/// <param name="baseCatalogue">Base à utiliser pour lire l'objet</param>
		/// <param name="cultureInfo"></param>
		/// <returns>Null si aucun script correspondant n'est trouvé</returns>
		public static Fonction Lire(string parNomFonction, Database baseCatalogue, CultureInfo cultureInfo)
		{
			if (parNomFonction == "")
			{
				return null;
			}

			Fonction	fonction = new Fonction();
			fonction.DonneesFonction.Nom = parNomFonction;
			CompleterID(fonction, baseCatalogue);
			return Lire(fonction.DonneesFonction.ID, baseCatalogue, cultureInfo);
		}

		/// <summary>
		/// Lit les liste des fonctions
		/// </summary>
		/// <param name="parListeFonction">Listes des fonctions à remplir</param>
		/// <param name="parType">Type des fonctions</param>
		/// <param name="baseCatalogue">Base à utiliser pour lire l'objet</param>
		/// <param name="cultureInfo"></param>
		public static void Lire(ListeFonction parListeFonction, TypeFonction parType, Database baseCatalogue, CultureInfo cultureInfo)
		{
			string		stringSQL = "SELECT nIdFonction "
								+ "FROM FonctionUT WHERE nType = " + ((Int16)parType).ToString();


			AsaDataReader	reader = (AsaDataReader)baseCatalogue.ExecuteQuery(stringSQL, Database.returnType.DataReader);


			// Each ID triggers a full Lire with its nested queries, and functions that cannot be
			// read are skipped.
			while (reader.Read())
			{
				Fonction		fonction = Lire((Int16)reader.GetValue(0), baseCatalogue, cultureInfo);
				
				if (fonction != null)
				{
					parListeFonction.Add(fonction);
				}
			}


			reader.Close();
		}

        /// <summary>
        /// Compléter l'ID d'un objet
        /// </summary>
        /// <param name="parFonction">Objet à compléter</param>
        /// <param name="baseCatalogue">Base catalogue</param>
		public static void CompleterID(Fonction parFonction, Database baseCatalogue)
		{
			string		nom = parFonction.DonneesFonction.Nom;
			if (nom != null)
			{
				// Quotes are doubled so the name stays a single SQL literal, for example l'arbre
				// becomes 'l''arbre'.
				nom = nom.Replace("'", "''");
			}

			string		stringSQL = "SELECT nIdFonction "
								+ "FROM FonctionUT WHERE szFonctionName = '" + nom + "'";

			AsaDataReader	reader = (AsaDataReader)baseCatalogue.ExecuteQuery(stringSQL, Database.returnType.DataReader);

			if (reader.Read())
			{
				parFonction.DonneesFonction.ID = (Int16)reader.GetValue(0);
			}
			else
			{
				// -1 marks a name that is not found. If names are duplicated, the first row read
				// wins.
				parFonction.DonneesFonction.ID = (Int16)(-1);
			}

			reader.Close();
		}
	}
}
