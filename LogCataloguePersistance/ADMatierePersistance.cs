using System;
using System.Globalization;
using System.Collections;
using iAnywhere.Data.AsaClient;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Persistance de la classe Matiere.
	/// </summary>
	public static class ADMatierePersistance
	{
		//Table des matieres
		private static Hashtable m_matieresTable = new Hashtable();

		/// <summary>
		/// Returns the one cached Matiere for this ID and creates an empty one with only the ID set
		/// if needed. The lock stops two threads from both adding the key, which Hashtable.Add
		/// would reject. Keys are boxed shorts, so an int with the same value would not match.
		/// </summary>
		public static LogCatalogue.Matiere GetMatiere(short idMatiere)
		{
			LogCatalogue.Matiere matiere;
			
			lock (m_matieresTable.SyncRoot)
			{
				matiere = m_matieresTable[idMatiere] as LogCatalogue.Matiere;

				if (matiere == null)
				{
					matiere = new LogCatalogue.Matiere();
					matiere.DonneesMatiere.ID = idMatiere;
					m_matieresTable.Add(idMatiere, matiere);
				}
			}
			
			return matiere;
		}

		/// <summary>
		/// Permet de lire les informations sur les matières pour une gamme donnée.
		/// </summary>
		/// <param name="parGamme">Le gamme pour laquelle on veut les matières</param>
		/// <param name="baseCatalogue">La base de données du catalogue</param>
		/// <param name="cultureInfo">Le nom de la langue pour lire les données</param>
		public static void Lire(LogCatalogue.Gamme parGamme,
			bool parLectureEtendue,
			LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			// Only this overload empties the list. The others append to whatever list the caller
			// passes in.
			parGamme.ListeMatiere.Clear();
			String requete = "SELECT nIdMatiere, szMatiereName, szMatiereLabel, " +
								"nIdGamme, szPictureMatiereFileName, szDescMatiereFileName, " +
								"nType, nOrder " +
								"FROM MatiereUT " +
								"WHERE nIdGamme = " +
								parGamme.DonneesGamme.ID.ToString() +
								" ORDER BY nOrder " ;
			
			Lire(parGamme.ListeMatiere, requete, parLectureEtendue, baseCatalogue, cultureInfo);
		}

		/// <summary>
		/// Permet de lire les informations sur les matières pour une gamme donnée.
		/// </summary>
		/// <param name="parListe">La liste des matières à renseigner</param>
		/// <param name="parIDGamme">L'ID du gamme dont on cherche les matières</param>
		/// <param name="baseCatalogue">La base de données du catalogue</param>
		/// <param name="cultureInfo">Le nom de la langue pour lire les données</param>
		public static void Lire(LogCatalogue.ListeMatiere parListe, short parIDGamme,
			LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			String requete = "SELECT nIdMatiere, szMatiereName, szMatiereLabel, " +
				"nIdGamme, szPictureMatiereFileName, szDescMatiereFileName, nType," +
				" nOrder " +
				"FROM MatiereUT " +
				"WHERE nIdGamme = " +
				parIDGamme.ToString() +
				" ORDER BY nOrder " ;
			
			Lire(parListe, requete, false, baseCatalogue, cultureInfo);
		}

		/// <summary>
		/// Reads every matiere of every gamme, ordered by nOrder.
		/// </summary>
		public static void Lire(LogCatalogue.ListeMatiere parListe,
			bool parLectureEtendue,
			LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			String requete = "SELECT nIdMatiere, szMatiereName, szMatiereLabel, " +
				"nIdGamme, szPictureMatiereFileName, szDescMatiereFileName, nType, nOrder " +
				"FROM MatiereUT ORDER BY nOrder";
			
			Lire(parListe, requete, parLectureEtendue, baseCatalogue, cultureInfo);
		}

		public static void Lire(LogCatalogue.ListeMatiere parListe, string parRequete,
			bool parLectureEtendue,
			LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			AsaDataReader dataReader = (AsaDataReader)baseCatalogue.ExecuteQuery(parRequete, LogASA.Database.returnType.DataReader);

			while(dataReader.Read())
			{
				// Columns are read by position, so every query passed here must select these eight
				// columns in this order. The casts to short and string throw if a type differs, or
				// if a value is NULL in any column other than 5.
				LogCatalogue.Matiere matiere = GetMatiere((short)dataReader.GetValue(0));
				matiere.DonneesMatiere.Nom = (string)dataReader.GetValue(1);
				matiere.DonneesMatiere.Libelle = (string)dataReader.GetValue(2);
				matiere.DonneesMatiere.IDGamme = (short)dataReader.GetValue(3);
				matiere.DonneesMatiere.FichierImage = (string)dataReader.GetValue(4);
				
				// The instance is shared through the cache, so a NULL here keeps whatever
				// FichierDescriptif an earlier read set.
				if (dataReader.GetValue(5) != DBNull.Value)
				{
					matiere.DonneesMatiere.FichierDescriptif = (string)dataReader.GetValue(5);
				}

				matiere.DonneesMatiere.Type = (short)dataReader.GetValue(6);
				matiere.DonneesMatiere.Ordre = (short)dataReader.GetValue(7);
				
				// A normal read attaches the Gamme. An extended read loads the finitions instead
				// and leaves Gamme as it was.
				if (parLectureEtendue == false)
				{
					matiere.Gamme = ADGammePersistance.Lire(matiere.DonneesMatiere.IDGamme, baseCatalogue, cultureInfo);
				}
				else
				{
					ADFinitionPersistance.Lire(matiere, parLectureEtendue,
						baseCatalogue, cultureInfo);
				}
				parListe.Add(matiere);
			}
			
			dataReader.Close();
		}


		/// <summary>
		/// Permet de lire les informations sur la matière dont l'ID est en param.
		/// </summary>
		/// <param name="parIDMatiere">La matiere dont on cherche les informations</param>
		/// <param name="baseCatalogue">La base de données du catalogue</param>
		/// <param name="cultureInfo">Le nom de la langue pour lire les données</param>
		public static LogCatalogue.Matiere Lire(short parIDMatiere,
			bool parLectureEtendue,
			LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			// -1 stands for no matiere and returns null without querying.
			if (parIDMatiere == -1)
			{
				return null;
			}
			
			String requete = "SELECT nIdMatiere, szMatiereName, szMatiereLabel, " +
				"nIdGamme, szPictureMatiereFileName, szDescMatiereFileName, " +
				"nType, nOrder " +
				"FROM MatiereUT " +
				"WHERE nIdMatiere = " +
				parIDMatiere.ToString();

			return Lire(requete, parLectureEtendue, baseCatalogue, cultureInfo);
		}

		/// <summary>
		/// Permet de lire les informations sur la matière dont l'ID est en param.
		/// </summary>
		/// <param name="parIDMatiere">La matiere dont on cherche les informations</param>
		/// <param name="baseCatalogue">La base de données du catalogue</param>
		/// <param name="cultureInfo">Le nom de la langue pour lire les données</param>
		public static LogCatalogue.Matiere Lire(short parIDMatiere,
			LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			return ADMatierePersistance.Lire(parIDMatiere, false, baseCatalogue, cultureInfo);
		}

		public static LogCatalogue.Matiere Lire(string parRequete, bool parLectureEtendue,
			LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			
			AsaDataReader dataReader =
				(AsaDataReader)baseCatalogue.ExecuteQuery(parRequete, LogASA.Database.returnType.DataReader);

			// Only the first row is used, and no row gives null.
			if (dataReader.Read())
			{
				LogCatalogue.Matiere matiere = GetMatiere((short)dataReader.GetValue(0));
				matiere.DonneesMatiere.Nom = (string)dataReader.GetValue(1);
				matiere.DonneesMatiere.Libelle = (string)dataReader.GetValue(2);
				matiere.DonneesMatiere.IDGamme = (short)dataReader.GetValue(3);
				matiere.DonneesMatiere.FichierImage = (string)dataReader.GetValue(4);

				if (dataReader.GetValue(5) != DBNull.Value)
				{
					matiere.DonneesMatiere.FichierDescriptif = (string)dataReader.GetValue(5);
				}

				matiere.DonneesMatiere.Type = (short)dataReader.GetValue(6);
				matiere.DonneesMatiere.Ordre = (short)dataReader.GetValue(7);
				
				if (parLectureEtendue == false)
				{
					matiere.Gamme = ADGammePersistance.Lire(matiere.DonneesMatiere.IDGamme,
						baseCatalogue, cultureInfo);
				}
				else
				{
					ADFinitionPersistance.Lire(matiere, parLectureEtendue,
						baseCatalogue, cultureInfo);
				}
				dataReader.Close();
				return matiere;
			}
			else
			{
				dataReader.Close();
				return null;
			}
		}

		/// <summary>
		/// Permet de lire les informations d'une matiere en connaissant 
		/// son nom et son type (ld)
		/// </summary>
		/// <param name="parMatiere">La matiere à lire</param>
		/// <param name="baseCatalogue">La base de données du catalogue</param>
		public static void CompleterID(LogCatalogue.Matiere parMatiere,
			LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			// The gamme is resolved first so that the IDGamme used below matches it. Without a
			// Gamme, the current IDGamme is used.
			if (parMatiere.Gamme != null)
			{
				ADGammePersistance.CompleterID(parMatiere.Gamme, baseCatalogue, cultureInfo);
				parMatiere.DonneesMatiere.IDGamme = parMatiere.Gamme.DonneesGamme.ID;
			}

			// Quotes are doubled for the SQL literal, so l'or becomes l''or. Nom must not be null.
			string matiereNom = parMatiere.DonneesMatiere.Nom.Replace("'", "''");
			String requete = "SELECT nIdMatiere " +
								"FROM MatiereUT " +
								"WHERE szMatiereName = '" +
								matiereNom + "' " +
								"AND nIdGamme = " +
								parMatiere.DonneesMatiere.IDGamme + " AND nType = " +
								parMatiere.DonneesMatiere.Type + "";

			AsaDataReader dataReader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, LogASA.Database.returnType.DataReader);

			if (dataReader.Read())
			{
				parMatiere.DonneesMatiere.ID = (short)dataReader.GetValue(0);
			}
			else
			{
				// -1 marks a matiere that was not found, the same value Lire treats as no matiere.
				parMatiere.DonneesMatiere.ID = -1;
			}
			
			dataReader.Close();
		}
	}
}
