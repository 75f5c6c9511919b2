/*
 * Reads and writes the links between a fonction, a gamme and a base colour stored in
 * LienGammeFonctionCouleurUT, each link carrying up to three picture file names. Two separate
 * paths coexist. The singleton path (getInstance, the Lire overloads taking a database,
 * ExecuterRequete) keeps raw DLienGammeFonctionCouleurUT records in a static cache keyed by the
 * three ids and filters that cache. The instance path (constructor taking a database, the
 * object-level Lire overloads, Ecrire) builds LienGammeFonctionCouleurUT objects and resolves
 * their Fonction, Gamme and CouleurBase through ADFonction, ADGamme and ADCouleurBase. It then
 * inserts, updates or deletes rows keyed by the three ids.
 */
using System;
using LogBase;
using LogCatalogue;
using iAnywhere.Data.AsaClient;
using LogASA;
using System.Windows.Forms;
using LogCatalogue.Metier;
namespace LogADCatalogue
{
	public class ADLienGammeFonctionCouleurUT
	{
		/// <summary>
		/// Single instance handed out by getInstance, created on the first call.
		/// </summary>
		static private ADLienGammeFonctionCouleurUT _ADLienGammeFonctionCouleurUT;
		/// <summary>
		/// Cache of records read by the singleton path, shared by every instance because it is
		/// static. ExecuterRequete merges rows into it and the Lire_ methods filter it.
		/// </summary>
		private static ListeDLienGammeFonctionCouleurUT _ListeDLienGammeFonctionCouleurUT;
		/// <summary>
		/// Used only by the instance path; the singleton path receives the database on each call
		/// instead.
		/// </summary>
		private LogASA.Database m_baseCatalogue;
		private System.Globalization.CultureInfo m_cultureInfo;

		#region singleton

		/// <summary>
		/// Builds the instance with the parameterless constructor on the first call and returns
		/// that same instance afterwards.
		/// </summary>
		static public ADLienGammeFonctionCouleurUT getInstance()
		{
			if(_ADLienGammeFonctionCouleurUT == null)
			{
				_ADLienGammeFonctionCouleurUT = new ADLienGammeFonctionCouleurUT();
				
			}
			return _ADLienGammeFonctionCouleurUT;
		}

        /// <summary>
        /// Assigns a fresh empty list to the static cache, so each construction through this
        /// constructor leaves the shared cache empty.
        /// </summary>
        public ADLienGammeFonctionCouleurUT()
        {
			_ListeDLienGammeFonctionCouleurUT = new ListeDLienGammeFonctionCouleurUT();
        }

		#endregion singleton
		/// <summary>
		/// Cache-first lookup of one link. A hit returns the cached record without touching the
		/// database. A miss runs the keyed query, merges its row into the cache and searches again,
		/// so a row that does not exist yields null. Find takes gamme, fonction, couleur in that
		/// order, while the SQL lists fonction first.
		/// </summary>
		public DLienGammeFonctionCouleurUT Lire(
			short parIdGamme, 
			short parIdFonction, 
			short parIdCouleur, 
			LogASA.Database parBaseCatalogue, 
			System.Globalization.CultureInfo parCultureInfo)
		{
			DLienGammeFonctionCouleurUT resultats = _ListeDLienGammeFonctionCouleurUT.Find(parIdGamme,parIdFonction,parIdCouleur);

			if(resultats != null)
			{
				
				return resultats;

			}

			string requete =
				"SELECT nIdFonction, nIdGamme, nIdCouleurBase, SzPictureFonctGamCoulFileName1, SzPictureFonctGamCoulFileName2, SzPictureFonctGamCoulFileName3 FROM LienGammeFonctionCouleurUT" +
				" WHERE nIdFonction = " + parIdFonction.ToString() + " AND nIdGamme = " + parIdGamme.ToString() + " AND nIdCouleurBase = " + parIdCouleur.ToString();


			ExecuterRequete(requete,parBaseCatalogue,parCultureInfo);


			return _ListeDLienGammeFonctionCouleurUT.Find(parIdGamme,parIdFonction,parIdCouleur);
		}

