/*
 * Reads and writes rows of LienTypeAppMontageGammeUT, each tying a device type (nIdTypeAppareil)
 * to a mounting link (nIdLienMontageAppGamme). Every read builds its object through
 * GetLienTypeAppMontageGammeUT, so a given key always yields the same shared cached instance,
 * whose fields are refilled from the row. Linked objects are then attached, and the object that
 * asked for the read is reused rather than read again. Ecrire is the write entry point:
 * CompleterId resolves the foreign ids and looks for an existing row, then Supprimer, Modifier or
 * Creer runs depending on that id and the object's memory state.
 */
using System;
using System.Collections;
using System.Text;
using System.Globalization;

using iAnywhere.Data.AsaClient;

using LogBase;
using LogCatalogue;
using LogASA;


namespace LogCataloguePersistance 
{
	/// <summary>
	/// Description résumée de ADLienTypeAppMontageGammeUTPersistance.
	/// </summary>
	public static class ADLienTypeAppMontageGammeUTPersistance
	{
		/// <summary>
		/// Caches every link built by GetLienTypeAppMontageGammeUT, keyed by the packed int of its
		/// two ids. Entries are added under a lock on SyncRoot, and nothing in this class removes
		/// them, so instances are shared by all readers for the life of the process.
		/// </summary>
		private static Hashtable m_lienTypeAppMontageGammeUTTable = new Hashtable();

		/// <summary>
		/// Rechercher le lien souhaité
		/// </summary>
		/// <param name="idLienMontageAppGamme">id de la règle</param>
		/// <param name="idTypeAppareil">id du TypeAppareil</param>
		/// <returns>Un LienTypeAppMontageGammeUT</returns>
		public static LienTypeAppMontageGammeUT GetLienTypeAppMontageGammeUT( Int16 idLienMontageAppGamme, Int16 idTypeAppareil )
		{
			LienTypeAppMontageGammeUT            lLienTypeAppMontageGammeUT;
			int                                  int32Value;
			
            // Packs the two ids into one int: the first id is shifted left by Const.KEY_SIZE bits
            // and the device-type id is added, e.g. ids 3 and 5 give 3 × 2^KEY_SIZE + 5. Distinct
            // pairs map to distinct keys only while the device-type id stays between 0 and
            // 2^KEY_SIZE − 1.
            int32Value = System.Convert.ToInt32((idLienMontageAppGamme << Const.KEY_SIZE) + idTypeAppareil);
			
            // Lookup and insertion share one lock, so two threads asking for the same pair cannot
            // both create an instance; a second Hashtable.Add with the same key would throw.
            lock (m_lienTypeAppMontageGammeUTTable.SyncRoot)
            {
                lLienTypeAppMontageGammeUT = (LienTypeAppMontageGammeUT) m_lienTypeAppMontageGammeUTTable[int32Value];
                if (lLienTypeAppMontageGammeUT == null)
                {
                    lLienTypeAppMontageGammeUT = new LienTypeAppMontageGammeUT();
                    // The first argument is stored as the link's own id,
                    // nIdLienTypeAppMontageGamme; callers in this class pass column 0 of the row,
                    // which is that id.
                    lLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme = idLienMontageAppGamme;
                    lLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil = idTypeAppareil;
                    m_lienTypeAppMontageGammeUTTable.Add(int32Value, lLienTypeAppMontageGammeUT);
                }
            }
			return lLienTypeAppMontageGammeUT;
		}
		
