/*
 * Loads rows of the RegleCombinaisonUT table into RegleCombinaisonUT objects and writes them back
 * through a LogASA.Database. Every read goes through GetRegleCombinaisonUT, which keeps one shared
 * instance per id in a static Hashtable, so reading the same id twice fills and returns the same
 * object. The Lire overloads build SELECT statements over one fixed 22-column list and pass them
 * to a single-row reader or a list reader; both copy each non-null column by position, and an
 * extended read also loads the linked LienTypeAppMontageGammeUT. Ecrire first looks up the id of a
 * stored row holding identical values with CompleterId, then deletes, updates or inserts depending
 * on that id and the object's state. Creer gives a new row the highest stored id plus one.
 */
using System;
using System.Globalization;
using System.Text;

using iAnywhere.Data.AsaClient;

using LogASA;
using LogBase;
using LogCatalogue;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Static helper with no instance state of its own; the only shared state is the id-keyed
	/// cache, which lives for the whole process.
	/// </summary>
	public static class ADRegleCombinaisonUTPersistance
	{

		/// <summary>
		/// Returns the cached instance for this id, or creates one with only its id set and caches
		/// it. Callers then fill the fields, so every holder of a rule with that id sees the same
		/// updates.
		/// </summary>
		public static RegleCombinaisonUT GetRegleCombinaisonUT(short idRegleCombinaisonUT)
		{
			RegleCombinaisonUT regleCombinaisonUT;

			// The lookup and the Add are one step under the lock. Without it, two threads asking
			// for a new id could both miss, and the second Add would throw on the duplicate key.
			lock( m_regleCombinaisonUTTable.SyncRoot )
			{
				// Keys are boxed shorts. A Hashtable lookup with a boxed int of the same value
				// does not match, because Int16.Equals rejects other types, so the parameter must
				// stay short. A missing key gives null and leads to creation below.
				regleCombinaisonUT = m_regleCombinaisonUTTable[ idRegleCombinaisonUT ] as RegleCombinaisonUT;

				if( regleCombinaisonUT == null )
				{
					regleCombinaisonUT = new RegleCombinaisonUT();
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison = idRegleCombinaisonUT;

					m_regleCombinaisonUTTable.Add( idRegleCombinaisonUT, regleCombinaisonUT );
				}		
			}

			return regleCombinaisonUT;
		}

		#region Méthodes Lire

		/// <summary>
		/// Reads one rule by id, or returns null when no row has that id. An id of -1 is refused
		/// because -1 is the value this class uses for a rule that has no stored id.
		/// </summary>
		internal static RegleCombinaisonUT Lire( short parId, bool parLectureEtendue, 
									 LogASA.Database baseCatalogue,
									 CultureInfo cultureInfo )
		{
			if( parId == -1 )
			{
				throw new IDNonDefiniException( "RegleCombinaisonUT.Lire( short parId, bool parLectureEtendue ):parId = -1" );
			}

			// The readers read by column position 0 to 21, so this column order must stay the same
			// in every SELECT that feeds them.
			string requete = "SELECT nIdRegleCombinaison, nTypeRegle, nValueL1C1, nValueL1C2, nValueL1C3, nValueL1C4, nValueL2C1, nValueL2C2, nValueL2C3, nValueL2C4, nValueL3C1, nValueL3C2, nValueL3C3, nValueL3C4, nValueL4C1, nValueL4C2, nValueL4C3, nValueL4C4, nIdRef, nCodeCaracFixaLDT, nIdLienTypeAppMontageGamme, nTypePlaque FROM RegleCombinaisonUT WHERE nIdRegleCombinaison = " + parId.ToString();
			return Lire( requete, parLectureEtendue, baseCatalogue, cultureInfo );
		}

		/// <summary>
		/// Reads every row of the table into parListe, which is appended to and not cleared first.
		/// </summary>
		internal static void Lire( ListeRegleCombinaisonUT parListe, 
									bool parLectureEtendue, LogASA.Database baseCatalogue, CultureInfo cultureInfo )
		{
			string requete = "SELECT nIdRegleCombinaison, nTypeRegle, nValueL1C1, nValueL1C2, nValueL1C3, nValueL1C4, nValueL2C1, nValueL2C2, nValueL2C3, nValueL2C4, nValueL3C1, nValueL3C2, nValueL3C3, nValueL3C4, nValueL4C1, nValueL4C2, nValueL4C3, nValueL4C4, nIdRef, nCodeCaracFixaLDT, nIdLienTypeAppMontageGamme, nTypePlaque FROM RegleCombinaisonUT";
			Lire( parListe, requete, parLectureEtendue, baseCatalogue, cultureInfo );
		}

			
		/// <summary>
		/// Reads the rules whose nIdLienTypeAppMontageGamme equals the given link's id. Extended
		/// reading is forced off, so the link is not reloaded for each rule.
		/// </summary>
		internal static void Lire( ListeRegleCombinaisonUT parListe, LienTypeAppMontageGammeUT parLienTypeAppMontageGammeUT,
			LogASA.Database baseCatalogue, CultureInfo cultureInfo )
		{
			string requete = "SELECT nIdRegleCombinaison, nTypeRegle, nValueL1C1, nValueL1C2, nValueL1C3, nValueL1C4, nValueL2C1, nValueL2C2, nValueL2C3, nValueL2C4, nValueL3C1, nValueL3C2, nValueL3C3, nValueL3C4, nValueL4C1, nValueL4C2, nValueL4C3, nValueL4C4, nIdRef, nCodeCaracFixaLDT, nIdLienTypeAppMontageGamme, nTypePlaque FROM RegleCombinaisonUT WHERE nIdLienTypeAppMontageGamme = " + parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme.ToString();
			Lire( parListe, requete, false, baseCatalogue, cultureInfo );
		}


		/// <summary>
		/// Copies only the first row the query returns into the cached instance for its id and
		/// returns it. Returns null when the query returns no row. Each column is unboxed with a
		/// cast to short, which throws InvalidCastException unless the provider returns that column
		/// as Int16.
		/// </summary>
		public static RegleCombinaisonUT Lire( string parRequete,
			bool parLectureEtendue, LogASA.Database baseCatalogue, CultureInfo cultureInfo )
		{
			AsaDataReader asaDataReader = baseCatalogue.ExecuteQuery( parRequete ) as AsaDataReader;

			if( asaDataReader.Read() )
			{
				// Column 0 is cast without a DBNull check, so the query's first column must be a
				// non-null id.
				RegleCombinaisonUT regleCombinaisonUT = GetRegleCombinaisonUT( 
                    (short)asaDataReader.GetValue( 0 ) );

        		// A DBNull column leaves the field as it is. A cached rule therefore keeps a value
        		// from an earlier read or assignment. For example, if nTypeRegle was 3 and the
        		// column is now NULL, it stays 3 and is not reset.
        		if( asaDataReader.GetValue( 1 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nTypeRegle = (short)asaDataReader.GetValue( 1 );
				}

				if( asaDataReader.GetValue( 2 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C1 = (short)asaDataReader.GetValue( 2 );
				}

				if( asaDataReader.GetValue( 3 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C2 = (short)asaDataReader.GetValue( 3 );
				}

				if( asaDataReader.GetValue( 4 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C3 = (short)asaDataReader.GetValue( 4 );
				}

				if( asaDataReader.GetValue( 5 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C4 = (short)asaDataReader.GetValue( 5 );
				}

				if( asaDataReader.GetValue( 6 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C1 = (short)asaDataReader.GetValue( 6 );
				}

				if( asaDataReader.GetValue( 7 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C2 = (short)asaDataReader.GetValue( 7 );
				}

				if( asaDataReader.GetValue( 8 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C3 = (short)asaDataReader.GetValue( 8 );
				}

				if( asaDataReader.GetValue( 9 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C4 = (short)asaDataReader.GetValue( 9 );
				}

				if( asaDataReader.GetValue( 10 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C1 = (short)asaDataReader.GetValue( 10 );
				}
				
				if( asaDataReader.GetValue( 11 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C2 = (short)asaDataReader.GetValue( 11 );
				}

				if( asaDataReader.GetValue( 12 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C3 = (short)asaDataReader.GetValue( 12 );
				}

				if( asaDataReader.GetValue( 13 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C4 = (short)asaDataReader.GetValue( 13 );
				}

				if( asaDataReader.GetValue( 14 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C1 = (short)asaDataReader.GetValue( 14 );
				}

				if( asaDataReader.GetValue( 15 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C2 = (short)asaDataReader.GetValue( 15 );
				}

				if( asaDataReader.GetValue( 16 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C3 = (short)asaDataReader.GetValue( 16 );
				}

				if( asaDataReader.GetValue( 17 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C4 = (short)asaDataReader.GetValue( 17 );
				}

				if( asaDataReader.GetValue( 18 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRef = (short)asaDataReader.GetValue( 18 );
				}

				if( asaDataReader.GetValue( 19 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nCodeCaracFixaLDT = (short)asaDataReader.GetValue( 19 );
				}

				if( asaDataReader.GetValue( 20 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nIdLienTypeAppMontageGamme = (short)asaDataReader.GetValue( 20 );
				}

				if( asaDataReader.GetValue( 21 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nTypePlaque = (short)asaDataReader.GetValue( 21 );
				}

				// The reader is closed before the extended read, so it is no longer open when the
				// link lookup runs its own query on the same database.
				asaDataReader.Close();
				
				if( parLectureEtendue )
				{
                    // Loads the link for this rule with extended reading on, and stores it on the
                    // rule.
                    regleCombinaisonUT.LienTypeAppMontageGammeUT = ADLienTypeAppMontageGammeUTPersistance.Lire(
						regleCombinaisonUT, true, baseCatalogue, cultureInfo );

					// When no link is found, the link id is set to -1. A later Ecrire will then
					// compare and store -1 in nIdLienTypeAppMontageGamme.
					if( regleCombinaisonUT.LienTypeAppMontageGammeUT == null )
					{
						regleCombinaisonUT.DonneesRegleCombinaisonUT.nIdLienTypeAppMontageGamme = -1;
					}
				}

				return regleCombinaisonUT;	
			}

			// Reached only when the query returned no row.
			asaDataReader.Close();
			return null;
		}


		/// <summary>
		/// Appends one rule per returned row to parListe, each taken from the shared cache. A query
		/// that returns the same id twice adds the same instance twice. Unlike the single-row
		/// reader, this reader stays open while the extended read runs for each row.
		/// </summary>
		public static void Lire( ListeRegleCombinaisonUT parListe, string parRequete
			, bool parLectureEtendue, LogASA.Database baseCatalogue, CultureInfo cultureInfo )
		{
            AsaDataReader asaDataReader = baseCatalogue.ExecuteQuery( parRequete ) as AsaDataReader;

			while( asaDataReader.Read() )
			{
				// As in the single-row reader, column 0 must be a non-null short. The instance
				// comes from the cache, so rules already held elsewhere are updated in place.
				RegleCombinaisonUT regleCombinaisonUT = GetRegleCombinaisonUT( 
                    (short)asaDataReader.GetValue( 0 ) );

				// NULL columns keep the previous value of the cached instance, exactly as in the
				// single-row reader.
				if( asaDataReader.GetValue( 1 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nTypeRegle = (short)asaDataReader.GetValue( 1 );
				}

				if( asaDataReader.GetValue( 2 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C1 = (short)asaDataReader.GetValue( 2 );
				}

				if( asaDataReader.GetValue( 3 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C2 = (short)asaDataReader.GetValue( 3 );
				}

				if( asaDataReader.GetValue( 4 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C3 = (short)asaDataReader.GetValue( 4 );
				}

				if( asaDataReader.GetValue( 5 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C4 = (short)asaDataReader.GetValue( 5 );
				}

				if( asaDataReader.GetValue( 6 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C1 = (short)asaDataReader.GetValue( 6 );
				}

				if( asaDataReader.GetValue( 7 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C2 = (short)asaDataReader.GetValue( 7 );
				}

				if( asaDataReader.GetValue( 8 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C3 = (short)asaDataReader.GetValue( 8 );
				}

				if( asaDataReader.GetValue( 9 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C4 = (short)asaDataReader.GetValue( 9 );
				}

				if( asaDataReader.GetValue( 10 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C1 = (short)asaDataReader.GetValue( 10 );
				}
				
				if( asaDataReader.GetValue( 11 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C2 = (short)asaDataReader.GetValue( 11 );
				}

				if( asaDataReader.GetValue( 12 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C3 = (short)asaDataReader.GetValue( 12 );
				}

				if( asaDataReader.GetValue( 13 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C4 = (short)asaDataReader.GetValue( 13 );
				}

				if( asaDataReader.GetValue( 14 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C1 = (short)asaDataReader.GetValue( 14 );
				}

				if( asaDataReader.GetValue( 15 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C2 = (short)asaDataReader.GetValue( 15 );
				}

				if( asaDataReader.GetValue( 16 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C3 = (short)asaDataReader.GetValue( 16 );
				}

				if( asaDataReader.GetValue( 17 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C4 = (short)asaDataReader.GetValue( 17 );
				}

				if( asaDataReader.GetValue( 18 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRef = (short)asaDataReader.GetValue( 18 );
				}

				if( asaDataReader.GetValue( 19 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nCodeCaracFixaLDT = (short)asaDataReader.GetValue( 19 );
				}

				if( asaDataReader.GetValue( 20 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nIdLienTypeAppMontageGamme = (short)asaDataReader.GetValue( 20 );
				}

				if( asaDataReader.GetValue( 21 ) != DBNull.Value )
				{
					regleCombinaisonUT.DonneesRegleCombinaisonUT.nTypePlaque = (short)asaDataReader.GetValue( 21 );
				}
				
				
				// The extended read runs once per row, so a list of n rules issues n additional
				// link queries.
				if( parLectureEtendue )
				{
                    regleCombinaisonUT.LienTypeAppMontageGammeUT = ADLienTypeAppMontageGammeUTPersistance.Lire(
						regleCombinaisonUT, true, baseCatalogue, cultureInfo );

					// A rule with no matching link gets -1 as its link id, as in the single-row
					// reader.
					if( regleCombinaisonUT.LienTypeAppMontageGammeUT == null )
					{
						regleCombinaisonUT.DonneesRegleCombinaisonUT.nIdLienTypeAppMontageGamme = -1;
					}
				}

				// The rule is added after all of its fields, and its link if requested, have been
				// filled.
				parListe.Add( regleCombinaisonUT );	
			}

			// Closed only after every row has been read, so the reader stays open through the
			// whole loop.
			asaDataReader.Close();
		}

        #endregion

		#region Méthodes Write / Read

		// Renvoi un nouvelle id
		internal static void ObtenirNouvelId( RegleCombinaisonUT parRegleCombinaisonUT , LogASA.Database baseCatalogue)
		{
			// Stays -1 only when the query returns no row. In that case the rule's id is not
			// assigned below and keeps whatever it held.
			short nIdRegleCombinaisonUT = -1;

			// MAX returns a single row, with NULL when the table is empty.
			string requete = "SELECT MAX( nIdRegleCombinaison ) FROM RegleCombinaisonUT";

            AsaDataReader asaDataReader = baseCatalogue.ExecuteQuery( requete ) as AsaDataReader;
			if( asaDataReader.Read() )
			{
				if( asaDataReader.GetValue( 0 ) != DBNull.Value )
				{
					// The next id is the current maximum plus one. For example, a maximum of 41
					// gives 42. In C#'s default unchecked context, a maximum of 32767 wraps to
					// -32768.
					nIdRegleCombinaisonUT = (short)asaDataReader.GetValue( 0 );	
					nIdRegleCombinaisonUT++;
				}
				else
				{
					// An empty table starts numbering at 1.
					nIdRegleCombinaisonUT = 1;
				}

				// The id is written into the rule only when the query returned a row.
				parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison = nIdRegleCombinaisonUT;
			}

			asaDataReader.Close();
		}


		// Recherche de l'id d'une règle existante ayant les mêmes valeurs
		public static void CompleterId( RegleCombinaisonUT parRegleCombinaisonUT , LogASA.Database baseCatalogue)
		{
            // Builds a WHERE clause that requires every value column except nIdRegleCombinaison to
            // equal the rule's current values, including the link id and nTypePlaque. Two rules
            // with identical values therefore resolve to the same stored id. Each short is
            // appended as text inside quotes.
            StringBuilder requeteBuilder = new StringBuilder("SELECT nIdRegleCombinaison FROM RegleCombinaisonUT WHERE nTypeRegle = '");
            requeteBuilder.Append(parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nTypeRegle);
            requeteBuilder.Append("' AND nValueL1C1 = '");
            requeteBuilder.Append(parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C1);
            requeteBuilder.Append("' AND nValueL1C2 = '");
            requeteBuilder.Append(parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C2);
            requeteBuilder.Append("' AND nValueL1C3 = '");
            requeteBuilder.Append(parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C3);
            requeteBuilder.Append("' AND nValueL1C4 = '");
            requeteBuilder.Append(parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C4);
            requeteBuilder.Append("' AND nValueL2C1 = '");
            requeteBuilder.Append(parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C1);
            requeteBuilder.Append("' AND nValueL2C2 = '");
            requeteBuilder.Append(parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C2);
            requeteBuilder.Append("' AND nValueL2C3 = '");
            requeteBuilder.Append(parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C3);
            requeteBuilder.Append("' AND nValueL2C4 = '");
            requeteBuilder.Append(parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C4);
            requeteBuilder.Append("' AND nValueL3C1 = '");
            requeteBuilder.Append(parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C1);
            requeteBuilder.Append("' AND nValueL3C2 = '");
            requeteBuilder.Append(parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C2);
            requeteBuilder.Append("' AND nValueL3C3 = '");
            requeteBuilder.Append(parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C3);
            requeteBuilder.Append("' AND nValueL3C4 = '");
            requeteBuilder.Append(parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C4);
            requeteBuilder.Append("' AND nValueL4C1 = '");
            requeteBuilder.Append(parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C1);
            requeteBuilder.Append("' AND nValueL4C2 = '");
            requeteBuilder.Append(parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C2);
            requeteBuilder.Append("' AND nValueL4C3 = '");
            requeteBuilder.Append(parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C3);
            requeteBuilder.Append("' AND nValueL4C4 = '");
            requeteBuilder.Append(parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C4);
            requeteBuilder.Append("' AND nIdRef = '");
            requeteBuilder.Append(parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRef);
            requeteBuilder.Append("' AND nCodeCaracFixaLDT = '");
            requeteBuilder.Append(parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nCodeCaracFixaLDT);
            requeteBuilder.Append("' AND nIdLienTypeAppMontageGamme = '");
            requeteBuilder.Append(parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdLienTypeAppMontageGamme);
            requeteBuilder.Append("' AND nTypePlaque = '");
            requeteBuilder.Append(parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nTypePlaque);
            requeteBuilder.Append("'");

			AsaDataReader asaDataReader = baseCatalogue.ExecuteQuery( requeteBuilder.ToString() ) as AsaDataReader;
			// Only the first matching row is used. If several stored rows hold the same values,
			// the one the database returns first gives the id.
			if( asaDataReader.Read() )
			{
				parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison = (short)asaDataReader.GetValue( 0 );
			}
			else
			{
				// With no match, -1 overwrites whatever id the rule held, and Ecrire then treats
				// the rule as new.
				parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison = -1;
			}


			asaDataReader.Close();
		}


        /// <summary>
        /// Inserts the rule as a new row under a freshly computed id, then marks it as saved.
        /// </summary>
        internal static void Creer(RegleCombinaisonUT parRegleCombinaisonUT, bool parEcritureEtendue, LogASA.Database baseCatalogue)
		{
			// Must run before the INSERT is built, because the id it assigns is the first value
			// inserted.
			ObtenirNouvelId( parRegleCombinaisonUT , baseCatalogue);

			// The column list and the appended values below follow the same order, one quoted
			// value per column, 22 in all.
			StringBuilder requeteBuilder = new StringBuilder( "INSERT INTO RegleCombinaisonUT ( nIdRegleCombinaison, nTypeRegle, nValueL1C1, nValueL1C2, nValueL1C3, nValueL1C4, nValueL2C1, nValueL2C2, nValueL2C3, nValueL2C4, nValueL3C1, nValueL3C2, nValueL3C3, nValueL3C4, nValueL4C1, nValueL4C2, nValueL4C3, nValueL4C4, nIdRef, nCodeCaracFixaLDT, nIdLienTypeAppMontageGamme, nTypePlaque ) VALUES ( '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison );
			requeteBuilder.Append( "', '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nTypeRegle );
			requeteBuilder.Append( "', '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C1 );
			requeteBuilder.Append( "', '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C2 );
			requeteBuilder.Append( "', '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C3 );
			requeteBuilder.Append( "', '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C4 );
			requeteBuilder.Append( "', '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C1 );
			requeteBuilder.Append( "', '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C2 );
			requeteBuilder.Append( "', '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C3 );
			requeteBuilder.Append( "', '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C4 );
			requeteBuilder.Append( "', '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C1 );
			requeteBuilder.Append( "', '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C2 );
			requeteBuilder.Append( "', '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C3 );
			requeteBuilder.Append( "', '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C4 );
			requeteBuilder.Append( "', '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C1 );
			requeteBuilder.Append( "', '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C2 );
			requeteBuilder.Append( "', '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C3 );
			requeteBuilder.Append( "', '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C4 );
			requeteBuilder.Append( "', '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRef );
			requeteBuilder.Append( "', '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nCodeCaracFixaLDT );
			requeteBuilder.Append( "', '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdLienTypeAppMontageGamme );
			requeteBuilder.Append( "', '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nTypePlaque );
			requeteBuilder.Append( "' )" );

			// EtatSauvegarde runs only after Insert returns. If Insert throws, the exception
			// propagates and the rule's state is not changed.
			baseCatalogue.Insert( requeteBuilder.ToString() );
			parRegleCombinaisonUT.EtatSauvegarde();
				
			}	
        

		/// <summary>
		/// Rewrites every column of the row with the rule's id. The id is required; -1 throws
		/// IDNonDefiniException before any SQL is built.
		/// </summary>
		internal static void Modifier(RegleCombinaisonUT parRegleCombinaisonUT, bool parEcritureEtendue,  LogASA.Database baseCatalogue)
		{
			if( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison == -1 )
			{
				throw new IDNonDefiniException( "parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison == -1" );
			}

			// The SET list also assigns nIdRegleCombinaison its own value, so the row keeps the id
			// used in the WHERE clause.
			StringBuilder requeteBuilder = new StringBuilder( "UPDATE RegleCombinaisonUT SET " );
			requeteBuilder.Append( "nIdRegleCombinaison = '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison );
			requeteBuilder.Append( "'," );
			requeteBuilder.Append( "nTypeRegle = '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nTypeRegle );
			requeteBuilder.Append( "'," );
			requeteBuilder.Append( "nValueL1C1 = '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C1 );
			requeteBuilder.Append( "'," );
			requeteBuilder.Append( "nValueL1C2 = '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C2 );
			requeteBuilder.Append( "'," );
			requeteBuilder.Append( "nValueL1C3 = '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C3 );
			requeteBuilder.Append( "'," );
			requeteBuilder.Append( "nValueL1C4 = '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C4 );
			requeteBuilder.Append( "'," );
			requeteBuilder.Append( "nValueL2C1 = '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C1 );
			requeteBuilder.Append( "'," );
			requeteBuilder.Append( "nValueL2C2 = '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C2 );
			requeteBuilder.Append( "'," );
			requeteBuilder.Append( "nValueL2C3 = '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C3 );
			requeteBuilder.Append( "'," );
			requeteBuilder.Append( "nValueL2C4 = '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C4 );
			requeteBuilder.Append( "'," );
			requeteBuilder.Append( "nValueL3C1 = '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C1 );
			requeteBuilder.Append( "'," );
			requeteBuilder.Append( "nValueL3C2 = '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C2 );
			requeteBuilder.Append( "'," );
			requeteBuilder.Append( "nValueL3C3 = '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C3 );
			requeteBuilder.Append( "'," );
			requeteBuilder.Append( "nValueL3C4 = '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C4 );
			requeteBuilder.Append( "'," );
			requeteBuilder.Append( "nValueL4C1 = '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C1 );
			requeteBuilder.Append( "'," );
			requeteBuilder.Append( "nValueL4C2 = '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C2 );
			requeteBuilder.Append( "'," );
			requeteBuilder.Append( "nValueL4C3 = '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C3 );
			requeteBuilder.Append( "'," );
			requeteBuilder.Append( "nValueL4C4 = '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C4 );
			requeteBuilder.Append( "'," );
			requeteBuilder.Append( "nIdRef = '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRef );
			requeteBuilder.Append( "'," );
			requeteBuilder.Append( "nCodeCaracFixaLDT = '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nCodeCaracFixaLDT );
			requeteBuilder.Append( "'," );
			requeteBuilder.Append( "nIdLienTypeAppMontageGamme = '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdLienTypeAppMontageGamme );
			requeteBuilder.Append( "'," );
			requeteBuilder.Append( "nTypePlaque = '" );
			requeteBuilder.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nTypePlaque );
			requeteBuilder.Append( "' WHERE nIdRegleCombinaison = " );
            requeteBuilder.Append(parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison);

			// The rule is marked as saved only after Update returns without throwing.
			baseCatalogue.Update( requeteBuilder.ToString() );
			parRegleCombinaisonUT.EtatSauvegarde();
		}

		
        /// <summary>
        /// Deletes the row with the rule's id and marks the rule as deleted. An id of -1 throws
        /// IDNonDefiniException before any query runs.
        /// </summary>
        internal static void Supprimer(RegleCombinaisonUT parRegleCombinaisonUT, bool parEcritureEtendue, LogASA.Database baseCatalogue)
		{
			if( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison == -1 )
			{
				throw new IDNonDefiniException( "parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison == -1" );
			}

			// The id is concatenated unquoted, so the WHERE clause compares it as a number.
			string requete = "DELETE FROM RegleCombinaisonUT WHERE nIdRegleCombinaison = " + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison;

			baseCatalogue.Delete( requete );
			// The state changes only after Delete returns. The instance stays in the static cache
			// under its id.
			parRegleCombinaisonUT.EtatSupprime();
		}


        /// <summary>
        /// Saves a rule according to whether a stored row with the same values exists. If one is
        /// found, a rule flagged for deletion is deleted and any other rule is updated in place. If
        /// none is found, the rule is inserted.
        /// </summary>
        public static void Ecrire(RegleCombinaisonUT parRegleCombinaisonUT, bool parEcritureEtendue, LogASA.Database baseCatalogue)
		{
			// Looking up by values replaces the rule's id. Suppose rule 12 was read and then one
			// value was changed. No stored row matches, so the id becomes -1 and Creer inserts a
			// new row with MAX+1, while row 12 stays in the table.
			CompleterId( parRegleCombinaisonUT, baseCatalogue );

			// A rule flagged for deletion is deleted only when its current values match a stored
			// row. Otherwise it falls through to the insert branch.
			if( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison != -1 )
			{
				if( parRegleCombinaisonUT.IsEtatASupprimer() )
				{
                    Supprimer(parRegleCombinaisonUT, parEcritureEtendue, baseCatalogue);
				}
				else
				{
                    Modifier(parRegleCombinaisonUT, parEcritureEtendue, baseCatalogue);
				}
			}
			else
			{
                // Creer replaces the -1 with MAX+1 before inserting.
                Creer(parRegleCombinaisonUT, parEcritureEtendue, baseCatalogue);
			}
		}

        #endregion

        //Table de hashage
        static System.Collections.Hashtable m_regleCombinaisonUTTable = new System.Collections.Hashtable();
    }
}
