/*
 * Loads a Custom key/value pair by its key, at most once per object, and marks the object as saved
 * after a successful read.
 */
using System;
using iAnywhere.Data.AsaClient;
using LogCatalogue;
using LogCatalogue.Metier;
using LogBase;

namespace LogADCatalogue
{
	/// <summary>
	/// Descripción resumida de ADCustom.
	/// </summary>
	public class ADCustom
	{
        private LogASA.Database m_baseCatalogue;
        private System.Globalization.CultureInfo m_cultureInfo;


        public ADCustom(LogASA.Database parBaseCatalogue,
                        System.Globalization.CultureInfo parCultureInfo)
        {
            m_baseCatalogue = parBaseCatalogue;
            m_cultureInfo = parCultureInfo;
        }

        public void Lire(Custom parCustom)
        {
            // A null key passes this test; the query below then turns it into an empty key.
            if (parCustom.DCustom.Cle == string.Empty)
            {
                return;
            }
            // SI objet chargé éviter requête
            if (parCustom.IsEtatSauvegarde())
            {
                return;
            }

            // Single quotes in the key are doubled, so a key such as a'b is sent as 'a''b'.
            string strRequete = "SELECT Cle, Valeur FROM Custom WHERE Cle = '" + (parCustom.DCustom.Cle ?? string.Empty).Replace("'", "''") + "'";

            AsaDataReader dataReader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(strRequete, LogASA.Database.returnType.DataReader);
            // When no row matches, Valeur is left unchanged and the object is not marked saved, so
            // the next call queries again.
            if (dataReader.Read())
            {
                parCustom.DCustom.Cle = (string)dataReader.GetValue(0);
                parCustom.DCustom.Valeur = (string)dataReader.GetValue(1);

                // Passer en savegarde pour ne plus recharger
                parCustom.EtatSauvegarde();
            }

            dataReader.Close();
        }
	}
}