		/// <summary>
		/// Cette méthode traite toutes les quériés passées en paramètres.
		/// Elle renvoie un lien type app.
		/// </summary>
		/// <param name="parId"></param>
		/// <param name="parLectureEtendue"></param>
		/// <returns></returns>
		public static LienTypeAppMontageGammeUT Lire( Int16 parId, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			// An undefined id throws IDNonDefiniException before any query is sent.
			if( parId == ObjetEnregistrable.IdNonDefini )
			{
                string text1 = "ADLienTypeAppMontageGammeUT.Lire( short parId, bool parLectureEtendue ):parId = -1";
				throw new IDNonDefiniException( text1 );
			}
			
			// Columns are selected in the order the internal readers index them: 0 link id, 1
			// mounting-link id, 2 device-type id, 3 picture file name.
			String lRequete = "SELECT nIdLienTypeAppMontageGamme, nIdLienMontageAppGamme, nIdTypeAppareil, szPictureTypeAppFileName " +
				              "FROM LienTypeAppMontageGammeUT " +
				              "WHERE nIdLienTypeAppMontageGamme = " + parId;
							
			// No requester is passed, so the device type, the mounting link and the rule list are
			// all read from the database.
			return Lire( lRequete, null, parLectureEtendue, baseCatalogue, cultureInfo );
		}

		
		/// <summary>
		/// Cette méthode traite toutes les quériés passées en paramètres.
		/// Elle renvoie un lien type app.
		/// </summary>
		/// <param name="parRegleCombinaison"></param>
		/// <param name="parLectureEtendue"></param>
		/// <returns></returns>
		public static LienTypeAppMontageGammeUT Lire( RegleCombinaisonUT parRegleCombinaison, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			// The rule is dereferenced without a null check, so a null argument raises
			// NullReferenceException.
			if (parRegleCombinaison.DonneesRegleCombinaisonUT.nIdLienTypeAppMontageGamme == ObjetEnregistrable.IdNonDefini )
			{
                string text1 = "ADLienTypeAppMontageGammeUT.Lire( RegleCombinaisonUT parRegleCombinaison, bool parLectureEtendue ):parRegleCombinaison = -1";
				throw new IDNonDefiniException( text1 );
			}
			
			String lRequete = "SELECT nIdLienTypeAppMontageGamme, nIdLienMontageAppGamme, nIdTypeAppareil, szPictureTypeAppFileName " +
				              "FROM LienTypeAppMontageGammeUT " +
				              "WHERE nIdLienTypeAppMontageGamme = " + parRegleCombinaison.DonneesRegleCombinaisonUT.nIdLienTypeAppMontageGamme;
				
			// Passing the rule as requester means an extended read fills the link's rule list with
			// just this rule instead of querying all rules.
			return Lire( lRequete, parRegleCombinaison, parLectureEtendue, baseCatalogue, cultureInfo ); 
		}



		/// <summary>
		/// Cette méthode traite toutes les quériés passées en paramètres.
		/// Elle renvoie une liste de liens type app.
		/// </summary>
		/// <param name="parListe"></param>
		/// <param name="parTypeAppUT"></param>
		/// <param name="parLectureEtendue"></param>
		public static void Lire( ListeLienTypeAppMontageGammeUT parListe, TypeAppareilUT parTypeAppUT, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			String lRequete = "SELECT nIdLienTypeAppMontageGamme, nIdLienMontageAppGamme, nIdTypeAppareil, szPictureTypeAppFileName " +
							"FROM LienTypeAppMontageGammeUT " +
							"WHERE nIdTypeAppareil = " + parTypeAppUT.DonneesTypeAppareilUT.nIdTypeAppareil;
			
			// With the device type as requester, every returned link reuses this same
			// TypeAppareilUT object instead of reading it again.
			Lire( parListe, lRequete, parTypeAppUT, parLectureEtendue, baseCatalogue, cultureInfo );
		}


		/// <summary>
		/// Cette méthode traite toutes les quériés passées en paramètres.
		/// Elle renvoie une liste de liens type app.
		/// </summary>
		public static void Lire( ListeLienTypeAppMontageGammeUT parListe, LienMontageAppGammeUT parLienMontageAppGammeUT, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			String lRequete = "SELECT nIdLienTypeAppMontageGamme, nIdLienMontageAppGamme, nIdTypeAppareil, szPictureTypeAppFileName " +
							"FROM LienTypeAppMontageGammeUT " +
							"WHERE nIdLienMontageAppGamme = " + parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme;
			
			// With the mounting link as requester, an extended read attaches this object to each
			// link and still loads each link's rules from the database.
			Lire( parListe, lRequete, parLienMontageAppGammeUT, parLectureEtendue, baseCatalogue, cultureInfo );
		}

