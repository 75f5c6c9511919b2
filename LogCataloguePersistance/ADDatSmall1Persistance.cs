/*
 * Reads rows of the DatSmall_1 table into shared DatSmall1 objects; each row ties a reference id
 * and a model id to a short value. Objects are cached per (reference, model) pair by GetDatSmall1.
 * The Lire overloads query by reference (optionally limited to some models), by model, or by model
 * with references attached, and they fill the caller's list after clearing it. The name-based Lire
 * wraps the model-limited read for one reference, and the last overload uses it to filter a list
 * of references by one characteristic's value. Because objects are shared, a read updates every
 * holder of the same pair.
 */
using System;
using System.Globalization;
using System.Collections;
using iAnywhere.Data.AsaClient;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Persistance de la classe DatSmall1.
	/// </summary>
	public static class ADDatSmall1Persistance
	{
		//Table des datSmall1
		private static Hashtable m_datSmall1Table  = new Hashtable();

		public static LogCatalogue.DatSmall1 GetDatSmall1( short idRef, short idModel)
		{
			LogCatalogue.DatSmall1 datSmall1;
			// The reference id is shifted left by Const.KEY_SIZE bits and the model id is added,
			// packing the pair into one int key. The short is promoted to int before the shift.
			int id = Convert.ToInt32((idRef << Const.KEY_SIZE) + idModel);
			
			lock (m_datSmall1Table.SyncRoot)
			{
				datSmall1 = m_datSmall1Table[ id ] as LogCatalogue.DatSmall1;
				
				if (datSmall1 == null)
				{
					datSmall1 = new LogCatalogue.DatSmall1();
					datSmall1.DonneesDatSmall1.IDReference = idRef;
					datSmall1.DonneesDatSmall1.IDModel = idModel;
					m_datSmall1Table.Add(id, datSmall1);
				}
			}
			return datSmall1;
		}

		/// <summary>
		/// Lit une liste de carac en base et met les valeurs
		/// des caracs dans un dataset.
		/// </summary>
		/// <param name="parListeModel">Si non null, la liste des modèles dont on veut les caracs</param>
		public static void Lire(LogCatalogue.ListeDatSmall1 parListeDatSmall1, LogCatalogue.Reference parReference,
			LogCatalogue.ListeModel parListeModel,
			LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			// The list is emptied even when the reference has no id, so the caller only ever sees
			// this call's rows.
			parListeDatSmall1.Clear();

			if (parReference.DonneesReference.IDReference == -1)
			{
				return;
			}

			string requete = "SELECT nIdModel, nValue " +
				"FROM DatSmall_1 " +
				"WHERE nIdRef = " +
				parReference.DonneesReference.IDReference.ToString();

			// Adds a comma after each model but the last, and the last one closes the parenthesis.
			// For models 4, 7 and 9 the loop appends "4," and "7,", then the final step appends
			// "9)". A null or empty list leaves the query unrestricted, returning every model of
			// the reference.
			if (parListeModel != null && parListeModel.Count > 0)
			{
				requete += " AND nIdModel IN (";

				LogCatalogue.Model model = null;

				for (int i=0;i<parListeModel.Count - 1;i++)
				{
					model = parListeModel[i] as LogCatalogue.Model;
                    requete += model.DonneesModel.ID.ToString() + ",";
				}

				model = parListeModel[parListeModel.Count - 1] as LogCatalogue.Model;
				requete += model.DonneesModel.ID.ToString() + ")";
			}



			AsaDataReader dataReader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, LogASA.Database.returnType.DataReader);

			while(dataReader.Read())
			{
				LogCatalogue.DatSmall1 datSmall1 = GetDatSmall1
					(parReference.DonneesReference.IDReference, (short)dataReader.GetValue(0));

				// The model id comes from the row, so for each row the related model is taken from
				// its cache and read from the base.
				if (datSmall1.DonneesDatSmall1.IDModel != -1)
				{
					datSmall1.Modele = ADModelPersistance.GetModelByID(datSmall1.DonneesDatSmall1.IDModel);
					ADModelPersistance.Lire(datSmall1.Modele, baseCatalogue);
				}

				// A null nValue leaves Valeur untouched, so the shared object keeps whatever value
				// it held before.
				if (dataReader.GetValue(1) != DBNull.Value)
				{
					datSmall1.DonneesDatSmall1.Valeur = (short)dataReader.GetValue(1);
				}

				datSmall1.Reference = parReference;

				parListeDatSmall1.Add(datSmall1);
			}
			
			dataReader.Close();
		}

		/// <summary>
		/// Lit une ref en base et met les valeurs des caracs dans un ds
		/// </summary>
		public static LogCatalogue.DatSmall1 Lire(LogCatalogue.Reference parReference,
			string parCaracteristique,
			LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			// Resolves the characteristic name to its model and reads it, then reuses the list
			// overload with a one-model filter. The first row found is returned; null means the
			// reference has no value for that characteristic.
			LogCatalogue.Model modelCarac = ADModelPersistance.GetModelByName(parCaracteristique);
			ADModelPersistance.Lire(modelCarac, baseCatalogue);

			LogCatalogue.ListeModel listeModel = new LogCatalogue.ListeModel();
			listeModel.Add(modelCarac);

			LogCatalogue.ListeDatSmall1 listeModelModele = new LogCatalogue.ListeDatSmall1();
			Lire(listeModelModele, parReference, listeModel, baseCatalogue, cultureInfo);

			if (listeModelModele.Count > 0)
			{
				return listeModelModele[0] as LogCatalogue.DatSmall1;
			}

			return null;
		}

		/// <summary>
		/// Lit une liste de carac en base et met les valeurs
		/// des caracs dans un dataset. Les RefDatGrp n'ont pas de références associées.
		/// Ne marche pas pour les type File.
		/// </summary>
		public static void Lire(LogCatalogue.ListeDatSmall1 parListeDatSmall1,
			LogCatalogue.Model parModel,
			LogASA.Database baseCatalogue)
		{
			parListeDatSmall1.Clear();

			if (parModel.DonneesModel.ID == -1)
			{
				throw new LogCatalogue.IDNonDefiniException("parModel.DonneesModel.ID = -1");
			}

			// GROUP BY collapses duplicate (value, reference) rows and ORDER BY sorts the list by
			// value. Reference is not set on the objects here, unlike in LireAvecReference.
			String requete = "SELECT nValue, nIdRef " +
				"FROM DatSmall_1 " +
				"WHERE nIdModel = " +
				parModel.DonneesModel.ID.ToString() + 
				" GROUP BY nValue, nIdRef ORDER BY nValue";

			AsaDataReader dataReader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, LogASA.Database.returnType.DataReader);

			while(dataReader.Read())
			{
				LogCatalogue.DatSmall1 datSmall1 = GetDatSmall1
					((short)dataReader.GetValue(1) , parModel.DonneesModel.ID);

				if (dataReader.GetValue(0) != DBNull.Value)
				{
					datSmall1.DonneesDatSmall1.Valeur = (short)dataReader.GetValue(0);
				}

				datSmall1.Modele = parModel;

				parListeDatSmall1.Add(datSmall1);
			}

			dataReader.Close();
		}

		public static void LireAvecReference(LogCatalogue.ListeDatSmall1 parListeDatSmall1,
			LogCatalogue.Model parModel,
			LogASA.Database baseCatalogue)
		{
			parListeDatSmall1.Clear();

			if (parModel.DonneesModel.ID == -1)
			{
				throw new LogCatalogue.IDNonDefiniException("parModel.DonneesModel.ID = -1");
			}

			// The same query without grouping or ordering. Each object also gets its reference
			// from the reference cache, keyed by the row's nIdRef.
			String requete = "SELECT nValue, nIdRef " +
				"FROM DatSmall_1 " +
				"WHERE nIdModel = " +
				parModel.DonneesModel.ID.ToString();

			AsaDataReader dataReader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, LogASA.Database.returnType.DataReader);

			while(dataReader.Read())
			{
				LogCatalogue.DatSmall1 datSmall1 = GetDatSmall1
					((short)dataReader.GetValue(1) , parModel.DonneesModel.ID);

				if (dataReader.GetValue(0) != DBNull.Value)
				{
					datSmall1.DonneesDatSmall1.Valeur = (short)dataReader.GetValue(0);
				}

				datSmall1.Modele = parModel;

				datSmall1.Reference = ADReferencePersistance.GetReference((short)dataReader.GetValue(1));

				parListeDatSmall1.Add(datSmall1);
			}

			dataReader.Close();
		}

		/// <summary>
		/// Filters listeRefs into listeRefRecherchee by one characteristic. With egal true,
		/// references whose value equals valeur are kept; with egal false, those whose value
		/// differs are kept. For valeur 2 and egal false, a reference holding 3 is added and one
		/// holding 2 is not. References with no row for the characteristic are skipped in both
		/// modes.
		/// </summary>
		public static void Lire(LogCatalogue.ListeReference listeRefs,
			LogCatalogue.ListeReference listeRefRecherchee,
			short valeur, string caracteristique,
			bool egal, LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			foreach(LogCatalogue.Reference reference in listeRefs)
			{
				LogCatalogue.DatSmall1 datSmall1 = Lire(reference, caracteristique, baseCatalogue, cultureInfo);
				
				if (datSmall1 != null)
				{
					if ((datSmall1.DonneesDatSmall1.Valeur == valeur && egal != false) ||
						(datSmall1.DonneesDatSmall1.Valeur != valeur && egal == false))
					{
						// Contains stops a reference from being added twice. The reference's own
						// details are read only when its label is still empty.
						if (listeRefRecherchee.Contains(reference) == false)
						{
							if (reference.DonneesReference.Libelle == string.Empty)
							{
								ADReferencePersistance.Lire(reference, null, false, false, baseCatalogue, cultureInfo);
							}
							listeRefRecherchee.Add(reference);
						}
					}
				}
			}
		}
	}
}
