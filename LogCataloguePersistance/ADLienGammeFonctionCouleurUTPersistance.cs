using System;
using System.Collections;
using System.Text;
using System.Globalization;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogCatalogue;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Gestion la persistance de <c>LienGammeFonctionCouleurUT</c>.
	/// </summary>
	public static class ADLienGammeFonctionCouleurUTPersistance
	{
		/// <summary>
		/// Tableau d'initialisation des structures (LienGammeFonctionCouleurUT).
		/// </summary>
		private static System.Collections.Hashtable m_lienGammeFonctionCouleurUTTable = new System.Collections.Hashtable();

		/// <summary>
		/// Recupere une instance de gamme.
		/// </summary>
		/// <param name="idGamme">Identifiant de la gamme a recuperer.</param>
		/// <param name="idFonction">Identifiant de la fonction a recuperer.</param>
		/// <param name="idCouleur">Identifiant de la couleur a recuperer.</param>
		/// <returns>
		/// Une reference vers une instance de LienGammeFonctionCouleurUT.
		/// </returns>
		public static LienGammeFonctionCouleurUT GetLienGammeFonctionCouleurUT( short idGamme, short idFonction, short idCouleur )
		{
			LienGammeFonctionCouleurUT myLienGammeFonctionCouleurUT = null;
			// Gamme fills the bits above 2*KEY_SIZE, fonction the next KEY_SIZE bits and colour
			// the lowest; ids stay distinct only while idFonction and idCouleur fit in KEY_SIZE
			// bits. idFonction << KEY_SIZE is computed in 32-bit int before being added to the
			// Int64.
			Int64 m_cle	= Convert.ToInt64( ( ( (Int64) idGamme << 2*Const.KEY_SIZE ) + ( idFonction << Const.KEY_SIZE ) + idCouleur ) );

			// Evite une exception lors d'1 acces concurrent sur la reservation
			lock( m_lienGammeFonctionCouleurUTTable.SyncRoot )
			{
				myLienGammeFonctionCouleurUT = ( m_lienGammeFonctionCouleurUTTable[ m_cle ] as LienGammeFonctionCouleurUT );

				// Si l'instance de LienGammeFonctionCouleurUT n'existe pas, on la crée
				if( myLienGammeFonctionCouleurUT == null )
				{
					myLienGammeFonctionCouleurUT = new LienGammeFonctionCouleurUT();

					myLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.nIdGamme	 = idGamme;
					myLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.nIdFonction	 = idFonction;
					myLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.nIdCouleur = idCouleur;
					
					m_lienGammeFonctionCouleurUTTable.Add( m_cle, myLienGammeFonctionCouleurUT );
				}
			}

			return myLienGammeFonctionCouleurUT;
		}

		/// <summary>
		/// Recuperer la gamme d'aprs l'ID de la fonction et la gamme.
		/// </summary>
		/// <param name="parIdGamme"></param>
		/// <param name="parIdFonction"></param>
		/// <param name="parIdCouleur"></param>
		/// <param name="parLectureEtendue"></param>
		/// <param name="baseCatalogue"></param>
		/// <param name="cultureInfo"></param>
		/// <exception cref="IDNonDefiniException">Exception lance lorsque :
		/// <list type="bullet">
		///		<item><description><paramref name="parIdGamme"/> = -1</description></item>
		///	</list>
		///	</exception>
		/// <returns></returns>
		public static LienGammeFonctionCouleurUT Lire( short parIdGamme, short parIdFonction, short parIdCouleur, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			string szRequete;
			// Each of the three ids must be set; -1 throws IDNonDefiniException before any query.
			if( parIdGamme == -1 )
			{
				throw new IDNonDefiniException( "ADLienGammeFonctionCouleurUT.Lire( ... ):parIdGamme = -1" );
			}
			if( parIdFonction == -1 )
			{
				throw new IDNonDefiniException( "ADLienGammeFonctionCouleurUT.Lire( ... ):parIdFonction = -1" );
			}
			if( parIdCouleur == -1 )
			{
				throw new IDNonDefiniException( "ADLienGammeFonctionCouleurUT.Lire( ... ):parIdCouleur = -1" );
			}

			// Requete demandee.
			szRequete	= "SELECT nIdFonction, nIdGamme, nIdCouleurBase, SzPictureFonctGamCoulFileName1, SzPictureFonctGamCoulFileName2, SzPictureFonctGamCoulFileName3 " +
						  "FROM LienGammeFonctionCouleurUT " +
						  "WHERE nIdFonction = " + parIdFonction.ToString() +
						  " AND nIdGamme = " + parIdGamme.ToString() + 
						   " AND nIdCouleurBase = " + parIdCouleur.ToString();

			// A null demandeur makes RecupererElementsLies read the fonction, gamme and colour
			// from the database.
			return Lire( szRequete, null, parLectureEtendue, baseCatalogue, cultureInfo );

		}

		/// <summary>
		/// Lire la gamme et la fonction de la base
		/// </summary>
		/// <param name="parListe"></param>
		/// <param name="parFonction"></param>
		/// <param name="parLectureEtendue"></param>
		/// <param name="baseCatalogue"></param>
		/// <param name="cultureInfo"></param>
		/// <exception cref="IDNonDefiniException">Exception lance lorsque :
		/// <list type="bullet">
		///		<item><description><paramref name="parFonction.DonneesFonction.ID"/> = -1</description></item>
		///	</list>
		///	</exception>
		public static void Lire( ListeLienGammeFonctionCouleurUT parListe, Fonction parFonction, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{		
			string szRequete;

			// Passing parFonction below as demandeur reuses it as FonctionUT instead of reading it
			// again.
			if( parFonction.DonneesFonction.ID == -1 )
			{
				throw new IDNonDefiniException( "ADLienGammeFonctionCouleurUT.Lire( ... ):parFonction.DonneesFonction.ID = -1" );
			}

			// Requete demandee.
			szRequete	= "SELECT nIdFonction, nIdGamme, nIdCouleurBase, SzPictureFonctGamCoulFileName1, SzPictureFonctGamCoulFileName2, SzPictureFonctGamCoulFileName3 " + 
						  "FROM LienGammeFonctionCouleurUT " +
						  "WHERE nIdFonction = " + parFonction.DonneesFonction.ID.ToString();
			// The list is not cleared first; a second call adds the same links again.
			Lire( parListe, szRequete, parFonction, parLectureEtendue, baseCatalogue, cultureInfo );

		}

		/// <summary>
		/// Lire la gamme et le parGamme de la base
		/// </summary>
		/// <param name="parListe"></param>
		/// <param name="parGamme"></param>
		/// <param name="parLectureEtendue"></param>
		/// <param name="baseCatalogue"></param>
		/// <param name="cultureInfo"></param>
		/// <exception cref="IDNonDefiniException">Exception lance lorsque :
		/// <list type="bullet">
		///		<item><description><paramref name="parGamme.DonneesGamme.ID"/> = -1</description></item>
		///	</list>
		///	</exception>
		public static void Lire( ListeLienGammeFonctionCouleurUT parListe, Gamme parGamme, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{		
			string szRequete;

			if( parGamme.DonneesGamme.ID == -1 )
			{
				throw new IDNonDefiniException( "ADLienGammeFonctionCouleurUT.Lire( ... ):parGamme.DonneesGamme.ID = -1" );
			}

			// Requete demandee.
			szRequete	= "SELECT nIdFonction, nIdGamme, nIdCouleurBase, SzPictureFonctGamCoulFileName1, SzPictureFonctGamCoulFileName2, SzPictureFonctGamCoulFileName3 " + 
						  "FROM LienGammeFonctionCouleurUT " +
						  "WHERE nIdGamme = " + parGamme.DonneesGamme.ID.ToString();
			Lire( parListe, szRequete, parGamme, parLectureEtendue, baseCatalogue, cultureInfo );

		}

		/// <summary>
		/// Lire la gamme et le parCouleurBase de la base
		/// </summary>
		/// <param name="parListe"></param>
		/// <param name="parCouleurBase"></param>
		/// <param name="parLectureEtendue"></param>
		/// <param name="baseCatalogue"></param>
		/// <param name="cultureInfo"></param>
		/// <exception cref="IDNonDefiniException">Exception lance lorsque :
		/// <list type="bullet">
		///		<item><description><paramref name="parCouleurBase.DonneesCouleurBase.ID"/> = -1</description></item>
		///	</list>
		///	</exception>
		public static void Lire( ListeLienGammeFonctionCouleurUT parListe, CouleurBase parCouleurBase, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{		
			string szRequete;

			if( parCouleurBase.DonneesCouleurBase.ID == -1 )
			{
				throw new IDNonDefiniException( "ADLienGammeFonctionCouleurUT.Lire( ... ):parCouleurBase.DonneesCouleurBase.ID = -1" );
			}

			// Requete demandee.
			szRequete	= "SELECT nIdFonction, nIdGamme, nIdCouleurBase, SzPictureFonctGamCoulFileName1, SzPictureFonctGamCoulFileName2, SzPictureFonctGamCoulFileName3 " + 
						  "FROM LienGammeFonctionCouleurUT " +
						  "WHERE nIdCouleurBase = " + parCouleurBase.DonneesCouleurBase.ID.ToString();
			Lire( parListe, szRequete, parCouleurBase, parLectureEtendue, baseCatalogue, cultureInfo );

		}

		/// <summary>
		/// Lire la gamme et la parRequete de la base
		/// </summary>
		/// <param name="parRequete"></param>
		/// <param name="parElementDemandeur"></param>
		/// <param name="parLectureEtendue"></param>
		/// <param name="baseCatalogue"></param>
		/// <param name="cultureInfo"></param>
		/// <returns></returns>
		private static LienGammeFonctionCouleurUT Lire( string parRequete, object parElementDemandeur, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			// Creation du reader d'aprs la requete demandee.
			AsaDataReader asaReader	= (AsaDataReader) baseCatalogue.ExecuteQuery( parRequete, Database.returnType.DataReader );

			// On recupere la premiere ligne lue (s'il y en a une).
			if( asaReader.Read() )
			{
				// Column 1 is nIdGamme and column 0 nIdFonction; the argument order matters
				// because the gamme takes the highest bits of the cache key.
				LienGammeFonctionCouleurUT myLienGammeFonctionCouleurUT = GetLienGammeFonctionCouleurUT( (Int16) asaReader.GetValue(1), (Int16) asaReader.GetValue(0), (Int16) asaReader.GetValue( 2 ) );

				// On NULL the file name already held by the cached instance is kept.
				if( asaReader.GetValue( 3 ) != System.DBNull.Value )
				{
					myLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName1 = (string) asaReader.GetValue( 3 );
				}
				if( asaReader.GetValue( 4 ) != System.DBNull.Value )
				{
					myLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName2 = (string) asaReader.GetValue( 4 );
				}
				if( asaReader.GetValue( 5 ) != System.DBNull.Value )
				{
					myLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName3 = (string) asaReader.GetValue(5);
				}

				// Related reads run while asaReader is still open.
				RecupererElementsLies( myLienGammeFonctionCouleurUT, parElementDemandeur, parLectureEtendue, baseCatalogue, cultureInfo );

				// On ferme le reader.
				asaReader.Close();

				return myLienGammeFonctionCouleurUT;
			}

			// On ferme le reader.
			asaReader.Close();

			return null;
		}

		/// <summary>
		/// Lire la gamme et la parRequete de la base dans parListe
		/// </summary>
		/// <param name="parListe"></param>
		/// <param name="parRequete"></param>
		/// <param name="parElementDemandeur"></param>
		/// <param name="parLectureEtendue"></param>
		/// <param name="baseCatalogue"></param>
		/// <param name="cultureInfo"></param>
		private static void Lire( ListeLienGammeFonctionCouleurUT parListe, string parRequete, object parElementDemandeur, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			// Creation du reader d'aprs la requete demandee.
			AsaDataReader asaReader	= (AsaDataReader) baseCatalogue.ExecuteQuery( parRequete, Database.returnType.DataReader );

			// On lit le resultat.
			while( asaReader.Read() )
			{
				// Same argument order as the single-row read: gamme, then fonction, then colour.
				LienGammeFonctionCouleurUT myLienGammeFonctionCouleurUT = GetLienGammeFonctionCouleurUT( (Int16) asaReader.GetValue(1), (Int16) asaReader.GetValue(0), (Int16) asaReader.GetValue( 2 ) );
				if( asaReader.GetValue( 3 ) != System.DBNull.Value )
				{
					myLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName1 = (string) asaReader.GetValue( 3 );
				}
				if( asaReader.GetValue( 4 ) != System.DBNull.Value )
				{
					myLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName2 = (string) asaReader.GetValue( 4 );
				}
				if( asaReader.GetValue( 5 ) != System.DBNull.Value )
				{
					myLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName3 = (string) asaReader.GetValue(5);
				}

				RecupererElementsLies( myLienGammeFonctionCouleurUT, parElementDemandeur, parLectureEtendue, baseCatalogue, cultureInfo );

				// The same cached instance can end up in several lists.
				parListe.Add( myLienGammeFonctionCouleurUT );
			}

			// On ferme le reader.
			asaReader.Close();
		}

		/// <summary>
		/// Mettre a jour les elements lus
		/// </summary>
		/// <param name="parElementLu"></param>
		/// <param name="parElementDemandeur"></param>
		/// <param name="parLectureEtendue"></param>
		/// <param name="baseCatalogue"></param>
		/// <param name="cultureInfo"></param>
		private static void RecupererElementsLies( LienGammeFonctionCouleurUT parElementLu, object parElementDemandeur, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			// The link is marked saved first, before the related reads.
			parElementLu.EtatSauvegarde();

			// With no demandeur all three related objects are read from the database.
			if( parElementDemandeur == null )
			{
				if( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction != -1 )
				{
					parElementLu.FonctionUT = ADFonctionPersistance.Lire( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction, baseCatalogue, cultureInfo );

					if( parElementLu.FonctionUT == null )
					{
						// A missing related row turns the ID into -1; the cache key still uses the
						// original id.
						parElementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction = -1;
					}
				}
				
				if( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme != -1 )
				{
					parElementLu.GammeUT		= ADGammePersistance.Lire( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme, parLectureEtendue, baseCatalogue, cultureInfo );

					if( parElementLu.GammeUT == null )
					{
						parElementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme = -1;
					}
				}

				if( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur != -1 )
				{
					parElementLu.CouleurBase	= ADCouleurBasePersistance.Lire( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur, baseCatalogue );
					if( parElementLu.CouleurBase == null )
					{
						parElementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur = -1;
					}
				}

			}
			else
			{
				// The test is on the exact type, so a subclass of Fonction, Gamme or CouleurBase
				// falls into the last branch.
				if( parElementDemandeur.GetType() == typeof( Fonction ) )
				{
					if( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur != -1 )
					{
						parElementLu.CouleurBase	= ADCouleurBasePersistance.Lire( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur, baseCatalogue );

						if( parElementLu.CouleurBase == null )
						{
							parElementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur = -1;
						}
					}
				
					if( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme != -1 )
					{
						parElementLu.GammeUT		= ADGammePersistance.Lire( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme, parLectureEtendue, baseCatalogue, cultureInfo );

						if( parElementLu.GammeUT == null )
						{
							parElementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme = -1;
						}
					}

					// The demandeur is assigned without checking it against the ids read from the
					// row.
					parElementLu.FonctionUT		= parElementDemandeur as Fonction;
				}
				else if( parElementDemandeur.GetType() == typeof( CouleurBase ) )
				{
					if( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction != -1 )
					{
						parElementLu.FonctionUT		= ADFonctionPersistance.Lire( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction, baseCatalogue, cultureInfo );

						if( parElementLu.FonctionUT == null )
						{
							parElementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction = -1;
						}
					}

					if( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme != -1 )
					{
						parElementLu.GammeUT		= ADGammePersistance.Lire( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme, parLectureEtendue, baseCatalogue, cultureInfo );

						if( parElementLu.GammeUT == null )
						{
							parElementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme = -1;
						}
					}

					parElementLu.CouleurBase	= parElementDemandeur as CouleurBase;
				}
				else if( parElementDemandeur.GetType() == typeof( Gamme ) )
				{
					if( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur != -1 )
					{
						parElementLu.CouleurBase	= ADCouleurBasePersistance.Lire( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur, baseCatalogue );

						if( parElementLu.CouleurBase == null )
						{
							parElementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur = -1;
						}
					}

					if( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction != -1 )
					{
						parElementLu.FonctionUT		= ADFonctionPersistance.Lire( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction, baseCatalogue, cultureInfo );

						if( parElementLu.FonctionUT == null )
						{
							parElementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction = -1;
						}
					}

					parElementLu.GammeUT		= parElementDemandeur as Gamme;
				}
				else
				{
					// Any other demandeur type is ignored: all three related objects are read from
					// the database.
					if( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction != -1 )
					{
						parElementLu.FonctionUT		= ADFonctionPersistance.Lire( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction, baseCatalogue, cultureInfo );

						if( parElementLu.FonctionUT == null )
						{
							parElementLu.DonneesLienGammeFonctionCouleurUT.nIdFonction = -1;
						}
					}

					if( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme != -1 )
					{
						parElementLu.GammeUT		= ADGammePersistance.Lire( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme, parLectureEtendue, baseCatalogue, cultureInfo );

						if( parElementLu.GammeUT == null )
						{
							parElementLu.DonneesLienGammeFonctionCouleurUT.nIdGamme = -1;
						}
					}

					if( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur != -1 )
					{
						parElementLu.CouleurBase	= ADCouleurBasePersistance.Lire( parElementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur, baseCatalogue );

						if( parElementLu.CouleurBase == null )
						{
							parElementLu.DonneesLienGammeFonctionCouleurUT.nIdCouleur = -1;
						}
					}
				}

			}
		}

		/// <summary>
		/// Crer gamme
		/// </summary>
		/// <param name="parLienGammeFonctionCouleurUT"></param>
		/// <param name="baseCatalogue"></param>
		/// <param name="parEcritureEtendue"></param>
		private static void Creer( LienGammeFonctionCouleurUT parLienGammeFonctionCouleurUT, bool parEcritureEtendue, Database baseCatalogue )
		{		
			// Every value, the numeric ids included, is written as a quoted string literal.
			StringBuilder myRequest	= new StringBuilder( "INSERT INTO LienGammeFonctionCouleurUT ( nIdFonction, nIdGamme, nIdCouleurBase, SzPictureFonctGamCoulFileName1, SzPictureFonctGamCoulFileName2, SzPictureFonctGamCoulFileName3 ) VALUES ( '", 200 );
			myRequest.Append( parLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.nIdFonction );
			myRequest.Append( "', '" );
			myRequest.Append( parLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.nIdGamme );
			myRequest.Append( "', '" );
			myRequest.Append( parLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.nIdCouleur );
			myRequest.Append( "', '" );
			// The three file names must be non-null here, since Replace is called on each one.
			myRequest.Append( parLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName1.Replace( "'", "''" ) );
			myRequest.Append( "', '" );
			myRequest.Append( parLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName2.Replace( "'", "''" ) );
			myRequest.Append( "', '" );
			myRequest.Append( parLienGammeFonctionCouleurUT.DonneesLienGammeFonctionCouleurUT.SzPictureFonctGamCoulFileName3.Replace( "'", "''" ) );
			myRequest.Append( "' )" );

			baseCatalogue.Insert( myRequest.ToString() );

			// Marking the link saved makes a further Ecrire call skip it.
			parLienGammeFonctionCouleurUT.EtatSauvegarde();
		}

		/// <summary>
		/// Ecrire le lien : seul un lien nouveau est écrit (création).
		/// </summary>
		/// <param name="parLienGammeFonctionCouleurUT"></param>
		/// <param name="parEcritureEtendue"></param>
		/// <param name="baseCatalogue"></param>
		public static void Ecrire( LienGammeFonctionCouleurUT parLienGammeFonctionCouleurUT, bool parEcritureEtendue, Database baseCatalogue )
		{
			// Only new links are written; a link that already exists is never updated here.
			if( parLienGammeFonctionCouleurUT.IsEtatNouveau() )
			{
				Creer( parLienGammeFonctionCouleurUT, parEcritureEtendue, baseCatalogue );
			}
		}
	}
}