		/// <summary>
		/// Méthode principale de lecture indirecte d'un objet de la classe LienTypeAppMontageGammeUT
		/// </summary>
		/// <param name="parRequete"></param>
		/// <param name="parElementDemandeur"></param>
		/// <param name="parLectureEtendue"></param>
		/// <returns></returns>
		internal static LienTypeAppMontageGammeUT Lire( String parRequete, Object parElementDemandeur, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			AsaDataReader             lReader;
			LienTypeAppMontageGammeUT lLienTypeAppMontageGammeUT;
			
			lReader = (AsaDataReader) baseCatalogue.ExecuteQuery( parRequete, Database.returnType.DataReader );
			// Only the first row is used, and any further matching rows are ignored; when there is
			// no row the reader is closed and null is returned.
			if( lReader.Read() )
			{
				// Columns 0 and 2 are unboxed straight to Int16, so they must be non-null
				// smallints. The returned cached instance is shared, so the assignments below
				// overwrite it for every holder.
				lLienTypeAppMontageGammeUT = GetLienTypeAppMontageGammeUT( (Int16) lReader.GetValue( 0 ), (Int16) lReader.GetValue( 2 ) );
				// Nullable columns 1 and 3 are copied only when present; otherwise the cached
				// instance keeps whatever value it already held.
				if( lReader.GetValue( 1 ) != System.DBNull.Value ) { lLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme = (Int16)  lReader.GetValue( 1 ); }
				if( lReader.GetValue( 3 ) != System.DBNull.Value ) { lLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.szPictureTypeAppFileName = (String) lReader.GetValue( 3 ); }

				// Linked objects are always resolved; the mounting link and the rule list are
				// added only when parLectureEtendue is true.
				RecupererElementsLies( lLienTypeAppMontageGammeUT, parElementDemandeur, parLectureEtendue, baseCatalogue, cultureInfo );
				if( parLectureEtendue ) 
				{
					RecupererElementsEtendus( lLienTypeAppMontageGammeUT, parElementDemandeur, parLectureEtendue, baseCatalogue, cultureInfo);
				}

				// The reader stays open during the nested reads above and is closed only
				// afterwards.
				lReader.Close();
				return lLienTypeAppMontageGammeUT;
			}
			else
			{
				lReader.Close();
				return null;
			}
		}


		/// <summary>
		/// Méthode principale de lecture indirecte d'un objet de la classe ListeLienTypeAppMontageGammeUT
		/// </summary>
		internal static void Lire( ListeLienTypeAppMontageGammeUT parListe, String parRequete, Object parElementDemandeur, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			AsaDataReader             lReader;
			LienTypeAppMontageGammeUT lLienTypeAppMontageGammeUT;

			lReader = (AsaDataReader) baseCatalogue.ExecuteQuery( parRequete, Database.returnType.DataReader ) ;
			// Each row becomes a filled cached instance, completed with its linked objects and
			// appended to parListe; the list is neither cleared first nor checked for duplicates.
			while( lReader.Read() )
			{
				lLienTypeAppMontageGammeUT = GetLienTypeAppMontageGammeUT( (Int16) lReader.GetValue( 0 ), (Int16) lReader.GetValue( 2 ) );
				if( lReader.GetValue( 1 ) != System.DBNull.Value  ) { lLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme = (short) lReader.GetValue( 1 ); }
				if( lReader.GetValue( 3 ) != System.DBNull.Value ) { lLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.szPictureTypeAppFileName = (String) lReader.GetValue( 3 ); }

				RecupererElementsLies( lLienTypeAppMontageGammeUT, parElementDemandeur, parLectureEtendue, baseCatalogue, cultureInfo );
				if( parLectureEtendue ) 
				{
					RecupererElementsEtendus( lLienTypeAppMontageGammeUT, parElementDemandeur, parLectureEtendue, baseCatalogue, cultureInfo );
				}

				parListe.Add( lLienTypeAppMontageGammeUT );
			}
			lReader.Close();
		}


