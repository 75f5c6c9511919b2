/*
 * Loads the technical documents attached to one reference. Each nIdTechDoc row in TechDocRef other
 * than -1 yields the cached TechDoc from ADTechDocPersistance. That TechDoc is read from the
 * database and appended to the cleared list.
 */
using System.Globalization;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogCatalogue;

namespace LogCataloguePersistance
{
    public static class ADTechDocRefPersistance
    {

        public static void Lire(ListeTechDoc parListeTechDoc, Reference parReference, Database baseCatalogue, CultureInfo cultureInfo)
        {
            // Clearing first leaves only this call's documents in the list, and the list is
            // emptied even when the ID check then throws.
            parListeTechDoc.Clear();

            if (parReference.DonneesReference.IDReference == -1)
                throw new IDNonDefiniException("parReference.DonneesReference.IDReference = -1");

            string requete = "SELECT nIdTechDoc " +
                             "FROM TechDocRef " +
                             "WHERE nIdRef = " + parReference.DonneesReference.IDReference;

            AsaDataReader dataReader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete);
            while (dataReader.Read())
            {
                // Rows holding -1 mark no document and are skipped.
                if ((short)dataReader.GetValue(0) != -1)
                {
                    TechDoc techDoc = ADTechDocPersistance.GetTechDoc((short)dataReader.GetValue(0));
                    ADTechDocPersistance.Lire(techDoc, baseCatalogue);

                    parListeTechDoc.Add(techDoc);
                }
            }
            dataReader.Close();
        }
    }

}
