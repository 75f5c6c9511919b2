/*
 * Loads and counts rows of the BehFamComp table, each of which links one BehFam to one Behav with
 * an optional quantity. Lire takes a family that already has a database id, reads every row for
 * that id, and builds a BehFamComp per row whose family and behaviour are loaded through ADBehFam
 * and ADBehav. Utilise first resolves a Behav's id through ADBehav.CompleterID, then reports
 * whether any row references it. Both methods use the database and culture given to the
 * constructor and pass them on to the helper accessors they create.
 */
using System;
using LogASA;
using LogCatalogue;
using iAnywhere.Data.AsaClient;
using System.Globalization;

namespace LogADCatalogue
{
    public class ADBehFamComp
    {
        private Database m_baseCatalogue;
        private CultureInfo m_cultureInfo;

        public ADBehFamComp(Database parBaseCatalogue, CultureInfo parCultureInfo)
        {
            m_baseCatalogue = parBaseCatalogue;
            m_cultureInfo = parCultureInfo;
        }

        // lecture dans la BD
        #region Lecture et ecriture

        public void Lire(ListeBehFamComp parListeBehFamComp, BehFam parBehFamPro)
        {
            ADBehFam adBehFam;
            ADBehav adBehav;
            String sqlCommand;
            AsaDataReader reader;
            BehFamComp behFamComp;

            // -1 marks an id not yet resolved against the database, so no rows could be selected
            // for it.
            if (parBehFamPro.DonneesBehFam.ID == -1)
            {
                throw new IDNonDefiniException("parBehFamPro.DonneesBehFam.ID = -1");
            }

            adBehFam = new ADBehFam(m_baseCatalogue, m_cultureInfo);
            adBehav = new ADBehav(m_baseCatalogue, m_cultureInfo);
            sqlCommand = "SELECT nIdBehav, nQte FROM BehFamComp WHERE nIdBehFam = " + parBehFamPro.DonneesBehFam.ID.ToString();
            // The reader is read forward row by row and closed once the loop ends.
            reader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(sqlCommand, Database.returnType.DataReader);

            while (reader.Read())
            {
                behFamComp = new BehFamComp();
                // Each row gets its own BehFam object, loaded again from the database, rather than
                // sharing the caller's instance.
                behFamComp.DonneesBehFamComp.IDBehFam = parBehFamPro.DonneesBehFam.ID;
                if (behFamComp.DonneesBehFamComp.IDBehFam != -1)
                {
                    behFamComp.BehFam = new BehFam();
                    behFamComp.BehFam.DonneesBehFam.ID = behFamComp.DonneesBehFamComp.IDBehFam;
                    adBehFam.Lire(behFamComp.BehFam);
                }
                // Columns are read by position, 0 for nIdBehav and 1 for nQte, and cast to Int16.
                behFamComp.DonneesBehFamComp.IDBehav = (Int16)reader.GetValue(0);
                if (behFamComp.DonneesBehFamComp.IDBehav != -1)
                {
                    behFamComp.Behav = new Behav();
                    behFamComp.Behav.DonneesBehav.ID = behFamComp.DonneesBehFamComp.IDBehav;
                    adBehav.Lire(behFamComp.Behav);
                }
                // A NULL quantity leaves Quantite at whatever value the BehFamComp constructor
                // gave it.
                if (reader.GetValue(1) != System.DBNull.Value)
                {
                    behFamComp.DonneesBehFamComp.Quantite = (Int16)reader.GetValue(1);
                }

                parListeBehFamComp.Add(behFamComp);
            }
            reader.Close();
        }

        public Boolean Utilise(Behav parBehav)
        {
            Int32 count;
            String sqlCommand;
            AsaDataReader reader;

            ADBehav adBehav = new ADBehav(m_baseCatalogue, m_cultureInfo);
            // CompleterID writes the behaviour's database id back into the object, or -1 when no
            // row matches; in that case nothing can reference it, so false is returned without
            // querying.
            adBehav.CompleterID(parBehav);
            if (parBehav.DonneesBehav.ID == -1) return false; 

            sqlCommand = "SELECT Count(*) FROM BehFamComp WHERE nIdBehav = " + parBehav.DonneesBehav.ID.ToString();
            reader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(sqlCommand, Database.returnType.DataReader);
            if (reader.Read())
            {
                count = (Int32)reader.GetValue(0);
                if (count > 0)
                {
                    reader.Close();
                    return true;
                }
            }

            reader.Close();
            return false;
        }
        #endregion
    }
}