		/// <summary>
		/// Récupération des éléments liés à l'objet
		/// </summary>
		/// <param name="parElementLu"></param>
		/// <param name="parElementDemandeur"></param>
		/// <param name="parLectureEtendue"></param>
		internal static void RecupererElementsLies( LienTypeAppMontageGammeUT parElementLu, Object parElementDemandeur, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			// Without a requester, the device type is read by id (non-extended). If that read
			// returns null, the id is reset to IdNonDefini so the link no longer points at a
			// missing row.
			if (parElementDemandeur == null)
			{
				if (parElementLu.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil != ObjetEnregistrable.IdNonDefini)
				{
					parElementLu.TypeAppareilUT = ADTypeAppareilUTPersistance.Lire(parElementLu.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil, false, baseCatalogue, cultureInfo);
					if (parElementLu.TypeAppareilUT == null)
					{
						parElementLu.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil = ObjetEnregistrable.IdNonDefini;
					}
				}
			}
			else
			{
				// The check is an exact type comparison, so a subclass of TypeAppareilUT falls
				// through and is read again from the database. On a match, the requester itself
				// becomes the device type and no query runs.
				if (parElementDemandeur.GetType() == typeof(TypeAppareilUT))
				{
					parElementLu.TypeAppareilUT = (TypeAppareilUT) parElementDemandeur;
					return;
				}
				
				// Any other requester falls back to the same lookup as the null case.
				if (parElementLu.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil != ObjetEnregistrable.IdNonDefini)
				{
					parElementLu.TypeAppareilUT = ADTypeAppareilUTPersistance.Lire(parElementLu.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil, false, baseCatalogue, cultureInfo);
					if (parElementLu.TypeAppareilUT == null)
					{
						parElementLu.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil = ObjetEnregistrable.IdNonDefini;
					}
				}
			}
		}	

		/// <summary>
		/// Récupération des éléments étendus liés à l'objet
		/// </summary>
		/// <param name="parElementLu"></param>
		/// <param name="parElementDemandeur"></param>
		/// <param name="parLectureEtendue"></param>
		internal static void RecupererElementsEtendus( LienTypeAppMontageGammeUT parElementLu, Object parElementDemandeur, bool parLectureEtendue , Database baseCatalogue, CultureInfo cultureInfo)
		{
			// Without a requester, both the mounting link and the full rule list are read from the
			// database.
			if (parElementDemandeur == null)
			{
				if (parElementLu.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme != ObjetEnregistrable.IdNonDefini)
				{
					// The link object itself is handed to the mounting-link reader, not just the
					// id; a null result resets the id to IdNonDefini.
					parElementLu.LienMontageAppGammeUT = ADLienMontageAppGammeUTPersistance.Lire(parElementLu, false, baseCatalogue, cultureInfo);
					if (parElementLu.LienMontageAppGammeUT== null) 
					{
						parElementLu.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme = ObjetEnregistrable.IdNonDefini;
					}
				}

				// A fresh list replaces any rule list the cached instance already held, so rules
				// from an earlier read do not pile up.
				parElementLu.ListeRegleCombinaisonUT = new ListeRegleCombinaisonUT();
				ADRegleCombinaisonUTPersistance.Lire(parElementLu.ListeRegleCombinaisonUT, parElementLu, baseCatalogue, cultureInfo);
			}
            else if (parElementDemandeur.GetType() == typeof(LienMontageAppGammeUT))
            {
                // The requesting mounting link is attached as is; only the rules are queried.
                parElementLu.LienMontageAppGammeUT = (LienMontageAppGammeUT) parElementDemandeur;
                parElementLu.ListeRegleCombinaisonUT = new ListeRegleCombinaisonUT();
                ADRegleCombinaisonUTPersistance.Lire(parElementLu.ListeRegleCombinaisonUT, parElementLu, baseCatalogue, cultureInfo);
            }
            else if (parElementDemandeur.GetType() == typeof(RegleCombinaisonUT))
            {
                // A rule requester keeps the mounting-link lookup but skips the rule query.
                if (parElementLu.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme != ObjetEnregistrable.IdNonDefini)
                {
                    parElementLu.LienMontageAppGammeUT = ADLienMontageAppGammeUTPersistance.Lire(parElementLu, false, baseCatalogue, cultureInfo);
                    if (parElementLu.LienMontageAppGammeUT == null)
                    {
                        parElementLu.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme = ObjetEnregistrable.IdNonDefini;
                    }
                }

                parElementLu.ListeRegleCombinaisonUT = new ListeRegleCombinaisonUT();
                // The exact type was checked above, so the as-cast yields the rule, and the list
                // holds only that one item.
                parElementLu.ListeRegleCombinaisonUT.Add(parElementDemandeur as RegleCombinaisonUT);
            }
            else
            {
                // Any other requester type behaves exactly like the null case.
                if (parElementLu.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme != ObjetEnregistrable.IdNonDefini)
                {
                    parElementLu.LienMontageAppGammeUT = ADLienMontageAppGammeUTPersistance.Lire(parElementLu, false, baseCatalogue, cultureInfo);
                    if (parElementLu.LienMontageAppGammeUT == null)
                    {
                        parElementLu.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme = ObjetEnregistrable.IdNonDefini;
                    }
                }

                parElementLu.ListeRegleCombinaisonUT = new ListeRegleCombinaisonUT();
                ADRegleCombinaisonUTPersistance.Lire(parElementLu.ListeRegleCombinaisonUT, parElementLu, baseCatalogue, cultureInfo);
            }
		}

