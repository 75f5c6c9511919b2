/*
 * Reads catalogue references from the database behind a Database object, through the AsaClient
 * data provider, and fills LogCatalogue.Reference objects and lists of them. The central
 * Lire(Reference, ...) loads one Ref row by ID, then calls the companion AD* readers for the
 * catalogue, category, behaviour data and characteristic values, depending on two flags. The
 * search, behaviour and range overloads each build SQL that yields a set of nIdRef values, then
 * pass each ID back through that central Lire. All readers share the same Database and the culture
 * held in m_cultureInfo, which the central Lire may set lazily. CompleterID and GetComposition
 * work on a reference already in memory: one resolves database IDs by key, the other builds a bill
 * of materials from behaviour-family rules.
 */
using System;
using System.Collections;
using LogASA;
using iAnywhere.Data.AsaClient;
using System.Globalization;
using System.Threading;

namespace LogADCatalogue
{
	/// <summary>
	/// Summary description for ADReference.
	/// </summary>
	public class ADReference
	{
		/// <summary>
		/// Connection wrapper that every query in this class goes through, and that is handed on to
		/// each nested AD* reader.
		/// </summary>
		private Database m_baseCatalogue = null;
		/// <summary>
		/// Culture used to parse prices and passed to the nested readers. It may be null at
		/// construction; the central Lire then sets it to the current thread culture when it first
		/// parses a price, and that value is kept for later calls.
		/// </summary>
		private CultureInfo m_cultureInfo = null;

