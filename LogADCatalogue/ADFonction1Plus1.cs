using System.Globalization;

using LogCatalogue;
using LogASA;

namespace LogADCatalogue
{
    /// <summary>
    /// Cette classe gère l'accès aux données Fonction1Plus1.
    /// </summary>
    public class ADFonction1Plus1
    {
        /// <summary>Base du catalogue.</summary>
        private Database m_baseCatalogue;

        private CultureInfo m_cultureInfo;

        public ADFonction1Plus1(Database parBaseCatalogue, CultureInfo parCultureInfo)
        {
            m_baseCatalogue = parBaseCatalogue;
            m_cultureInfo = parCultureInfo;
       }

        /// <summary>
        /// Returns null unless the plate and at least one position are given. A missing position is
        /// searched as -1, so it only matches a row stored with -1 in that column. The returned
        /// object holds the caller's Fonction instances rather than reloaded ones.
        /// </summary>
        public Fonction1Plus1 Lire(Fonction parFonctionPos1, Fonction parFonctionPos2, Fonction parFonctionPlaque)
        {
            // si on a pas d'objet fonctionPos1 et 2, on sort
            // ou bien si pas d'objet fonction plaque, on sort
            if ((parFonctionPos1 == null && parFonctionPos2 == null)  || parFonctionPlaque == null )
                return null;
            
            // la clé primaire de l'objet Fonction1Plus1
            short shortIdFonctionPos1 = -1;
            // -1 is both the default for an absent position and the invalid-ID marker, so a
            // position whose ID is -1 is treated like an absent one.
            if (parFonctionPos1 != null)
                shortIdFonctionPos1 = parFonctionPos1.DonneesFonction.ID;

            short shortIdFonctionPos2 = -1;
            if (parFonctionPos2 != null)
                shortIdFonctionPos2 = parFonctionPos2.DonneesFonction.ID;

            // si la clé primaire est invalide, on sort
            if ((shortIdFonctionPos1 == -1 && shortIdFonctionPos2 == -1) || 
                parFonctionPlaque.DonneesFonction.ID == -1) return null;

            // Préparation de la base
            string strSql =
                "SELECT nIdFonction1Plus1UT " +
                "FROM Fonction1Plus1UT " +
                "WHERE nIdFonctionPos1 = " + shortIdFonctionPos1 +
                " AND nIdFonctionPos2 = " + shortIdFonctionPos2 +
                " AND nIdFonctionPlaque = " + parFonctionPlaque.DonneesFonction.ID.ToString();

            // Lecture dans la base
            iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader)m_baseCatalogue.ExecuteQuery(strSql, Database.returnType.DataReader);
            if (reader.Read())
            {
                // Objet de retour
                Fonction1Plus1 fonctionCourante = new Fonction1Plus1();

                // On remplit l'objet de retour
                fonctionCourante.DonneesFonction1Plus1.ID = (short) reader.GetValue(0);

                fonctionCourante.FonctionPos1 = parFonctionPos1;
                fonctionCourante.FonctionPos2 = parFonctionPos2;
                fonctionCourante.FonctionPlaque = parFonctionPlaque;

                reader.Close();
                return fonctionCourante;
            }

            // Sortie normale
            reader.Close();
            return null;
        }       
   
        /// <summary>
        /// Lit l'objet fex 1+1 correspondant à la fonction fictive.
        /// </summary>
        /// <param name="parFonctionFictive">Fonction fictive de l'objet fex 1+1.</param>
        public Fonction1Plus1 Lire(Fonction parFonctionFictive)
        {
            if (parFonctionFictive == null)
                return null;

            // la clé primaire de l'objet Fonction
            short shortIdFonction = parFonctionFictive.DonneesFonction.ID;

            // si le shortIDFonction est invalide, on sort
            if (shortIdFonction == -1) return null;

            // La requête SQL
            string strSql =
                "SELECT nIdFonctionPos1, nIdFonctionPos2, nIdFonctionPlaque " +
                "FROM Fonction1Plus1UT " +
                "WHERE nIdFonction1Plus1UT = " + shortIdFonction;

            // Lecture dans la base
            iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader)m_baseCatalogue.ExecuteQuery(strSql, Database.returnType.DataReader);
            if (reader.Read())
            {
                ADFonction adFonction = new ADFonction(m_baseCatalogue, m_cultureInfo);

                Fonction1Plus1 fonctionCourante = new Fonction1Plus1();
                // Taken from the argument because the WHERE clause already fixes
                // nIdFonction1Plus1UT to this value.
                fonctionCourante.DonneesFonction1Plus1.ID = shortIdFonction;
                // Each of the three stored IDs becomes a separate ADFonction read.
                fonctionCourante.FonctionPos1 = adFonction.Lire((short)reader.GetValue(0));
                fonctionCourante.FonctionPos2 = adFonction.Lire((short)reader.GetValue(1));
                fonctionCourante.FonctionPlaque = adFonction.Lire((short)reader.GetValue(2));

                reader.Close();
                return fonctionCourante;
             }

            reader.Close();
            return null;
        }

    } // fin de la classe ADFonction1Plus1

}
