/*
 * Reads and writes rows of the SymbolNew table. The getInstance side keeps a static cache keyed by
 * symbol name, which is filled by ExecuterRequete and answered from by the Lire overloads that
 * take a Database. The instance side, built with a Database, reads SymbolNew objects and writes
 * them back. Ecrire is the write entry point: it first finds the row ID from the symbol's name,
 * then deletes or updates when the name exists and inserts otherwise, with the new ID set to the
 * table maximum plus one.
 */
using System;
using System.Data;
using iAnywhere.Data.AsaClient;
using System.Globalization;

using LogASA;
using LogBase;

using LogCatalogue;
using LogCatalogue.Metier;

using System.Drawing.Imaging;
using System.Text;

namespace LogADCatalogue
{
	public class ADSymbolNew
	{
        /// <summary>
        /// This instance is shared and handed out by getInstance.
        /// </summary>
        private static ADSymbolNew _ADSymbolNew;
        /// <summary>
        /// This cache of DSymbolNew entries is shared by every instance.
        /// </summary>
        private static ListeDSymbolNew _ListeDSymbolNew;

        private Database m_baseCatalogue;

		private CultureInfo m_cultureInfo;

		/// <summary>
		/// The instance is created on the first call, with no locking.
		/// </summary>
		public static ADSymbolNew getInstance()
		{
            if (_ADSymbolNew == null)
                _ADSymbolNew = new ADSymbolNew();
            return _ADSymbolNew;
		}
        /// <summary>
        /// Any use of this constructor replaces the shared cache with an empty list.
        /// </summary>
        public ADSymbolNew()
        {
            _ListeDSymbolNew = new ListeDSymbolNew();
        }
        public DSymbolNew Lire(short parIdSymbolNew, LogASA.Database parBaseCatalogue, CultureInfo parCultureInfo)
        {

            string requete = "SELECT nIdSymbolNew, szSymbolNewName, szSymbolNewLabel, nType, szPictureSymbolNewFileName FROM SymbolNew WHERE nIdSymbolNew = " + parIdSymbolNew.ToString();
            ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);
            // The answer comes from the cache by ID. It is null if nothing with that ID is cached.
            return _ListeDSymbolNew.Find(parIdSymbolNew);
        }