		/// <summary>
		/// Loads the whole table into the cache and returns the cache itself, so the caller holds
		/// the same shared list that the other methods read and extend.
		/// </summary>
		public ListeDLienGammeFonctionCouleurUT Lire(
			LogASA.Database parBaseCatalogue, 
			System.Globalization.CultureInfo parCultureInfo)
		{
			string requete =
				"SELECT nIdFonction, nIdGamme, nIdCouleurBase, SzPictureFonctGamCoulFileName1, SzPictureFonctGamCoulFileName2, SzPictureFonctGamCoulFileName3 FROM LienGammeFonctionCouleurUT";


			ExecuterRequete(requete,parBaseCatalogue,parCultureInfo);


			return _ListeDLienGammeFonctionCouleurUT;
		}

		/// <summary>
		/// Runs the filtered query to bring matching rows into the cache, then scans the whole
		/// cache for the fonction id. The result is a new list, but its records are the cached
		/// objects themselves.
		/// </summary>
		public ListeDLienGammeFonctionCouleurUT Lire_Fonction(
			//Liste de DLienGammeFonctionCouleurUT renvoyé
			short parIdFonction, 
			LogASA.Database parBaseCatalogue, 
			System.Globalization.CultureInfo parCultureInfo)
		{
			string requete =
				"SELECT nIdFonction, nIdGamme, nIdCouleurBase, SzPictureFonctGamCoulFileName1, SzPictureFonctGamCoulFileName2, SzPictureFonctGamCoulFileName3 FROM LienGammeFonctionCouleurUT" +
				" WHERE nIdFonction = " + parIdFonction.ToString();


			ExecuterRequete(requete,parBaseCatalogue,parCultureInfo);
			ListeDLienGammeFonctionCouleurUT results = new ListeDLienGammeFonctionCouleurUT();

			// Filtering the cache rather than the query result also returns matching records
			// cached by earlier calls.
			foreach(DLienGammeFonctionCouleurUT dlgfcUT in _ListeDLienGammeFonctionCouleurUT)
			{
				if(dlgfcUT.nIdFonction == parIdFonction)
				{
					results.Add(dlgfcUT);
				}
			}

			return results;
		}

		/// <summary>
		/// Same pattern as Lire_Fonction, filtered on the gamme id.
		/// </summary>
		public ListeDLienGammeFonctionCouleurUT Lire_Gamme(
			//Liste de DLienGammeFonctionCouleurUT renvoyé
			short parIdGamme, 
			LogASA.Database parBaseCatalogue, 
			System.Globalization.CultureInfo parCultureInfo)
		{
			string requete =
				"SELECT nIdFonction, nIdGamme, nIdCouleurBase, SzPictureFonctGamCoulFileName1, SzPictureFonctGamCoulFileName2, SzPictureFonctGamCoulFileName3 FROM LienGammeFonctionCouleurUT" +
				" WHERE nIdGamme = " + parIdGamme.ToString();


			ExecuterRequete(requete,parBaseCatalogue,parCultureInfo);
			ListeDLienGammeFonctionCouleurUT results = new ListeDLienGammeFonctionCouleurUT();

			foreach(DLienGammeFonctionCouleurUT dlgfcUT in _ListeDLienGammeFonctionCouleurUT)
			{
				if(dlgfcUT.nIdGamme == parIdGamme)
				{
					results.Add(dlgfcUT);
				}
			}

			return results;
		}