		public ADReference(Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		/// <summary>
		/// Doubles single quotes so that text can sit inside a quoted SQL literal, for example
		/// "l'unité" becomes "l''unité". Null gives null, and concatenating null into the SQL
		/// leaves an empty literal ''.
		/// </summary>
		private static string EchapperSQL(string parTexte)
		{
			return parTexte == null ? null : parTexte.Replace("'", "''");
		}

		/// <summary>
		/// Fills parReference from its Ref row and returns false when no row has that ID.
		/// parLectureEtendue adds symbol links, technical documents, behaviour group, family,
		/// access, range links and the type flags. parLectureCaracteristiques adds the Small, Long,
		/// String and Real value lists, filtered by the models in parListeModel.
		/// </summary>
		public bool Lire(LogCatalogue.Reference parReference, LogCatalogue.ListeModel parListeModel, bool parLectureEtendue, bool parLectureCaracteristiques)
		{
			// A reference must already carry a database ID; -1 means it has none, so reading is
			// refused with an exception.
			if(parReference.DonneesReference.IDReference == -1)
			{
				throw new LogCatalogue.IDNonDefiniException("parReference.DonneesReference.IDReference = -1");
			}

			// Cache check: a reference already in the saved state is not read again unless
			// extended data is now requested and was not read before. For example, saved with
			// LectureEtendue false and parLectureEtendue true, it falls through and is read again.
			if(parReference.IsEtatSauvegarde())
			{
				if(parReference.LectureEtendue || !parLectureEtendue)
				{
					return true;
				}
			}
			// Recorded before the query runs, so a later call can tell whether the extended data
			// was already asked for.
			parReference.LectureEtendue = parLectureEtendue;

			string SQL;
			
			// The column positions listed in the comment below are the indexes used by every
			// GetValue call that follows. The price is fetched as text through STRING() and
			// converted by hand further down.
			SQL =	"SELECT " +
				// [0] [1] [2]		  [3]				[4]				[5]				[6]			  [7]			    [8]		   [9]				[10]					[11]		  [12]		[13]	  [14]		 [15]						[16]			 [17]			 [18]
					"nIdRef, szRef, szLocalRef, szRefLabel, lRefEan, lRefEanBase, nIdBehGrp, nIdBehFamPro, nIdCateg, nNbPackage, szPictureFileName, STRING( nSalesPrice ), nUnit, nRefType, nIdCat, szDrawingFileName, nIdSisterRef, szImageFileName, nNbHalfModules " +
				"FROM " +
					"Ref " +
				"WHERE " +
					"nIdRef = " + parReference.DonneesReference.IDReference.ToString();

			AsaDataReader Reader = (AsaDataReader) m_baseCatalogue.ExecuteQuery(SQL, Database.returnType.DataReader);
			if(Reader.Read())
			{
				// The nullable columns are guarded against DBNull and keep their previous value
				// when empty. Columns 0, 1, 3, 12, 13, 14 and 16 are cast directly, so a NULL in
				// any of them makes the cast throw.
				parReference.DonneesReference.IDReference = (short)Reader.GetValue( 0 );
				parReference.DonneesReference.Reference = (string)Reader.GetValue( 1 );
				if( Reader.GetValue( 2 ) != System.DBNull.Value )
				{
					parReference.DonneesReference.ReferenceLocale = (string)Reader.GetValue( 2 );
				}
				parReference.DonneesReference.Libelle = (string)Reader.GetValue( 3 );
				if( Reader.GetValue( 4 ) != System.DBNull.Value )
				{
					// Integer codes are formatted to at least six digits with leading zeros, for
					// example 1234 gives "001234".
					parReference.DonneesReference.CodeProduit = ((int)Reader.GetValue( 4 )).ToString("d6");
				}
				if( Reader.GetValue( 5 ) != System.DBNull.Value )
				{
					parReference.DonneesReference.CodeFabriquant = ((int)Reader.GetValue( 5 )).ToString("d6");
				}
				if( Reader.GetValue( 6 ) != System.DBNull.Value )
				{
					parReference.DonneesReference.IDBehGrp = (short)Reader.GetValue( 6 );
				}
				if( Reader.GetValue( 7 ) != System.DBNull.Value )
				{
					parReference.DonneesReference.IDBehFamPro = (short)Reader.GetValue( 7 );
				}
				if( Reader.GetValue( 8 ) != System.DBNull.Value )
				{
					parReference.DonneesReference.IDCateg = (short)Reader.GetValue( 8 );
				}
				if( Reader.GetValue( 9 ) != System.DBNull.Value )
				{
					parReference.DonneesReference.QteEmballage = Convert.ToInt32( (short)Reader.GetValue( 9 ) );
				}
				if( Reader.GetValue( 10 ) != System.DBNull.Value )
				{
					parReference.DonneesReference.FichierPicture = (string)Reader.GetValue( 10 );
				}
				if( Reader.GetValue( 11 ) != System.DBNull.Value )
				{
					string monDouble = (string)Reader.GetValue( 11 );
					// Lazy default: when no culture was given, the thread culture is taken here
					// and then kept in the field for every later call.
					if(m_cultureInfo == null)
					{
						m_cultureInfo = Thread.CurrentThread.CurrentCulture;
					}
					// Both '.' and ',' are turned into the culture's decimal separator before
					// parsing, so a database text of "12.50" under a culture whose separator is
					// ',' becomes "12,50" and parses to 12.5.
					monDouble = monDouble.Replace(".",m_cultureInfo.NumberFormat.NumberDecimalSeparator);
					monDouble = monDouble.Replace(",",m_cultureInfo.NumberFormat.NumberDecimalSeparator);
						
					parReference.DonneesReference.Prix = Convert.ToDouble(monDouble, m_cultureInfo );
				}
				parReference.DonneesReference.Unite = (short)Reader.GetValue( 12 );
				parReference.DonneesReference.RefType = (short)Reader.GetValue( 13 );
				parReference.DonneesReference.IDCatalogue = (short)Reader.GetValue( 14 );
				if( Reader.GetValue( 15 ) != System.DBNull.Value )
				{
					parReference.DonneesReference.FichierDrawing = (string)Reader.GetValue( 15 );
				}
				parReference.DonneesReference.IDSisterRef = (short)Reader.GetValue( 16 );

				if( Reader.GetValue( 17 ) != System.DBNull.Value )
				{
					parReference.DonneesReference.FichierImage = (string)Reader.GetValue( 17 );
				}

				if( Reader.GetValue( 18 ) != System.DBNull.Value )
				{
					parReference.DonneesReference.NbDemiModules = (short)Reader.GetValue( 18 );
				}

				// The row reader is closed before the nested readers run their own queries through
				// the same database.
				Reader.Close();

				// -1 marks a missing catalogue or category ID; the object is created and read only
				// when an ID is present.
				if( parReference.DonneesReference.IDCatalogue != -1 )
				{
					parReference.Catalogue = new LogCatalogue.Catalogue();
					parReference.Catalogue.DonneesCatalogue.ID = parReference.DonneesReference.IDCatalogue;
					ADCatalogue ADData = new ADCatalogue( m_baseCatalogue, m_cultureInfo );
					ADData.Lire(parReference.Catalogue);
				}
				if( parReference.DonneesReference.IDCateg != -1 )
				{
					parReference.Categorie = new LogCatalogue.Categorie();
					parReference.Categorie.DonneesCategorie.ID = parReference.DonneesReference.IDCateg;
					ADCategorie ADData = new ADCategorie( m_baseCatalogue, m_cultureInfo );
					ADData.Lire(parReference.Categorie);
				}

				// The behaviour-term and behaviour-family data are read only when their group and
				// family IDs are not -1, so ListeBehTerm is filled only in that case. The type
				// flags computed at the end of this method depend on that list.
				if( parLectureEtendue )
				{
					ADLienSymbolNewRef ADDataLienSymbolNewRef = new ADLienSymbolNewRef( m_baseCatalogue, m_cultureInfo );
					parReference.LienSymbolNewRef = ADDataLienSymbolNewRef.Lire(parReference);
                    
					ADTechDocRef ADDataTechDocRef = new ADTechDocRef( m_baseCatalogue, m_cultureInfo );
					ADDataTechDocRef.Lire(parReference.ListeTechDoc, parReference);

					if( parReference.DonneesReference.IDBehGrp != -1 )
					{
						ADBehGrp ADDataBehGrp = new ADBehGrp( m_baseCatalogue, m_cultureInfo );
						parReference.BehGrp = new LogCatalogue.BehGrp();
						parReference.BehGrp.DonneesBehGrp.ID = parReference.DonneesReference.IDBehGrp;
						ADDataBehGrp.Lire(parReference.BehGrp);

						ADBehTerm ADDataBehTerm = new ADBehTerm( m_baseCatalogue, m_cultureInfo );
						ADDataBehTerm.Lire(parReference.ListeBehTerm, parReference.BehGrp);
					}

					if( parReference.DonneesReference.IDBehFamPro != -1 )
					{
						ADBehFam ADDataBehFam = new ADBehFam( m_baseCatalogue, m_cultureInfo );
						parReference.BehFamPro = new LogCatalogue.BehFam();
						parReference.BehFamPro.DonneesBehFam.ID = parReference.DonneesReference.IDBehFamPro;
						ADDataBehFam.Lire(parReference.BehFamPro);

						ADBehFamComp ADDataBehFamComp = new ADBehFamComp( m_baseCatalogue, m_cultureInfo );
						ADDataBehFamComp.Lire(parReference.ListeBehFamComp, parReference.BehFamPro);
					}

					ADBehFamAccess ADDataBehFamAccess = new ADBehFamAccess( m_baseCatalogue, m_cultureInfo );
					ADDataBehFamAccess.Lire(parReference.ListeBehFamAccess, parReference);

					ADLienGammeRef ADDataLienGammeRef = new ADLienGammeRef( m_baseCatalogue, m_cultureInfo );
					ADDataLienGammeRef.Lire(parReference.ListeLienGammeRef, parReference);
				}

				if( parLectureCaracteristiques )
				{
					// One working list is reused for every characteristic reader and cleared
					// before each filter. When parListeModel is null it is never filled, so each
					// reader receives an empty model list.
					LogCatalogue.ListeModel ListeModel = new LogCatalogue.ListeModel();

					ADDatSmall1 ADDataSmall1 = new ADDatSmall1( m_baseCatalogue, m_cultureInfo );
					if( parListeModel != null )
					{
						ListeModel.Clear();
						foreach( LogCatalogue.Model Modele in parListeModel )
						{
							// Plain Small values take every Short model; the list variant below
							// also requires TypeSpecial to be Liste.
							if( Modele.Type == LogCatalogue.TypeModele.Short )
							{
								ListeModel.Add( Modele );
							}
						}
					}
					ADDataSmall1.Lire(parReference.ListeDatSmall1, parReference, ListeModel);

					ADDatLstSmall1 ADDataLstSmall1 = new ADDatLstSmall1( m_baseCatalogue, m_cultureInfo );
					if( parListeModel != null )
					{
						ListeModel.Clear();
						foreach( LogCatalogue.Model Modele in parListeModel )
						{
							if( Modele.Type == LogCatalogue.TypeModele.Short )
							{
								if( Modele.TypeSpecial == LogCatalogue.TypeSpecialModele.Liste
									|| Modele.TypeSpecial == LogCatalogue.TypeSpecialModele.Liste
									|| Modele.TypeSpecial == LogCatalogue.TypeSpecialModele.Liste
									|| Modele.TypeSpecial == LogCatalogue.TypeSpecialModele.Liste )
								{
									ListeModel.Add( Modele );
								}
							}
						}
					}
					ADDataLstSmall1.Lire(parReference.ListeDatLstSmall1, parReference, ListeModel);

					ADDatLong1 ADDataLong1 = new ADDatLong1( m_baseCatalogue, m_cultureInfo );
					if( parListeModel != null )
					{
						ListeModel.Clear();
						foreach( LogCatalogue.Model Modele in parListeModel )
						{
							// Long models feed the Long reader, Chaine models feed the two String
							// readers, and Float models feed the two Real readers, each list
							// variant again limited to TypeSpecial Liste.
							if( Modele.Type == LogCatalogue.TypeModele.Long )
							{
								ListeModel.Add( Modele );
							}
						}
					}
					ADDataLong1.Lire(parReference.ListeDatLong1, parReference, ListeModel);

					ADDatString1 ADDataString1 = new ADDatString1( m_baseCatalogue, m_cultureInfo );
					if( parListeModel != null )
					{
						ListeModel.Clear();
						foreach( LogCatalogue.Model Modele in parListeModel )
						{
							if( Modele.Type == LogCatalogue.TypeModele.Chaine )
							{
								ListeModel.Add( Modele );
							}
						}
					}
					ADDataString1.Lire(parReference.ListeDatString1, parReference, ListeModel);

					ADDatLstString1 ADDataLstString1 = new ADDatLstString1( m_baseCatalogue, m_cultureInfo );
					if( parListeModel != null )
					{
						ListeModel.Clear();
						foreach( LogCatalogue.Model Modele in parListeModel )
						{
							if( Modele.Type == LogCatalogue.TypeModele.Chaine )
							{
								if( Modele.TypeSpecial == LogCatalogue.TypeSpecialModele.Liste
									|| Modele.TypeSpecial == LogCatalogue.TypeSpecialModele.Liste
									|| Modele.TypeSpecial == LogCatalogue.TypeSpecialModele.Liste
									|| Modele.TypeSpecial == LogCatalogue.TypeSpecialModele.Liste )
								{
									ListeModel.Add( Modele );
								}
							}
						}
					}
					ADDataLstString1.Lire(parReference.ListeDatLstString1, parReference, ListeModel);

					ADDatReal1 ADDataReal1 = new ADDatReal1( m_baseCatalogue, m_cultureInfo );
					if( parListeModel != null )
					{
						ListeModel.Clear();
						foreach( LogCatalogue.Model Modele in parListeModel )
						{
							if( Modele.Type == LogCatalogue.TypeModele.Float )
							{
								ListeModel.Add( Modele );
							}
						}
					}
					ADDataReal1.Lire(parReference.ListeDatReal1, parReference, ListeModel);
					
					ADDatLstReal1 ADDataLstReal1 = new ADDatLstReal1( m_baseCatalogue, m_cultureInfo );
					if( parListeModel != null )
					{
						ListeModel.Clear();
						foreach( LogCatalogue.Model Modele in parListeModel )
						{
							if( Modele.Type == LogCatalogue.TypeModele.Float )
							{
								if( Modele.TypeSpecial == LogCatalogue.TypeSpecialModele.Liste
									|| Modele.TypeSpecial == LogCatalogue.TypeSpecialModele.Liste
									|| Modele.TypeSpecial == LogCatalogue.TypeSpecialModele.Liste
									|| Modele.TypeSpecial == LogCatalogue.TypeSpecialModele.Liste )
								{
									ListeModel.Add( Modele );
								}
							}
						}
					}
					ADDataLstReal1.Lire(parReference.ListeDatLstReal1, parReference, ListeModel);
				}

				// Derives reference type flags and QuantitePoste from the behaviour names attached
				// through ListeBehTerm. The module count comes from the "-NbModUT" model value in
				// ListeDatSmall1, which this method fills only when parLectureCaracteristiques is
				// true.
				if( parLectureEtendue )
				{
					ADModel ADDataModel = new ADModel(m_baseCatalogue, m_cultureInfo);
					LogCatalogue.Model Modele = new LogCatalogue.Model();
					Modele.DonneesModel.Nom = "-NbModUT";
					// The model is looked up by name so that its ID can be used to find the
					// matching value in ListeDatSmall1.
					ADDataModel.Lire(Modele);

					const string PlaqueUT = "-PlaqueUT";
					const string MecanUT = "-MecanUT";
					const string EnjolivU = "-EnjolivU";
					const string SuppPl     = "-SuppPl"; 
					const string Griffe = "-Griffe"; 

					// Null when the reference has no value for that model; then QuantitePoste is
					// left unchanged.
					LogCatalogue.DatSmall1 ValeurNbModUT = parReference.ListeDatSmall1.Rechercher(Modele.DonneesModel.ID);
					foreach( LogCatalogue.BehTerm BehTerm in parReference.ListeBehTerm )
					{
						if( BehTerm.Behav.DonneesBehav.Nom == PlaqueUT )
						{
							// Flags are ORed into Type, so a reference whose terms carry several
							// of these names collects several type bits.
							parReference.DonneesReference.Type = parReference.DonneesReference.Type | Convert.ToInt32(LogCatalogue.TypeReference.Plaque);
							if (ValeurNbModUT != null)
							{
								// The quantity is the module count divided by two, for example a
								// value of 4 gives 2.0. Plate, mechanism and support names set it;
								// when several match, the last term in the list decides.
								parReference.QuantitePoste = Convert.ToDouble(ValeurNbModUT.DonneesDatSmall1.Valeur) / 2.0;
							}
						}
						else if( BehTerm.Behav.DonneesBehav.Nom == MecanUT )
						{
							parReference.DonneesReference.Type = parReference.DonneesReference.Type | Convert.ToInt32(LogCatalogue.TypeReference.Mecanisme);
							if (ValeurNbModUT != null)
							{
								parReference.QuantitePoste = Convert.ToDouble(ValeurNbModUT.DonneesDatSmall1.Valeur) / 2.0;
							}
						}
						else if( BehTerm.Behav.DonneesBehav.Nom == EnjolivU )
						{
							parReference.DonneesReference.Type = parReference.DonneesReference.Type | Convert.ToInt32(LogCatalogue.TypeReference.Enjoliveur);
						}
						else if( BehTerm.Behav.DonneesBehav.Nom == SuppPl )
						{
							parReference.DonneesReference.Type = parReference.DonneesReference.Type | Convert.ToInt32(LogCatalogue.TypeReference.Support);
							if (ValeurNbModUT != null)
							{
								parReference.QuantitePoste = Convert.ToDouble(ValeurNbModUT.DonneesDatSmall1.Valeur) / 2.0;
							}
						}
						else if( BehTerm.Behav.DonneesBehav.Nom == Griffe )
						{
							parReference.DonneesReference.Type = parReference.DonneesReference.Type | Convert.ToInt32(LogCatalogue.TypeReference.Griffe);
						}
					}
				}

				// Marks the reference as saved, which is what lets the cache check at the top skip
				// a later identical read.
				parReference.EtatSauvegarde();
				parReference.Source = LogBase.TypeSource.Catalogue;
			}
			else
			{
				Reader.Close();
				return false;
			}
			Reader.Close();
			return true;
		}

		/// <summary>
		/// Counts the Ref rows matching the search criteria, without loading them. The flags in
		/// parTypeRecherche choose the column (szRef, szLocalRef or szRefLabel), OR or AND between
		/// criteria (Tous), and whether each criterion is wrapped in % (Contient). It returns 0 for
		/// a null or empty list, or when no column flag is set.
		/// </summary>
		public int Lire(ArrayList parListeCritere, LogPreference.Metier.TypeRecherche parTypeRecherche )
		{
			if( parListeCritere == null || parListeCritere.Count == 0)
			{
				return 0;
			}

			int xresult = 0;
			string SQL = "";
			string SQLPartie2 = "";

			// If several column flags are set, the later assignment wins: ReferenceLocale replaces
			// everything, and Designation replaces Reference when ReferenceLocale is not set.
			if( Convert.ToBoolean( parTypeRecherche & LogPreference.Metier.TypeRecherche.Reference ) )
			{
				SQL = "SELECT count(*) AS cpt FROM Ref WHERE replace(szRef, ' ', '') like upper(";
				SQLPartie2 = " replace(szRef, ' ', '') like upper(";
			}
			if(Convert.ToBoolean(parTypeRecherche & LogPreference.Metier.TypeRecherche.ReferenceLocale))
			{
				SQL = "SELECT count(*) AS cpt FROM Ref WHERE replace(szLocalRef, ' ', '') like upper(";
				SQLPartie2 = " replace(szLocalRef, ' ', '') like upper(";
			}
			else if( Convert.ToBoolean( parTypeRecherche & LogPreference.Metier.TypeRecherche.Designation ) )
			{
				SQL = "SELECT count( DISTINCT nIdRef ) FROM Ref WHERE ( szRefLabel LIKE ";
				SQLPartie2 = " szRefLabel LIKE ";
			}

			if( SQL != "" )
			{
				string op = " OR ";
				if( Convert.ToBoolean( parTypeRecherche & LogPreference.Metier.TypeRecherche.Tous ) )
				{
					op = " AND ";
				}
				string echap = "";
				if( Convert.ToBoolean( parTypeRecherche & LogPreference.Metier.TypeRecherche.Contient ) )
				{
					echap = "%";
				}

				string txt = "";

				// Every criterion except the last is written here. In reference mode each one
				// closes its own upper( right after the literal; the last one is written after the
				// loop with the closing " )".
				for(int i=0; i<parListeCritere.Count-1; i++)
				{
					if( i > 0 )
					{
						SQL += op;
						SQL += SQLPartie2;
					}		
					txt = (string)parListeCritere[i];
					// Quotes are doubled for the SQL literal, and the wildcards * and ? are turned
					// into SQL LIKE's % and _, for example "AB*" becomes "AB%".
					txt = txt.Replace("'", "''");
					txt = txt.Replace("*", "%");
					txt = txt.Replace("?", "_");
					if( SQLPartie2.EndsWith("(") )
					{
						// Spaces are removed because the column side is compared with its spaces
						// removed by replace(); designation criteria keep their spaces here.
						txt = txt.Replace(" ", "");
					}
					SQL += "'" + echap + txt + echap + "'" + (SQLPartie2.EndsWith("(") ? ")" : ""); // chaque critère de référence ferme son upper(
				}
				if( parListeCritere.Count > 1 )
				{
					SQL += op;
					SQL += SQLPartie2;
				}
				
				txt = (string)parListeCritere[parListeCritere.Count-1];
				txt = txt.Replace("'", "''");
				txt = txt.Replace("*", "%");
				txt = txt.Replace("?", "_");
				if( Convert.ToBoolean( parTypeRecherche & LogPreference.Metier.TypeRecherche.Reference ) ||
					Convert.ToBoolean( parTypeRecherche & LogPreference.Metier.TypeRecherche.ReferenceLocale ) )
				{
					txt = txt.Replace(" ", "");
				}
				// For reference columns this parenthesis closes the last upper(; for designation
				// it closes the "(" opened after WHERE.
				SQL += "'" + echap + txt + echap + "' )";

				AsaDataReader Reader = (AsaDataReader) m_baseCatalogue.ExecuteQuery(SQL, Database.returnType.DataReader);

				if(Reader.Read())
				{
					xresult = ((int)Reader.GetValue( 0 ));
				}

				Reader.Close();
			}

			return xresult;
		}

		/// <summary>
		/// Same criteria handling as the counting overload, but it returns rows: each matching
		/// nIdRef is loaded with characteristics but without extended data and appended to
		/// parListe. A null or empty criteria list, or no column flag, leaves parListe unchanged.
		/// </summary>
		public void Lire(LogCatalogue.ListeReference parListe, ArrayList parListeCritere, LogPreference.Metier.TypeRecherche parTypeRecherche )
		{
			if( parListeCritere == null || parListeCritere.Count == 0)
			{
				return;
			}

			string SQL = "";
			string SQLPartie2 = "";

			if( Convert.ToBoolean( parTypeRecherche & LogPreference.Metier.TypeRecherche.Reference ) )
			{
				// The space-free column is given the alias SANS_BLANC, which the WHERE clause
				// compares against.
				SQL = "SELECT nIdRef, REPLACE(szRef, ' ', '') AS SANS_BLANC FROM Ref WHERE ( SANS_BLANC LIKE UPPER (";
				SQLPartie2 = " SANS_BLANC LIKE UPPER (";
			}
			if(Convert.ToBoolean( parTypeRecherche & LogPreference.Metier.TypeRecherche.ReferenceLocale))
			{
				SQL = "SELECT nIdRef, REPLACE(szLocalRef, ' ', '') AS SANS_BLANC FROM Ref WHERE ( SANS_BLANC LIKE UPPER (";
				SQLPartie2 = " SANS_BLANC LIKE UPPER (";
			}
			else if( Convert.ToBoolean( parTypeRecherche & LogPreference.Metier.TypeRecherche.Designation ) )
			{
				SQL = "SELECT DISTINCT nIdRef";
				SQL += " FROM Ref";
				SQL += " WHERE ( szRefLabel LIKE ";
				SQLPartie2 = " szRefLabel LIKE ";
			}

			if( SQL != "" )
			{
				string op = " OR ";
				if( Convert.ToBoolean( parTypeRecherche & LogPreference.Metier.TypeRecherche.Tous ) )
				{
					op = " AND ";
				}
				string echap = "";
				if( Convert.ToBoolean( parTypeRecherche & LogPreference.Metier.TypeRecherche.Contient ) )
				{
					echap = "%";
				}

				string txt = "";

				// Example with criteria "AB 1*" and "x?", Reference flag, no Contient or Tous: the
				// WHERE clause becomes ( SANS_BLANC LIKE UPPER ('AB1%') OR  SANS_BLANC LIKE UPPER
				// ('x_') ).
				for(int i=0; i<parListeCritere.Count-1; i++)
				{
					if( i > 0 )
					{
						SQL += op;
						SQL += SQLPartie2;
					}		
					txt = (string)parListeCritere[i];
					txt = txt.Replace("'", "''");
					txt = txt.Replace("*", "%");
					txt = txt.Replace("?", "_");
					if( SQLPartie2.EndsWith("(") )
					{
						txt = txt.Replace(" ", "");
					}
					SQL += "'" + echap + txt + echap + "'" + (SQLPartie2.EndsWith("(") ? ")" : ""); // chaque critère de référence ferme son upper(
				}
				if( parListeCritere.Count > 1 )
				{
					SQL += op;
					SQL += SQLPartie2;
				}
				
				txt = (string)parListeCritere[parListeCritere.Count-1];
				txt = txt.Replace("'", "''");
				txt = txt.Replace("*", "%");
				txt = txt.Replace("?", "_");
				if( Convert.ToBoolean( parTypeRecherche & LogPreference.Metier.TypeRecherche.Reference ) ||
					Convert.ToBoolean( parTypeRecherche & LogPreference.Metier.TypeRecherche.ReferenceLocale ) )
				{
					txt = txt.Replace(" ", "");
					// Reference modes need two closing parentheses, one for UPPER ( and one for
					// the group opened after WHERE; designation needs only the group's.
					SQL += "'" + echap + txt + echap + "') )";
				}
				else
				{
					SQL += "'" + echap + txt + echap + "' )";
				}				

				AsaDataReader Reader = (AsaDataReader) m_baseCatalogue.ExecuteQuery(SQL, Database.returnType.DataReader);

				while(Reader.Read())
				{
					LogCatalogue.Reference Element = new LogCatalogue.Reference();
					Element.DonneesReference.IDReference = (short)Reader.GetValue( 0 );
					// Each found reference gets its own full read, so this issues at least one
					// further query per row while the outer reader is still open.
					Lire(Element, null, false, true);
					parListe.Add(Element);
				}

				Reader.Close();
			}
		}

		/// <summary>
		/// Behaviour-filtered search, carried out entirely by ADReferencePersistance with this
		/// reader's database and culture.
		/// </summary>
		public void Lire(LogCatalogue.ListeReference parListe, ArrayList parListeCritere, LogPreference.Metier.TypeRecherche parTypeRecherche, string parNomComportement )
		{
			LogCataloguePersistance.ADReferencePersistance.Lire(parListe, parListeCritere, parTypeRecherche, parNomComportement, m_baseCatalogue, m_cultureInfo);
		}

		/// <summary>
		/// Behaviour-filtered count, delegated to ADReferencePersistance with this reader's
		/// database.
		/// </summary>
		public int Lire(ArrayList parListeCritere, LogPreference.Metier.TypeRecherche parTypeRecherche , string comportement) 
		{
			return LogCataloguePersistance.ADReferencePersistance.Lire(parListeCritere, parTypeRecherche, comportement, m_baseCatalogue);
		}

		/// <summary>
		/// Loads every reference linked to the given range whose behaviour group contains a term
		/// with the given behaviour name. Each one is read with both extended data and
		/// characteristics and appended to parListe.
		/// </summary>
		public void Lire(LogCatalogue.ListeReference parListe, string parComportement, LogCatalogue.Gamme parGamme)
		{
			string SQL = "SELECT Ref.nIdRef FROM Ref, LienGammeRefUT, GammeUT, BehTerm, Behav WHERE Ref.nIdRef = LienGammeRefUT.nIdRef AND LienGammeRefUT.nIdGamme = GammeUT.nIdGamme AND GammeUT.nIdGamme = " + parGamme.DonneesGamme.ID.ToString() + " AND Ref.nIdBehGrp = BehTerm.nIdBehGrp AND BehTerm.nIdBehav = Behav.nIdBehav AND Behav.szBehavName = '" + EchapperSQL(parComportement) + "'";
			AsaDataReader Reader = (AsaDataReader) m_baseCatalogue.ExecuteQuery(SQL, Database.returnType.DataReader);
			while(Reader.Read())
			{
				LogCatalogue.Reference xelement = new LogCatalogue.Reference();
				xelement.DonneesReference.IDReference = (short)Reader.GetValue( 0 );
				Lire(xelement, null, true, true);
				parListe.Add(xelement);
			}
			Reader.Close();
		}

		/// <summary>
		/// Loads every reference whose behaviour group holds a term with the given behaviour name,
		/// reading each one with the caller's two flags.
		/// </summary>
		public void Lire( LogCatalogue.ListeReference parListe, string parComportement, bool parLectureEtendue, bool parLectureCaracteristiques )
		{
			string SQL = "SELECT Ref.nIdRef FROM Ref, BehTerm, Behav WHERE Ref.nIdBehGrp = BehTerm.nIdBehGrp AND BehTerm.nIdBehav = Behav.nIdBehav AND Behav.szBehavName = '" + EchapperSQL(parComportement) + "'";
			AsaDataReader Reader = (AsaDataReader) m_baseCatalogue.ExecuteQuery(SQL, Database.returnType.DataReader);
			while(Reader.Read())
			{
				LogCatalogue.Reference xelement = new LogCatalogue.Reference();
				xelement.DonneesReference.IDReference = (short)Reader.GetValue( 0 );
				Lire(xelement, null, parLectureEtendue, parLectureCaracteristiques);
				parListe.Add(xelement);
			}
			Reader.Close();
		}

		/// <summary>
		/// Loads the references that carry every behaviour name in the list, by nesting one IN
		/// subquery per extra name. More than five names are rejected; an empty list reaches index
		/// -1 of the ArrayList and throws.
		/// </summary>
		public void Lire( LogCatalogue.ListeReference parListe, ArrayList parListeComportement, bool parLectureEtendue, bool parLectureCaracteristiques )
		{
			if( parListeComportement.Count > 5 )
			{
				throw new ArgumentException( "Le nombre d'éléments dans la liste de comportement est supérieur à 5" );
			}
			string SQL = "SELECT Ref.nIdRef FROM Ref, BehTerm, Behav WHERE Ref.nIdBehGrp = BehTerm.nIdBehGrp AND BehTerm.nIdBehav = Behav.nIdBehav AND Behav.szBehavName = ";
			string AND = " AND Ref.nIdRef IN ( SELECT Ref.nIdRef FROM Ref, BehTerm, Behav WHERE Ref.nIdBehGrp = BehTerm.nIdBehGrp AND BehTerm.nIdBehav = Behav.nIdBehav AND Behav.szBehavName = ";
			string bh = "";
			// Example with "A", "B", "C": ... = 'A' AND Ref.nIdRef IN ( ... = 'B' AND Ref.nIdRef
			// IN ( ... = 'C' ) ). This loop writes 'A' and 'B', the block below adds 'C', and the
			// last loop adds the two closing parentheses.
			for(int i=0; i<parListeComportement.Count-1; i++)
			{
				if( i > 0 )
				{
					SQL += AND;
				}
				bh = (string)parListeComportement[i];
				SQL += "'" + EchapperSQL(bh) + "'";
			}
			if( parListeComportement.Count > 1 )
			{
				SQL += AND;
			}
			bh = (string)parListeComportement[parListeComportement.Count-1];
			SQL += "'" + EchapperSQL(bh) + "'";
			for(int i=0; i<parListeComportement.Count-1; i++)
			{
				SQL += " ) ";
			}
			AsaDataReader Reader = (AsaDataReader) m_baseCatalogue.ExecuteQuery(SQL, Database.returnType.DataReader);
			while(Reader.Read())
			{
				LogCatalogue.Reference xelement = new LogCatalogue.Reference();
				xelement.DonneesReference.IDReference = (short)Reader.GetValue( 0 );
				Lire(xelement, null, parLectureEtendue, parLectureCaracteristiques);
				parListe.Add(xelement);
			}
			Reader.Close();
		}

		/// <summary>
		/// Tells whether the reference, identified by its ID, has a behaviour term with the given
		/// name. It returns true on the first matching row and changes nothing on parReference.
		/// </summary>
		public bool Lire( LogCatalogue.Reference parReference, string parComportement )
		{
			bool xresult = false;
			string SQL = "SELECT Ref.nIdRef FROM Ref, BehTerm, Behav WHERE Ref.nIdBehGrp = BehTerm.nIdBehGrp AND BehTerm.nIdBehav = Behav.nIdBehav AND Behav.szBehavName = '" + EchapperSQL(parComportement) + "' AND Ref.nIdRef = " + parReference.DonneesReference.IDReference;
			AsaDataReader Reader = (AsaDataReader) m_baseCatalogue.ExecuteQuery(SQL, Database.returnType.DataReader);
			if(Reader.Read())
			{
				xresult = true;
			}
			Reader.Close();
			return xresult;
		}

		/// <summary>
		/// Resolves database IDs for a reference built in memory. It first completes the behaviour
		/// group, family and category IDs through their own readers, then finds the Ref row by
		/// reference text and the catalogue's provider name. It expects Catalogue to be set, since
		/// it reads the provider name from it without a null check.
		/// </summary>
		public void CompleterID(LogCatalogue.Reference parReference)
		{
			if(!parReference.EstAutreMateriel())
			{
				if(parReference.BehGrp != null)
				{
					ADBehGrp ADData = new ADBehGrp(m_baseCatalogue, m_cultureInfo);
					ADData.CompleterID(parReference.BehGrp);
					// Each related object's resolved ID is copied into the reference data, so the
					// stored keys match the completed objects.
					parReference.DonneesReference.IDBehGrp = parReference.BehGrp.DonneesBehGrp.ID;
				}

				if(parReference.BehFamPro != null)
				{
					ADBehFam ADData = new ADBehFam(m_baseCatalogue, m_cultureInfo);
					ADData.CompleterID(parReference.BehFamPro);
					parReference.DonneesReference.IDBehFamPro = parReference.BehFamPro.DonneesBehFam.ID;
				}

				if(parReference.Categorie != null)
				{
					ADCategorie ADData = new ADCategorie(m_baseCatalogue, m_cultureInfo);
					ADData.CompleterID(parReference.Categorie);
					parReference.DonneesReference.IDCateg = parReference.Categorie.DonneesCategorie.ID;
				}

				string SQL = "SELECT Ref.nIdRef FROM Ref, Catalog WHERE Ref.nIdCat = Catalog.nIdCat AND Ref.szRef = '" + EchapperSQL(parReference.DonneesReference.Reference) + "' " + "AND Catalog.szProviderName = '" + EchapperSQL(parReference.Catalogue.DonneesCatalogue.Constructeur) + "'";
				AsaDataReader Reader = (AsaDataReader) m_baseCatalogue.ExecuteQuery(SQL, Database.returnType.DataReader);
				if(Reader.Read())
				{
					// When several rows match, only the first one read is used.
					parReference.DonneesReference.IDReference = (short)Reader.GetValue( 0 );
				}
				else
				{
					parReference.DonneesReference.IDReference = -1;
				}
				Reader.Close();
			}
			else
			{
				// Other material gets no catalogue ID.
				parReference.DonneesReference.IDReference = -1;
			}
		}

		/// <summary>
		/// Builds the composition of a reference that has the "-GrpFict" behaviour and does nothing
		/// for any other reference. Components come from the behaviour-family rules of type Egal,
		/// each naming up to five behaviours. For each behaviour, the first reference that
		/// GetReferences finds among the access list is added with the rule's quantity. The other
		/// rule types add nothing.
		/// </summary>
		public void GetComposition(LogCatalogue.ListeReferenceNomenclature parListeReference, LogCatalogue.Reference parReference)
		{
			if( Lire(parReference, "-GrpFict") )
			{
				//On charge les regles
				if(parReference.BehFamPro == null)
				{
					ADBehFam ADDataBehFam = new ADBehFam(m_baseCatalogue, m_cultureInfo);
					parReference.BehFamPro = new LogCatalogue.BehFam();
					parReference.BehFamPro.DonneesBehFam.ID = parReference.DonneesReference.IDBehFamPro;
					ADDataBehFam.Lire(parReference.BehFamPro);
				}

				// The access list is read only when empty, so a list already loaded by an extended
				// read is reused as it is.
				if( parReference.ListeBehFamAccess.Count == 0 )
				{
					ADBehFamAccess ADDataBehFamAccess = new ADBehFamAccess( m_baseCatalogue, m_cultureInfo );
					ADDataBehFamAccess.Lire(parReference.ListeBehFamAccess, parReference.BehFamPro, false, false);
				}
				
				// Without access entries there is nothing to choose components from, so the rules
				// are not read at all.
				if( parReference.ListeBehFamAccess.Count > 0 )
				{
					ADBehFamRule ADDataBehFamRule = new ADBehFamRule( m_baseCatalogue, m_cultureInfo );
					LogCatalogue.ListeBehFamRule ListeBehFamRule = new LogCatalogue.ListeBehFamRule();
					ADDataBehFamRule.Lire(ListeBehFamRule, parReference.BehFamPro);
					ADBehFamAccess ADDataBehFamAccess = new ADBehFamAccess( m_baseCatalogue, m_cultureInfo );
					foreach(LogCatalogue.BehFamRule BehFamRule in ListeBehFamRule)
					{
						switch( BehFamRule.RuleType )
						{
							case LogCatalogue.TypeRule.Egal:
							{
								LogCatalogue.ListeReference Liste = new LogCatalogue.ListeReference();
								// Behav1 is used without a null check, while Behav2 to Behav5 are
								// optional and skipped when null. The same Liste object is passed
								// to every GetReferences call of a rule, and its first element is
								// the one taken each time.
								ADDataBehFamAccess.GetReferences( Liste, parReference.ListeBehFamAccess, BehFamRule.Behav1.DonneesBehav.Nom );
								if( Liste.Count > 0 )
								{
									LogCatalogue.ReferenceNomenclature Nomenclature = new LogCatalogue.ReferenceNomenclature();
									Nomenclature.Reference = Liste[0] as LogCatalogue.Reference;
									// The rule's quantity is cast to int, so any fractional part
									// is dropped, for example 2.7 gives 2.
									Nomenclature.Quantite = (int) BehFamRule.DonneesBehFamRule.Quantite;
									parListeReference.Add( Nomenclature );
								}
								if( BehFamRule.Behav2 != null )
								{
									ADDataBehFamAccess.GetReferences( Liste, parReference.ListeBehFamAccess, BehFamRule.Behav2.DonneesBehav.Nom );
									if( Liste.Count > 0 )
									{
										LogCatalogue.ReferenceNomenclature Nomenclature = new LogCatalogue.ReferenceNomenclature();
										Nomenclature.Reference = Liste[0] as LogCatalogue.Reference;
										Nomenclature.Quantite = (int) BehFamRule.DonneesBehFamRule.Quantite;
										parListeReference.Add( Nomenclature );
									}
								}
								if( BehFamRule.Behav3 != null )
								{
									ADDataBehFamAccess.GetReferences( Liste, parReference.ListeBehFamAccess, BehFamRule.Behav3.DonneesBehav.Nom );
									if( Liste.Count > 0 )
									{
										LogCatalogue.ReferenceNomenclature Nomenclature = new LogCatalogue.ReferenceNomenclature();
										Nomenclature.Reference = Liste[0] as LogCatalogue.Reference;
										Nomenclature.Quantite = (int) BehFamRule.DonneesBehFamRule.Quantite;
										parListeReference.Add( Nomenclature );
									}
								}
								if( BehFamRule.Behav4 != null )
								{
									ADDataBehFamAccess.GetReferences( Liste, parReference.ListeBehFamAccess, BehFamRule.Behav4.DonneesBehav.Nom );
									if( Liste.Count > 0 )
									{
										LogCatalogue.ReferenceNomenclature Nomenclature = new LogCatalogue.ReferenceNomenclature();
										Nomenclature.Reference = Liste[0] as LogCatalogue.Reference;
										Nomenclature.Quantite = (int) BehFamRule.DonneesBehFamRule.Quantite;
										parListeReference.Add( Nomenclature );
									}
								}
								if( BehFamRule.Behav5 != null )
								{
									ADDataBehFamAccess.GetReferences( Liste, parReference.ListeBehFamAccess, BehFamRule.Behav5.DonneesBehav.Nom );
									if( Liste.Count > 0 )
									{
										LogCatalogue.ReferenceNomenclature Nomenclature = new LogCatalogue.ReferenceNomenclature();
										Nomenclature.Reference = Liste[0] as LogCatalogue.Reference;
										Nomenclature.Quantite = (int) BehFamRule.DonneesBehFamRule.Quantite;
										parListeReference.Add( Nomenclature );
									}
								}
								break;
							}
							case LogCatalogue.TypeRule.InferieurOuEgal:
							{
								//Rien !
								break;
							}
							case LogCatalogue.TypeRule.Inferieur:
							{
								//Rien !
								break;
							}
							case LogCatalogue.TypeRule.SuperieurOuEgal:
							{
								//Rien !
								break;
							}
							case LogCatalogue.TypeRule.Superieur:
							{
								//Rien !
								break;
							}
						}
					}
				}
			}
		}
	}
}