		/// <summary>
		/// Récupérer l'identifiant
		/// </summary>
		/// <param name="parLienTypeAppMontageGammeUT"></param>
		internal static void ObtenirNouvelId( LienTypeAppMontageGammeUT parLienTypeAppMontageGammeUT, Database baseCatalogue )
		{
			// Starts undefined; if the MAX query returns no row, the link's id is left unchanged.
			Int16           lIDSuiv = ObjetEnregistrable.IdNonDefini;
			AsaDataReader   lReader;
			
			String lRequete = "SELECT MAX( nIdLienTypeAppMontageGamme ) FROM LienTypeAppMontageGammeUT";
			
			lReader = (AsaDataReader) baseCatalogue.ExecuteQuery( lRequete, Database.returnType.DataReader );

			if( lReader.Read() )
			{
				// MAX over an empty table gives NULL, so the first id is 1. Otherwise the next id
				// is the maximum plus 1, e.g. 41 gives 42. The sum is cast back to short, so in an
				// unchecked context a maximum of 32767 wraps to -32768.
				if( lReader.GetValue( 0 ) != System.DBNull.Value )
				{
					lIDSuiv = (short) lReader.GetValue( 0 );
					lIDSuiv = (short) ( lIDSuiv + (short) 1 );
				}
				else
				{
					lIDSuiv = (short) 1;
				}
				parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme = lIDSuiv;
			}
			lReader.Close();
		}


