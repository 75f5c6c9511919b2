using System.Text;
using System.Globalization;

using LogCatalogue;
using LogASA;

namespace LogADCatalogue
{
    /// <summary>
    /// Cette classe gère l'accès aux données de la table Cable.
    /// </summary>
    public class ADCable
    {
        /// <summary>Base du catalogue.</summary>
        private Database m_baseCatalogue;

        private CultureInfo m_cultureInfo;

        public ADCable(Database parBaseCatalogue, CultureInfo parCultureInfo)
        {
            m_baseCatalogue = parBaseCatalogue;
            m_cultureInfo = parCultureInfo;
       }

        /// <summary>
        /// Lit la table Cable pour fournir la section du cable et le courant max pour CableStyle = 3
        /// </summary>
        /// <param name="listeCable">liste des possibilités section/courant max à remplir</param>
        public void ObtenirSectionCable(ref ListeSectionCable listeCable)
        {
            // Préparation de la base
            string strSql =
                "SELECT CableMaterial, WireSection, IBCable " +
                "FROM Cable " +
                "WHERE CableStyle = 3 " +
                "ORDER BY WireSection";

            // Lecture dans la base
            iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader)m_baseCatalogue.ExecuteQuery(strSql, Database.returnType.DataReader);

            // Rows arrive sorted by WireSection, so sections are added to the list in ascending
            // order, each the first time it appears.
            while (reader.Read())
            {
                SectionCable sectionCourante = new SectionCable();

                string strMateriau = reader.GetString(0);
                // The casts need REAL (float) columns, and a column of any other numeric type
                // would make the unboxing throw.
                sectionCourante.DonneeSectionCable.WireSection = (float) reader.GetValue(1);
                float fltCourantMax = (float) reader.GetValue(2);

                // on regarde si la section est déjà présente dans la liste
                SectionCable sectionVerif = listeCable.ObtenirSection(sectionCourante.DonneeSectionCable.WireSection);
                // Sections are looked up by the exact float value read.
                if (sectionVerif == null)
                {
                    // on ajoute le couple matériau/courant max
                    sectionCourante.DonneeSectionCable.IntensiteMax.Add(strMateriau, fltCourantMax);
                    listeCable.Add(sectionCourante);
                }
                else
                {                    
                    // la section existe déjà, on vérifie qu'elle n'a pas
                    // le couple matériau/courant max voulu
                    if (sectionVerif.DonneeSectionCable.IntensiteMax.IndexOfKey(strMateriau) == -1)
                        // si non, on ajoute
                        sectionVerif.DonneeSectionCable.IntensiteMax.Add(strMateriau, fltCourantMax);
                }
            }
            // fermeture du reader
            reader.Close();
        }
    } // fin de la classe ADCable
}
