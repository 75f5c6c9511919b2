/*
 * Loads the technical documents linked to one reference through the TechDocRef table. It clears
 * the target list, throws when the reference ID is -1, and then for each linked ID builds a
 * TechDoc and reads it with ADTechDoc, which is one query per document.
 */
using System.Data;
using LogASA;
using iAnywhere.Data.AsaClient;
using System.Globalization;

using LogCatalogue;

namespace LogADCatalogue
{
	public class ADTechDocRef
	{
		private Database m_baseCatalogue;

		private CultureInfo m_cultureInfo;

		public ADTechDocRef(Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}
		public void Lire(ListeTechDoc parListeTechDoc, Reference parReference)
		{
			parListeTechDoc.Clear();

			if (parReference.DonneesReference.IDReference == -1)
				throw new IDNonDefiniException("parReference.DonneesReference.IDReference = -1");

			ADTechDoc adTechDoc = new ADTechDoc(m_baseCatalogue, m_cultureInfo);

			string requete = "SELECT nIdTechDoc FROM TechDocRef WHERE nIdRef = " + parReference.DonneesReference.IDReference.ToString();
			AsaDataReader dataReader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);
			while (dataReader.Read())
			{
				// Les techDocs ajoutés sans passer par la base ont un idTechDoc à -1 : on les ignore

				if ((short)dataReader.GetValue(0)!=-1)
				{ 
					TechDoc unTechDoc = new TechDoc();
					// The column must come back as a boxed short, or the cast throws.
					unTechDoc.DonneesTechDoc.ID = (short)dataReader.GetValue(0);
					adTechDoc.Lire(unTechDoc);
					parListeTechDoc.Add(unTechDoc);
				}
			}
			dataReader.Close();
		}
	}
}
