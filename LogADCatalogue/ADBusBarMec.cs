/*
 * Maps BusBarMec objects to rows of the BusBarMec table, identified by the smallint idMecanique.
 * Ecrire is the write entry point: CompleterID looks up a row whose other columns all equal the
 * object's data, then the object is deleted or updated when one is found, or inserted under a new
 * max-plus-one id when none is. Reading fills the object from its row, loads the two linked
 * Reference objects through ADReference and, on request, the list of bus bar links through
 * AdLienBusBar. The object's save state is shared with callers: reads and writes mark it saved, a
 * delete marks it deleted, and a read is skipped when it is already saved. SupprimerTout empties
 * the table and can also empty the tables handled by ADBusBar, AdLienBusBar and ADBusBarIcc.
 */
using System;
using System.Text;
using iAnywhere.Data.AsaClient;
using System.Globalization;
using LogASA;
using LogCatalogue;
using LogADCatalogue;
using LogBase;

namespace LogADCatalogue
{
    public class ADBusBarMec
    {
        private Database m_baseCatalogue;
        private CultureInfo m_cultureInfo;

        public ADBusBarMec(Database parBaseCatalogue, CultureInfo parCultureInfo)
        {
            m_baseCatalogue = parBaseCatalogue;
            m_cultureInfo = parCultureInfo;
        }

        // lecture dans la BD
        #region Lecture et ecriture

        public void Lire(BusBarMec parbusBarMec)
        {
            Lire(parbusBarMec, false);
        }

        /// <summary>
        /// parLectureEtendue also loads the object's list of bus bar links; the single-argument
        /// overload reads without them.
        /// </summary>
        public void Lire(BusBarMec parbusBarMec, Boolean parLectureEtendue)
        {
            ADReference adRef;
            String sqlCommand;
            AsaDataReader reader;

            if (parbusBarMec.DonneesBusBarMec.IDMecanique == -1)
            {
                throw new IDNonDefiniException("parbusBarMec.DonneesBusBarMec.IDMecanique = -1");
            }

            // An object already marked saved is treated as matching the database, so a second read
            // does not reload or overwrite its fields.
            if (parbusBarMec.IsEtatSauvegarde()) return;

            adRef = new ADReference(m_baseCatalogue, m_cultureInfo);
            // The column order here fixes the GetValue indices 0 to 7 below; changing one requires
            // changing the other.
            sqlCommand = "SELECT busBarMounting, nPosition, mounting, idRefmecanique, idRefSupportInt, longueurBar, largeurEnv, profEnv"
                + " FROM BusBarMec WHERE idMecanique = "
                + parbusBarMec.DonneesBusBarMec.IDMecanique.ToString();
            reader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(sqlCommand, Database.returnType.DataReader);

            // When no row exists the object is left untouched and not marked saved.
            if (reader.Read())
            {
                parbusBarMec.DonneesBusBarMec.BusBarMounting = (Int16)reader.GetValue(0);
                parbusBarMec.DonneesBusBarMec.Position = (Int16)reader.GetValue(1);
                parbusBarMec.DonneesBusBarMec.Mounting = (Int16)reader.GetValue(2);
                parbusBarMec.DonneesBusBarMec.IDRefMecanique = (Int16)reader.GetValue(3);
                parbusBarMec.DonneesBusBarMec.IDRefSupportInt = (Int16)reader.GetValue(4);
                parbusBarMec.DonneesBusBarMec.LongueurBar = (Int16)reader.GetValue(5);
                parbusBarMec.DonneesBusBarMec.LargeurEnv = (String)reader.GetValue(6);
                parbusBarMec.DonneesBusBarMec.ProfEnv = (String)reader.GetValue(7);

                // -1 means no mechanical reference; otherwise a fresh Reference is created with
                // that id and loaded without a model list.
                if (parbusBarMec.DonneesBusBarMec.IDRefMecanique != -1)
                {
                    parbusBarMec.ReferenceMecanique = new Reference();
                    parbusBarMec.ReferenceMecanique.DonneesReference.IDReference = parbusBarMec.DonneesBusBarMec.IDRefMecanique;
                    adRef.Lire(parbusBarMec.ReferenceMecanique, (ListeModel)null, false, false);
                }
                if (parbusBarMec.DonneesBusBarMec.IDRefSupportInt != -1)
                {
                    parbusBarMec.ReferenceSupportIcc = new Reference();
                    parbusBarMec.ReferenceSupportIcc.DonneesReference.IDReference = parbusBarMec.DonneesBusBarMec.IDRefSupportInt;
					adRef.Lire(parbusBarMec.ReferenceSupportIcc, (ListeModel)null, false, false);
				}
				
                if (parLectureEtendue)
                {
                    parbusBarMec.ListeLienBusBar = new ListeLienBusBar();
					AdLienBusBar adLienBusBar = new AdLienBusBar(this.m_baseCatalogue, this.m_cultureInfo);
                    adLienBusBar.Lire(parbusBarMec.ListeLienBusBar, parbusBarMec);
                }
                parbusBarMec.EtatSauvegarde();
            }

            reader.Close();
        }

