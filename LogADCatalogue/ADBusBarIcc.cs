/*
 * Maps BusBarIcc objects to rows of the BusBarIcc table. It builds SQL strings from the object's
 * DonneesBusBarIcc values and runs them through the shared Database. Ecrire is the entry point for
 * saving: CompleterID looks the row up by matching every data column, then Supprimer or Modifier
 * run on a found row, and otherwise Creer runs and takes its key from ObtenirNouvelID. Lire fills
 * an object from its key, and the write methods mark the object saved or deleted, so Lire can use
 * the saved state to skip a reload. SupprimerTout empties the table and, when asked, the related
 * bus bar tables too.
 */
using System;
using System.Text;
using System.Globalization;

using LogCatalogue;
using LogASA;

namespace LogADCatalogue
{
    /// <summary>
    /// Permet la gestion de l'accès au table ADBusBarIcc dans la base de données.
    /// </summary>
    public class ADBusBarIcc
    {
        /// <summary>Base du catalogue.</summary>
        private Database m_baseCatalogue;

        /// <summary>
        /// Culture handed on to the other data access objects built in SupprimerTout.
        /// </summary>
        private CultureInfo m_cultureInfo;

        /// <summary>
        /// Both arguments are stored as given and shared by every query this instance runs.
        /// </summary>
        public ADBusBarIcc(Database parBaseCatalogue, CultureInfo parCultureInfo)
        {
            m_baseCatalogue = parBaseCatalogue;
            m_cultureInfo = parCultureInfo;
       }


               /// <summary>
               /// Same as the two-argument Lire with the extended flag false.
               /// </summary>
               public void Lire(BusBarIcc parBusBarIcc)
        {
            Lire(parBusBarIcc, false);
        }

        /// <summary>
        /// Fills parBusBarIcc from the row whose idBusbarIcc equals its key, so the key must be set
        /// first; -1 throws. If the object is already in saved state nothing is read. If no row
        /// matches, the fields keep their values and the state is not changed.
        /// </summary>
        public void Lire(BusBarIcc parBusBarIcc, bool parLectureEtendue)
        {
            // clé primaire
            if (parBusBarIcc.DonneesBusBarIcc.IDBusBarIcc == -1)
                throw new IDNonDefiniException("parbusBarIcc.DonneesBusBarIcc.IDBusBarIcc = -1");

            // si déjà lu, pas la peine de lire
            if (parBusBarIcc.IsEtatSauvegarde()) return;

            // La requête SQL
            string strSql =
                "SELECT heightBar, widthBar, barByPole, icc1, DistIcc1, icc2, distIcc2, icc3, distIcc3, icc4, distIcc4, icc5, distIcc5, icc6, distIcc6, icc7, distIcc7, icc8, distIcc8, busBarIcclabel " +
                "FROM BusBarIcc " +
                "WHERE idBusbarIcc = " + parBusBarIcc.DonneesBusBarIcc.IDBusBarIcc;

            // Lecture dans la base
            iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader)m_baseCatalogue.ExecuteQuery(strSql, Database.returnType.DataReader);
            // Only the first row returned is read.
            if (reader.Read())
            {
                // On remplit l'objet
                parBusBarIcc.DonneesBusBarIcc.HeightBar = (short)reader.GetValue(0);
                // Each cast unboxes the column value, so the column must come back as a 16-bit
                // integer; a NULL or any other type raises InvalidCastException.
                parBusBarIcc.DonneesBusBarIcc.WidthBar = (short)reader.GetValue(1);
                parBusBarIcc.DonneesBusBarIcc.BarByPole = (short)reader.GetValue(2);
                parBusBarIcc.DonneesBusBarIcc.Icc1 = (short)reader.GetValue(3);
                parBusBarIcc.DonneesBusBarIcc.DistIcc1 = (short)reader.GetValue(4);
                parBusBarIcc.DonneesBusBarIcc.Icc2 = (short)reader.GetValue(5);
                parBusBarIcc.DonneesBusBarIcc.DistIcc2 = (short)reader.GetValue(6);
                parBusBarIcc.DonneesBusBarIcc.Icc3 = (short)reader.GetValue(7);
                parBusBarIcc.DonneesBusBarIcc.DistIcc3 = (short)reader.GetValue(8);
                parBusBarIcc.DonneesBusBarIcc.Icc4 = (short)reader.GetValue(9);
                parBusBarIcc.DonneesBusBarIcc.DistIcc4 = (short)reader.GetValue(10);
                parBusBarIcc.DonneesBusBarIcc.Icc5 = (short)reader.GetValue(11);
                parBusBarIcc.DonneesBusBarIcc.DistIcc5 = (short)reader.GetValue(12);
                parBusBarIcc.DonneesBusBarIcc.Icc6 = (short)reader.GetValue(13);
                parBusBarIcc.DonneesBusBarIcc.DistIcc6 = (short)reader.GetValue(14);
                parBusBarIcc.DonneesBusBarIcc.Icc7 = (short)reader.GetValue(15);
                parBusBarIcc.DonneesBusBarIcc.DistIcc7 = (short)reader.GetValue(16);
                parBusBarIcc.DonneesBusBarIcc.Icc8 = (short)reader.GetValue(17);
                parBusBarIcc.DonneesBusBarIcc.DistIcc8 = (short)reader.GetValue(18);
                // A NULL label comes back as DBNull, which this string cast cannot convert.
                parBusBarIcc.DonneesBusBarIcc.BusBarIccLabel = (string)reader.GetValue(19);

                // Marks the object as matching the database, which makes later Lire calls on it
                // return early.
                parBusBarIcc.EtatSauvegarde();
            }

