/*
 * Loads DatLong_1 rows into cached DatLong1 objects, each row being a long value for one reference
 * and one model. One Lire reads all rows of a reference, optionally limited to a set of models,
 * and links each object to its read model. The other Lire reads all references of one model,
 * ordered by value. Both get their objects through GetDatLong1, so the same pair always gives the
 * same instance.
 */
using System;
using System.Data;
using System.Collections;
using System.Globalization;
using LogASA;
using LogCatalogue;
using iAnywhere.Data.AsaClient;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Description résumée de ADDatLong1Persistance.
	/// </summary>
	public static class ADDatLong1Persistance
	{
		static private Hashtable m_datLong1Table = new Hashtable();
	
		static public DatLong1 GetDatLong1(short idRef, short idModel)
		{
			DatLong1 datLong1;
			// The reference id is shifted left by Const.KEY_SIZE and the model id is added,
			// packing the pair into one int key.
			int key = Convert.ToInt32((idRef << Const.KEY_SIZE)+(idModel));

			lock(m_datLong1Table.SyncRoot)
			{
				datLong1 = m_datLong1Table[key] as DatLong1;

				if(datLong1 == null)
				{
					datLong1 = new DatLong1();
					datLong1.DonneesDatLong1.IDReference = idRef;
					datLong1.DonneesDatLong1.IDModel = idModel;
					m_datLong1Table.Add(key, datLong1);
				}
			}
			return datLong1;
		}

		static public void Lire(ListeDatLong1 parListeDatLong1, Reference parReference,
								ListeModel parListeModel, Database baseCatalogue,
								CultureInfo cultureInfo)
		{
			// The list is cleared before the id check, so it is empty even when the exception is
			// thrown.
			parListeDatLong1.Clear();
			if(parReference.DonneesReference.IDReference == -1)
			{
				throw new IDNonDefiniException("parReference.DonneesReference.IDReference = -1");
			}
			string lSQLStatement = "SELECT nIdModel, lValue FROM DatLong_1 WHERE nIdRef = " + parReference.DonneesReference.IDReference.ToString();
			// Appends an IN filter listing every model id separated by commas. For models 4, 9 and
			// 12 the text is AND nIdModel IN (4,9,12), and a null or empty list applies no model
			// filter.
			if(parListeModel != null && parListeModel.Count > 0)
			{
				lSQLStatement += " AND nIdModel IN (";
				Model model = null;
				for(int index = 0; index < parListeModel.Count - 1; index++)
				{
					model = parListeModel[index] as Model;
					lSQLStatement += model.DonneesModel.ID.ToString() + ",";
				}
				model = parListeModel[parListeModel.Count - 1] as Model;
				lSQLStatement += model.DonneesModel.ID.ToString() + ")";
			}
			AsaDataReader AsaDataReader =(AsaDataReader)baseCatalogue.ExecuteQuery(lSQLStatement,Database.returnType.DataReader);
			while(AsaDataReader.Read())
			{
				DatLong1 datLong1 = GetDatLong1(parReference.DonneesReference.IDReference, (short)AsaDataReader.GetValue(0));
				if(datLong1.DonneesDatLong1.IDModel != -1)
				{
					datLong1.Modele = ADModelPersistance.GetModelByID(datLong1.DonneesDatLong1.IDModel);
					ADModelPersistance.Lire(datLong1.Modele, baseCatalogue);
				}
				// A NULL value leaves the previous Valeur of the cached object in place.
				if(AsaDataReader.GetValue(1) != System.DBNull.Value)
				{
					// The value is unboxed as int and then widened, so the column must come back
					// as Int32.
					datLong1.DonneesDatLong1.Valeur = (long)(int)AsaDataReader.GetValue(1);
				}
				datLong1.Reference = parReference;
				parListeDatLong1.Add(datLong1);
			}
			AsaDataReader.Close();
		}

		static public void Lire(ListeDatLong1 parListeDatLong1, Model parModel,
								Database baseCatalogue)
		{
			parListeDatLong1.Clear();
			if(parModel.DonneesModel.ID == -1)
			{
				throw new IDNonDefiniException("parModel.DonneesModel.ID = -1");
			}
			// GROUP BY collapses rows that repeat the same value and reference, and the result is
			// sorted by ascending value.
			string lSQLStatement = "SELECT lValue, nIdRef FROM DatLong_1 WHERE nIdModel = " + parModel.DonneesModel.ID.ToString() + " GROUP BY lValue, nIdRef ORDER BY lValue";
			AsaDataReader AsaDataReader =(AsaDataReader)baseCatalogue.ExecuteQuery(lSQLStatement,Database.returnType.DataReader);
			while(AsaDataReader.Read())
			{
				DatLong1 datLong1 = GetDatLong1((short)AsaDataReader.GetValue(1), parModel.DonneesModel.ID);
				if(AsaDataReader.GetValue(0) != System.DBNull.Value)
				{
					datLong1.DonneesDatLong1.Valeur = (long)(int)AsaDataReader.GetValue(0);
				}
				datLong1.Modele = parModel;
				parListeDatLong1.Add(datLong1);
			}
			AsaDataReader.Close();
		}
	}
}
