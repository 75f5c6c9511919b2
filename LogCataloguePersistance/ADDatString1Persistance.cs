/*
 * Loads string characteristic values from the DatString_1 table into DatString1 objects in three
 * ways: for one reference filtered by models, for one model across all references, or for one
 * reference and a model found by name. Every row passes through GetDatString1, which returns the
 * one cached object for a reference/model pair from a shared hashtable, so repeated reads update
 * and return the same instances. The name-based overload loads the model, then delegates to the
 * reference overload with a one-model list.
 */
using System;

using System.Collections;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogBase;
using LogCatalogue;
using System.Globalization;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Description résumée de ADDatString1Persistance.
	/// </summary>
	public static class ADDatString1Persistance
	{
		public static DatString1 GetDatString1(short idRef, short idModel)
		{
			DatString1 objResult;
			// The cache key puts the reference ID above Const.KEY_SIZE bits and adds the model ID;
			// for instance idRef 3 and idModel 5 give (3 << KEY_SIZE) + 5.
			int intIDDatString = Convert.ToInt32((idRef << Const.KEY_SIZE) + idModel );
			// The lock makes lookup and insertion one step, so two threads cannot both miss and
			// call Add, which throws on a duplicate key.
			lock (m_datString1Table.SyncRoot)
			{
				objResult = m_datString1Table[intIDDatString] as DatString1;
				if(objResult == null)
				{
					objResult = new DatString1();
					objResult.DonneesDatString1.IDReference = idRef;
					objResult.DonneesDatString1.IDModel = idModel;

					m_datString1Table.Add(intIDDatString, objResult);
				}
			}
			return objResult;
		}		
		public static void Lire(ListeDatString1 parListeDatString1, Reference parReference, ListeModel parListeModel, Database baseCatalogue, 
			CultureInfo cultureInfo)
		{
			//vide la liste
			parListeDatString1.Clear();
			if(parReference.DonneesReference.IDReference == -1)
				throw new IDNonDefiniException("parReference.DonneesReference.IDReference = -1");

			string strRequete = "SELECT nIdModel, szValue FROM DatString_1 WHERE nIdRef = " + parReference.DonneesReference.IDReference.ToString();
			// With a null or empty model list no filter is added and every model of the reference
			// is read; models with IDs 4 and 7 append " AND nIdModel IN (4,7)", the loop writing
			// all but the last ID followed by a comma.
			if(parListeModel != null && parListeModel.Count > 0)
			{
				strRequete += " AND nIdModel IN (";
				Model objModele = null;
				for(int i = 0; i < parListeModel.Count - 1; ++i)
				{
					objModele = parListeModel[i] as Model;
					strRequete += objModele.DonneesModel.ID + ",";
				}
				objModele = parListeModel[parListeModel.Count - 1] as Model;
				strRequete += objModele.DonneesModel.ID + ")";
			}

			AsaDataReader objReader = (AsaDataReader)baseCatalogue.ExecuteQuery(strRequete, Database.returnType.DataReader);
			DatString1 objDatString1;
			while(objReader.Read())
			{
				objDatString1 = GetDatString1(parReference.DonneesReference.IDReference, (short)objReader.GetValue(0));
				if(objDatString1.DonneesDatString1.IDModel != -1)
				{
					objDatString1.Modele = ADModelPersistance.GetModelByID(objDatString1.DonneesDatString1.IDModel);
					ADModelPersistance.Lire(objDatString1.Modele, baseCatalogue);
				}
				// A NULL column leaves Valeur as it already was on the cached object.
				if(objReader.GetValue(1) != System.DBNull.Value)
					objDatString1.DonneesDatString1.Valeur = (string)objReader.GetValue(1);
				objDatString1.Reference = parReference;
				parListeDatString1.Add(objDatString1);
			}
			objReader.Close();
		}
		public static void Lire(ListeDatString1 parListeDatString1, Model parModel, Database baseCatalogue)
		{
			//vide la liste
			parListeDatString1.Clear();
			if(parModel.DonneesModel.ID == -1)
				throw new IDNonDefiniException("parModel.DonneesModel.ID = -1");

			// Grouping on value and reference collapses duplicate rows, and the rows come back
			// sorted by value.
			string strRequete = "SELECT szValue, nIdRef FROM DatString_1 WHERE nIdModel = " + parModel.DonneesModel.ID.ToString() + " GROUP BY szValue, nIdRef ORDER BY szValue";
			AsaDataReader objReader = (AsaDataReader)baseCatalogue.ExecuteQuery(strRequete, Database.returnType.DataReader);
			DatString1 objDatString1;
			while(objReader.Read())
			{
				objDatString1 = GetDatString1((short)objReader.GetValue(1), parModel.DonneesModel.ID);
				if(objReader.GetValue(0) != System.DBNull.Value)
					objDatString1.DonneesDatString1.Valeur = (string)objReader.GetValue(0);

				objDatString1.Modele = parModel;
				parListeDatString1.Add(objDatString1);
			}
			objReader.Close();
		}
		public static DatString1 Lire(Reference parReference, string parCaracteristique, Database baseCatalogue, 
			CultureInfo cultureInfo)
		{
			Model objModele = ADModelPersistance.GetModelByName(parCaracteristique);
			ADModelPersistance.Lire(objModele, baseCatalogue);
			ListeModel objListeModele = new ListeModel();
			objListeModele.Add(objModele);
			ListeDatString1 objListeDatStr1 = new ListeDatString1();
			Lire(objListeDatStr1, parReference, objListeModele, baseCatalogue, cultureInfo);
			// Only the first match is returned; null means the reference has no row for that
			// model.
			if(objListeDatStr1.Count > 0)
				return objListeDatStr1[0] as DatString1;
			else
				return null;
		}
		/// <summary>
		/// Shared by all callers; this class adds entries and never removes them.
		/// </summary>
		private static Hashtable m_datString1Table = new Hashtable();
	}
}
