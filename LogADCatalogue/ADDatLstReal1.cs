/*
 * Reads DatLstReal_1 rows into a ListeDatLstReal1 in two ways. One reads the full values for a
 * reference, optionally limited to some models. The other reads the distinct szOther values for a
 * single model. Both clear the target list first, and both reject an ID of -1 with
 * IDNonDefiniException.
 */
using System;
namespace LogADCatalogue
{
	/// <summary>
	/// Description résumée de ADDatLstReal1.
	/// </summary>
	public class ADDatLstReal1
	{
		private LogASA.Database m_baseCatalogue;
		private System.Globalization.CultureInfo m_cultureInfo;

		public ADDatLstReal1(LogASA.Database parBaseCatalogue, System.Globalization.CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		public void Lire(LogCatalogue.ListeDatLstReal1 parListeDatLstReal1, LogCatalogue.Reference parReference, LogCatalogue.ListeModel parListeModel)
		{
			// Clearing happens before the ID check, so the list is left empty even when the
			// exception is thrown.
			parListeDatLstReal1.Clear();

			if (parReference.DonneesReference.IDReference == -1)
			{
				throw new LogCatalogue.IDNonDefiniException("parReference.DonneesReference.IDReference = -1");
			}
			ADModel adModel = new ADModel(m_baseCatalogue, m_cultureInfo);

			string strRequete = "SELECT nIdModel, fValue1, fValue2, fValue3, szOther FROM DatLstReal_1 WHERE nIdRef = " + parReference.DonneesReference.IDReference.ToString();

			// A null or empty model list adds no model filter, so every row for the reference is
			// read.
			if ((parListeModel != null)&&(parListeModel.Count > 0))
			{
				strRequete += " AND nIdModel IN (";

				LogCatalogue.Model parModel = null ;

				// Every model but the last is written with a trailing comma, and the last closes
				// the list. For example, IDs 4, 7 and 9 give " AND nIdModel IN (4,7,9)".
				for (int i = 0 ; i < ( parListeModel.Count - 1 ) ; i++ )
				{
					parModel = parListeModel[i] as LogCatalogue.Model ;
					strRequete += parModel.DonneesModel.ID.ToString() + "," ;
				}

				parModel = parListeModel[parListeModel.Count - 1] as LogCatalogue.Model ;
				strRequete += parModel.DonneesModel.ID.ToString() + ")" ;
			}

			iAnywhere.Data.AsaClient.AsaDataReader dataReader = (iAnywhere.Data.AsaClient.AsaDataReader) m_baseCatalogue.ExecuteQuery(strRequete, LogASA.Database.returnType.DataReader);
			while(dataReader.Read())
			{
				LogCatalogue.DatLstReal1 donneesDatLstReal1 = new LogCatalogue.DatLstReal1();
				donneesDatLstReal1.DonneesDatLstReal1.IDReference = parReference.DonneesReference.IDReference;
				donneesDatLstReal1.DonneesDatLstReal1.IDModel = (short)dataReader.GetValue(0);

				// A model ID of -1 means no model. Otherwise a new Model carrying only the ID is
				// filled by ADModel, one read per row.
				if ( donneesDatLstReal1.DonneesDatLstReal1.IDModel != -1 )
				{
					donneesDatLstReal1.Modele = new LogCatalogue.Model();
					donneesDatLstReal1.Modele.DonneesModel.ID = donneesDatLstReal1.DonneesDatLstReal1.IDModel;
					adModel.Lire(donneesDatLstReal1.Modele);
				}

				// NULL value columns leave the DatLstReal1 fields as the new object set them.
				if(dataReader.GetValue(1) != DBNull.Value)
				{
					donneesDatLstReal1.DonneesDatLstReal1.Valeur1 = (float)dataReader.GetValue(1);
				}
				if(dataReader.GetValue(2) != DBNull.Value)
				{
					donneesDatLstReal1.DonneesDatLstReal1.Valeur2 = (float)dataReader.GetValue(2);
				}
				if(dataReader.GetValue(3) != DBNull.Value)
				{
					donneesDatLstReal1.DonneesDatLstReal1.Valeur3 = (float)dataReader.GetValue(3);
				}
				if(dataReader.GetValue(4) != DBNull.Value)
				{
					donneesDatLstReal1.DonneesDatLstReal1.Autre = (string)dataReader.GetValue(4);
				}
				donneesDatLstReal1.Reference = parReference;
				parListeDatLstReal1.Add(donneesDatLstReal1);
			}
			dataReader.Close();
		}

		public void Lire( LogCatalogue.ListeDatLstReal1 parListeDatLstReal1, LogCatalogue.Model parModel )
		{
			parListeDatLstReal1.Clear();
			
			if(parModel.DonneesModel.ID == -1)
			{
				throw new LogCatalogue.IDNonDefiniException("parModel.DonneesModel.ID = -1");
			}
			
			// GROUP BY szOther yields one row per distinct value, including at most one NULL
			// group.
			string strRequete = "SELECT szOther FROM DatLstReal_1 WHERE nIdModel = " + parModel.DonneesModel.ID.ToString() + " GROUP BY szOther";
			
			iAnywhere.Data.AsaClient.AsaDataReader dataReader = (iAnywhere.Data.AsaClient.AsaDataReader) m_baseCatalogue.ExecuteQuery(strRequete,LogASA.Database.returnType.DataReader);
			
			while(dataReader.Read())
			{
				// Each entry carries only Autre and the model; no reference or numeric values are
				// set.
				LogCatalogue.DatLstReal1 donneesDatLstReal1 = new LogCatalogue.DatLstReal1();
				
				if(dataReader.GetValue(0) != DBNull.Value)
				{
					donneesDatLstReal1.DonneesDatLstReal1.Autre = (string)dataReader.GetValue(0);
				}
				
				donneesDatLstReal1.DonneesDatLstReal1.IDModel = parModel.DonneesModel.ID;
				donneesDatLstReal1.Modele = parModel;

				parListeDatLstReal1.Add(donneesDatLstReal1);
			}
			dataReader.Close();	
		}
    }
}