		/// <summary>
		/// Same pattern as Lire_Fonction, filtered on the base colour id held in nIdCouleur.
		/// </summary>
		public ListeDLienGammeFonctionCouleurUT Lire_CouleurBase(
			//Liste de DLienGammeFonctionCouleurUT renvoyé
			short parIdCouleurBase, 
			LogASA.Database parBaseCatalogue, 
			System.Globalization.CultureInfo parCultureInfo)
		{
			string requete =
				"SELECT nIdFonction, nIdGamme, nIdCouleurBase, SzPictureFonctGamCoulFileName1, SzPictureFonctGamCoulFileName2, SzPictureFonctGamCoulFileName3 FROM LienGammeFonctionCouleurUT" +
				" WHERE nIdCouleurBase = " + parIdCouleurBase.ToString();


			ExecuterRequete(requete,parBaseCatalogue,parCultureInfo);
			ListeDLienGammeFonctionCouleurUT results = new ListeDLienGammeFonctionCouleurUT();

			foreach(DLienGammeFonctionCouleurUT dlgfcUT in _ListeDLienGammeFonctionCouleurUT)
			{
				if(dlgfcUT.nIdCouleur== parIdCouleurBase)
				{
					results.Add(dlgfcUT);
				}
			}

			return results;
		}

		/// <summary>
		/// Merges every returned row into the static cache. A record already present for the row's
		/// ids is updated in place; otherwise a new one is added. Columns arrive as fonction (0),
		/// gamme (1) and couleur (2), then the three picture names.
		/// </summary>
		private void ExecuterRequete(
			string parRequete,
			LogASA.Database parBaseCatalogue, 
			System.Globalization.CultureInfo parCultureInfo)
		{
		

			AsaDataReader resultats =
				(AsaDataReader) parBaseCatalogue.ExecuteQuery( parRequete, 
				LogASA.Database.returnType.DataReader );

			
			
			while(resultats.Read())
			{
				// Reorders the key for Find: a row with fonction 3, gamme 5 and couleur 7 is
				// looked up as Find(5, 3, 7).
				DLienGammeFonctionCouleurUT dlgfcUT = _ListeDLienGammeFonctionCouleurUT.Find((short)resultats.GetValue(1),(short)resultats.GetValue(0),(short)resultats.GetValue(2));

				if(dlgfcUT == null)
				{
					dlgfcUT = new DLienGammeFonctionCouleurUT();
					// The new record is added before its fields are set; since the cache holds
					// that same object, the assignments below still land in the cached entry.
					_ListeDLienGammeFonctionCouleurUT.Add(dlgfcUT);

				}


				// A null column leaves the existing field value in place, so a cached picture name
				// survives a later read that returns null.
				if(resultats.GetValue(0) != System.DBNull.Value)
				{
					dlgfcUT.nIdFonction = (short)resultats.GetValue(0);
				}

				if(resultats.GetValue(1) != System.DBNull.Value)
				{
					dlgfcUT.nIdGamme = (short) resultats.GetValue(1);
				}

				if(resultats.GetValue(2) != System.DBNull.Value)
				{
					dlgfcUT.nIdCouleur = (short)resultats.GetValue(2);
				}

				if(resultats.GetValue(3) != System.DBNull.Value)
				{
					dlgfcUT.SzPictureFonctGamCoulFileName1 = (string)resultats.GetValue(3);
				}

				if(resultats.GetValue(4) != System.DBNull.Value)
				{
					dlgfcUT.SzPictureFonctGamCoulFileName2 = (string)resultats.GetValue(4);
				}

				if(resultats.GetValue(5) != System.DBNull.Value)
				{
					dlgfcUT.SzPictureFonctGamCoulFileName3 = (string)resultats.GetValue(5);
				}

			}

			resultats.Close();


		}
	

		/// <summary>
		/// Constructor for the instance path; it does not touch the static cache.
		/// </summary>
		public ADLienGammeFonctionCouleurUT( 	LogASA.Database parBaseCatalogue, 
							System.Globalization.CultureInfo parCultureInfo )
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}


