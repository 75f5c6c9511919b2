/*
 * Reads rows of LienGammeFonctionUT, the table linking a gamme to a fonction, along two separate
 * paths. The static path, reached through getInstance, merges each row read into a cache list
 * shared by every instance and answers lookups by filtering that list. The instance path, built
 * with a database and culture, creates new LienGammeFonction objects on each call, attaching the
 * caller's Fonction and a Gamme read through ADGamme. CompleterID resolves both IDs from the
 * linked objects, then sets them to -1 when no row links the pair.
 */
using System;




using iAnywhere.Data.AsaClient;

using LogBase;



using LogCatalogue;

using LogASA;

using System.Globalization;

using LogCatalogue.Metier;



namespace LogADCatalogue

{
	/// <summary>

	/// Description résumée de ADLienGammeFonction.

	/// </summary>

	public class ADLienGammeFonction

	{

        private static ADLienGammeFonction _ADLienGammeFonction;

        /// <summary>
        /// Cache filled by ExecuterRequete, which updates a matching entry in place and appends
        /// only when Find misses, so it holds one entry per (gamme, fonction) pair.
        /// </summary>
        private static ListeDLienGammeFonction _ListeDLienGammeFonction;

        /// <summary>
        /// Used only by the instance path; set by the two-argument constructor and left null by the
        /// parameterless one.
        /// </summary>
        private Database m_baseCatalogue;



		private CultureInfo m_cultureInfo;



        /// <summary>
        /// Creates the shared instance on the first call and returns that same object on later
        /// calls.
        /// </summary>
        public static ADLienGammeFonction getInstance()

        {

            if (_ADLienGammeFonction == null)

            {

                _ADLienGammeFonction = new ADLienGammeFonction();

            }

            return _ADLienGammeFonction;

        }

        

        /// <summary>
        /// The list is static, so each call to this constructor replaces the cache for all
        /// instances and discards entries loaded earlier.
        /// </summary>
        public ADLienGammeFonction()

        {

            _ListeDLienGammeFonction = new ListeDLienGammeFonction();

        }



        /// <summary>
        /// Checks the cache first; on a miss it queries that pair, merges the result and searches
        /// again, so null means the table has no such row either. Gamme comes before fonction here,
        /// matching Find.
        /// </summary>
        public DLienGammeFonction Lire(short parIdGamme, short parIdFonction, Database parBaseCatalogue, CultureInfo parCultureInfo)

        {

            DLienGammeFonction LDLienGammeFonction = _ListeDLienGammeFonction.Find(parIdGamme, parIdFonction);

            if (LDLienGammeFonction != null)

            {

                return LDLienGammeFonction;

            }



            string lRequete = "SELECT nIdFonction, nIdGamme, szNoticeFileName, szSchemaFileName, " +

                "szPictureFonctionFileName, szDescTechnique, nFonctionCombinaison, nTypeFormeMecanisme " +

                "FROM LienGammeFonctionUT " +

                "WHERE nIdFonction = " + parIdFonction.ToString() +

                " AND nIdGamme = " + parIdGamme.ToString();



            ExecuterRequete(lRequete, parBaseCatalogue, parCultureInfo);

            return _ListeDLienGammeFonction.Find(parIdGamme, parIdFonction);

        }



        /// <summary>
        /// The result holds every cached entry for the fonction, including those cached before this
        /// call; the query only refreshes or adds rows.
        /// </summary>
        public ListeDLienGammeFonction Lire_Fonction(short parIdFonction, Database parBaseCatalogue, CultureInfo parCultureInfo)

        {

            string lRequete = "SELECT nIdFonction, nIdGamme, szNoticeFileName, szSchemaFileName, " +

                "szPictureFonctionFileName, szDescTechnique, nFonctionCombinaison, nTypeFormeMecanisme " +

                "FROM LienGammeFonctionUT " +

                "WHERE nIdFonction = " + parIdFonction.ToString();



            ExecuterRequete(lRequete, parBaseCatalogue, parCultureInfo);

            ListeDLienGammeFonction LLienGammeFonction = new ListeDLienGammeFonction();

            foreach (DLienGammeFonction LDLienGammeFonction in _ListeDLienGammeFonction)

            {

                if (LDLienGammeFonction.IDFonction == parIdFonction)

                {

                    LLienGammeFonction.Add(LDLienGammeFonction);

                }

            }

            return LLienGammeFonction;

        }