		/// <summary>
		/// Cette méthode initialise un ID pour l'objet passé en paramètre.
		/// Si l'objet n'est pas dans la base, un nouvel ID est initialisé.
		/// Si l'objet est déjà en base, l'ID est initialisé avec son id en base.
		/// </summary>
		/// <param name="parLienTypeAppMontageGammeUT"></param>
		/// <param name="parEcritureEtendue"></param>
		public static void CompleterId( LienTypeAppMontageGammeUT parLienTypeAppMontageGammeUT, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			String        lRequete;
			AsaDataReader lReader;
			
			// The device type is resolved first: its id is looked up, and if it is still undefined
			// the device type is written (non-extended) so the link can carry the new id.
			if( parLienTypeAppMontageGammeUT.TypeAppareilUT != null )
			{
				ADTypeAppareilUTPersistance.CompleterId( parLienTypeAppMontageGammeUT.TypeAppareilUT, baseCatalogue );
				if( parLienTypeAppMontageGammeUT.TypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil == ObjetEnregistrable.IdNonDefini )
				{
					ADTypeAppareilUTPersistance.Ecrire( parLienTypeAppMontageGammeUT.TypeAppareilUT, false, baseCatalogue, cultureInfo );
					parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil = parLienTypeAppMontageGammeUT.TypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil;
				}
				else
				{
					parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil = parLienTypeAppMontageGammeUT.TypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil;
				}
			}
			
			// A mounting link that cannot be found is created only when parEcritureEtendue is
			// true; otherwise an exception naming the device type and the database is thrown.
			if( parLienTypeAppMontageGammeUT.LienMontageAppGammeUT != null )
			{
				ADLienMontageAppGammeUTPersistance.CompleterId( parLienTypeAppMontageGammeUT.LienMontageAppGammeUT, baseCatalogue, cultureInfo );
				if( parLienTypeAppMontageGammeUT.LienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme == ObjetEnregistrable.IdNonDefini )
				{
					if( parEcritureEtendue == false )
					{
						throw( new Exception( "Impossible de récupérer le lien vers le type de montage pour le type d'appareil \"" +
							parLienTypeAppMontageGammeUT.TypeAppareilUT.DonneesTypeAppareilUT.szTypeAppareilName +
							"\" dans la base \"" + baseCatalogue.DataBaseName + "\"." ) );
					}
					else
					{
						ADLienMontageAppGammeUTPersistance.Ecrire( parLienTypeAppMontageGammeUT.LienMontageAppGammeUT, false, baseCatalogue, cultureInfo );
						parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme = parLienTypeAppMontageGammeUT.LienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme;
					}
				}
				else
				{
					parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme = parLienTypeAppMontageGammeUT.LienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme;
				}
			}

			// Looks for an existing row by the device-type and mounting-link pair, with the ids
			// written as quoted literals. When either linked object is null, the id already stored
			// on the link is used.
			lRequete = "SELECT nIdLienTypeAppMontageGamme FROM LienTypeAppMontageGammeUT WHERE nIdTypeAppareil = '"			+
						parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil					+
						"' AND nIdLienMontageAppGamme = '"												+
						parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme			+
						@"'"; 

			lReader = (AsaDataReader) baseCatalogue.ExecuteQuery( lRequete, Database.returnType.DataReader );
			// A found row gives the link its database id, so Ecrire updates or deletes it.
			// Otherwise the id becomes IdNonDefini, which sends Ecrire to Creer even if the object
			// already carried an id.
			if( lReader.Read() )
			{
				parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme = (Int16) lReader.GetValue( 0 );
			}
			else
			{
				parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme = ObjetEnregistrable.IdNonDefini;
			}
			lReader.Close();
		}