		/// <summary>
		/// Reads one link by its three ids, with its Fonction, Gamme and CouleurBase resolved. Each
		/// id must differ from -1, or IDNonDefiniException is thrown before any query runs. Returns
		/// null when no row matches.
		/// </summary>
		public LienGammeFonctionCouleurUT Lire( short parIdGamme,
			short parIdFonction,
			short parIdCouleur,
			bool parLectureEtendue )
		{
			if ( parIdGamme == -1 )
			{
				throw new IDNonDefiniException(
					"ADLienGammeFonctionCouleurUT.Lire( ... ):parIdGamme = -1" );
			}
			if ( parIdFonction == -1 )
			{
				throw new IDNonDefiniException(
					"ADLienGammeFonctionCouleurUT.Lire( ... ):parIdFonction = -1" );
			}
			if ( parIdCouleur == -1 )
			{
				throw new IDNonDefiniException(
					"ADLienGammeFonctionCouleurUT.Lire( ... ):parIdCouleur = -1" );
			}		
			string requete =
				"SELECT nIdFonction, nIdGamme, nIdCouleurBase, SzPictureFonctGamCoulFileName1, SzPictureFonctGamCoulFileName2, SzPictureFonctGamCoulFileName3 FROM LienGammeFonctionCouleurUT" +
				" WHERE nIdFonction = " + parIdFonction.ToString() + " AND nIdGamme = " + parIdGamme.ToString() + " AND nIdCouleurBase = " + parIdCouleur.ToString();
			// No requester is passed, so all three linked objects are read from the database.
			return Lire( requete, null, parLectureEtendue );
		}

		/// <summary>
		/// Appends to parListe every link of the given fonction. The fonction itself is passed as
		/// requester, so each link reuses it instead of reading it again.
		/// </summary>
		public void Lire( ListeLienGammeFonctionCouleurUT parListe,
			Fonction parFonction,
			bool parLectureEtendue )
		{
			// Vérifier les paramètres
			if ( parFonction.DonneesFonction.ID == -1 )
			{
				throw new IDNonDefiniException(
					"ADLienGammeFonctionCouleurUT.Lire( ... ):parFonction.DonneesFonction.ID = -1" );
			}
			string requete =
				"SELECT nIdFonction, nIdGamme, nIdCouleurBase, SzPictureFonctGamCoulFileName1, SzPictureFonctGamCoulFileName2, SzPictureFonctGamCoulFileName3 FROM LienGammeFonctionCouleurUT" +
				" WHERE nIdFonction = " + parFonction.DonneesFonction.ID.ToString();
			Lire( parListe, requete, parFonction, parLectureEtendue );
		}

		/// <summary>
		/// Works as the fonction overload does, for every link of the gamme, which each link reuses
		/// as its GammeUT.
		/// </summary>
		public void Lire( ListeLienGammeFonctionCouleurUT parListe,
		       			  Gamme parGamme,
			 			  bool parLectureEtendue )
		{
			// Vérifier les paramètres
			if ( parGamme.DonneesGamme.ID == -1 )
			{
				throw new IDNonDefiniException(
					"ADLienGammeFonctionCouleurUT.Lire( ... ):parGamme.DonneesGamme.ID = -1" );
			}
			string requete =
				"SELECT nIdFonction, nIdGamme, nIdCouleurBase, SzPictureFonctGamCoulFileName1, SzPictureFonctGamCoulFileName2, SzPictureFonctGamCoulFileName3 FROM LienGammeFonctionCouleurUT" +
				" WHERE nIdGamme = " + parGamme.DonneesGamme.ID.ToString();
			Lire( parListe,
			      requete,
			      parGamme,
			      parLectureEtendue );
		}
		
	
		/// <summary>
		/// Works as the fonction overload does, for every link of the base colour, which each link
		/// reuses as its CouleurBase.
		/// </summary>
		public void Lire( ListeLienGammeFonctionCouleurUT parListe,
			CouleurBase parCouleurBase,
			bool parLectureEtendue )
		{
			if ( parCouleurBase.DonneesCouleurBase.ID == -1 )
			{
				throw new IDNonDefiniException(
					"ADLienGammeFonctionCouleurUT.Lire( ... ):parCouleurBase.DonneesCouleurBase.ID = -1" );
			}
			string requete =
				"SELECT nIdFonction, nIdGamme, nIdCouleurBase, SzPictureFonctGamCoulFileName1, SzPictureFonctGamCoulFileName2, SzPictureFonctGamCoulFileName3 FROM LienGammeFonctionCouleurUT" +
				" WHERE nIdCouleurBase = " + parCouleurBase.DonneesCouleurBase.ID.ToString();
			Lire( parListe, requete, parCouleurBase, parLectureEtendue );
		}