        /// <summary>
        /// Because the cache keeps one entry per pair, the returned list has zero or one element.
        /// </summary>
        public ListeDLienGammeFonction Lire_FonctionGamme(short parIdFonction, short parIdGamme, 

            Database parBaseCatalogue, CultureInfo parCultureInfo)

        {

            string lRequete = "SELECT nIdFonction, nIdGamme, szNoticeFileName, szSchemaFileName, " +

                "szPictureFonctionFileName, szDescTechnique, nFonctionCombinaison, nTypeFormeMecanisme " +

                "FROM LienGammeFonctionUT " +

                "WHERE nIdFonction = " + parIdFonction.ToString() +

                " AND nIdGamme = " + parIdGamme.ToString();



            ExecuterRequete(lRequete, parBaseCatalogue, parCultureInfo);

            ListeDLienGammeFonction LLienGammeFonction = new ListeDLienGammeFonction();

            foreach (DLienGammeFonction LDLienGammeFonction in _ListeDLienGammeFonction)

            {

                if (LDLienGammeFonction.IDFonction == parIdFonction &&

                    LDLienGammeFonction.IDGamme == parIdGamme)

                {

                    LLienGammeFonction.Add(LDLienGammeFonction);

                }

            }

            return LLienGammeFonction;

        }



        /// <summary>
        /// Returns the shared cache object itself, so changes the caller makes to this list are
        /// seen by later lookups.
        /// </summary>
        public ListeDLienGammeFonction Lire(Database parBaseCatalogue, CultureInfo parCultureInfo)

        {

            string lRequete = "SELECT nIdFonction, nIdGamme, szNoticeFileName, szSchemaFileName, " +

                "szPictureFonctionFileName, szDescTechnique, nFonctionCombinaison, nTypeFormeMecanisme " +

                "FROM LienGammeFonctionUT";



            ExecuterRequete(lRequete, parBaseCatalogue, parCultureInfo);

            return _ListeDLienGammeFonction;

        }



        private void ExecuterRequete(string parRequete, Database parBaseCatalogue, CultureInfo parCultureInfo)

        {

            // Column indexes used below follow the SELECT order: 0 nIdFonction, 1 nIdGamme, 2 to 5
            // the text columns, 6 and 7 the two short values.
            AsaDataReader READER = (AsaDataReader)parBaseCatalogue.ExecuteQuery(parRequete,

                Database.returnType.DataReader);

            while (READER.Read())

            {

                // Find takes the gamme first, so column 1 (nIdGamme) is passed before column 0
                // (nIdFonction).
                DLienGammeFonction LDLienGammeFonction = _ListeDLienGammeFonction.Find((short)READER.GetValue(1), (short)READER.GetValue(0));

                if (LDLienGammeFonction == null)

                {

                    LDLienGammeFonction = new DLienGammeFonction();

                    _ListeDLienGammeFonction.Add(LDLienGammeFonction);

                }

                // The (short) cast unboxes, so the provider must return Int16; any other numeric
                // type throws InvalidCastException.
                LDLienGammeFonction.IDFonction = (short)READER.GetValue(0);

                LDLienGammeFonction.IDGamme = (short)READER.GetValue(1);

                // A null column leaves the field as it was: a reused cache entry keeps its earlier
                // value and a new entry keeps its default.
                if (READER.GetValue(2) != DBNull.Value)

                {

                    LDLienGammeFonction.FichierNotice = (string)READER.GetValue(2);

                }



                if (READER.GetValue(3) != DBNull.Value)

                {

                    LDLienGammeFonction.FichierSchema = (string)READER.GetValue(3);

                }



                if (READER.GetValue(4) != DBNull.Value)

                {

                    LDLienGammeFonction.FichierImage = (string)READER.GetValue(4);

                }



                if (READER.GetValue(5) != DBNull.Value)

                {

                    LDLienGammeFonction.Descriptif = (string)READER.GetValue(5);

                }



                if (READER.GetValue(6) != DBNull.Value)

                {

                    LDLienGammeFonction.FonctionCombinaison = (short)READER.GetValue(6);

                }



                if (READER.GetValue(7) != DBNull.Value)

                {

                    LDLienGammeFonction.TypeFormeMecanisme = (short)READER.GetValue(7);

                }

            }

            READER.Close();

        }

        