        /// <summary>
        /// Resolves the object's database id by value: the two linked references are resolved first
        /// because their ids are part of the match, then a row equal on all eight data columns is
        /// searched. For example BusBarMounting 2, Position 1, Mounting 0 and the same references,
        /// length and both strings as a stored row with idMecanique 7 sets IDMecanique to 7; if any
        /// field differs it becomes -1.
        /// </summary>
        public void CompleterID(BusBarMec parBusBarMec)
        {
            AsaDataReader reader;
            StringBuilder sqlCommand;
            ADReference adRef;

            adRef = new ADReference(m_baseCatalogue, m_cultureInfo);
            // The reference is resolved only when both an object and a non -1 id are present; a
            // reference that cannot be found sets the id to -1 and drops the object, so the row
            // search then compares against -1.
            if (parBusBarMec.ReferenceMecanique != null && parBusBarMec.DonneesBusBarMec.IDRefMecanique != -1)
            {
                adRef.CompleterID(parBusBarMec.ReferenceMecanique);
                parBusBarMec.DonneesBusBarMec.IDRefMecanique = parBusBarMec.ReferenceMecanique.DonneesReference.IDReference;
                if (parBusBarMec.DonneesBusBarMec.IDRefMecanique == -1) parBusBarMec.ReferenceMecanique = null;
            }
            if (parBusBarMec.ReferenceSupportIcc != null && parBusBarMec.DonneesBusBarMec.IDRefSupportInt != -1)
            {
                adRef.CompleterID(parBusBarMec.ReferenceSupportIcc);
                parBusBarMec.DonneesBusBarMec.IDRefSupportInt = parBusBarMec.ReferenceSupportIcc.DonneesReference.IDReference;
                if (parBusBarMec.DonneesBusBarMec.IDRefSupportInt == -1) parBusBarMec.ReferenceSupportIcc = null;
            }

            sqlCommand = new StringBuilder("SELECT idMecanique FROM BusBarMec WHERE busBarMounting = ");
            sqlCommand.Append(parBusBarMec.DonneesBusBarMec.BusBarMounting);
            sqlCommand.Append(" AND nPosition = ");
            sqlCommand.Append(parBusBarMec.DonneesBusBarMec.Position);
            sqlCommand.Append(" AND Mounting = ");
            sqlCommand.Append(parBusBarMec.DonneesBusBarMec.Mounting);
            sqlCommand.Append(" AND idRefMecanique = ");
            sqlCommand.Append(parBusBarMec.DonneesBusBarMec.IDRefMecanique);
            sqlCommand.Append(" AND idRefSupportInt = ");
            sqlCommand.Append(parBusBarMec.DonneesBusBarMec.IDRefSupportInt);
            sqlCommand.Append(" AND longueurBar = ");
            sqlCommand.Append(parBusBarMec.DonneesBusBarMec.LongueurBar);
            sqlCommand.Append(" AND largeurEnv = '");
            // Null strings are compared as empty, and single quotes are doubled so they stay
            // inside the SQL literal, e.g. 12'5 becomes 12''5.
            sqlCommand.Append((parBusBarMec.DonneesBusBarMec.LargeurEnv ?? String.Empty).Replace("'", "''"));
            sqlCommand.Append("' AND profEnv = '");
            sqlCommand.Append((parBusBarMec.DonneesBusBarMec.ProfEnv ?? String.Empty).Replace("'", "''"));
            sqlCommand.Append("'");
            reader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(sqlCommand.ToString(), Database.returnType.DataReader);

            // Only the first matching row is used if several are equal.
            if (reader.Read())
            {
                parBusBarMec.DonneesBusBarMec.IDMecanique = (Int16)reader.GetValue(0);
            }
            else
            {
                parBusBarMec.DonneesBusBarMec.IDMecanique = -1;
            }
            reader.Close();
        }

