/*
 * Loads Model definitions from the Model table into Model objects, identified either by numeric ID
 * or by name. Two separate caches hand out shared objects, one keyed by ID and one keyed by name,
 * and Lire fills an object from its matching row. Once a row has been read, the model is put in
 * its saved state, and later calls to Lire on it return without querying.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogBase;
using LogCatalogue;
using LogPreference;

namespace LogCataloguePersistance
{
    public static class ADModelPersistance
    {
        /// <summary>
        /// The two caches are independent: getting the same model once by ID and once by name gives
        /// two different objects. ID keys are boxed shorts.
        /// </summary>
        private static Hashtable m_modelsIDTable = new Hashtable();
        private static Hashtable m_modelsNameTable = new Hashtable();

        public static Model GetModelByID(short idModel)
        {
            lock (m_modelsIDTable.SyncRoot)
            {
                Model model = m_modelsIDTable[idModel] as Model;
                if (model == null)
                {
                    model = new Model();
                    model.DonneesModel.ID = idModel;
                    m_modelsIDTable.Add(idModel, model);
                }
                return model;
            }
        }

        public static Model GetModelByName(string modelName)
        {
            lock (m_modelsNameTable.SyncRoot)
            {
                Model model = m_modelsNameTable[modelName] as Model;
                if (model == null)
                {
                    model = new Model();
                    model.DonneesModel.Nom = modelName;
                    m_modelsNameTable.Add(modelName, model);
                }
                return model;
            }
        }

        public static void Lire(Model parModel, Database baseCatalogue)
        {
            // Lire needs an ID or a name; with ID -1 and an empty name there is nothing to search
            // on. A null name does not trigger this check and is searched as an empty string.
            if (parModel.DonneesModel.ID == -1 && parModel.DonneesModel.Nom == "")
                throw new IDNonDefiniException("parModel.DonneesModel.Nom = vide et parModel.DonneesModel.ID = -1");

            // A model already in the saved state is taken as loaded, so the database is not read
            // again.
            if (parModel.IsEtatSauvegarde())
                return;

            string requete;
            // The ID takes precedence. The name is used only when the ID is -1, for example for a
            // model from GetModelByName.
            if (parModel.DonneesModel.ID != -1)
            {
                requete =
                    "SELECT nIdModel, szModelName, szModelLabel, szUnitLabel, lModelType, nModelSpecialType, szFormat, nColumnWidth, szModelTable " +
                    "FROM Model " +
                    "WHERE nIdModel = " + parModel.DonneesModel.ID;
            }
            else
            {
                requete =
                    "SELECT nIdModel, szModelName, szModelLabel, szUnitLabel, lModelType, nModelSpecialType, szFormat, nColumnWidth, szModelTable " +
                    "FROM Model " +
                    "WHERE szModelName = '" + (parModel.DonneesModel.Nom ?? "").Replace("'", "''") + "'";
            }

            AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);

            if (reader.Read())
            {
                parModel.DonneesModel.ID = (short)reader.GetValue(0);
                parModel.DonneesModel.Nom = (string)reader.GetValue(1);
                parModel.DonneesModel.Libelle = (string)reader.GetValue(2);
                // Unit, special type and column width may be NULL, and NULL columns keep the
                // model's previous values.
                if (reader.GetValue(3) != DBNull.Value)
                    parModel.DonneesModel.Unite = (string)reader.GetValue(3);
                parModel.DonneesModel.Type = (int)reader.GetValue(4);
                if (reader.GetValue(5) != DBNull.Value)
                    parModel.DonneesModel.TypeSpecial = (short)reader.GetValue(5);
                parModel.DonneesModel.Format = (string)reader.GetValue(6);
                if (reader.GetValue(7) != DBNull.Value)
                    parModel.DonneesModel.LargeurColonne = (short)reader.GetValue(7);
                parModel.DonneesModel.Table = (string)reader.GetValue(8);
                // The model is marked saved only when a row is found, so a model with no matching
                // row is queried again on every call.
                parModel.EtatSauvegarde();
            }
            reader.Close();
        }
    }
}
