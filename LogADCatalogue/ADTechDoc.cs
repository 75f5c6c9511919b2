/*
 * Fills a TechDoc from its TechDoc row, at most once per object, and marks it saved after a
 * successful read.
 */
using System;
using iAnywhere.Data.AsaClient;
using LogCatalogue;
using LogBase;

namespace LogADCatalogue
{
	/// <summary>
	/// Description résumée de ADTechDoc.
	/// </summary>
	public class ADTechDoc
	{
		private LogASA.Database m_baseCatalogue;
		private System.Globalization.CultureInfo m_cultureInfo;

		public ADTechDoc(LogASA.Database parBaseCatalogue, System.Globalization.CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		public void Lire(TechDoc parTechDoc)
		{
			// -1 marks an undefined ID, so there is nothing to query.
			if(parTechDoc.DonneesTechDoc.ID == -1)
			{
				throw new IDNonDefiniException("parTechDoc.DonneesTechDoc.ID = -1");
			}

			// SI objet chargé éviter requête
			if (parTechDoc.IsEtatSauvegarde())
			{
                return;
            }

			// Columns 0 to 3 are cast directly, so only the provider name may be NULL.
			string strRequete = "SELECT szDocName, szDocLabel, nDocType, szDocFileName, szProviderName " +
									"FROM TechDoc " +
									"WHERE nIdTechDoc = " + parTechDoc.DonneesTechDoc.ID.ToString();

			AsaDataReader dataReader = (AsaDataReader) m_baseCatalogue.ExecuteQuery(strRequete, LogASA.Database.returnType.DataReader);
			// When no row matches, the fields are unchanged and the object is not marked saved, so
			// the next call queries again.
			if(dataReader.Read())
			{
				parTechDoc.DonneesTechDoc.Nom = (string)dataReader.GetValue(0);
				parTechDoc.DonneesTechDoc.Libelle = (string)dataReader.GetValue(1);
				parTechDoc.DonneesTechDoc.Type = (Int16) dataReader.GetValue(2);
				parTechDoc.DonneesTechDoc.FichierDocument = (string)dataReader.GetValue(3);
				if(dataReader.GetValue(4) != DBNull.Value)
				{
					parTechDoc.DonneesTechDoc.Constructeur = (string)dataReader.GetValue(4);
				}

				// Passer en savegarde pour ne plus recharger
				parTechDoc.EtatSauvegarde();
			}
			dataReader.Close();	
		}

	}
}