        #endregion

        // methodes ecriture en base
        #region Ecriture

        //Methode qui incremente l'ID a partir du max en base et le passe a au gestionnaire end ata
        protected void ObtenirNouvelID(BusBarMec parBusbarMec)
        {
            String sqlCommand;
            AsaDataReader reader;
            short idMax;
            int count;

            sqlCommand = "SELECT Count(*) FROM BusBarMec";
            reader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(sqlCommand.ToString(), Database.returnType.DataReader);
            if (reader.Read())
            {
                count = (Int32)reader.GetValue(0);
                // The empty-table case is handled first because MAX over no rows returns NULL,
                // which could not be cast to Int16 below.
                if (count == 0)
                {
                    parBusbarMec.DonneesBusBarMec.IDMecanique = 1;
                    reader.Close();
                    return;
                }
            }
            reader.Close();

            idMax = -1;
            sqlCommand = "SELECT MAX(idMecanique) FROM BusBarMec";
            reader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(sqlCommand.ToString(), Database.returnType.DataReader);
            if (reader.Read())
            {
                idMax = (Int16)reader.GetValue(0);
                idMax++;
                parBusbarMec.DonneesBusBarMec.IDMecanique = idMax;
            }

            reader.Close();
        }

        /// <summary>
        /// Inserts the object under a freshly computed id; LargeurEnv and ProfEnv must be non-null
        /// here since Replace is called on them directly.
        /// </summary>
        protected void Creer(BusBarMec parBusBarMec, Boolean parEcritureEtendue)
        {
            StringBuilder sqlCommand;

            this.ObtenirNouvelID(parBusBarMec);

            sqlCommand = new StringBuilder("INSERT INTO BusBarMec (idMecanique, busBarMounting, nPosition, mounting, idRefMecanique, idRefSupportInt, longueurBar, largeurEnv, profEnv) VALUES (");
            sqlCommand.Append(parBusBarMec.DonneesBusBarMec.IDMecanique);
            sqlCommand.Append(", ");
            sqlCommand.Append(parBusBarMec.DonneesBusBarMec.BusBarMounting);
            sqlCommand.Append(", ");
            sqlCommand.Append(parBusBarMec.DonneesBusBarMec.Position);
            sqlCommand.Append(", ");
            sqlCommand.Append(parBusBarMec.DonneesBusBarMec.Mounting);
            sqlCommand.Append(", ");
            sqlCommand.Append(parBusBarMec.DonneesBusBarMec.IDRefMecanique);
            sqlCommand.Append(", ");
            sqlCommand.Append(parBusBarMec.DonneesBusBarMec.IDRefSupportInt);
            sqlCommand.Append(", ");
            sqlCommand.Append(parBusBarMec.DonneesBusBarMec.LongueurBar);
            sqlCommand.Append(", '");
            sqlCommand.Append(parBusBarMec.DonneesBusBarMec.LargeurEnv.Replace("'", "''"));
            sqlCommand.Append("', '");
            sqlCommand.Append(parBusBarMec.DonneesBusBarMec.ProfEnv.Replace("'", "''"));
            sqlCommand.Append("')");
            m_baseCatalogue.Insert(sqlCommand.ToString());

            if (parEcritureEtendue)
            {
                new AdLienBusBar(m_baseCatalogue, m_cultureInfo);
            }
            // Marking the object saved makes later calls to Lire skip the database.
            parBusBarMec.EtatSauvegarde();
        }
        