		/// <summary>
		/// Builds a link from the first row only and resolves its linked objects; any further rows
		/// are ignored. The reader is closed on both the found and the not-found path.
		/// </summary>
		protected LogCatalogue.LienGammeFonctionCouleurUT Lire( string parRequete,
			object parElementDemandeur,
			bool parLectureEtendue )
		{
			AsaDataReader resultats =
				(AsaDataReader) m_baseCatalogue.ExecuteQuery( parRequete, 
															LogASA.Database.returnType.DataReader );



			if ( resultats.Read() )
			{
				LogCatalogue.LienGammeFonctionCouleurUT elementLu =
					new LogCatalogue.LienGammeFonctionCouleurUT();
				// Each column is copied only when it is not null, so a null column keeps whatever
				// the new data object starts with.
				if ( resultats.GetValue( 0 ) != System.DBNull.Value )
				{
					elementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction = (short) resultats.GetValue( 0 );
				}
				if ( resultats.GetValue( 1 ) != System.DBNull.Value )
				{
					elementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme = (short) resultats.GetValue( 1 );
				}
				if ( resultats.GetValue( 2 ) != System.DBNull.Value )
				{
					elementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur = (short) resultats.GetValue( 2 );
				}
					
				if ( resultats.GetValue( 3 ) != System.DBNull.Value )
				{
					elementLu.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName1 = (string) resultats.GetValue( 3 );
				}
				if ( resultats.GetValue( 4 ) != System.DBNull.Value )
				{
					elementLu.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName2 = (string) resultats.GetValue( 4 );
				}
				if ( resultats.GetValue( 5 ) != System.DBNull.Value )
				{
					elementLu.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName3 = (string) resultats.GetValue( 5 );
				}

				// Linked objects are resolved only after all ids are set, because
				// RecupererElementsLies reads the ids from the data object.
				RecupererElementsLies(	elementLu,
										parElementDemandeur,
										parLectureEtendue );
				if ( parLectureEtendue )
				{
					RecupererElementsEtendus( elementLu,
											  parElementDemandeur,
											  parLectureEtendue );
				}
				resultats.Close();
				return elementLu;
			}
			
			resultats.Close();
			return null;
		}

		/// <summary>
		/// Uses the same row mapping as the single-row reader, but for every row. Results are
		/// appended to parListe, which is not cleared first.
		/// </summary>
		protected void Lire( ListeLienGammeFonctionCouleurUT parListe,
			string parRequete,
			object parElementDemandeur,
			bool parLectureEtendue )
		{
			AsaDataReader resultats =
				(AsaDataReader) m_baseCatalogue.ExecuteQuery( parRequete, 
															LogASA.Database.returnType.DataReader );

			while( resultats.Read() )
			{
				LogCatalogue.LienGammeFonctionCouleurUT elementLu =
					new LogCatalogue.LienGammeFonctionCouleurUT();
				if ( resultats.GetValue( 0 ) != System.DBNull.Value )
				{
					elementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction = (short) resultats.GetValue( 0 );
				}
				if ( resultats.GetValue( 1 ) != System.DBNull.Value )
				{
					elementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme = (short) resultats.GetValue( 1 );
				}
				if ( resultats.GetValue( 2 ) != System.DBNull.Value )
				{
					elementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur = (short) resultats.GetValue( 2 );
				}
				
				if ( resultats.GetValue( 3 ) != System.DBNull.Value )
				{
					elementLu.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName1 = (string) resultats.GetValue( 3 );
				}
				if ( resultats.GetValue( 4 ) != System.DBNull.Value )
				{
					elementLu.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName2 = (string) resultats.GetValue( 4 );
				}
				if ( resultats.GetValue( 5 ) != System.DBNull.Value )
				{
					elementLu.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName3 = (string) resultats.GetValue( 5 );
				}

				RecupererElementsLies(	elementLu,
										parElementDemandeur,
										parLectureEtendue );
				if ( parLectureEtendue )
				{
					RecupererElementsEtendus( elementLu,
											  parElementDemandeur,
											  parLectureEtendue );
				}

				parListe.Add( elementLu );
			}
			resultats.Close();
		}