        /// <summary>
        /// Sets the connection and culture used by the instance methods; the static cache is left
        /// as it is.
        /// </summary>
        public ADLienGammeFonction(Database parBaseCatalogue, CultureInfo parCultureInfo)

		{

			m_baseCatalogue = parBaseCatalogue;

			m_cultureInfo = parCultureInfo;

		}





		/// <summary>
		/// Builds a Fonction and a Gamme that carry only their IDs, enough to form the query, and
		/// returns the first row found or null. For gamme 4 and fonction 9 the query filters
		/// nIdFonction = 9 AND nIdGamme = 4.
		/// </summary>
		public LienGammeFonction Lire(short parIDGamme, short parIDFonction)

		{

			ListeLienGammeFonction lListeLienGammeFonction = new ListeLienGammeFonction();

			Fonction lFonction = new Fonction();

			lFonction.DonneesFonction.ID = parIDFonction;

			

			Gamme lGamme = new Gamme();

			lGamme.DonneesGamme.ID = parIDGamme;



			this.Lire(lListeLienGammeFonction, lFonction, lGamme);



			if (lListeLienGammeFonction != null &&

				lListeLienGammeFonction.Count > 0)

			{

				return (LienGammeFonction) lListeLienGammeFonction[0];

			}

			else

			{

				return null;

			}

		}



		/// <summary>
		/// Appends to parListe without clearing it. A null fonction returns with the list
		/// unchanged; a null gamme widens the query to every gamme of the fonction.
		/// </summary>
		public void Lire(ListeLienGammeFonction parListe, Fonction parFonction, Gamme parGamme)

		{

			if (parFonction == null)

			{

				return;

			}



			// One ADGamme serves every row's Gamme lookup in the loop below.
			ADGamme lADGamme = new ADGamme(m_baseCatalogue, m_cultureInfo);



			string lRequete;

			if (parGamme != null)

			{

				lRequete = "SELECT nIdFonction, nIdGamme, szNoticeFileName, szSchemaFileName, " +

					"szPictureFonctionFileName, szDescTechnique, nFonctionCombinaison, nTypeFormeMecanisme " +

					"FROM LienGammeFonctionUT " +

					"WHERE nIdFonction = " + parFonction.DonneesFonction.ID.ToString() +

					" AND nIdGamme = " + parGamme.DonneesGamme.ID.ToString();

			}

			else

			{

				lRequete = "SELECT nIdFonction, nIdGamme, szNoticeFileName, szSchemaFileName, " +

					"szPictureFonctionFileName, szDescTechnique, nFonctionCombinaison, nTypeFormeMecanisme " +

					"FROM LienGammeFonctionUT " +

					"WHERE nIdFonction = " + parFonction.DonneesFonction.ID.ToString();

			}





			AsaDataReader READER = (AsaDataReader)m_baseCatalogue.ExecuteQuery(lRequete, Database.returnType.DataReader);



			while (READER.Read())

			{

				LienGammeFonction lLienGammeFonction = new LienGammeFonction();

				lLienGammeFonction.DonneesLienGammeFonction.IDFonction = (short)READER.GetValue(0);

				lLienGammeFonction.DonneesLienGammeFonction.IDGamme = (short)READER.GetValue(1);

				if (READER.GetValue(2) != DBNull.Value)

				{

					lLienGammeFonction.DonneesLienGammeFonction.FichierNotice = (string)READER.GetValue(2);

				}



				if (READER.GetValue(3) != DBNull.Value)

				{

					lLienGammeFonction.DonneesLienGammeFonction.FichierSchema = (string)READER.GetValue(3);

				}



				if (READER.GetValue(4) != DBNull.Value)

				{

					lLienGammeFonction.DonneesLienGammeFonction.FichierImage = (string)READER.GetValue(4);

				}



				if (READER.GetValue(5) != DBNull.Value)

				{

					lLienGammeFonction.DonneesLienGammeFonction.Descriptif = (string)READER.GetValue(5);

				}



				if (READER.GetValue(6) != DBNull.Value)

				{

					lLienGammeFonction.DonneesLienGammeFonction.FonctionCombinaison = (short)READER.GetValue(6);

				}



				if (READER.GetValue(7) != DBNull.Value)

				{

					lLienGammeFonction.DonneesLienGammeFonction.TypeFormeMecanisme = (short)READER.GetValue(7);

				}



				// Every row gets the same parFonction reference, while each Gamme is read by its
				// ID, one extra read per row.
				lLienGammeFonction.Fonction = parFonction;

				lLienGammeFonction.Gamme = lADGamme.Lire(lLienGammeFonction.DonneesLienGammeFonction.IDGamme);



				parListe.Add(lLienGammeFonction);

			}



			READER.Close();

		}



