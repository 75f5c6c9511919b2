/*
 * Reads and writes MontageAppUT rows, together with their links to ranges when an extended read or
 * write is requested. Reads go through a per-ID cache, so each row maps to one shared object.
 * Ecrire is the write entry point: it first looks up the ID by name, then deletes or updates an
 * existing row, or inserts a new one with the next free ID. Extended reads and writes pass through
 * to the link list through ADLienMontageAppGammeUTPersistance. Each write ends by setting the
 * object's state to saved or deleted.
 */
using System;
using System.Globalization;
using System.Data;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogBase;
using LogCatalogue;
using LogPreference;

namespace LogCataloguePersistance
{
    public static class ADMontageAppUTPersistance
    {
        /// <summary>
        /// Cache of shared objects keyed by boxed short ID; keys must be short values to match.
        /// </summary>
        private static Hashtable m_montageAppUTTable = new Hashtable();

        public static MontageAppUT GetMontageAppUT(short idMontageAppUT)
        {
            // Lookup and Add share the lock, so concurrent requests for a new ID get one object
            // instead of a duplicate-key failure.
            lock (m_montageAppUTTable.SyncRoot)
            {
                MontageAppUT montageAppUT = m_montageAppUTTable[idMontageAppUT] as MontageAppUT;
                if (montageAppUT == null)
                {
                    montageAppUT = new MontageAppUT();
                    montageAppUT.DonneesMontageAppUT.nIdMontageApp = idMontageAppUT;
                    m_montageAppUTTable.Add(idMontageAppUT, montageAppUT);
                }
                return montageAppUT;
            }
        }