		/// <summary>
		/// Rewrites every data column of the row identified by IDMecanique, which must already be
		/// resolved.
		/// </summary>
		protected void Modifier(BusBarMec parBusBarMec, Boolean parEcritureEtendue)
        {
            StringBuilder sqlCommand;

            if (parBusBarMec.DonneesBusBarMec.IDMecanique == -1)
            {
                throw new IDNonDefiniException("parBusBarMec.DonneesBusBarMec.IDMecanique = -1");
            }

            sqlCommand = new StringBuilder("UPDATE BusBarMec SET busBarMounting = ");
            sqlCommand.Append(parBusBarMec.DonneesBusBarMec.BusBarMounting);
            sqlCommand.Append(", nPosition = ");
            sqlCommand.Append(parBusBarMec.DonneesBusBarMec.Position);
            sqlCommand.Append(", mounting = ");
            sqlCommand.Append(parBusBarMec.DonneesBusBarMec.Mounting);
            sqlCommand.Append(", idRefMecanique = ");
            sqlCommand.Append(parBusBarMec.DonneesBusBarMec.IDRefMecanique);
            sqlCommand.Append(", idRefSupportInt = ");
            sqlCommand.Append(parBusBarMec.DonneesBusBarMec.IDRefSupportInt);
            sqlCommand.Append(", longueurBar = ");
            sqlCommand.Append(parBusBarMec.DonneesBusBarMec.LongueurBar);
            sqlCommand.Append(", largeurEnv = '");
            sqlCommand.Append(parBusBarMec.DonneesBusBarMec.LargeurEnv.Replace("'", "''"));
            sqlCommand.Append("', profEnv = '");
            sqlCommand.Append(parBusBarMec.DonneesBusBarMec.ProfEnv.Replace("'", "''"));
            sqlCommand.Append("' WHERE idMecanique = ");
            sqlCommand.Append(parBusBarMec.DonneesBusBarMec.IDMecanique);
            m_baseCatalogue.Update(sqlCommand.ToString());

            parBusBarMec.EtatSauvegarde();
        }

        /// <summary>
        /// Removes the row by id and marks the object deleted so callers can tell it no longer has
        /// a row.
        /// </summary>
        protected void Supprimer(BusBarMec parBusBarMec, Boolean parEcritureEtendue)
        {
            String sqlCommand;

            if (parBusBarMec.DonneesBusBarMec.IDMecanique == -1)
            {
                throw new IDNonDefiniException("parBusBarMec.DonneesBusBarMec.IDMecanique = -1");
            }

            sqlCommand = "DELETE FROM BusBarMec WHERE idMecanique = " + parBusBarMec.DonneesBusBarMec.IDMecanique;
            m_baseCatalogue.Delete(sqlCommand.ToString());

            parBusBarMec.EtatSupprime();
        }

        /// <summary>
        /// Empties the BusBarMec table; with parEcritureEtendue the related tables are emptied too,
        /// each called with false so the clearing goes no further.
        /// </summary>
        public void SupprimerTout(Boolean parEcritureEtendue)
        {
            String sqlCommand;

            sqlCommand = "DELETE FROM BusBarMec";
            m_baseCatalogue.Delete(sqlCommand.ToString());

            if(parEcritureEtendue)
            {
                ADBusBar adBusBar;

                adBusBar = new ADBusBar(m_baseCatalogue, m_cultureInfo);
                adBusBar.SupprimerTout(false);

                AdLienBusBar adLienBusBar = new AdLienBusBar(m_baseCatalogue, m_cultureInfo);
                adLienBusBar.SupprimerTout(false);

                ADBusBarIcc adBusbarIcc;

                adBusbarIcc = new ADBusBarIcc(m_baseCatalogue, m_cultureInfo);
                adBusbarIcc.SupprimerTout(false);
            } 
        }

        /// <summary>
        /// Because CompleterID matches on every data column, Modifier runs only when a row with
        /// identical data already exists, and an object whose data matches no row is inserted as a
        /// new row with a new id.
        /// </summary>
        public void Ecrire(BusBarMec parBusBarMec, Boolean parEcritureEtendue)
        {
            // This call must come first: it sets IDMecanique, which decides the branch below, and
            // updates the two reference ids written by Creer or Modifier.
            this.CompleterID(parBusBarMec);

            if (parBusBarMec.DonneesBusBarMec.IDMecanique != -1)
            {
                if (parBusBarMec.IsEtatASupprimer())
                {
                    this.Supprimer(parBusBarMec, parEcritureEtendue);
                }
                else
                {
                    this.Modifier(parBusBarMec, parEcritureEtendue);
                }
            }
            else
            {
                this.Creer(parBusBarMec, parEcritureEtendue);
            }
        }

        #endregion
    }
}
