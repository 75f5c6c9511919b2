/*
 * Reads the value stored for a key in the Custom table into a Custom object, at most once per
 * object. An empty key or an object already in the saved state skips the query, and when no row
 * matches, the object stays unchanged and unsaved.
 */
using System;
using System.Data;
using LogASA;
using iAnywhere.Data.AsaClient;
using LogCatalogue.Metier;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Description résumée de ADCustomPersistance.
	/// </summary>
	public static class ADCustomPersistance
	{
		static public void Lire(Custom parCustom, Database baseCatalogue)
		{
			if(parCustom.DCustom.Cle == string.Empty)
			{
				return;
			}
			if(parCustom.IsEtatSauvegarde())
			{
				return;
			}
			string lSQLStatement = "SELECT Cle, Valeur FROM Custom WHERE Cle = '" + (parCustom.DCustom.Cle ?? string.Empty).Replace("'", "''") + "'";
			AsaDataReader AsaDataReader =(AsaDataReader)baseCatalogue.ExecuteQuery(lSQLStatement,Database.returnType.DataReader);
			if(AsaDataReader.Read())
			{
				parCustom.DCustom.Cle = (string)AsaDataReader.GetValue(0);
				parCustom.DCustom.Valeur = (string)AsaDataReader.GetValue(1);
				parCustom.EtatSauvegarde();
			}
			AsaDataReader.Close();
		}
	}
}