		/// <summary>
		/// Linked objects are resolved first so that the count query below uses their IDs rather
		/// than whatever the link data held.
		/// </summary>
		public void CompleterID(LienGammeFonction parLienGammeFonction)

		{

			if (parLienGammeFonction.Gamme != null)

			{

				ADGamme lADGamme = new ADGamme(m_baseCatalogue, m_cultureInfo);

				lADGamme.CompleterID(parLienGammeFonction.Gamme);

				parLienGammeFonction.DonneesLienGammeFonction.IDGamme = parLienGammeFonction.Gamme.DonneesGamme.ID;

			}



			if (parLienGammeFonction.Fonction != null)

			{

				ADFonction lADFonction = new ADFonction(m_baseCatalogue, m_cultureInfo);

				lADFonction.CompleterID(parLienGammeFonction.Fonction);

				parLienGammeFonction.DonneesLienGammeFonction.IDFonction = parLienGammeFonction.Fonction.DonneesFonction.ID;

			}



			// Counts rows for the exact pair; only existence matters, not the number.
			string lRequete = "SELECT count(*) " +

				"FROM LienGammeFonctionUT " +

				"WHERE nIdGamme = " + parLienGammeFonction.DonneesLienGammeFonction.IDGamme.ToString() +

				" AND nIdFonction = " + parLienGammeFonction.DonneesLienGammeFonction.IDFonction.ToString();



			AsaDataReader READER = (AsaDataReader)m_baseCatalogue.ExecuteQuery(lRequete, Database.returnType.DataReader);



			if ( READER.Read() )

			{

				// The (int) cast unboxes, so the count must come back as Int32. A nonzero count
				// keeps both IDs as resolved above.
				if ( (int)READER.GetValue(0) > 0 )

				{

					parLienGammeFonction.DonneesLienGammeFonction.IDFonction = parLienGammeFonction.DonneesLienGammeFonction.IDFonction;

					parLienGammeFonction.DonneesLienGammeFonction.IDGamme = parLienGammeFonction.DonneesLienGammeFonction.IDGamme;

				}

				else

				{

					// Both IDs become -1 together even when each is valid alone; for gamme 3 and
					// fonction 7 with no linking row, both end up -1.
					parLienGammeFonction.DonneesLienGammeFonction.IDFonction = -1;

					parLienGammeFonction.DonneesLienGammeFonction.IDGamme = -1;

				}

			}

			else

			{

				// When the count query yields no row, the pair is marked -1 in the same way as a
				// zero count.
				parLienGammeFonction.DonneesLienGammeFonction.IDFonction = -1;

				parLienGammeFonction.DonneesLienGammeFonction.IDGamme = -1;

			}



			READER.Close();

		}

	}

}