		/// <summary>
		/// Création en base
		/// </summary>
		/// <param name="parLienTypeAppMontageGammeUT"></param>
		/// <param name="parEcritureEtendue"></param>
		internal static void Creer( LienTypeAppMontageGammeUT parLienTypeAppMontageGammeUT, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			// A new id of MAX + 1 is assigned before the INSERT. szPictureTypeAppFileName must be
			// non-null because Replace is called on it, and Replace doubles single quotes for the
			// SQL literal.
			ObtenirNouvelId( parLienTypeAppMontageGammeUT, baseCatalogue );

			StringBuilder lRequeteBuilder = new StringBuilder(@"INSERT INTO LienTypeAppMontageGammeUT ( nIdLienTypeAppMontageGamme, nIdLienMontageAppGamme, nIdTypeAppareil, szPictureTypeAppFileName ) VALUES ( '");
			lRequeteBuilder.Append(parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme);
			lRequeteBuilder.Append(@"', '");
			lRequeteBuilder.Append(parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme);
			lRequeteBuilder.Append(@"', '");
			lRequeteBuilder.Append(parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil);
			lRequeteBuilder.Append(@"', '");
			lRequeteBuilder.Append(parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.szPictureTypeAppFileName.Replace("'", "''"));
			lRequeteBuilder.Append(@"' )");

			baseCatalogue.Insert( lRequeteBuilder.ToString() );

			// Once the row exists, a device type that is neither saved nor marked for deletion is
			// written as well.
			if( parLienTypeAppMontageGammeUT.TypeAppareilUT != null )
			{
				if( ( parLienTypeAppMontageGammeUT.TypeAppareilUT.EtatMemoire != TypeEtatMemoire.Sauvegarde ) &&
					( parLienTypeAppMontageGammeUT.TypeAppareilUT.EtatMemoire != TypeEtatMemoire.ASupprimer ) )
				{
					ADTypeAppareilUTPersistance.Ecrire( parLienTypeAppMontageGammeUT.TypeAppareilUT, false, baseCatalogue, cultureInfo );
				}	
			}

			if( parEcritureEtendue )
			{
				// Both linked objects are marked saved before the mounting link is written.
				// TypeAppareilUT is dereferenced here without its own null check, so this path
				// needs it set.
				if( parLienTypeAppMontageGammeUT.LienMontageAppGammeUT != null )
				{
					parLienTypeAppMontageGammeUT.TypeAppareilUT.EtatSauvegarde();
					parLienTypeAppMontageGammeUT.LienMontageAppGammeUT.EtatSauvegarde();
					ADLienMontageAppGammeUTPersistance.Ecrire( parLienTypeAppMontageGammeUT.LienMontageAppGammeUT, false, baseCatalogue, cultureInfo );
				}
			}

			// The link is marked saved last, so an exception in any earlier step leaves its
			// previous state.
			parLienTypeAppMontageGammeUT.EtatSauvegarde();
		}


		/// <summary>
		/// Mise à jour en base
		/// </summary>
		/// <param name="parLienTypeAppMontageGammeUT"></param>
		/// <param name="parEcritureEtendue"></param>
		internal static void Modifier( LienTypeAppMontageGammeUT parLienTypeAppMontageGammeUT, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			// An id is required; Ecrire guarantees one because it calls CompleterId first.
			if( parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme == ObjetEnregistrable.IdNonDefini )
			{
				throw( new IDNonDefiniException( "parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme == -1" ) );
			}
			
			// Every column is rewritten, including the id with its current value, for the row
			// whose id matches.
			StringBuilder lRequeteBuilder = new StringBuilder(@"UPDATE LienTypeAppMontageGammeUT SET ");
			lRequeteBuilder.Append(@"nIdLienTypeAppMontageGamme = '");
			lRequeteBuilder.Append(parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme);
			lRequeteBuilder.Append(@"',");
			lRequeteBuilder.Append(@"nIdLienMontageAppGamme = '");
			lRequeteBuilder.Append(parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme);
			lRequeteBuilder.Append(@"',");
			lRequeteBuilder.Append(@"nIdTypeAppareil = '");
			lRequeteBuilder.Append(parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil);
			lRequeteBuilder.Append(@"',");
			lRequeteBuilder.Append(@"szPictureTypeAppFileName = '");
			lRequeteBuilder.Append(parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.szPictureTypeAppFileName.Replace("'", "''"));
			lRequeteBuilder.Append(@"' WHERE nIdLienTypeAppMontageGamme = ");
			lRequeteBuilder.Append(parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme);
			
			baseCatalogue.Update( lRequeteBuilder.ToString() );
			
			// Same dependent writes as in Creer: the device type is written unless it is already
			// saved or marked for deletion, and the extended path rewrites the mounting link.
			if( parLienTypeAppMontageGammeUT.TypeAppareilUT != null )
			{
				if( ( parLienTypeAppMontageGammeUT.TypeAppareilUT.EtatMemoire != TypeEtatMemoire.Sauvegarde ) &&
					( parLienTypeAppMontageGammeUT.TypeAppareilUT.EtatMemoire != TypeEtatMemoire.ASupprimer ) )
				{
					ADTypeAppareilUTPersistance.Ecrire( parLienTypeAppMontageGammeUT.TypeAppareilUT, false, baseCatalogue, cultureInfo );
				}	
			}

			if( parEcritureEtendue )
			{
				if( parLienTypeAppMontageGammeUT.LienMontageAppGammeUT != null )
				{
					parLienTypeAppMontageGammeUT.TypeAppareilUT.EtatSauvegarde();
					parLienTypeAppMontageGammeUT.LienMontageAppGammeUT.EtatSauvegarde();
					ADLienMontageAppGammeUTPersistance.Ecrire( parLienTypeAppMontageGammeUT.LienMontageAppGammeUT, false, baseCatalogue, cultureInfo );
				}
			}

			parLienTypeAppMontageGammeUT.EtatSauvegarde();			
		}