		/// <summary>
		/// Fills FonctionUT, GammeUT and CouleurBase from the ids. If the requester's exact type is
		/// Fonction, CouleurBase or Gamme, it is assigned directly to the matching property and
		/// only the other two are read. With no requester, or any other type, all three are read.
		/// An id of -1 is skipped, and a read that returns null resets that id to -1, so the data
		/// records that the element is missing.
		/// </summary>
		protected void RecupererElementsLies( LogCatalogue.LienGammeFonctionCouleurUT parElementLu,
			object parElementDemandeur,
			bool parLectureEtendue )
		{
			ADGamme adGamme =
				new ADGamme( m_baseCatalogue,
				m_cultureInfo );
			ADFonction adFonction =
				new ADFonction( m_baseCatalogue,
				m_cultureInfo );
			ADCouleurBase adCouleurBase =
				new ADCouleurBase( m_baseCatalogue,
				m_cultureInfo );
		
		
			// The single-link read and the existence probe in Ecrire both arrive here with no
			// requester.
			if ( parElementDemandeur == null )
			{
				if ( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction != -1 )
				{
					parElementLu.FonctionUT =
						adFonction.Lire( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction );
					if ( parElementLu.FonctionUT == null )
					{
						parElementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction = -1;
					}
				}
				if ( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme != -1 )
				{
					// The gamme read passes parLectureEtendue through, unlike the fonction and
					// colour reads.
					parElementLu.GammeUT =
						adGamme.Lire( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme,
						parLectureEtendue );
					if ( parElementLu.GammeUT == null )
					{
						parElementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme = -1;
					}
				}
				if ( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur != -1 )
				{
					parElementLu.CouleurBase =
						adCouleurBase.Lire( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur );
					if ( parElementLu.CouleurBase == null )
					{
						parElementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur = -1;
						return;
					}
				}

			}
			else
			{
				// GetType() compares exact types, so a subclass of Fonction falls through to the
				// final branch and is read again rather than reused.
				if ( parElementDemandeur.GetType() == typeof( Fonction ) )
				{
					if ( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur != -1 )
					{
						parElementLu.CouleurBase =
							adCouleurBase.Lire( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur );
						if ( parElementLu.CouleurBase == null )
						{
							parElementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur = -1;
						}
					}
					if ( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme != -1 )
					{
						parElementLu.GammeUT =
							adGamme.Lire( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme,
							parLectureEtendue );
						if ( parElementLu.GammeUT == null )
						{
							parElementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme = -1;
						}
					}
					// The requester is attached after the other two are read; no database read is
					// made for it.
					parElementLu.FonctionUT =
						parElementDemandeur as Fonction;
				}
				else if ( parElementDemandeur.GetType() == typeof( CouleurBase ) )
				{
					if ( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction != -1 )
					{
						parElementLu.FonctionUT =
							adFonction.Lire( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction );
						if ( parElementLu.FonctionUT == null )
						{
							parElementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction = -1;
						}
					}
					if ( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme != -1 )
					{
						parElementLu.GammeUT =
							adGamme.Lire( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme,
							parLectureEtendue );
						if ( parElementLu.GammeUT == null )
						{
							parElementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme = -1;
						}
					}
					parElementLu.CouleurBase =
						parElementDemandeur as CouleurBase;
				}
				else if ( parElementDemandeur.GetType() == typeof( Gamme ) )
				{
					if ( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur != -1 )
					{
						parElementLu.CouleurBase =
							adCouleurBase.Lire( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur );
						if ( parElementLu.CouleurBase == null )
						{
							parElementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur = -1;
						}
					}
					if ( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction != -1 )
					{
						parElementLu.FonctionUT =
							adFonction.Lire( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction );
						if ( parElementLu.FonctionUT == null )
						{
							parElementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction = -1;
						}
					}
					parElementLu.GammeUT =
						parElementDemandeur as Gamme;
				}
				else
				{
					// A requester of any other type gets the same full read as a null requester.
					if ( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction != -1 )
					{
						parElementLu.FonctionUT =
							adFonction.Lire( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction );
						if ( parElementLu.FonctionUT == null )
						{
							parElementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction = -1;
						}
					}
					if ( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme != -1 )
					{
						parElementLu.GammeUT =
							adGamme.Lire( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme,
							parLectureEtendue );
						if ( parElementLu.GammeUT == null )
						{
							parElementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme = -1;
						}
					}
					if ( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur != -1 )
					{
						parElementLu.CouleurBase =
							adCouleurBase.Lire( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur );
						if ( parElementLu.CouleurBase == null )
						{
							parElementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur = -1;
						}
					}
				}
			}
		}

