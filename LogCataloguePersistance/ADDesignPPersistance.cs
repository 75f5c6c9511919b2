/*
 * Loads DesignP records from the DesignPUT table into shared DesignP objects, and finds a
 * DesignP's database ID from its name, range and type. Every read goes through GetDesignP, so each
 * ID maps to one cached object that later reads overwrite in place. The list readers and the
 * single-row reader copy the same eight columns in the same order, so any query string passed to
 * them must select its columns in that order. A non-extended read attaches the DesignP's range
 * through ADGammePersistance. An extended read loads its colours through ADCouleurPersistance
 * instead.
 */
using System;
using System.Globalization;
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
    public static class ADDesignPPersistance
    {
        /// <summary>
        /// Cache of DesignP objects keyed by boxed short ID. A lookup with an int of the same value
        /// would not match, because a boxed Int16 only equals another Int16. No member of this
        /// class removes entries, so cached objects stay for the life of the process.
        /// </summary>
        private static Hashtable m_designPTable = new Hashtable();

        public static DesignP GetDesignP(short idDesignP)
        {
            // Lookup and insertion share one lock. Two threads asking for the same new ID
            // therefore get the same object, and neither fails on Add with a duplicate key.
            lock (m_designPTable.SyncRoot)
            {
                DesignP designP = m_designPTable[idDesignP] as DesignP;
                if (designP == null)
                {
                    // A new object carries only its ID; the reader fills the other fields from the
                    // database row.
                    designP = new DesignP();
                    designP.DonneesDesignP.ID = idDesignP;
                    m_designPTable.Add(idDesignP, designP);
                }
                return designP;
            }
        }

        public static void Lire(Gamme parGamme, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
        {
            // The range's list is cleared first, so afterwards it holds only this range's DesignP
            // rows, sorted by nOrder.
            parGamme.ListeDesignP.Clear();
            string requete = "SELECT nIdDesignP, szDesignPName, szDesignPLabel, nIdGamme, szPictureDesignPFileName, szDescDesignPFileName, nType, nOrder " +
                             "FROM DesignPUT " +
                             "WHERE nIdGamme = " + parGamme.DonneesGamme.ID.ToString() +" "+
                             "ORDER BY nOrder ";
            Lire(parGamme.ListeDesignP, requete, parLectureEtendue, baseCatalogue, cultureInfo);
        }

        /// <summary>
        /// Chargement de lite designP
        /// </summary>
        public static void Lire(ListeDesignP parListe, short parIDGamme, Database baseCatalogue, CultureInfo cultureInfo)
        {
            // Unlike the Gamme overload, this one does not clear the list, so rows are appended to
            // whatever it already holds, and the read is always non-extended.
            string requete = "SELECT nIdDesignP, szDesignPName, szDesignPLabel, nIdGamme, szPictureDesignPFileName, szDescDesignPFileName, nType, nOrder " +
                             "FROM DesignPUT " +
                             "WHERE nIdGamme = " + parIDGamme.ToString() + " " +
                             "ORDER BY nOrder ";
            Lire(parListe, requete, false, baseCatalogue, cultureInfo);
        }

        public static void Lire(ListeDesignP parListe, string parRequete, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
        {
            // Columns 0 to 7 must be ID, name, label, range ID, picture file, description file,
            // type and order. The ID, range, type and order columns are cast to short, and any
            // other column type throws InvalidCastException.
            AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(parRequete, Database.returnType.DataReader);
            while (reader.Read())
            {
                // A row whose ID is already cached updates that same object and adds it again, so
                // two lists can share one DesignP object.
                DesignP designP = GetDesignP((short)reader.GetValue(0));

                designP.DonneesDesignP.Nom = (string)reader.GetValue(1);
                designP.DonneesDesignP.Libelle = (string)reader.GetValue(2);
                designP.DonneesDesignP.IDGamme = (short)reader.GetValue(3);
                designP.DonneesDesignP.FichierImage = (string)reader.GetValue(4);
                // A NULL description file keeps the previous value, which on a cached object may
                // be text from an earlier read.
                if (reader.GetValue(5) != DBNull.Value)
                    designP.DonneesDesignP.FichierDescriptif = (string)reader.GetValue(5);
                designP.DonneesDesignP.Type = (short)reader.GetValue(6);
                designP.DonneesDesignP.Ordre = (short)reader.GetValue(7);
                
                // An extended read loads colours and leaves Gamme untouched here; a non-extended
                // read loads the range and skips colours.
                if (!parLectureEtendue)
                    designP.Gamme = ADGammePersistance.Lire(designP.DonneesDesignP.IDGamme, baseCatalogue, cultureInfo);
                else
                    ADCouleurPersistance.Lire(designP, parLectureEtendue, baseCatalogue, cultureInfo);

                parListe.Add(designP);
            }
            reader.Close();
        }

        public static DesignP Lire(short parIDDesignP, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
        {
            // -1 marks an undefined ID, so the method returns null without querying.
            if (parIDDesignP == -1)
                return null;

            string requete = "SELECT nIdDesignP, szDesignPName, szDesignPLabel, nIdGamme, szPictureDesignPFileName, szDescDesignPFileName, nType, nOrder " +
                             "FROM DesignPUT " +
                             "WHERE nIdDesignP = " + parIDDesignP.ToString();

            return Lire(requete, parLectureEtendue, baseCatalogue, cultureInfo);
        }

        public static DesignP Lire(short parIDDesignP, Database baseCatalogue, CultureInfo cultureInfo)
        {
            return Lire(parIDDesignP, false, baseCatalogue, cultureInfo);
        }

        public static DesignP Lire(string parRequete, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
        {
            AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(parRequete, Database.returnType.DataReader);
            // Only the first row is used; any further rows are ignored.
            if (reader.Read())
            {
                DesignP designP = GetDesignP((short)reader.GetValue(0));

                designP.DonneesDesignP.Nom = (string)reader.GetValue(1);
                designP.DonneesDesignP.Libelle = (string)reader.GetValue(2);
                designP.DonneesDesignP.IDGamme = (short)reader.GetValue(3);
                designP.DonneesDesignP.FichierImage = (string)reader.GetValue(4);
                if (reader.GetValue(5) != DBNull.Value)
                    designP.DonneesDesignP.FichierDescriptif = (string)reader.GetValue(5);
                designP.DonneesDesignP.Type = (short)reader.GetValue(6);
                designP.DonneesDesignP.Ordre = (short)reader.GetValue(7);

                if (!parLectureEtendue)
                    designP.Gamme = ADGammePersistance.Lire(designP.DonneesDesignP.IDGamme, baseCatalogue, cultureInfo);
                else
                    ADCouleurPersistance.Lire(designP, parLectureEtendue, baseCatalogue, cultureInfo);

                reader.Close();
                return designP;
            }
            else
            {
                reader.Close();
                return null;
            }
        }

        public static void CompleterID(DesignP parDesignP, Database baseCatalogue, CultureInfo cultureInfo)
        {
            // The range's ID is resolved first because the lookup below filters on IDGamme.
            if (parDesignP.Gamme != null)
            {
                ADGammePersistance.CompleterID(parDesignP.Gamme, baseCatalogue, cultureInfo);
                parDesignP.DonneesDesignP.IDGamme = parDesignP.Gamme.DonneesGamme.ID;
            }

            // Single quotes in the name are doubled so the name stays inside its SQL string
            // literal. A null name is searched as an empty string.
            string requete = "SELECT nIdDesignP " +
                             "FROM DesignPUT " +
                             "WHERE szDesignPName = '" + (parDesignP.DonneesDesignP.Nom ?? "").Replace("'", "''") +
                             "' AND nIdGamme = " + parDesignP.DonneesDesignP.IDGamme +
                             " AND nType = " + parDesignP.DonneesDesignP.Type ;

            AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);

            // If several rows match, the first row's ID is used. No match sets the ID to -1, the
            // value the readers treat as undefined.
            if (reader.Read())
            {
                parDesignP.DonneesDesignP.ID = (short)reader.GetValue(0);
            }
            else
            {
                parDesignP.DonneesDesignP.ID = -1;
            }

            reader.Close();
        }
    }
}