        public DSymbolNew Lire(string parNomSymbolNew, LogASA.Database parBaseCatalogue, CultureInfo parCultureInfo)
        {
            string requete = "SELECT nIdSymbolNew, szSymbolNewName, szSymbolNewLabel, nType, szPictureSymbolNewFileName FROM SymbolNew WHERE szSymbolNewName = '" + parNomSymbolNew.Replace("'", "''") + "'";
            ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);
            return _ListeDSymbolNew.Find(parNomSymbolNew);
        }

        public ListeDSymbolNew Lire(LogASA.Database parBaseCatalogue, CultureInfo parCultureInfo)
        {
            string requete = "SELECT nIdSymbolNew, szSymbolNewName, szSymbolNewLabel, nType, szPictureSymbolNewFileName FROM SymbolNew";
            ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);
            // The shared cache list itself is returned, not a copy.
            return _ListeDSymbolNew;
        }

        private void ExecuterRequete(string parRequete, LogASA.Database parBaseCatalogue, CultureInfo parCultureInfo)
        {
            // The cache is read and changed here with no locking.
            AsaDataReader reader = (AsaDataReader)parBaseCatalogue.ExecuteQuery(parRequete, Database.returnType.DataReader);
            while (reader.Read())
            {
                // The name column is the key, so an entry already cached under that name is
                // overwritten with the row's values.
                DSymbolNew unDSymbolNew = _ListeDSymbolNew.Find((string)reader.GetValue(1));
                if (unDSymbolNew == null)
                {
                    unDSymbolNew = new DSymbolNew();
                    _ListeDSymbolNew.Add(unDSymbolNew);
                }
                unDSymbolNew.ID = (short)reader.GetValue(0);
                unDSymbolNew.Nom = (string)reader.GetValue(1);
                // `as string` gives null for a NULL column. Columns 0, 1 and 3 are cast directly
                // and must not be NULL.
                unDSymbolNew.Libelle = reader.GetValue(2) as string;
                unDSymbolNew.Type = (short)reader.GetValue(3);
                unDSymbolNew.FileName = reader.GetValue(4) as string;
            }
            reader.Close();
        }
        public ADSymbolNew(Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}
		/// <summary>
		/// This is the same as Lire(parId, false).
		/// </summary>
		public SymbolNew Lire(short parId)
		{
			return Lire(parId, false);
		}
		public SymbolNew Lire(short parId, bool parLectureEtendue)
		{
			string requete = "SELECT nIdSymbolNew, szSymbolNewName, szSymbolNewLabel, nType, szPictureSymbolNewFileName FROM SymbolNew WHERE nIdSymbolNew = " + parId.ToString();

			return Lire(requete, parLectureEtendue);
		}

        /// <summary>
        /// Only the first row of the query is read, and null comes back when there is none. A NULL
        /// column leaves the field at its default value.
        /// </summary>
        protected SymbolNew Lire(string parRequete, bool parLectureEtendue)
        {
            AsaDataReader dataReader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(parRequete, Database.returnType.DataReader);
		    if (dataReader.Read())
		    {
                SymbolNew unSymbolNew = new SymbolNew();
                if (dataReader.GetValue(0) != System.DBNull.Value)
                    unSymbolNew.DonneesSymbolNew.ID = (short)dataReader.GetValue(0);
                if (dataReader.GetValue(1) != System.DBNull.Value)
                    unSymbolNew.DonneesSymbolNew.Nom = (string)dataReader.GetValue(1);
                if (dataReader.GetValue(2) != System.DBNull.Value)
                    unSymbolNew.DonneesSymbolNew.Libelle = (string)dataReader.GetValue(2);
                if (dataReader.GetValue(3) != System.DBNull.Value)
                    unSymbolNew.DonneesSymbolNew.Type = (short)dataReader.GetValue(3);
                if (dataReader.GetValue(4) != System.DBNull.Value)
                    unSymbolNew.DonneesSymbolNew.FileName = (string)dataReader.GetValue(4);

                dataReader.Close();
 
			    return unSymbolNew;
		    }
		    dataReader.Close();
		    return null;
        }

        /// <summary>
        /// Each row becomes a SymbolNew that is appended to parListe. The list is not cleared
        /// first.
        /// </summary>
        protected void Lire(ListeSymbolNew parListe, string parRequete, bool parLectureEtendue)
        {
            AsaDataReader dataReader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(parRequete, Database.returnType.DataReader);
            while (dataReader.Read())
            {
                SymbolNew unSymbolNew = new SymbolNew();
                if (dataReader.GetValue(0) != System.DBNull.Value)
                    unSymbolNew.DonneesSymbolNew.ID = (short)dataReader.GetValue(0);
                if (dataReader.GetValue(1) != System.DBNull.Value)
                    unSymbolNew.DonneesSymbolNew.Nom = (string)dataReader.GetValue(1);
                if (dataReader.GetValue(2) != System.DBNull.Value)
                    unSymbolNew.DonneesSymbolNew.Libelle = (string)dataReader.GetValue(2);
                if (dataReader.GetValue(3) != System.DBNull.Value)
                    unSymbolNew.DonneesSymbolNew.Type = (short)dataReader.GetValue(3);
                if (dataReader.GetValue(4) != System.DBNull.Value)
                    unSymbolNew.DonneesSymbolNew.FileName = (string)dataReader.GetValue(4);

                parListe.Add(unSymbolNew);
            }
            dataReader.Close();
        }
        #region écriture -----------------------------------

        #region fonctions génériques d'écriture ------------
        /// <summary>
        /// The new ID is MAX(nIdSymbolNew) + 1. For example, a maximum of 41 gives 42. On an empty
        /// table MAX is NULL, so the value stays -1 and becomes 0. The aggregate always returns one
        /// row.
        /// </summary>
        protected void ObtenirNouvelId(SymbolNew parSymbolNew)
		{
			short unNouvelId = -1;

			string requete = "SELECT MAX( nIdSymbolNew ) FROM SymbolNew";
			AsaDataReader dataReader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);
			if (dataReader.Read())
			{
				if (dataReader.GetValue(0) != System.DBNull.Value)
					unNouvelId = (short)dataReader.GetValue(0);
				unNouvelId++;
				parSymbolNew.DonneesSymbolNew.ID = unNouvelId;
			}
			dataReader.Close();
		}
		/// <summary>
		/// Sets the ID from the row whose name matches, or -1 when no row matches. A null name is
		/// searched for as an empty string. If several rows share the name, the first row returned
		/// wins.
		/// </summary>
		public void CompleterId(SymbolNew parSymbolNew)
		{
		    string requete = "SELECT nIdSymbolNew FROM SymbolNew WHERE szSymbolNewName = '" + (parSymbolNew.DonneesSymbolNew.Nom ?? "").Replace("'", "''") + "'";
		    AsaDataReader reader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);
		    if (reader.Read())
		    {
			    parSymbolNew.DonneesSymbolNew.ID = (short)reader.GetValue(0);
		    }
		    else
		    {
			    parSymbolNew.DonneesSymbolNew.ID = -1;
		    }
		    reader.Close();
		} 
		/// <summary>
		/// The ID and type are written as quoted text literals. Nom, Libelle and FileName must not
		/// be null, because Replace on null throws NullReferenceException. Doubling each quote
		/// keeps the values inside their SQL literals.
		/// </summary>
		protected void Creer(SymbolNew parSymbolNew, Boolean parEcritureEtendue)
		{
		    ObtenirNouvelId(parSymbolNew);
		
		    StringBuilder requete = new StringBuilder("INSERT INTO SymbolNew ( nIdSymbolNew, szSymbolNewName, szSymbolNewLabel, nType, szPictureSymbolNewFileName ) VALUES ( '");
		    requete.Append(parSymbolNew.DonneesSymbolNew.ID);
		    requete.Append("', '");
		    requete.Append(parSymbolNew.DonneesSymbolNew.Nom.Replace("'", "''"));
		    requete.Append("', '");
		    requete.Append(parSymbolNew.DonneesSymbolNew.Libelle.Replace("'", "''"));
		    requete.Append("', '");
		    requete.Append(parSymbolNew.DonneesSymbolNew.Type);
		    requete.Append("', '");
		    requete.Append(parSymbolNew.DonneesSymbolNew.FileName.Replace("'", "''"));
		    requete.Append("' )");
		
		
		    m_baseCatalogue.Insert(requete.ToString());
		    // This runs only after Insert returns, so a failed insert that throws leaves the
		    // object's state unchanged.
		    parSymbolNew.EtatSauvegarde();
		}			
		protected void Modifier(SymbolNew parSymbolNew, Boolean parEcritureEtendue)
		{
		    // The ID must already be set, as Ecrire does through CompleterId.
		    if (parSymbolNew.DonneesSymbolNew.ID == -1)
			    throw new IDNonDefiniException("parSymbolNew.DonneesSymbolNew.nIdSymbolNew == -1");
		
		    StringBuilder requete = new StringBuilder("UPDATE SymbolNew SET ");
		    // The ID is written back to itself. The WHERE clause below picks the row.
		    requete.Append("nIdSymbolNew = '");
		    requete.Append(parSymbolNew.DonneesSymbolNew.ID);
		    requete.Append("',");
		    requete.Append("szSymbolNewName = '");
		    requete.Append(parSymbolNew.DonneesSymbolNew.Nom.Replace("'", "''"));
		    requete.Append("',");
		    requete.Append("szSymbolNewLabel = '");
		    requete.Append(parSymbolNew.DonneesSymbolNew.Libelle.Replace("'", "''"));
		    requete.Append("',");
		    requete.Append("nType = '");
		    requete.Append(parSymbolNew.DonneesSymbolNew.Type);
		    requete.Append("',");
		    requete.Append("szPictureSymbolNewFileName = '");
		    requete.Append(parSymbolNew.DonneesSymbolNew.FileName.Replace("'", "''"));
			// Here the ID is unquoted, unlike the SET part above.
			requete.Append("' WHERE nIdSymbolNew = ");
		    requete.Append(parSymbolNew.DonneesSymbolNew.ID);
		
		
		    m_baseCatalogue.Update(requete.ToString());
		    parSymbolNew.EtatSauvegarde();
		}
		protected void Supprimer(SymbolNew parSymbolNew, Boolean parEcritureEtendue)
		{
		    if (parSymbolNew.DonneesSymbolNew.ID == -1)
			throw new IDNonDefiniException("parSymbolNew.DonneesSymbolNew.nIdSymbolNew == -1");

		    // The row is chosen by ID alone.
		    string requete = "DELETE FROM SymbolNew WHERE nIdSymbolNew = " + parSymbolNew.DonneesSymbolNew.ID;
		    m_baseCatalogue.Delete(requete);
		    parSymbolNew.EtatSupprime();
		}		
		#endregion
		/// <summary>
		/// CompleterId overwrites any ID already on the object with the one that matches its name,
		/// so the name alone decides between create and update. A symbol marked for deletion whose
		/// name is not in the table has ID -1 and goes to Creer, so it gets inserted.
		/// </summary>
		public void Ecrire(SymbolNew parSymbolNew, Boolean parEcritureEtendue)
		{
		    CompleterId(parSymbolNew);
		
		    if (parSymbolNew.DonneesSymbolNew.ID != -1)
		    {
			    if (parSymbolNew.IsEtatASupprimer())
			    {
				    Supprimer(parSymbolNew, parEcritureEtendue);
			    }
			    else
			    {
				    Modifier(parSymbolNew, parEcritureEtendue);
			    }
		    }
		    else
		    {
			    Creer(parSymbolNew, parEcritureEtendue);
		    }
		}
		#endregion
    }

}