		protected void RecupererElementsEtendus( LogCatalogue.LienGammeFonctionCouleurUT parElementLu,
			object parElementDemandeur,
			bool parLectureEtendue )
		{
		}
		

		/// <summary>
		/// Resolves each linked object present on the link to its database id through that object's
		/// AD class, then copies the id into the link's data; a null linked object leaves its id
		/// untouched. Call this before Ecrire when only the linked objects are known, because the
		/// lookup in Ecrire throws on any id of -1.
		/// </summary>
		public void CompleterId( LogCatalogue.LienGammeFonctionCouleurUT parLienGammeFonctionCouleurUT )
		{
			if ( parLienGammeFonctionCouleurUT.FonctionUT != null )
			{
				ADFonction adFonction = new ADFonction( m_baseCatalogue, m_cultureInfo );
				adFonction.CompleterID( parLienGammeFonctionCouleurUT.FonctionUT );
				parLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.nIdFonction = parLienGammeFonctionCouleurUT.FonctionUT.DonneesFonction.ID;
			}
			if ( parLienGammeFonctionCouleurUT.GammeUT != null )
			{
				ADGamme adGamme = new ADGamme( m_baseCatalogue, m_cultureInfo );
				adGamme.CompleterID( parLienGammeFonctionCouleurUT.GammeUT );
				parLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.nIdGamme = parLienGammeFonctionCouleurUT.GammeUT.DonneesGamme.ID;
			}
			if ( parLienGammeFonctionCouleurUT.CouleurBase != null )
			{
				ADCouleurBase adCouleurBase = new ADCouleurBase( m_baseCatalogue, m_cultureInfo );
				adCouleurBase.CompleterID( parLienGammeFonctionCouleurUT.CouleurBase );
				parLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.nIdCouleur = parLienGammeFonctionCouleurUT.CouleurBase.DonneesCouleurBase.ID;
			}
		}
		

		/// <summary>
		/// Inserts a new row with all six columns, each written as a quoted literal, ids included.
		/// For example, fonction 3, gamme 5, couleur 7 and picture l'a.png give VALUES ( '3', '5',
		/// '7', 'l''a.png', ... ). The three picture names must be non-null, since Replace is
		/// called on each. The link is marked saved afterwards.
		/// </summary>
		protected void Creer( LogCatalogue.LienGammeFonctionCouleurUT parLienGammeFonctionCouleurUT, bool parEcritureEtendue )
		{
            System.Text.StringBuilder requete =
				new System.Text.StringBuilder( "INSERT INTO LienGammeFonctionCouleurUT ( "
				+ "nIdFonction"
				+ ", " + "nIdGamme"
				+ ", " + "nIdCouleurBase"
                + ", " + "SzPictureFonctGamCoulFileName1"
                + ", " + "SzPictureFonctGamCoulFileName2"
                + ", " + "SzPictureFonctGamCoulFileName3" 
                +" ) VALUES ( '" );
			requete.Append( parLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.nIdFonction );
			requete.Append( "', '" );
			requete.Append( parLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.nIdGamme );
			requete.Append( "', '" );
			requete.Append( parLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.nIdCouleur );
			requete.Append( "', '" );
			requete.Append( parLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName1.Replace( "'", "''" ) );
			requete.Append( "', '" );
            requete.Append(parLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName2.Replace("'", "''"));
            requete.Append("', '");
            requete.Append(parLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName3.Replace("'", "''"));
            requete.Append( "' )" );

			m_baseCatalogue.Insert( requete.ToString() );

			// Mettre à jour l'état de sauvegarde du lien
			parLienGammeFonctionCouleurUT.EtatSauvegarde();
		}
		

