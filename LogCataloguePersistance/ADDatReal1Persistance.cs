/*
 * Reads float values from the DatReal_1 table for each reference and model, into shared DatReal1
 * objects cached by the pair of ids. GetDatReal1 supplies the cached instance, and the Lire
 * overloads fill it in three ways: by reference with an optional list of models, by a single named
 * model, or by model for all references in ascending value order. The last overload uses the
 * single-model read to filter a list of references by whether their value equals a given number,
 * and loads a kept reference's details when its label is empty.
 */
using System;
using System.Data;
using System.Collections;
using System.Globalization;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogCatalogue;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Description résumée de ADDatReal1.
	/// </summary>
	public static class ADDatReal1Persistance
	{

		#region fields

		// Container for the lazy loaded properties
		private static Hashtable m_datReal1Table = new Hashtable();
		#endregion fields

		#region Static methods

		// get DatReal1 instance
		public static DatReal1 GetDatReal1(short idRef, short idModel)
		{
			DatReal1 datReal1;
			// The key packs both ids into one int: the reference id shifted left by Const.KEY_SIZE
			// bits, plus the model id. For instance, with a shift of 16, reference 3 and model 5
			// would give 3 × 65536 + 5 = 196613. Lookups must pack the ids the same way, because
			// an int key never matches a short key in the Hashtable.
			int idDatReal1 = System.Convert.ToInt32((idRef << Const.KEY_SIZE) + idModel);

			lock (m_datReal1Table.SyncRoot) 
			{  // thread safe programming

				datReal1 = m_datReal1Table[idDatReal1] as DatReal1;

				if (datReal1 == null)
				{

					datReal1 = new DatReal1();
					datReal1.DonneesDatReal1.IDReference = idRef;
					datReal1.DonneesDatReal1.IDModel = idModel;
					m_datReal1Table.Add(idDatReal1, datReal1);
				}
			}

			return datReal1;
		}
		#endregion Static methods


		public static void Lire(ListeDatReal1 parListeDatReal1, Reference parReference, ListeModel parListeModel, Database baseCatalogue, CultureInfo cultureInfo)
		{
			// The list is cleared before the id check, so it is empty even when the method throws.
			parListeDatReal1.Clear();
			if (parReference.DonneesReference.IDReference == -1)
			{
				throw (new IDNonDefiniException("parReference.DonneesReference.IDReference = -1"));
			}
			string szRequete = "SELECT nIdModel, fValue FROM DatReal_1 WHERE nIdRef = " + parReference.DonneesReference.IDReference;
			// With a null or empty model list, every row for the reference is read; otherwise an
			// IN clause restricts the rows to those models.
			if ( parListeModel != null && parListeModel.Count > 0)
			{
				szRequete += " AND nIdModel IN (";
				Model model = null;
				// Every model but the last is followed by a comma, and the last one closes the
				// parenthesis; ids 4, 7 and 9 give " AND nIdModel IN (4,7,9)".
				for ( int i = 0; i < parListeModel.Count - 1; i++)
				{
					model = parListeModel[i] as Model;
					szRequete += model.DonneesModel.ID + ",";
				}
				model = parListeModel[parListeModel.Count - 1] as Model;
				szRequete += model.DonneesModel.ID + ")";
			}
			AsaDataReader odbcReader = (AsaDataReader)baseCatalogue.ExecuteQuery ( szRequete, Database.returnType.DataReader );
			while (odbcReader.Read())
			{
				DatReal1 datReal1 = GetDatReal1(parReference.DonneesReference.IDReference, (short)odbcReader.GetValue(0));
				// The shared Model is fetched and read for every row, unless the row's model id is
				// -1.
				if (datReal1.DonneesDatReal1.IDModel != -1)
				{
					datReal1.Modele = ADModelPersistance.GetModelByID(datReal1.DonneesDatReal1.IDModel);
					ADModelPersistance.Lire(datReal1.Modele, baseCatalogue);
				}
				// A NULL fValue leaves Valeur as it was after any earlier read of this pair.
				if (odbcReader.GetValue(1) != DBNull.Value)
				{
					datReal1.DonneesDatReal1.Valeur = (float)odbcReader.GetValue(1);
				}
				// The instance is shared, so setting Reference here also changes it for every
				// other holder of this pair.
				datReal1.Reference = parReference;
				parListeDatReal1.Add ( datReal1 );
			}
			odbcReader.Close();
		}


		public static DatReal1 Lire(Reference parReference, string parCaracteristique, Database baseCatalogue, CultureInfo cultureInfo)
		{
			Model model = ADModelPersistance.GetModelByName(parCaracteristique);
			ADModelPersistance.Lire(model, baseCatalogue);
			ListeModel parListeModel = new ListeModel();
			parListeModel.Add(model);
			ListeDatReal1 parListeDatReal1 = new ListeDatReal1();
			// This reuses the list overload, restricted to this one model.
			ADDatReal1Persistance.Lire(parListeDatReal1, parReference,
				parListeModel, baseCatalogue, cultureInfo);
			// The first row found is returned, or null when the reference has no value for this
			// model.
			if (parListeDatReal1.Count > 0)
			{
				return parListeDatReal1[ 0 ] as DatReal1 ;
			}
			return null;
		}

		public static void Lire(ListeDatReal1 parListeDatReal1, Model parModel, Database baseCatalogue)
		{
			parListeDatReal1.Clear();
			if (parModel.DonneesModel.ID == -1)
			{
				throw (new IDNonDefiniException("parModel.DonneesModel.ID = -1"));
			}
			// GROUP BY on both columns folds identical value and reference pairs into one row, and
			// ORDER BY returns them in ascending value.
			string szRequete = "SELECT fValue, nIdRef FROM DatReal_1 WHERE nIdModel = " + parModel.DonneesModel.ID
					+ " GROUP BY fValue, nIdRef ORDER BY fValue";
			AsaDataReader odbcReader = (AsaDataReader)baseCatalogue.ExecuteQuery ( szRequete, Database.returnType.DataReader );
			while (odbcReader.Read())
			{
				DatReal1 datReal1 = GetDatReal1((short)odbcReader.GetValue(1), parModel.DonneesModel.ID);
				if (odbcReader.GetValue(0) != DBNull.Value)
				{
					datReal1.DonneesDatReal1.Valeur = (float)odbcReader.GetValue(0);
				}
				datReal1.Modele = parModel;
				parListeDatReal1.Add ( datReal1 );
			}
			odbcReader.Close();
		}


		public static void Lire(ListeReference listeRefs, ListeReference listeRefRecherchee, float valeur, string caracteristique,
			bool egal, Database baseCatalogue, CultureInfo cultureInfo)
		{
			// Each reference costs a separate model read and a separate DatReal_1 query.
			foreach (Reference reference in listeRefs)
			{
				DatReal1 datReal1 = Lire(reference, caracteristique, baseCatalogue, cultureInfo);
				if (datReal1 != null)
				{
					// egal chooses between keeping exact matches and keeping every other value;
					// the floats are compared exactly. References with no value for the
					// characteristic are kept in neither case.
					if ((datReal1.DonneesDatReal1.Valeur == valeur && egal == true)
						|| (datReal1.DonneesDatReal1.Valeur != valeur && egal == false))
					{
						if (!listeRefRecherchee.Contains(reference))
						{
							// A reference whose label is empty is read through
							// ADReferencePersistance.Lire before it is added; the Contains check
							// stops a reference from being added twice.
							if (reference.DonneesReference.Libelle == string.Empty)
							{
								ADReferencePersistance.Lire(reference, null,
									false, false, baseCatalogue, cultureInfo);
							}
							listeRefRecherchee.Add(reference);
						}
					}
				}
			}
		}
	}
}
