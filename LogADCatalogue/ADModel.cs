/*
 * Loads a model row from the Model table into a Model's DonneesModel. It looks up by ID when one
 * is set and by name otherwise, then marks the model saved so later calls skip the query.
 */
using System;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogCatalogue;

namespace LogADCatalogue
{
	public class ADModel
	{
		private Database m_baseCatalogue;
		private System.Globalization.CultureInfo m_cultureInfo;
			
		public ADModel(Database parBaseCatalogue, System.Globalization.CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}
			
		public void Lire(Model parModel)
		{			
			// At least one key must be set. A null Nom with ID -1 is not equal to "", so it passes
			// this check and is searched as ''.
			if (parModel.DonneesModel.ID == -1 && parModel.DonneesModel.Nom == "")
			{
				throw new IDNonDefiniException("parModel.DonneesModel.Nom = vide et parModel.DonneesModel.ID = -1");
			}

			if (parModel.IsEtatSauvegarde())
			{
				return;
			}				

			// récupération du nom 
			string requete;
			// ID takes priority: with ID 12 and Nom "X" the query filters on nIdModel = 12 and
			// ignores the name.
			if (parModel.DonneesModel.ID != -1)
			{
				requete = "SELECT nIdModel, szModelName, szModelLabel, szUnitLabel, lModelType, nModelSpecialType, szFormat, nColumnWidth, szModelTable FROM Model WHERE nIdModel = " + parModel.DonneesModel.ID.ToString();
			}
			else
			{
				requete = "SELECT nIdModel, szModelName, szModelLabel, szUnitLabel, lModelType, nModelSpecialType, szFormat, nColumnWidth, szModelTable FROM Model WHERE szModelName = '" + (parModel.DonneesModel.Nom ?? "").Replace("'", "''") + "'";
			}
			
			AsaDataReader reader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(requete);
			if (reader.Read())
			{
				// On a name lookup this replaces the -1 ID with the stored one, so later reads of
				// the same object use the ID.
				parModel.DonneesModel.ID = (short)reader.GetValue(0);
				parModel.DonneesModel.Nom = (string)reader.GetValue(1);
				parModel.DonneesModel.Libelle = (string)reader.GetValue(2);
				if (reader.GetValue(3) != DBNull.Value)
				{
					parModel.DonneesModel.Unite = (string)reader.GetValue(3);
				}
				parModel.DonneesModel.Type = (int)reader.GetValue(4);
				if (reader.GetValue(5) != DBNull.Value)
				{
					parModel.DonneesModel.TypeSpecial = (short)reader.GetValue(5);
				}
				// Format and Table, like ID, Nom, Libelle and Type, are unboxed without a DBNull
				// check, so a NULL in them throws InvalidCastException; Unite, TypeSpecial and
				// LargeurColonne keep their previous values when NULL.
				parModel.DonneesModel.Format = (string)reader.GetValue(6);
				if (reader.GetValue(7) != DBNull.Value)
				{
					parModel.DonneesModel.LargeurColonne = (short)reader.GetValue(7);
				}
				parModel.DonneesModel.Table = (string)reader.GetValue(8);
				parModel.EtatSauvegarde();
			}			
			reader.Close();
		}
	}
}
