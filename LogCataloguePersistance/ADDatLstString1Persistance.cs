/*
 * Loads DatLstString_1 rows into cached DatLstString1 objects shared through GetDatLstString1.
 * Each row holds three string values and an other text for one reference and one model. Reading by
 * reference fills all four texts and links the read model, optionally keeping only given models.
 * Reading by model fills only the other text for each reference, ordered by that text.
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
	/// Description résumée de ADDatLstString1Persistance.
	/// </summary>
	public static class ADDatLstString1Persistance
	{
		/// <summary>
		/// Cache keyed by the reference id shifted left by Const.KEY_SIZE plus the model id,
		/// guarded by its SyncRoot lock. Entries are never removed here.
		/// </summary>
		static private Hashtable m_datLstString1Table = new Hashtable();
	
		static public DatLstString1 GetDatLstString1(short idRef, short idModel)
		{
			DatLstString1 datLstString1;
			int key = Convert.ToInt32((idRef << Const.KEY_SIZE)+(idModel));

			lock(m_datLstString1Table.SyncRoot)
			{
				datLstString1 = m_datLstString1Table[key] as DatLstString1;

				if(datLstString1 == null)
				{
					datLstString1 = new DatLstString1();
					datLstString1.DonneesDatLstString1.IDReference = idRef;
					datLstString1.DonneesDatLstString1.IDModel = idModel;
					m_datLstString1Table.Add(key, datLstString1);
				}
			}
			return datLstString1;
		}

		static public void Lire(ListeDatLstString1 parListeDatLstString1, Reference parReference,
								ListeModel parListeModel, Database baseCatalogue,
								CultureInfo cultureInfo)
		{
			// The list is cleared before the id check, so a rejected reference still leaves it
			// empty.
			parListeDatLstString1.Clear();
			if(parReference.DonneesReference.IDReference == -1)
			{
				throw new IDNonDefiniException("parReference.DonneesReference.IDReference = -1");
			}
			string lSQLStatement = "SELECT nIdModel, szValue1, szValue2, szValue3, szOther FROM DatLstString_1 WHERE nIdRef = " + parReference.DonneesReference.IDReference.ToString();
			if(parListeModel != null && parListeModel.Count > 0)
			{
				lSQLStatement += " AND nIdModel IN (";
				Model model = null;
				// The loop stops one short of the end so that the last id is followed by the
				// closing bracket instead of a comma. A single model gives IN (id).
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
				DatLstString1 datLstString1 = GetDatLstString1(parReference.DonneesReference.IDReference, (short)AsaDataReader.GetValue(0));
				// A model id of -1 is skipped. Any other id links the shared model object and
				// reads it.
				if(datLstString1.DonneesDatLstString1.IDModel != -1)
				{
					datLstString1.Modele = ADModelPersistance.GetModelByID(datLstString1.DonneesDatLstString1.IDModel);
					ADModelPersistance.Lire(datLstString1.Modele, baseCatalogue);
				}
				// Each text column is copied only when it is not NULL, so a NULL leaves the value
				// from an earlier read of the same cached object.
				if(AsaDataReader.GetValue(1) != System.DBNull.Value)
				{
					datLstString1.DonneesDatLstString1.Valeur1 = (string)AsaDataReader.GetValue(1);
				}
				if(AsaDataReader.GetValue(2) != System.DBNull.Value)
				{
					datLstString1.DonneesDatLstString1.Valeur2 = (string)AsaDataReader.GetValue(2);
				}
				if(AsaDataReader.GetValue(3) != System.DBNull.Value)
				{
					datLstString1.DonneesDatLstString1.Valeur3 = (string)AsaDataReader.GetValue(3);
				}
				if(AsaDataReader.GetValue(4) != System.DBNull.Value)
				{
					datLstString1.DonneesDatLstString1.Autre = (string)AsaDataReader.GetValue(4);
				}
				datLstString1.Reference = parReference;
				parListeDatLstString1.Add(datLstString1);
			}
			AsaDataReader.Close();
		}

		static public void Lire(ListeDatLstString1 parListeDatLstString1, Model parModel,
								Database baseCatalogue)
		{
			parListeDatLstString1.Clear();
			if(parModel.DonneesModel.ID == -1)
			{
				throw new IDNonDefiniException("parModel.DonneesModel.ID = -1");
			}
			// Only szOther is selected, grouped with the reference id, so there is one object per
			// distinct text and reference, and Valeur1 to Valeur3 are not touched.
			string lSQLStatement = "SELECT szOther, nIdRef FROM DatLstString_1 WHERE nIdModel = " + parModel.DonneesModel.ID.ToString() + " GROUP BY szOther, nIdRef ORDER BY szOther";
			AsaDataReader AsaDataReader =(AsaDataReader)baseCatalogue.ExecuteQuery(lSQLStatement,Database.returnType.DataReader);
			while(AsaDataReader.Read())
			{
				DatLstString1 datLstString1 = GetDatLstString1((short)AsaDataReader.GetValue(1), parModel.DonneesModel.ID);
				if(AsaDataReader.GetValue(0) != System.DBNull.Value)
				{
					datLstString1.DonneesDatLstString1.Autre = (string)AsaDataReader.GetValue(0);
				}
				// The given model is linked directly rather than looked up again.
				datLstString1.Modele = parModel;
				parListeDatLstString1.Add(datLstString1);
			}
			AsaDataReader.Close();
		}
	}
}