            // Reached on both the found and not-found paths.
            reader.Close();
        }

        /// <summary>
        /// Compléte le champ IDBusBarIcc d'un objet BusBarIcc existant
        /// </summary>
        /// <param name="parBusBarIcc">BusBarIcc à compléter</param>
        public void CompleterID(BusBarIcc parBusBarIcc)
        {

            // Finds the row by content rather than by key: all 19 numeric columns and the label
            // must be equal. For example, an object holding ID 5 whose icc3 was changed in memory
            // finds no row, so its ID becomes -1 and Ecrire inserts it as a new row.
            StringBuilder strSQL = new StringBuilder("SELECT idBusBarIcc FROM BusBaricc WHERE ");
            strSQL.Append("heightBar = " + parBusBarIcc.DonneesBusBarIcc.HeightBar);
            strSQL.Append(" AND widthBar = " + parBusBarIcc.DonneesBusBarIcc.WidthBar);
            strSQL.Append(" AND barByPole = " + parBusBarIcc.DonneesBusBarIcc.BarByPole);
            strSQL.Append(" AND icc1 = " + parBusBarIcc.DonneesBusBarIcc.Icc1);
            strSQL.Append(" AND distIcc1 = " + parBusBarIcc.DonneesBusBarIcc.DistIcc1);
            strSQL.Append(" AND icc2 = " + parBusBarIcc.DonneesBusBarIcc.Icc2);
            strSQL.Append(" AND distIcc2 = " + parBusBarIcc.DonneesBusBarIcc.DistIcc2);
            strSQL.Append(" AND icc3 = " + parBusBarIcc.DonneesBusBarIcc.Icc3);
            strSQL.Append(" AND distIcc3 = " + parBusBarIcc.DonneesBusBarIcc.DistIcc3);
            strSQL.Append(" AND icc4 = " + parBusBarIcc.DonneesBusBarIcc.Icc4);
            strSQL.Append(" AND distIcc4 = " + parBusBarIcc.DonneesBusBarIcc.DistIcc4);
            strSQL.Append(" AND icc5 = " + parBusBarIcc.DonneesBusBarIcc.Icc5);
            strSQL.Append(" AND distIcc5 = " + parBusBarIcc.DonneesBusBarIcc.DistIcc5);
            strSQL.Append(" AND icc6 = " + parBusBarIcc.DonneesBusBarIcc.Icc6);
            strSQL.Append(" AND distIcc6 = " + parBusBarIcc.DonneesBusBarIcc.DistIcc6);
            strSQL.Append(" AND icc7 = " + parBusBarIcc.DonneesBusBarIcc.Icc7);
            strSQL.Append(" AND distIcc7 = " + parBusBarIcc.DonneesBusBarIcc.DistIcc7);
            strSQL.Append(" AND icc8 = " + parBusBarIcc.DonneesBusBarIcc.Icc8);
            strSQL.Append(" AND distIcc8 = " + parBusBarIcc.DonneesBusBarIcc.DistIcc8);
            // Single quotes in the label are doubled so it stays one SQL string literal, e.g. a'b
            // is written as 'a''b'. A null label throws NullReferenceException at Replace.
            strSQL.Append(" AND busBarIccLabel = '" + parBusBarIcc.DonneesBusBarIcc.BusBarIccLabel.Replace("'", "''") + "'");

            // Lecture dans la base
            iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader)m_baseCatalogue.ExecuteQuery(strSQL.ToString(), Database.returnType.DataReader);

