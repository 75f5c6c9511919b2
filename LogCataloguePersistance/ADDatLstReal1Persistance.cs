/*
 * Loads rows of table DatLstReal_1 into DatLstReal1 objects, either for one reference (optionally
 * narrowed to a set of models) or for one model. The objects come from a static cache keyed by the
 * reference/model pair. Every read of the same pair therefore updates and returns the same
 * instance. Both Lire overloads clear the caller's list before filling it.
 */
using System.Collections;
using System.Globalization;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogBase;
using LogCatalogue;
using System;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Description résumée de ADDatLstReal1Persistance.
	/// </summary>
	public static class ADDatLstReal1Persistance
	{
		#region Attributs 
		/// <summary>
		/// Cache of DatLstReal1 instances keyed by the int built from the reference and model IDs;
		/// all access goes through SyncRoot.
		/// </summary>
		private static Hashtable m_datLstReal1Table = new Hashtable();
		#endregion

		
		#region Public
		
		public static DatLstReal1 GetDatLstReal1(short idRef, short idModel)
		{
			DatLstReal1 datlstreal1;

			// The reference ID is shifted left by Const.KEY_SIZE bits and the model ID is added.
			// Distinct pairs get distinct keys as long as the model ID is non-negative and fits in
			// that many bits.
			int iddatlstreal1 = Convert.ToInt32((idRef << Const.KEY_SIZE) + idModel);

			lock (m_datLstReal1Table.SyncRoot)
			{
				datlstreal1 = m_datLstReal1Table[iddatlstreal1] as DatLstReal1;
				// On a miss, a new instance is stored with only its two IDs set, and Lire fills
				// its values afterwards.
				if (datlstreal1 == null)
				{
					datlstreal1 = new DatLstReal1();
					datlstreal1.DonneesDatLstReal1.IDReference = idRef;
					datlstreal1.DonneesDatLstReal1.IDModel = idModel;

					m_datLstReal1Table.Add(iddatlstreal1, datlstreal1);
				}
			}

			return datlstreal1;
		}

		public static void Lire(ListeDatLstReal1 parListeDatLstReal1, Reference parReference, ListeModel parListeModel, Database baseCatalogue, CultureInfo cultureInfo)
		{
		    parListeDatLstReal1.Clear();

			if (parReference.DonneesReference.IDReference == -1)
				throw new IDNonDefiniException("parReference.DonneesReference.IDReference = -1");

			string requete = "SELECT nIdModel, fValue1, fValue2, fValue3, szOther FROM DatLstReal_1 WHERE nIdRef = " + parReference.DonneesReference.IDReference.ToString();
			// With models 4, 7 and 9, the loop appends "4," and "7,", and the last model closes
			// the list, giving " AND nIdModel IN (4,7,9)". A null or empty list leaves the query
			// filtered on the reference alone.
			if (parListeModel != null && parListeModel.Count > 0)
			{
				requete += " AND nIdModel IN (";
				Model modele = null;
				for (int i = 0 ; i < parListeModel.Count-1 ; i++)
				{
					modele = parListeModel[i] as Model;
					requete += modele.DonneesModel.ID.ToString() + ",";
				}
				modele = parListeModel[parListeModel.Count-1] as Model;
				requete += modele.DonneesModel.ID.ToString() + ")";
			}

			AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete);

			while(reader.Read())
			{
				DatLstReal1 datLstReal1Lu = GetDatLstReal1(parReference.DonneesReference.IDReference, (short)reader.GetValue(0));

				if (datLstReal1Lu.DonneesDatLstReal1.IDModel != -1)
				{
					datLstReal1Lu.Modele = ADModelPersistance.GetModelByID(datLstReal1Lu.DonneesDatLstReal1.IDModel);
					ADModelPersistance.Lire(datLstReal1Lu.Modele, baseCatalogue);
				}
				// Nullable columns are copied only when present; because the instance is cached, a
				// NULL leaves whatever an earlier read stored.
				if (reader.GetValue(1) != DBNull.Value)
					datLstReal1Lu.DonneesDatLstReal1.Valeur1 = (float)reader.GetValue(1);

				if (reader.GetValue(2) != DBNull.Value)
					datLstReal1Lu.DonneesDatLstReal1.Valeur2 = (float)reader.GetValue(2);

				if (reader.GetValue(3) != DBNull.Value)
					datLstReal1Lu.DonneesDatLstReal1.Valeur3 = (float)reader.GetValue(3);

				if (reader.GetValue(4) != DBNull.Value)
					datLstReal1Lu.DonneesDatLstReal1.Autre = (string)reader.GetValue(4);

				datLstReal1Lu.Reference = parReference;

				parListeDatLstReal1.Add(datLstReal1Lu);
			}

			reader.Close();
		}

		public static void Lire(ListeDatLstReal1 parListeDatLstReal1, Model parModel, Database baseCatalogue)
		{
		    parListeDatLstReal1.Clear();

			if (parModel.DonneesModel.ID == -1)
				throw new IDNonDefiniException("parModel.DonneesModel.ID = -1");

			// Yields one row per distinct szOther/nIdRef pair, sorted by szOther. Only szOther and
			// the model link are set on each item; the float values are not read here.
			string requete = "SELECT szOther, nIdRef FROM DatLstReal_1 WHERE nIdModel = " + parModel.DonneesModel.ID.ToString()+ " GROUP BY szOther, nIdRef ORDER BY szOther";

			AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete);

			while(reader.Read())
			{
				DatLstReal1 datLstReal1Lu = GetDatLstReal1((short)reader.GetValue(1), parModel.DonneesModel.ID);
				if (reader.GetValue(0) != DBNull.Value)
					datLstReal1Lu.DonneesDatLstReal1.Autre = (string)reader.GetValue(0);

				datLstReal1Lu.Modele = parModel;

				parListeDatLstReal1.Add(datLstReal1Lu);
			}

			reader.Close();
		}
		#endregion
	}
}