        public static MontageAppUT Lire(short parId, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
        {
            // An undefined ID of -1 is rejected with an exception here, whereas the DesignP reader
            // returns null for it.
            if (parId == -1)
                throw new IDNonDefiniException("ADMontageAppUT.Lire( short parId, bool parLectureEtendue ):parId = -1");

            string requete = "SELECT nIdMontageApp, szMontageAppName, szMontageAppLabel, nType, nOrder, nTypeMontage " +
                             "FROM MontageAppUT " +
                             "WHERE nIdMontageApp = " +
                             parId.ToString();

            return Lire(requete, parLectureEtendue, baseCatalogue, cultureInfo);
        }

        public static void Lire(ListeMontageAppUT parListe, TypeAppUT parTypeApp, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
        {
            // The enum is written as its numeric value, for example a TypeAppUT whose value is 2
            // gives WHERE nType = 2. Convert.ToInt16 throws OverflowException if that value does
            // not fit in a short.
            string requete =
                "SELECT nIdMontageApp, szMontageAppName, szMontageAppLabel, nType, nOrder, nTypeMontage " +
                "FROM MontageAppUT " +
                "WHERE nType = " + Convert.ToInt16(parTypeApp).ToString();

            // The list is not cleared, so matching rows are appended to what it already holds.
            Lire(parListe, requete, parLectureEtendue, baseCatalogue, cultureInfo);

        }

        internal static MontageAppUT Lire(string parRequete, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
        {
            AsaDataReader reader;
            reader = (AsaDataReader)baseCatalogue.ExecuteQuery(parRequete, Database.returnType.DataReader);
            // Only the first row is read. Every column is checked for NULL, and a NULL keeps the
            // cached object's earlier value.
            if (reader.Read())
            {
                MontageAppUT montageAppUT = GetMontageAppUT((short)reader.GetValue(0));

                if (reader.GetValue(1) != System.DBNull.Value)
                    montageAppUT.DonneesMontageAppUT.szMontageAppName = (string)reader.GetValue(1);

                if (reader.GetValue(2) != System.DBNull.Value)
                    montageAppUT.DonneesMontageAppUT.szMontageAppLabel = (string)reader.GetValue(2);

                if (reader.GetValue(3) != System.DBNull.Value)
                    montageAppUT.DonneesMontageAppUT.nType = (TypeAppUT)((short)reader.GetValue(3));

                if (reader.GetValue(4) != System.DBNull.Value)
                    montageAppUT.DonneesMontageAppUT.nOrder = (short)reader.GetValue(4);

                if (reader.GetValue(5) != System.DBNull.Value)
                    montageAppUT.DonneesMontageAppUT.nTypeMontage = (TypeMontageApp)((short)reader.GetValue(5));

                // An extended read replaces the link list with a new one each time, so links from
                // an earlier read of this cached object are dropped before the reload.
                if (parLectureEtendue)
                {
                    montageAppUT.ListeLienMontageAppGammeUT = new ListeLienMontageAppGammeUT();
                    ADLienMontageAppGammeUTPersistance.Lire(montageAppUT.ListeLienMontageAppGammeUT, montageAppUT, parLectureEtendue, baseCatalogue, cultureInfo);
                }
                reader.Close();
                return montageAppUT;
            }
            else
            {
                reader.Close();
                return null;
            }
        }

        internal static void Lire(ListeMontageAppUT parListe, string parRequete, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
        {
            AsaDataReader reader;
            reader = (AsaDataReader)baseCatalogue.ExecuteQuery(parRequete, Database.returnType.DataReader);
            // Each row gets the same column handling as in the single-row reader. An ID returned
            // in two rows adds the same object to the list twice.
            while (reader.Read())
            {
                MontageAppUT montageAppUT = GetMontageAppUT((short)reader.GetValue(0));

                if (reader.GetValue(1) != System.DBNull.Value)
                    montageAppUT.DonneesMontageAppUT.szMontageAppName = (string)reader.GetValue(1);

                if (reader.GetValue(2) != System.DBNull.Value)
                    montageAppUT.DonneesMontageAppUT.szMontageAppLabel = (string)reader.GetValue(2);

                if (reader.GetValue(3) != System.DBNull.Value)
                    montageAppUT.DonneesMontageAppUT.nType = (TypeAppUT)((short)reader.GetValue(3));

                if (reader.GetValue(4) != System.DBNull.Value)
                    montageAppUT.DonneesMontageAppUT.nOrder = (short)reader.GetValue(4);

                if (reader.GetValue(5) != System.DBNull.Value)
                    montageAppUT.DonneesMontageAppUT.nTypeMontage = (TypeMontageApp)((short)reader.GetValue(5));

                if (parLectureEtendue)
                {
                    montageAppUT.ListeLienMontageAppGammeUT = new ListeLienMontageAppGammeUT();
                    ADLienMontageAppGammeUTPersistance.Lire(montageAppUT.ListeLienMontageAppGammeUT, montageAppUT, parLectureEtendue, baseCatalogue, cultureInfo);
                }
                parListe.Add(montageAppUT);
            }
            reader.Close();
        }

        internal static void ObtenirNouvelId(MontageAppUT parMontageAppUT, Database baseCatalogue)
        {
            // The ID stays -1 if the query returns no row at all, and the object is then left
            // unchanged.
            short id = -1;
            string requete =
                "SELECT MAX( nIdMontageApp ) " +
                "FROM MontageAppUT";
            AsaDataReader reader;
            reader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);

            // MAX over an empty table returns NULL, which gives 1. Otherwise the next ID is max +
            // 1, for example 12 gives 13. At 32767 the short increment wraps to -32768 in the
            // default unchecked context.
            if (reader.Read())
            {
                if (reader.GetValue(0) != System.DBNull.Value)
                {
                    id = (short)reader.GetValue(0);
                    id++;
                }
                else
                {
                    id = 1;
                }
                parMontageAppUT.DonneesMontageAppUT.nIdMontageApp = id;
            }
            reader.Close();
        }

        public static void CompleterId(MontageAppUT parMontageAppUT, Database baseCatalogue)
        {
            // The lookup is by name only, so the name is what Ecrire uses to tell existing rows
            // from new ones. A name that is not found gives -1.
            string requete =
                "SELECT nIdMontageApp " +
                "FROM MontageAppUT " +
                "WHERE szMontageAppName = '" + (parMontageAppUT.DonneesMontageAppUT.szMontageAppName ?? "").Replace("'", "''") + "'";

            AsaDataReader reader;
            reader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);

            if (reader.Read())
            {
                parMontageAppUT.DonneesMontageAppUT.nIdMontageApp = (short)reader.GetValue(0);
            }
            else
            {
                parMontageAppUT.DonneesMontageAppUT.nIdMontageApp = -1;
            }

            reader.Close();
        }

        internal static void Creer(MontageAppUT parMontageAppUT, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
        {

            // This overwrites whatever ID the object held with MAX + 1 before the INSERT uses it.
            ObtenirNouvelId(parMontageAppUT, baseCatalogue);

            // Every value, numbers included, is written inside single quotes. Name and label must
            // not be null because Replace is called on them directly, and their single quotes are
            // doubled.
            StringBuilder requete = new StringBuilder("INSERT INTO MontageAppUT " +
                                                      "( nIdMontageApp, szMontageAppName, szMontageAppLabel, nType, nOrder, nTypeMontage ) " +
                                                      "VALUES ( '");
            requete.Append(parMontageAppUT.DonneesMontageAppUT.nIdMontageApp);
            requete.Append("', '");
            requete.Append(parMontageAppUT.DonneesMontageAppUT.szMontageAppName.Replace("'", "''"));
            requete.Append("', '");
            requete.Append(parMontageAppUT.DonneesMontageAppUT.szMontageAppLabel.Replace("'", "''"));
            requete.Append("', '");
            requete.Append(Convert.ToInt16(parMontageAppUT.DonneesMontageAppUT.nType).ToString());
            requete.Append("', '");
            requete.Append(parMontageAppUT.DonneesMontageAppUT.nOrder);
            requete.Append("', '");
            requete.Append(Convert.ToInt16(parMontageAppUT.DonneesMontageAppUT.nTypeMontage).ToString());
            requete.Append("' )");

            baseCatalogue.Insert(requete.ToString());

            // The row itself is inserted before any of its links are written. Each link's own
            // MontageAppUT is set to saved before that link is written. The loop is skipped unless
            // the write is extended and a link list exists.
            if (parEcritureEtendue && parMontageAppUT.ListeLienMontageAppGammeUT != null)
            {
                foreach (LienMontageAppGammeUT lien in parMontageAppUT.ListeLienMontageAppGammeUT)
                {
                    lien.MontageAppUT.EtatSauvegarde();
                    ADLienMontageAppGammeUTPersistance.Ecrire(lien, parEcritureEtendue, baseCatalogue, cultureInfo);
                }
            }
            // The object is marked saved only after the insert and the link writes have returned.
            parMontageAppUT.EtatSauvegarde();

        }

        internal static void Modifier(MontageAppUT parMontageAppUT, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
        {
            // A resolved ID is required because it is the WHERE key.
            if (parMontageAppUT.DonneesMontageAppUT.nIdMontageApp == -1)
                throw new IDNonDefiniException("parMontageAppUT.DonneesMontageAppUT.nIdMontageApp == -1");

            // The SET clause also writes the ID back with its current value; the row to change is
            // matched by nIdMontageApp.
            StringBuilder requete = new StringBuilder("UPDATE MontageAppUT SET ");
            requete.Append("nIdMontageApp = '");
            requete.Append(parMontageAppUT.DonneesMontageAppUT.nIdMontageApp);
            requete.Append("', ");
            requete.Append("szMontageAppName = '");
            requete.Append(parMontageAppUT.DonneesMontageAppUT.szMontageAppName.Replace("'", "''"));
            requete.Append("', ");
            requete.Append("szMontageAppLabel = '");
            requete.Append(parMontageAppUT.DonneesMontageAppUT.szMontageAppLabel.Replace("'", "''"));
            requete.Append("', ");
            requete.Append("nType = '");
            requete.Append(Convert.ToInt16(parMontageAppUT.DonneesMontageAppUT.nType).ToString());
            requete.Append("', ");
            requete.Append("nOrder = '");
            requete.Append(parMontageAppUT.DonneesMontageAppUT.nOrder);
            requete.Append("', ");
            requete.Append("nTypeMontage = '");
            requete.Append(Convert.ToInt16(parMontageAppUT.DonneesMontageAppUT.nTypeMontage).ToString());
            requete.Append("' WHERE nIdMontageApp = ");
            requete.Append(parMontageAppUT.DonneesMontageAppUT.nIdMontageApp);

            baseCatalogue.Update(requete.ToString());

            if (parEcritureEtendue && parMontageAppUT.ListeLienMontageAppGammeUT != null)
            {
                foreach (LienMontageAppGammeUT lien in parMontageAppUT.ListeLienMontageAppGammeUT)
                {
                    lien.MontageAppUT.EtatSauvegarde();
                    ADLienMontageAppGammeUTPersistance.Ecrire(lien, parEcritureEtendue, baseCatalogue, cultureInfo);
                }
            }
            parMontageAppUT.EtatSauvegarde();
        }

        internal static void Supprimer(MontageAppUT parMontageAppUT, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
        {
            if (parMontageAppUT.DonneesMontageAppUT.nIdMontageApp == -1)
                throw new IDNonDefiniException("parMontageAppUT.DonneesMontageAppUT.nIdMontageApp == -1");

            // Links are marked for deletion and written before the parent row is deleted, so they
            // are handled while that row still exists.
            if (parEcritureEtendue && parMontageAppUT.ListeLienMontageAppGammeUT != null)
            {
                foreach (LienMontageAppGammeUT lien in parMontageAppUT.ListeLienMontageAppGammeUT)
                {
                    lien.MontageAppUT.EtatSauvegarde();
                    lien.EtatASupprimer();
                    ADLienMontageAppGammeUTPersistance.Ecrire(lien, parEcritureEtendue, baseCatalogue, cultureInfo);
                }
            }

            string requete = "DELETE FROM MontageAppUT WHERE nIdMontageApp = " + parMontageAppUT.DonneesMontageAppUT.nIdMontageApp;
            baseCatalogue.Delete(requete);

            // The state becomes deleted only after the DELETE call returns.
            parMontageAppUT.EtatSupprime();
        }

        public static void Ecrire(MontageAppUT parMontageAppUT, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
        {
            // The ID is always replaced by the one found for the name, so an object whose ID
            // differs from its name's row writes to the row that has its name.
            CompleterId(parMontageAppUT, baseCatalogue);

            // A name that is found goes to Supprimer if the object is marked for deletion, and to
            // Modifier otherwise. A name that is not found goes to Creer, even if the object is
            // marked for deletion.
            if (parMontageAppUT.DonneesMontageAppUT.nIdMontageApp != -1)
            {
                if (parMontageAppUT.IsEtatASupprimer())
                {
                    Supprimer(parMontageAppUT, parEcritureEtendue, baseCatalogue, cultureInfo);
                }
                else
                {
                    Modifier(parMontageAppUT, parEcritureEtendue, baseCatalogue, cultureInfo);
                }
            }
            else // creation
            {
                Creer(parMontageAppUT, parEcritureEtendue, baseCatalogue, cultureInfo);

            }
        }
    }
}