		/// <summary>
		/// Suppression en base
		/// </summary>
		/// <param name="parLienTypeAppMontageGammeUT"></param>
		/// <param name="parEcritureEtendue"></param>
		internal static void Supprimer( LienTypeAppMontageGammeUT parLienTypeAppMontageGammeUT, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			if( parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme == ObjetEnregistrable.IdNonDefini )
			{
				throw( new IDNonDefiniException( "parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme == -1" ) );
			}
			
			// In an extended delete, the link is marked ASupprimer and the mounting link is
			// written before the DELETE runs.
			if( parEcritureEtendue )
			{
				if( parLienTypeAppMontageGammeUT.LienMontageAppGammeUT != null )
				{
					parLienTypeAppMontageGammeUT.TypeAppareilUT.EtatSauvegarde();
					parLienTypeAppMontageGammeUT.LienMontageAppGammeUT.EtatSauvegarde();

					parLienTypeAppMontageGammeUT.EtatASupprimer();
					ADLienMontageAppGammeUTPersistance.Ecrire( parLienTypeAppMontageGammeUT.LienMontageAppGammeUT, false, baseCatalogue, cultureInfo );
				}
			}

			String lRequete;
			lRequete = "DELETE FROM LienTypeAppMontageGammeUT WHERE nIdLienTypeAppMontageGamme = " + 
				parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme;
			
			baseCatalogue.Delete( lRequete );
			
			// The device type is not deleted with the link; it is only written when it is neither
			// saved nor marked for deletion.
			if( parLienTypeAppMontageGammeUT.TypeAppareilUT != null )
			{
				if( ( parLienTypeAppMontageGammeUT.TypeAppareilUT.EtatMemoire != TypeEtatMemoire.Sauvegarde ) &&
					( parLienTypeAppMontageGammeUT.TypeAppareilUT.EtatMemoire != TypeEtatMemoire.ASupprimer ) )
				{
					ADTypeAppareilUTPersistance.Ecrire( parLienTypeAppMontageGammeUT.TypeAppareilUT, false, baseCatalogue, cultureInfo );
				}	
			}

			// The link is marked deleted, but its entry in m_lienTypeAppMontageGammeUTTable
			// remains.
			parLienTypeAppMontageGammeUT.EtatSupprime();
		}

		/// <summary>
		/// Ecriture au niveau base de l'objet passé en paramètres
		/// </summary>
		/// <param name="parLienTypeAppMontageGammeUT"></param>
		/// <param name="parEcritureEtendue"></param>
		public static void Ecrire(LienTypeAppMontageGammeUT parLienTypeAppMontageGammeUT, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			// CompleterId decides the branch. A found row is deleted when the object is marked
			// ASupprimer and updated otherwise. With no row, Creer inserts one with a new id, even
			// for an object marked ASupprimer.
			CompleterId( parLienTypeAppMontageGammeUT, parEcritureEtendue, baseCatalogue, cultureInfo );
			if( parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme != ObjetEnregistrable.IdNonDefini )
			{
				if( parLienTypeAppMontageGammeUT.IsEtatASupprimer() )
				{
					Supprimer( parLienTypeAppMontageGammeUT, parEcritureEtendue, baseCatalogue, cultureInfo );
				}
				else
				{
					Modifier( parLienTypeAppMontageGammeUT, parEcritureEtendue, baseCatalogue, cultureInfo );
				}
			}
			else
			{
				Creer( parLienTypeAppMontageGammeUT, parEcritureEtendue, baseCatalogue, cultureInfo );
			}
		}
	}
}