		/// <summary>
		/// The closing quote of the third name is written together with the WHERE clause from
		/// ConditionLien, giving ...'c.png' WHERE nIdFonction = 3 and so on. The link is marked
		/// saved afterwards.
		/// </summary>
		protected void Modifier( LogCatalogue.LienGammeFonctionCouleurUT parLienGammeFonctionCouleurUT, bool parEcritureEtendue )
		{
			// Le lien est identifié par sa fonction, sa gamme et sa couleur : seules les images changent
			System.Text.StringBuilder requete = new System.Text.StringBuilder( "UPDATE LienGammeFonctionCouleurUT SET SzPictureFonctGamCoulFileName1 = '" );
			requete.Append( parLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName1.Replace( "'", "''" ) );
			requete.Append( "', SzPictureFonctGamCoulFileName2 = '" );
			requete.Append( parLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName2.Replace( "'", "''" ) );
			requete.Append( "', SzPictureFonctGamCoulFileName3 = '" );
			requete.Append( parLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName3.Replace( "'", "''" ) );
			requete.Append( "'" + ConditionLien( parLienGammeFonctionCouleurUT ) );

			m_baseCatalogue.Update( requete.ToString() );
			parLienGammeFonctionCouleurUT.EtatSauvegarde();
		}


		/// <summary>
		/// Deletes the row matched by the three ids and marks the link deleted; it does not check
		/// that a row existed.
		/// </summary>
		protected void Supprimer( LogCatalogue.LienGammeFonctionCouleurUT parLienGammeFonctionCouleurUT, bool parEcritureEtendue )
		{
			m_baseCatalogue.Delete( "DELETE FROM LienGammeFonctionCouleurUT" + ConditionLien( parLienGammeFonctionCouleurUT ) );
			parLienGammeFonctionCouleurUT.EtatSupprime();
		}		

		/// <summary>
		/// Builds the key clause with a leading space, for example ' WHERE nIdFonction = 3 AND
		/// nIdGamme = 5 AND nIdCouleurBase = 7'. The ids are written unquoted here, unlike in
		/// Creer.
		/// </summary>
		private static string ConditionLien( LogCatalogue.LienGammeFonctionCouleurUT parLienGammeFonctionCouleurUT )
		{
			return " WHERE nIdFonction = " + parLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.nIdFonction
				+ " AND nIdGamme = " + parLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.nIdGamme
				+ " AND nIdCouleurBase = " + parLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.nIdCouleur;
		}
		

		/// <summary>
		/// Chooses the write from the link's state and from the database. A link marked for
		/// deletion is deleted; otherwise an existing row for its three ids means an update, and no
		/// row means an insert. The existence probe is a full Lire, so it also reads the linked
		/// Fonction, Gamme and CouleurBase, and it throws IDNonDefiniException when any id is -1.
		/// </summary>
		public void Ecrire( LienGammeFonctionCouleurUT parLienGammeFonctionCouleurUT, bool parEcritureEtendue  )
		{
			// Le lien n'a pas d'identifiant propre : il est identifié par sa fonction, sa gamme et sa couleur
			DLienGammeFonctionCouleurUT donnees = parLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT;
			if ( parLienGammeFonctionCouleurUT.IsEtatASupprimer() )
			{
				Supprimer( parLienGammeFonctionCouleurUT, parEcritureEtendue );
			}
			else if ( Lire( donnees.nIdGamme, donnees.nIdFonction, donnees.nIdCouleur, false ) != null )
			{
				Modifier( parLienGammeFonctionCouleurUT, parEcritureEtendue );
			}
			else
			{
				Creer( parLienGammeFonctionCouleurUT, parEcritureEtendue );
			}
		}
	}

}