            // si pas de résultat, alors parBusBarIcc n'est pas dans la base de données
            if (reader.Read())
            {
                // If several rows hold the same values, the first one returned supplies the ID.
                parBusBarIcc.DonneesBusBarIcc.IDBusBarIcc = (short)reader.GetValue(0);
            }
            else
            {
                // -1 is the no-key marker that Lire, Modifier and Supprimer refuse and that makes
                // Ecrire call Creer.
                parBusBarIcc.DonneesBusBarIcc.IDBusBarIcc = -1;
            }

            reader.Close();
        }


                /// <summary>
        /// Obtenir un nouvel ID unique pour un enregistrement
        /// d'un BusBarIcc
        /// </summary>
        protected void ObtenirNouvelID(BusBarIcc parBusbarIcc)
        {

            // objet de boucle sur les lignes de résultats
            string strRequete = "SELECT Count(*) FROM BusBarIcc";
            // Counting first lets an empty table get ID 1, because MAX over no rows gives NULL,
            // which the short cast below cannot unbox.
            iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader)m_baseCatalogue.ExecuteQuery(strRequete, Database.returnType.DataReader);

            if (reader.Read())
            {

                // COUNT(*) is unboxed as int, so the provider must return it as a 32-bit integer.
                int nMouvements = (int)reader.GetValue(0);

                if (nMouvements == 0)
                {
                    parBusbarIcc.DonneesBusBarIcc.IDBusBarIcc = 1;
                    reader.Close();
                    // The reader is closed here because this return skips the Close below.
                    return;
                }
            }
            reader.Close();

            short shortNouvelID = -1;

            // Otherwise the new key is one more than the largest key, e.g. keys 1, 2 and 7 give 8;
            // gaps are not reused.
            strRequete = "SELECT MAX(idBusBarIcc) FROM BusBarIcc";
            reader = (iAnywhere.Data.AsaClient.AsaDataReader)m_baseCatalogue.ExecuteQuery(strRequete, Database.returnType.DataReader);
            if (reader.Read())
            {
                shortNouvelID = (short)reader.GetValue(0);
                // The sum is an int cast back to short, which wraps under default unchecked
                // arithmetic: 32767 becomes -32768.
                shortNouvelID = (short)(shortNouvelID + 1);
                parBusbarIcc.DonneesBusBarIcc.IDBusBarIcc = shortNouvelID;
            }

            reader.Close();
        }

        /// <summary>
        /// Méthode protégée permettant de sauvegarder les caractéristiques de l'objet
        /// dans la base de données.
        /// </summary>
        protected void Creer(BusBarIcc parBusBarIcc, bool parEcritureEtendue)
        {

            // The key is assigned before the INSERT because the statement writes idBusBarIcc
            // explicitly.
            ObtenirNouvelID(parBusBarIcc);

            StringBuilder strSQL = new StringBuilder("INSERT INTO BusBarIcc (idBusBarIcc, heightBar, widthBar, barByPole, ");
            strSQL.Append("icc1, distIcc1, icc2, distIcc2, icc3, distIcc3, icc4, distIcc4, icc5, distIcc5, ");
            strSQL.Append("icc6, distIcc6, icc7, distIcc7, icc8, distIcc8, busBarIccLabel ) VALUES (");
            // The VALUES list must stay in the same order as the column list above.
            strSQL.Append(parBusBarIcc.DonneesBusBarIcc.IDBusBarIcc);
            strSQL.Append(", " + parBusBarIcc.DonneesBusBarIcc.HeightBar);
            strSQL.Append(", " + parBusBarIcc.DonneesBusBarIcc.WidthBar);
            strSQL.Append(", " + parBusBarIcc.DonneesBusBarIcc.BarByPole);
            strSQL.Append(", " + parBusBarIcc.DonneesBusBarIcc.Icc1);
            strSQL.Append(", " + parBusBarIcc.DonneesBusBarIcc.DistIcc1);
            strSQL.Append(", " + parBusBarIcc.DonneesBusBarIcc.Icc2);
            strSQL.Append(", " + parBusBarIcc.DonneesBusBarIcc.DistIcc2);
            strSQL.Append(", " + parBusBarIcc.DonneesBusBarIcc.Icc3);
            strSQL.Append(", " + parBusBarIcc.DonneesBusBarIcc.DistIcc3);
            strSQL.Append(", " + parBusBarIcc.DonneesBusBarIcc.Icc4);
            strSQL.Append(", " + parBusBarIcc.DonneesBusBarIcc.DistIcc4);
            strSQL.Append(", " + parBusBarIcc.DonneesBusBarIcc.Icc5);
            strSQL.Append(", " + parBusBarIcc.DonneesBusBarIcc.DistIcc5);
            strSQL.Append(", " + parBusBarIcc.DonneesBusBarIcc.Icc6);
            strSQL.Append(", " + parBusBarIcc.DonneesBusBarIcc.DistIcc6);
            strSQL.Append(", " + parBusBarIcc.DonneesBusBarIcc.Icc7);
            strSQL.Append(", " + parBusBarIcc.DonneesBusBarIcc.DistIcc7);
            strSQL.Append(", " + parBusBarIcc.DonneesBusBarIcc.Icc8);
            strSQL.Append(", " + parBusBarIcc.DonneesBusBarIcc.DistIcc8);
            strSQL.Append(", '" + parBusBarIcc.DonneesBusBarIcc.BusBarIccLabel.Replace("'", "''"));
            strSQL.Append("')");

            // If Insert throws, the saved state below is not set.
            m_baseCatalogue.Insert(strSQL.ToString());


            if (parEcritureEtendue)
            {
                new AdLienBusBar(m_baseCatalogue, m_cultureInfo);
            }

            // Mise à jour de l'etat

            parBusBarIcc.EtatSauvegarde();
        }


        /// <summary>
        /// Méthode permettant de mettre à jour les informations de l'objet dans
        /// la base de données.
        /// </summary>
        protected void Modifier(BusBarIcc parBusBarIcc, bool parEcritureEtendue)
        {
            // clé primaire
            if (parBusBarIcc.DonneesBusBarIcc.IDBusBarIcc == -1)
                throw new IDNonDefiniException("parBusBarIcc.DonneesBusBarIcc.IDBusBarIcc = -1");

            // La requête SQL
            StringBuilder strSQL = new StringBuilder("UPDATE BusBarIcc SET ");
            // Every data column is rewritten, changed or not, and the row is chosen by key alone.
            strSQL.Append("heightBar = " + parBusBarIcc.DonneesBusBarIcc.HeightBar);
            strSQL.Append(", widthBar = " + parBusBarIcc.DonneesBusBarIcc.WidthBar);
            strSQL.Append(", barByPole = " + parBusBarIcc.DonneesBusBarIcc.BarByPole);
            strSQL.Append(", icc1 = " + parBusBarIcc.DonneesBusBarIcc.Icc1);
            strSQL.Append(", distIcc1 = " + parBusBarIcc.DonneesBusBarIcc.DistIcc1);
            strSQL.Append(", icc2 = " + parBusBarIcc.DonneesBusBarIcc.Icc2);
            strSQL.Append(", distIcc2 = " + parBusBarIcc.DonneesBusBarIcc.DistIcc2);
            strSQL.Append(", icc3 = " + parBusBarIcc.DonneesBusBarIcc.Icc3);
            strSQL.Append(", distIcc3 = " + parBusBarIcc.DonneesBusBarIcc.DistIcc3);
            strSQL.Append(", icc4 = " + parBusBarIcc.DonneesBusBarIcc.Icc4);
            strSQL.Append(", distIcc4 = " + parBusBarIcc.DonneesBusBarIcc.DistIcc4);
            strSQL.Append(", icc5 = " + parBusBarIcc.DonneesBusBarIcc.Icc5);
            strSQL.Append(", distIcc5 = " + parBusBarIcc.DonneesBusBarIcc.DistIcc5);
            strSQL.Append(", icc6 = " + parBusBarIcc.DonneesBusBarIcc.Icc6);
            strSQL.Append(", distIcc6 = " + parBusBarIcc.DonneesBusBarIcc.DistIcc6);
            strSQL.Append(", icc7 = " + parBusBarIcc.DonneesBusBarIcc.Icc7);
            strSQL.Append(", distIcc7 = " + parBusBarIcc.DonneesBusBarIcc.DistIcc7);
            strSQL.Append(", icc8 = " + parBusBarIcc.DonneesBusBarIcc.Icc8);
            strSQL.Append(", distIcc8 = " + parBusBarIcc.DonneesBusBarIcc.DistIcc8);
            strSQL.Append(", busBarIccLabel = '" + parBusBarIcc.DonneesBusBarIcc.BusBarIccLabel.Replace("'", "''") + "'");
            strSQL.Append(" WHERE idBusBarIcc = " + parBusBarIcc.DonneesBusBarIcc.IDBusBarIcc);

            // Ecriture dans la base
            m_baseCatalogue.Update(strSQL.ToString());


            // Mise à jour de l'etat
            parBusBarIcc.EtatSauvegarde();
        }

        /// <summary>
        /// Méthode permettant de supprimer les informations de l'objet dans
        /// la base de données.
        /// </summary>
        protected void Supprimer(BusBarIcc parBusBarIcc, bool parEcritureEtendue)
        {
            // A -1 key is rejected before any SQL runs.
            if (parBusBarIcc.DonneesBusBarIcc.IDBusBarIcc == -1)
                throw new IDNonDefiniException("parBusBarIcc.DonneesBusBarIcc.IDBusBarIcc = -1");

            // La requête SQL
            string strSql = "DELETE FROM BusBarIcc WHERE idBusBarIcc = " + parBusBarIcc.DonneesBusBarIcc.IDBusBarIcc;

            // Ecriture dans la base
            m_baseCatalogue.Delete(strSql);

            // Mise à jour de l'etat
            parBusBarIcc.EtatSupprime();
        }


        /// <summary>
        /// Deletes every row, with no WHERE clause. With the extended flag, it then calls
        /// SupprimerTout(false) on ADBusBar, AdLienBusBar and ADBusBarMec, in that order, each
        /// built on the same database and culture.
        /// </summary>
        public void SupprimerTout(bool parEcritureEtendue) 
        {
            // La requête SQL
            string strSql = "DELETE FROM BusBarIcc";
            // Ecriture dans la base
            m_baseCatalogue.Delete(strSql);

            // si on supprime les busBarIcc, il faut supprimer les busBar
            if (parEcritureEtendue)
            {
                // suppression des busbar
                ADBusBar adBusBar = new ADBusBar(m_baseCatalogue,m_cultureInfo);
                adBusBar.SupprimerTout(false);

                AdLienBusBar adLbb = new AdLienBusBar(m_baseCatalogue, m_cultureInfo);
                adLbb.SupprimerTout(false);

                ADBusBarMec adMec = new ADBusBarMec(m_baseCatalogue,m_cultureInfo);
                adMec.SupprimerTout(false);
            }
        }
        /// <summary>
        /// The label must not be null, since CompleterID calls Replace on it.
        /// </summary>
        public void Ecrire(BusBarIcc parBusBarIcc, bool parEcritureEtendue)
        {
            // CompleterID overwrites any key the caller set, so the branch below depends only on
            // whether a row with the same values exists.
            CompleterID(parBusBarIcc);

            if (parBusBarIcc.DonneesBusBarIcc.IDBusBarIcc != -1)
            {
                // A found row is deleted if the object is flagged for deletion and updated
                // otherwise. An object flagged for deletion with no matching row goes to Creer.
                if (parBusBarIcc.IsEtatASupprimer())
                    Supprimer(parBusBarIcc, parEcritureEtendue);
                else
                    Modifier(parBusBarIcc, parEcritureEtendue);
            }
            else
            {
                // Creer assigns a fresh key and marks the object saved.
                Creer(parBusBarIcc, parEcritureEtendue);
            }
        }
    } // fin de la classe ADBusBarIcc
}
