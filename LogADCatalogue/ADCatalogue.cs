/*
 * Reads catalogue records from the Catalog table of the catalogue database into a Catalogue's
 * DonneesCatalogue. Lire reads by ID, and CompleterID finds the ID from the provider name. Both
 * build SQL text, run it through the Database given to the constructor and use only the first row
 * returned. CompleterID can supply the ID that Lire requires.
 */
using System;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogCatalogue;

namespace LogADCatalogue
{
	public class ADCatalogue
	{
		private LogASA.Database m_baseCatalogue;
		private System.Globalization.CultureInfo m_cultureInfo;
			
		public ADCatalogue(LogASA.Database parBaseCatalogue, System.Globalization.CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		public void Lire(Catalogue parCatalogue)
		{
			// -1 marks an undefined ID (CompleterID sets it when no row matches), so Lire refuses
			// it instead of querying.
			if (parCatalogue.DonneesCatalogue.ID == -1)
			{
				throw new IDNonDefiniException("parCatalogue.DonneesCatalogue.ID = -1");
			}

			// An object already in the saved state counts as loaded, so no query runs; the
			// EtatSauvegarde call at the end of a successful read sets this state.
			if (parCatalogue.IsEtatSauvegarde())
			{
				return;
			}				

			// récupération du nom 
			string requete = "SELECT nIdCat, szCatName, szCatLabel, fVersion, szPaperCat, lCatType, szProviderName " +
						"FROM Catalog WHERE nIdCat = " + parCatalogue.DonneesCatalogue.ID.ToString();
			
			AsaDataReader reader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(requete);
			if (reader.Read())
			{
				// Each GetValue result is unboxed, so the column's CLR type must match exactly
				// (short, string, float, int); a NULL in a column read without a DBNull check
				// throws InvalidCastException.
				parCatalogue.DonneesCatalogue.ID = (short)reader.GetValue(0);
				parCatalogue.DonneesCatalogue.Nom = (string)reader.GetValue(1);
				parCatalogue.DonneesCatalogue.Libelle = (string)reader.GetValue(2);
				parCatalogue.DonneesCatalogue.Version = (float)reader.GetValue(3);
				if (reader.GetValue(4) != DBNull.Value)
				{
					parCatalogue.DonneesCatalogue.CataloguePapier = (string)reader.GetValue(4);
				}
				if (reader.GetValue(5) != DBNull.Value)
				{
					parCatalogue.DonneesCatalogue.Type = (int)reader.GetValue(5);
				}
                if (reader.GetValue(6) != DBNull.Value)
                {
                    parCatalogue.DonneesCatalogue.Constructeur = (string)reader.GetValue(6);
                }
				// This is reached only when a row exists: if none matches, the catalogue keeps its
				// values and stays unsaved, so the next Lire queries again.
				parCatalogue.EtatSauvegarde();
			}			
			reader.Close();
		}

		public void CompleterID(Catalogue parCatalogue)
		{
            // A null Constructeur is searched as an empty string. Doubling single quotes keeps a
            // name such as L'Est inside the SQL literal ('L''Est'). When several rows match, the
            // first row read gives the ID.
            string requete = "SELECT nIdCat FROM Catalog WHERE szProviderName = '" + (parCatalogue.DonneesCatalogue.Constructeur ?? "").Replace("'", "''") + "'";

			AsaDataReader reader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(requete);
			if (reader.Read())
			{
				parCatalogue.DonneesCatalogue.ID = (short)reader.GetValue(0);
			}
			else
			{
				// Setting -1 on no match makes a following Lire throw IDNonDefiniException.
				parCatalogue.DonneesCatalogue.ID = -1;
			}
			reader.Close();
		}
	}
}
