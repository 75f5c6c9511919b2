/*
 * Loads category rows from the Categ table into a Categorie's DonneesCategorie, using the Database
 * passed to the constructor. Lire reads by ID, and CompleterID looks up the ID from the category
 * name.
 */
using System;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogCatalogue;

namespace LogADCatalogue
{
	public class ADCategorie
	{
		private LogASA.Database m_baseCatalogue;
		private System.Globalization.CultureInfo m_cultureInfo;
			
		public ADCategorie(LogASA.Database parBaseCatalogue, System.Globalization.CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		public void Lire(Categorie parCategorie)
		{
			// Lire needs a defined ID; -1 is what CompleterID leaves when the name is unknown.
			if (parCategorie.DonneesCategorie.ID == -1)
			{
				throw new IDNonDefiniException("parCategorie.DonneesCategorie.ID = -1");
			}

			// Saved means already loaded: the query is skipped, and a successful read below sets
			// this state through EtatSauvegarde.
			if (parCategorie.IsEtatSauvegarde())
			{
				return;
			}				

			// récupération du nom 
			string requete = "SELECT nIdCateg, szCategName, szCategLabel, nCategType " +
						"FROM Categ WHERE nIdCateg = " + parCategorie.DonneesCategorie.ID.ToString();
			
			AsaDataReader reader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(requete);
			if (reader.Read())
			{
				// No column here is checked for DBNull, so a NULL in any of the four throws
				// InvalidCastException when unboxed.
				parCategorie.DonneesCategorie.ID = (short)reader.GetValue(0);
				parCategorie.DonneesCategorie.Nom = (string)reader.GetValue(1);
				parCategorie.DonneesCategorie.Libelle = (string)reader.GetValue(2);
				parCategorie.DonneesCategorie.Type = (short)reader.GetValue(3);
				parCategorie.EtatSauvegarde();
			}			
			reader.Close();
		}

		public void CompleterID(Categorie parCategorie)
		{
			// A null name is searched as '', and quotes are doubled for the SQL literal. The first
			// matching row wins, and no match sets ID to -1.
			string requete = "SELECT nIdCateg FROM Categ WHERE szCategName = '" + (parCategorie.DonneesCategorie.Nom ?? "").Replace("'", "''") + "'";

			AsaDataReader reader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(requete);
			if (reader.Read())
			{
				parCategorie.DonneesCategorie.ID = (short)reader.GetValue(0);
			}
			else
			{
				parCategorie.DonneesCategorie.ID = -1;
			}
			reader.Close();
		}
	}
}
