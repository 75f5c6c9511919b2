/*
 * Maps rows of the LienGammeFonctionUT table, which links a function to a range, onto
 * LogCatalogue.LienGammeFonction objects. GetLienGammeFonction keeps one shared instance per
 * function/range pair in a static hashtable, so each read of the same pair fills and returns the
 * same object. The list Lire queries by function, optionally narrowed to one range, fills the
 * cached objects column by column and attaches the function and a freshly read range. The
 * single-link Lire wraps it and returns the first match. CompleterID first resolves the ids of the
 * attached range and function, then checks whether the link exists and writes -1 into both ids
 * when it does not.
 */
using System;
using System.Globalization;
using System.Collections;
using iAnywhere.Data.AsaClient;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Persistance de la classe LienGammeFonction.
	/// </summary>
	public static class ADLienGammeFonctionPersistance
	{
		//Table des lienGammeFonction
		private static Hashtable m_lienGammeFonctionTable  = new Hashtable();

		public static LogCatalogue.LienGammeFonction GetLienGammeFonction( short idFonction, short idGamme)
		{
			LogCatalogue.LienGammeFonction lienGammeFonction;
			// The function id is shifted left by Const.KEY_SIZE bits and the range id is added,
			// packing both shorts into one int key.
			int id = Convert.ToInt32((idFonction << Const.KEY_SIZE) + idGamme);
			
			// Lookup and insertion happen under one lock so two threads asking for the same pair
			// cannot both try to add it; Hashtable.Add throws on a duplicate key.
			lock (m_lienGammeFonctionTable.SyncRoot)
			{
				lienGammeFonction = m_lienGammeFonctionTable[ id ] as LogCatalogue.LienGammeFonction;
				
				if (lienGammeFonction == null)
				{
					// A new link carries only its two ids; the remaining fields are filled in by
					// Lire from the database row.
					lienGammeFonction = new LogCatalogue.LienGammeFonction();
					lienGammeFonction.DonneesLienGammeFonction.IDGamme = idGamme;
					lienGammeFonction.DonneesLienGammeFonction.IDFonction = idFonction;
					m_lienGammeFonctionTable.Add(id, lienGammeFonction);
				}
			}
			return lienGammeFonction;
		}

		public static LogCatalogue.LienGammeFonction Lire(short parIDGamme, short parIDFonction,
			LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			LogCatalogue.ListeLienGammeFonction listeLienGammeFonction = new LogCatalogue.ListeLienGammeFonction();

			LogCatalogue.Fonction fonction = ADFonctionPersistance.GetFonction(parIDFonction);
			LogCatalogue.Gamme gamme = ADGammePersistance.GetGamme(parIDGamme);

			// If the function is null, the list overload returns at once and leaves the list
			// empty, so this overload then returns null.
			Lire(listeLienGammeFonction, fonction, gamme, baseCatalogue, cultureInfo);

			if (listeLienGammeFonction != null && listeLienGammeFonction.Count > 0)
			{
				return (LogCatalogue.LienGammeFonction)listeLienGammeFonction[0];
			}

			return null;
		}

		public static void Lire(LogCatalogue.ListeLienGammeFonction parListe,
			LogCatalogue.Fonction parFonction, LogCatalogue.Gamme parGamme,
			LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			if (parFonction == null)
			{
				return;
			}
			
			string requete;

			// Without a range, every link of the function is returned, one per matching row.
			if (parGamme != null)
			{
				requete = "SELECT nIdFonction, nIdGamme, " +
							"szNoticeFileName, szSchemaFileName, " +
							"szPictureFonctionFileName, szDescTechnique, nFonctionCombinaison, " +
							"nTypeFormeMecanisme " +
							"FROM LienGammeFonctionUT " +
							"WHERE nIdFonction = " + parFonction.DonneesFonction.ID.ToString() +
							" AND nIdGamme = " + parGamme.DonneesGamme.ID.ToString();
			}
			else
			{	
				requete = "SELECT nIdFonction, nIdGamme, " +
							"szNoticeFileName, szSchemaFileName, " +
							"szPictureFonctionFileName, szDescTechnique, nFonctionCombinaison, " +
							"nTypeFormeMecanisme " +
							"FROM LienGammeFonctionUT " +
							"WHERE nIdFonction = " + parFonction.DonneesFonction.ID.ToString();
			}
			AsaDataReader dataReader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, LogASA.Database.returnType.DataReader);

			while(dataReader.Read())
			{
				// Columns are read by position, so their order must match the SELECT list; both
				// ids and the two numeric columns are unboxed as short.
				LogCatalogue.LienGammeFonction lienGammeFonction = GetLienGammeFonction
					((short)dataReader.GetValue(0), (short)dataReader.GetValue(1));

				// A NULL column leaves the cached object's earlier value in place rather than
				// clearing it.
				if (dataReader.GetValue(2) != DBNull.Value)
				{
					lienGammeFonction.DonneesLienGammeFonction.FichierNotice = (string)dataReader.GetValue(2);
				}

				if (dataReader.GetValue(3) != DBNull.Value)
				{
					lienGammeFonction.DonneesLienGammeFonction.FichierSchema = (string)dataReader.GetValue(3);
				}

				if (dataReader.GetValue(4) != DBNull.Value)
				{
					lienGammeFonction.DonneesLienGammeFonction.FichierImage = (string)dataReader.GetValue(4);
				}

				if (dataReader.GetValue(5) != DBNull.Value)
				{
					lienGammeFonction.DonneesLienGammeFonction.Descriptif = (string)dataReader.GetValue(5);
				}

				if (dataReader.GetValue(6) != DBNull.Value)
				{
					lienGammeFonction.DonneesLienGammeFonction.FonctionCombinaison = (short)dataReader.GetValue(6);
				}

				if (dataReader.GetValue(7) != DBNull.Value)
				{
					lienGammeFonction.DonneesLienGammeFonction.TypeFormeMecanisme = (short)dataReader.GetValue(7);
				}

				lienGammeFonction.Fonction = parFonction;

				// The range is read again for each row from the row's own range id, even when
				// parGamme was supplied.
				lienGammeFonction.Gamme = ADGammePersistance.Lire
					(lienGammeFonction.DonneesLienGammeFonction.IDGamme, baseCatalogue, cultureInfo);

				parListe.Add(lienGammeFonction);
			}
			dataReader.Close();
		}

		public static void CompleterID(LogCatalogue.LienGammeFonction parLienGammeFonction, 
			LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			// The related objects' ids are completed first so the existence check below uses their
			// resolved ids.
			if (parLienGammeFonction.Gamme != null)
			{
				ADGammePersistance.CompleterID(parLienGammeFonction.Gamme, baseCatalogue, cultureInfo);
				parLienGammeFonction.DonneesLienGammeFonction.IDGamme = parLienGammeFonction.Gamme.DonneesGamme.ID;
			}
			
			if (parLienGammeFonction.Fonction != null)
			{
				ADFonctionPersistance.CompleterID(parLienGammeFonction.Fonction, baseCatalogue);
				parLienGammeFonction.DonneesLienGammeFonction.IDFonction = parLienGammeFonction.Fonction.DonneesFonction.ID;
			}

			String requete = "SELECT count(*) " +
				"FROM LienGammeFonctionUT " +
				"WHERE nIdGamme = " + parLienGammeFonction.DonneesLienGammeFonction.IDGamme.ToString() +
				" AND nIdFonction = " + parLienGammeFonction.DonneesLienGammeFonction.IDFonction.ToString();

			AsaDataReader dataReader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, LogASA.Database.returnType.DataReader);

			if (dataReader.Read())
			{
				// The count is unboxed as int; a count of zero means the link is not stored.
				if ((int)dataReader.GetValue(0) > 0)
				{
					parLienGammeFonction.DonneesLienGammeFonction.IDFonction = 
						parLienGammeFonction.DonneesLienGammeFonction.IDFonction;
					parLienGammeFonction.DonneesLienGammeFonction.IDGamme = 
						parLienGammeFonction.DonneesLienGammeFonction.IDGamme;
				}
				else
				{
					// -1 in both ids marks a link that is absent from the table.
					parLienGammeFonction.DonneesLienGammeFonction.IDFonction = -1;
					parLienGammeFonction.DonneesLienGammeFonction.IDGamme = -1;
				}
			}
			else
			{
				parLienGammeFonction.DonneesLienGammeFonction.IDFonction = -1;
				parLienGammeFonction.DonneesLienGammeFonction.IDGamme = -1;
			}
			
			dataReader.Close();
		}

	}
}
