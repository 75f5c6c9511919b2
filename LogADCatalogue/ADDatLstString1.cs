/*
 * Reads rows of the DatLstString_1 table into DatLstString1 lists through the Database given at
 * construction. The first Lire returns every row of one reference, optionally narrowed to a set of
 * models, and loads each row's model through a further ADModel read. The second Lire returns the
 * distinct szOther values used with one model. Both clear the target list first and throw
 * IDNonDefiniException when the key ID is -1, so callers must set that ID before calling.
 */
using System;
using System.Data;
using LogASA;
using iAnywhere.Data.AsaClient;
using System.Globalization;

using LogCatalogue;

namespace LogADCatalogue
{
	public class ADDatLstString1
	{
		private Database m_baseCatalogue;

		private CultureInfo m_cultureInfo;

		public ADDatLstString1(Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}
		/// <summary>
		/// The reference is attached to every item and its ID copied in, so the items can be traced
		/// back to the reference without another read.
		/// </summary>
		public void Lire(ListeDatLstString1 parListeDatLstString1, Reference parReference, ListeModel parListeModel)
		{
			parListeDatLstString1.Clear();

			if (parReference.DonneesReference.IDReference == -1)
				throw new IDNonDefiniException("parReference.DonneesReference.IDReference = -1");

			ADModel adModel = new ADModel(m_baseCatalogue, m_cultureInfo);

			// The reference ID is a number, so it goes into the SQL text as it is, with no
			// quoting.
			string requete = "SELECT nIdModel, szValue1, szValue2, szValue3, szOther FROM DatLstString_1 WHERE nIdRef = " +
				parReference.DonneesReference.IDReference.ToString();

            // A null or empty model list adds no filter, so rows for every model of the reference
            // come back. With models 3, 7 and 9 the loop appends "3," and "7,", and the last line
            // appends "9)", which gives "AND nIdModel IN (3,7,9)".
            if (parListeModel != null && parListeModel.Count > 0)
            {
                requete += " AND nIdModel IN (";
                Model unModel = null;

                for (int i = 0; i < parListeModel.Count - 1; i++)
                {
                    unModel = parListeModel[i] as Model;
                    requete += unModel.DonneesModel.ID.ToString() + ",";
                }
                unModel = parListeModel[parListeModel.Count - 1] as Model;
                requete += unModel.DonneesModel.ID.ToString() + ")";
            }

            AsaDataReader dataReader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);
			while (dataReader.Read())
			{
				DatLstString1 unDatLstString1 = new DatLstString1();
				unDatLstString1.DonneesDatLstString1.IDReference = parReference.DonneesReference.IDReference;
				// The column must come back as a boxed short, or the cast throws. An ID of -1
				// marks a row with no model: Modele is then left unset and no model read is made.
				unDatLstString1.DonneesDatLstString1.IDModel = (short)dataReader.GetValue(0);
				if (unDatLstString1.DonneesDatLstString1.IDModel != -1)
				{
					unDatLstString1.Modele = new Model();
					unDatLstString1.Modele.DonneesModel.ID = unDatLstString1.DonneesDatLstString1.IDModel;
					// This is one extra query for each row that has a model.
					adModel.Lire(unDatLstString1.Modele);
				}
				// A NULL column leaves the field at its default value, so the item still gets
				// added.
				if (dataReader.GetValue(1) != System.DBNull.Value)
					unDatLstString1.DonneesDatLstString1.Valeur1 = (string)dataReader.GetValue(1);
				if (dataReader.GetValue(2) != System.DBNull.Value)
					unDatLstString1.DonneesDatLstString1.Valeur2 = (string)dataReader.GetValue(2);
				if (dataReader.GetValue(3) != System.DBNull.Value)
					unDatLstString1.DonneesDatLstString1.Valeur3 = (string)dataReader.GetValue(3);
				if (dataReader.GetValue(4) != System.DBNull.Value)
					unDatLstString1.DonneesDatLstString1.Autre = (string)dataReader.GetValue(4);
				unDatLstString1.Reference = parReference;
				parListeDatLstString1.Add(unDatLstString1);
			}
			dataReader.Close();
		}
		public void Lire(ListeDatLstString1 parListeDatLstString1, Model parModel)
		{
			parListeDatLstString1.Clear();

			if (parModel.DonneesModel.ID == -1)
				throw new IDNonDefiniException("parModel.DonneesModel.ID = -1");

			// GROUP BY returns each szOther value once. The items carry only Autre and the model,
			// with no reference.
			string requete = "SELECT szOther FROM DatLstString_1 WHERE nIdModel = " + parModel.DonneesModel.ID.ToString() + " GROUP BY szOther";
			AsaDataReader dataReader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);
			while (dataReader.Read())
			{
				DatLstString1 unDatLstString1 = new DatLstString1();
				if (dataReader.GetValue(0) != System.DBNull.Value)
					unDatLstString1.DonneesDatLstString1.Autre = (string)dataReader.GetValue(0);
				unDatLstString1.DonneesDatLstString1.IDModel = parModel.DonneesModel.ID;
				unDatLstString1.Modele = parModel;
				parListeDatLstString1.Add(unDatLstString1);
			}
			dataReader.Close();
		}
	}
}
