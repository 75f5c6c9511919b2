/*
 * Reads and writes the links between a MontageAppUT record and a Gamme record, stored in the
 * LienMontageAppGammeUT table. Link objects are cached in a static table keyed by the pair of ids,
 * so every read of the same pair returns and refreshes one shared instance. The public Lire
 * overloads only build a SELECT with the same four columns in the same order, then hand it to the
 * two internal readers. Those readers fill the link, attach its MontageAppUT and Gamme through
 * RecupererElementsLies, and on an extended read load its LienTypeAppMontageGammeUT children. The
 * object that asked for the read is passed along as parElementDemandeur and reused, so a parent
 * and a child do not keep reloading each other. Writes go through Ecrire, which first resolves ids
 * with CompleterId and then picks Creer, Modifier or Supprimer.
 */
using System;
using System.Data;
using System.Globalization;
using System.Collections;
using iAnywhere.Data.AsaClient;

using LogBase;
using LogCatalogue;
using LogPreference;
using LogASA;

namespace LogCataloguePersistance
{
  /// <summary>
  /// Description résumée de ADLienMontageAppGammeUTPersistance.
  /// </summary>
  public static class ADLienMontageAppGammeUTPersistance
  {
    #region Attributs d'instances (dynamiques) -----------------------------
    /// <summary>
    /// Cache of link instances, keyed by the packed pair key built in GetLienMontageAppGammeUT and
    /// shared by all threads; it is only touched under its SyncRoot lock, and nothing in this class
    /// removes an entry.
    /// </summary>
    static Hashtable m_lienMontageAppGammeUTTable = new Hashtable();
    #endregion
    #region Méthodes statiques (globales) publiques ------------------------
		#region Méthodes d'instances (dynamiques) -----------------------------

    /// <summary>
    /// Returns the cached link for the pair, or creates one with only the two ids set; the
    /// remaining fields are filled by the reader that called it.
    /// </summary>
    public static LienMontageAppGammeUT GetLienMontageAppGammeUT( short idMontageApp, short idGamme )
		{
      // Packs both ids into one int key: idMontageApp is promoted to int and shifted left by
      // Const.KEY_SIZE bits, then idGamme is added, so ids 3 and 5 give (3 << KEY_SIZE) + 5.
      int idLien = Convert.ToInt32( ( idMontageApp << Const.KEY_SIZE ) + idGamme );
			// The lookup and the Add share one lock, so two threads cannot both miss and then both
			// add the same key, which would make Hashtable.Add throw.
			lock ( m_lienMontageAppGammeUTTable.SyncRoot )
			{
				LienMontageAppGammeUT LienMontageAppGammeUT = m_lienMontageAppGammeUTTable[ idLien ] as LienMontageAppGammeUT;

        if ( LienMontageAppGammeUT == null )
				{
					LienMontageAppGammeUT						= new LienMontageAppGammeUT();
					LienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdMontageApp	= idMontageApp;
					LienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdGamme			= idGamme;
					m_lienMontageAppGammeUTTable.Add( idLien, LienMontageAppGammeUT );
				}

				return LienMontageAppGammeUT;
			}
		}

		/// <summary>
		/// Reads one link by its own id; -1 marks an id that was never set and is refused with
		/// IDNonDefiniException. Returns null when no row matches.
		/// </summary>
		public static LienMontageAppGammeUT Lire( short parId, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			if ( parId == -1 )
				throw ( new IDNonDefiniException( "ADLienMontageAppGammeUT.Lire( short parId, bool parLectureEtendue ):parId = -1" ) );

			string requete = "SELECT nIdLienMontageAppGamme, nIdMontageApp, nIdGamme, szPictureMontageFileName FROM LienMontageAppGammeUT" +
				" WHERE nIdLienMontageAppGamme = " + parId.ToString();

			// With no requester, both the MontageAppUT and the Gamme are loaded from the database.
			return Lire( requete, null, parLectureEtendue, baseCatalogue, cultureInfo );
		}


		/// <summary>
		/// Reads the link that a LienTypeAppMontageGammeUT points to. Passing that child as
		/// requester lets an extended read put it straight into the link's child list instead of
		/// querying the children again.
		/// </summary>
		public static LienMontageAppGammeUT Lire( LienTypeAppMontageGammeUT parLienTypeAppMontageGammeUT, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			if ( parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme == -1 )
				throw ( new IDNonDefiniException( "ADLienMontageAppGammeUT.Lire( LienTypeAppMontageGammeUT parLienTypeAppMontageGammeUT, bool parLectureEtendue ):parLienTypeAppMontageGammeUT = -1" ) );

			string requete = "SELECT nIdLienMontageAppGamme, nIdMontageApp, nIdGamme, szPictureMontageFileName FROM LienMontageAppGammeUT" +
				" WHERE nIdLienMontageAppGamme = " + parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme.ToString();

			return Lire( requete, parLienTypeAppMontageGammeUT, parLectureEtendue, baseCatalogue, cultureInfo );
		}

		/// <summary>
		/// Appends to parListe every link of the given MontageAppUT. The MontageAppUT is passed as
		/// requester, so each link reuses it rather than reloading it.
		/// </summary>
		public static void Lire( ListeLienMontageAppGammeUT parListe, MontageAppUT parMontageAppUT, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			string requete = "SELECT nIdLienMontageAppGamme, nIdMontageApp, nIdGamme, szPictureMontageFileName FROM LienMontageAppGammeUT" +
        " WHERE nIdMontageApp = " + parMontageAppUT.DonneesMontageAppUT.nIdMontageApp.ToString();

			Lire( parListe, requete, parMontageAppUT, parLectureEtendue, baseCatalogue, cultureInfo );
		}


		/// <summary>
		/// A null Gamme leaves parListe untouched. The join with MontageAppUT only serves the ORDER
		/// BY on nOrder. nIdMontageApp is qualified because both tables have that column.
		/// </summary>
		public static void Lire( ListeLienMontageAppGammeUT parListe, Gamme parGamme, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			if ( parGamme != null )
			{
				string requete = "SELECT nIdLienMontageAppGamme, LienMontageAppGammeUT.nIdMontageApp, nIdGamme, szPictureMontageFileName FROM LienMontageAppGammeUT, MontageAppUT" +
					" WHERE nIdGamme = " + parGamme.DonneesGamme.ID.ToString() +
					" AND LienMontageAppGammeUT.nIdMontageApp = MontageAppUT.nIdMontageApp ORDER BY MontageAppUT.nOrder" ;

				Lire( parListe, requete, parGamme, parLectureEtendue, baseCatalogue, cultureInfo );
			}
		}


		/// <summary>
		/// Returns the single link for the pair, or null if none exists. Both linked objects are
		/// loaded because no requester is passed.
		/// </summary>
		public static LienMontageAppGammeUT Lire( Gamme parGamme, MontageAppUT parMontageAppUT, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			string requete = "SELECT nIdLienMontageAppGamme, nIdMontageApp, nIdGamme, szPictureMontageFileName FROM LienMontageAppGammeUT" +
        " WHERE nIdMontageApp = " + parMontageAppUT.DonneesMontageAppUT.nIdMontageApp.ToString() +
				" AND nIdGamme = " + parGamme.DonneesGamme.ID.ToString();

			return Lire( requete, null, parLectureEtendue, baseCatalogue, cultureInfo );
		}

		#region Méthodes d'instances (dynamiques) -----------------------------

		/// <summary>
		/// Maps only the first row. It expects column 0 to be the link id, 1 the MontageAppUT id, 2
		/// the Gamme id and 3 the picture file name, as in every SELECT above.
		/// </summary>
		internal static LienMontageAppGammeUT Lire( string parRequete, object parElementDemandeur, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			AsaDataReader  reader = (AsaDataReader) baseCatalogue.ExecuteQuery( parRequete, Database.returnType.DataReader );

			if ( reader.Read() )
			{
        // Columns 1 and 2 are unboxed straight to short, so a NULL in either makes the cast throw
        // InvalidCastException.
        LienMontageAppGammeUT lienMontageAppGammeUT = GetLienMontageAppGammeUT( (short)reader.GetValue( 1 ),(short)reader.GetValue( 2 ) );

				// A NULL id or file name leaves whatever value the cached instance already held.
				if ( reader.GetValue( 0 ) != DBNull.Value )
					lienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme = (short)reader.GetValue( 0 );
				if ( reader.GetValue( 3 ) != DBNull.Value )
					lienMontageAppGammeUT.DonneesLienMontageAppGammeUT.szPictureMontageFileName = (string)reader.GetValue( 3 );
			

				// The linked objects are read while this reader is still open, so their queries
				// run as nested queries on the same Database.
				RecupererElementsLies( lienMontageAppGammeUT, parElementDemandeur, parLectureEtendue, baseCatalogue, cultureInfo );

				if ( parLectureEtendue )
					RecupererElementsEtendus( lienMontageAppGammeUT, parElementDemandeur, parLectureEtendue, baseCatalogue, cultureInfo );

				reader.Close();
				return lienMontageAppGammeUT;
			}

			reader.Close();
			return null;
		}

		/// <summary>
		/// Same mapping as the single-row reader, applied to each row in turn. Rows are appended to
		/// whatever parListe already holds, and nothing is cleared first.
		/// </summary>
		internal static void Lire( ListeLienMontageAppGammeUT parListe, string parRequete, object parElementDemandeur, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			AsaDataReader  reader = (AsaDataReader) baseCatalogue.ExecuteQuery( parRequete, Database.returnType.DataReader );
			
			while ( reader.Read() )
			{
        LienMontageAppGammeUT lienMontageAppGammeUT = GetLienMontageAppGammeUT( (short)reader.GetValue( 1 ), (short)reader.GetValue( 2 ) );

				if ( reader.GetValue( 0 ) != DBNull.Value )
					lienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme = (short)reader.GetValue( 0 );
				if ( reader.GetValue( 3 ) != DBNull.Value )
					lienMontageAppGammeUT.DonneesLienMontageAppGammeUT.szPictureMontageFileName = (string)reader.GetValue( 3 );

				RecupererElementsLies( lienMontageAppGammeUT, parElementDemandeur, parLectureEtendue, baseCatalogue, cultureInfo );

				if ( parLectureEtendue )
					RecupererElementsEtendus( lienMontageAppGammeUT, parElementDemandeur, parLectureEtendue, baseCatalogue, cultureInfo );

        parListe.Add( lienMontageAppGammeUT );
			}

			reader.Close();
		}

		/// <summary>
		/// Sets MontageAppUT and GammeUT on the link. Any id whose record cannot be found is set
		/// back to -1. The requester type is compared exactly with GetType(), so an instance of a
		/// derived type falls through to the last branch.
		/// </summary>
		internal static void RecupererElementsLies( LienMontageAppGammeUT parElementLu, object parElementDemandeur, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			if ( parElementDemandeur == null )
			{
				// A -1 id means no linked MontageAppUT, so no read is tried.
				if ( parElementLu.DonneesLienMontageAppGammeUT.nIdMontageApp != -1 )
				{
          parElementLu.MontageAppUT = ADMontageAppUTPersistance.Lire( parElementLu.DonneesLienMontageAppGammeUT.nIdMontageApp, false, baseCatalogue, cultureInfo );
          if ( parElementLu.MontageAppUT == null )
						parElementLu.DonneesLienMontageAppGammeUT.nIdMontageApp = -1;
				}
				if ( parElementLu.DonneesLienMontageAppGammeUT.nIdGamme != -1 )
				{
					parElementLu.GammeUT = ADGammePersistance.Lire( parElementLu.DonneesLienMontageAppGammeUT.nIdGamme, false, baseCatalogue, cultureInfo );
					if ( parElementLu.GammeUT == null )
          {
            parElementLu.DonneesLienMontageAppGammeUT.nIdGamme = -1;
					  return;
					}
				}
			}
			else
			{
				// The requesting MontageAppUT is reused as is, and only the Gamme is read.
				if ( parElementDemandeur.GetType() == typeof( MontageAppUT ) )
				{
					parElementLu.MontageAppUT = parElementDemandeur as MontageAppUT;

					if ( parElementLu.DonneesLienMontageAppGammeUT.nIdGamme != -1 )
					{
						parElementLu.GammeUT = ADGammePersistance.Lire( parElementLu.DonneesLienMontageAppGammeUT.nIdGamme, false, baseCatalogue, cultureInfo );
						if ( parElementLu.GammeUT == null )
						{
							parElementLu.DonneesLienMontageAppGammeUT.nIdGamme = -1;
							return;
						}
					}
				}
				else if ( parElementDemandeur.GetType() == typeof( Gamme ) )
				{
					// When a Gamme asked for the read, only the MontageAppUT is loaded, and the
					// requester becomes GammeUT.
					if ( parElementLu.DonneesLienMontageAppGammeUT.nIdMontageApp != -1 )
					{
						parElementLu.MontageAppUT = ADMontageAppUTPersistance.Lire( parElementLu.DonneesLienMontageAppGammeUT.nIdMontageApp, false, baseCatalogue, cultureInfo );
						if ( parElementLu.MontageAppUT == null )
							parElementLu.DonneesLienMontageAppGammeUT.nIdMontageApp = -1;
					}
					parElementLu.GammeUT = parElementDemandeur as Gamme;
				}
				else
				{
					// Any other requester, such as the LienTypeAppMontageGammeUT passed by the
					// second Lire overload, gets both linked objects read from the database.
					if ( parElementLu.DonneesLienMontageAppGammeUT.nIdMontageApp != -1 )
					{
            parElementLu.MontageAppUT = ADMontageAppUTPersistance.Lire( parElementLu.DonneesLienMontageAppGammeUT.nIdMontageApp, false, baseCatalogue, cultureInfo );
            if ( parElementLu.MontageAppUT == null )
              parElementLu.DonneesLienMontageAppGammeUT.nIdMontageApp = -1;
					}
					if ( parElementLu.DonneesLienMontageAppGammeUT.nIdGamme != -1 )
					{
						parElementLu.GammeUT = ADGammePersistance.Lire( parElementLu.DonneesLienMontageAppGammeUT.nIdGamme, false, baseCatalogue, cultureInfo );
						if ( parElementLu.GammeUT == null )
							parElementLu.DonneesLienMontageAppGammeUT.nIdGamme = -1;
					}
				}
			}
		}

		/// <summary>
		/// Always replaces ListeLienTypeAppMontageGammeUT with a new list. If the requester is a
		/// LienTypeAppMontageGammeUT, the list holds only that child. Otherwise the children are
		/// read with this link as their requester, so they can attach to it instead of reading it
		/// again.
		/// </summary>
		internal static void RecupererElementsEtendus( LienMontageAppGammeUT parElementLu, object parElementDemandeur, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			if ( parElementDemandeur == null )
			{
				parElementLu.ListeLienTypeAppMontageGammeUT = new ListeLienTypeAppMontageGammeUT();
				ADLienTypeAppMontageGammeUTPersistance.Lire( parElementLu.ListeLienTypeAppMontageGammeUT, parElementLu, parLectureEtendue, baseCatalogue, cultureInfo );
			}
			else if ( parElementDemandeur.GetType() == typeof( LienTypeAppMontageGammeUT ) )
			{
				parElementLu.ListeLienTypeAppMontageGammeUT = new ListeLienTypeAppMontageGammeUT();
				parElementLu.ListeLienTypeAppMontageGammeUT.Add( parElementDemandeur as LienTypeAppMontageGammeUT );
			}
			else
			{
				parElementLu.ListeLienTypeAppMontageGammeUT = new ListeLienTypeAppMontageGammeUT();
				ADLienTypeAppMontageGammeUTPersistance.Lire( parElementLu.ListeLienTypeAppMontageGammeUT, parElementLu, parLectureEtendue, baseCatalogue, cultureInfo );
			}
		}

		/// <summary>
		/// Sets the link id to the highest stored id plus one, for example 41 becomes 42, or to 1
		/// when the table is empty and MAX returns NULL. If the query returns no row, the id is
		/// left unchanged. Under default unchecked arithmetic, a maximum of 32767 wraps to -32768.
		/// </summary>
		internal static void ObtenirNouvelId( LienMontageAppGammeUT parLienMontageAppGammeUT, Database baseCatalogue )
		{
			short nouvelId = -1;
			string requete = "SELECT MAX( nIdLienMontageAppGamme ) FROM LienMontageAppGammeUT";

			AsaDataReader reader = (AsaDataReader) baseCatalogue.ExecuteQuery( requete, Database.returnType.DataReader );
			if ( reader.Read() )
			{
				if ( reader.GetValue( 0 ) != DBNull.Value )
				{
					nouvelId = (short) reader.GetValue( 0 );
					nouvelId++;
				}
				else
					nouvelId = 1;
			
				parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme = nouvelId;                    
			}
			reader.Close();
		}


		/// <summary>
		/// Makes the in-memory ids agree with the database before a write. It resolves the Gamme
		/// and the MontageAppUT, writing the MontageAppUT first if it still has no id. It then
		/// looks up an existing row for the pair, leaving nIdLienMontageAppGamme at -1 when there
		/// is none, which makes Ecrire choose Creer.
		/// </summary>
		public static void CompleterId( LienMontageAppGammeUT parLienMontageAppGammeUT, Database baseCatalogue, CultureInfo cultureInfo )
		{
			if ( parLienMontageAppGammeUT.GammeUT != null )
			{
				ADGammePersistance.CompleterID( parLienMontageAppGammeUT.GammeUT, baseCatalogue, cultureInfo );
				// The Gamme id is copied even when it is -1, and in that case the GammeUT
				// reference is then dropped.
				parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdGamme = parLienMontageAppGammeUT.GammeUT.DonneesGamme.ID; 
				if ( parLienMontageAppGammeUT.GammeUT.DonneesGamme.ID == -1)
				  parLienMontageAppGammeUT.GammeUT = null;
			}

      if ( parLienMontageAppGammeUT.MontageAppUT != null )
			{
        ADMontageAppUTPersistance.CompleterId( parLienMontageAppGammeUT.MontageAppUT, baseCatalogue );
        // A MontageAppUT that CompleterId could not match is written, so that it gets an id before
        // the link uses it.
        if ( parLienMontageAppGammeUT.MontageAppUT.DonneesMontageAppUT.nIdMontageApp == -1)
          ADMontageAppUTPersistance.Ecrire( parLienMontageAppGammeUT.MontageAppUT, false, baseCatalogue, cultureInfo );

        parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdMontageApp = parLienMontageAppGammeUT.MontageAppUT.DonneesMontageAppUT.nIdMontageApp; 
			}


			// The numeric ids are sent as quoted literals, and the database has to convert them
			// back to numbers for the comparison.
			string requete = "SELECT nIdLienMontageAppGamme FROM LienMontageAppGammeUT" +
        " WHERE nIdMontageApp = '" + parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdMontageApp.ToString() + "'" +
				" AND nIdGamme = '" + parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdGamme.ToString() + "'" ;
			
			AsaDataReader reader = (AsaDataReader) baseCatalogue.ExecuteQuery( requete, Database.returnType.DataReader );
			if ( reader.Read() )
				parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme = (short) reader.GetValue( 0 );
			else
				parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme = -1;

			reader.Close();
		}


		/// <summary>
		/// Inserts a new row under a freshly computed id, then writes the linked MontageAppUT and,
		/// on an extended write, every child. The link is marked saved last, so an exception on the
		/// way leaves its state unchanged. szPictureMontageFileName must not be null, because
		/// Replace is called on it.
		/// </summary>
		internal static void Creer( LienMontageAppGammeUT parLienMontageAppGammeUT, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			ObtenirNouvelId( parLienMontageAppGammeUT, baseCatalogue );

			System.Text.StringBuilder requete = new System.Text.StringBuilder( "INSERT INTO LienMontageAppGammeUT ( nIdLienMontageAppGamme, nIdMontageApp, nIdGamme, szPictureMontageFileName )" +
				" VALUES ( '" );
			requete.Append( parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme );
			requete.Append( "', '" );
			requete.Append( parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdMontageApp );
			requete.Append( "', '" );
			requete.Append( parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdGamme );
			requete.Append( "', '" );
			// Single quotes are doubled so that the file name stays inside its SQL string literal.
			requete.Append( parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.szPictureMontageFileName.Replace( "'", "''" ) );
			requete.Append( "' )" );

			baseCatalogue.Insert( requete.ToString() );

      if ( parLienMontageAppGammeUT.MontageAppUT != null )
			{
				// The MontageAppUT is written only when its memory state is neither Indefini nor
				// Supprime.
				if ( parLienMontageAppGammeUT.MontageAppUT.EtatMemoire != TypeEtatMemoire.Indefini &&
					 parLienMontageAppGammeUT.MontageAppUT.EtatMemoire != TypeEtatMemoire.Supprime )
          ADMontageAppUTPersistance.Ecrire( parLienMontageAppGammeUT.MontageAppUT, false, baseCatalogue, cultureInfo );
			}
			
			#region parEcritureEtendue
			if ( parEcritureEtendue && parLienMontageAppGammeUT.ListeLienTypeAppMontageGammeUT != null )
			{
				foreach ( LienTypeAppMontageGammeUT lienTypeAppMontageGammeUT in parLienMontageAppGammeUT.ListeLienTypeAppMontageGammeUT )
				{
					// The link referenced by each child is marked saved before that child is
					// written.
					lienTypeAppMontageGammeUT.LienMontageAppGammeUT.EtatSauvegarde();
					ADLienTypeAppMontageGammeUTPersistance.Ecrire( lienTypeAppMontageGammeUT, false, baseCatalogue, cultureInfo );
				}
			}
			#endregion

      parLienMontageAppGammeUT.EtatSauvegarde();
		}

		/// <summary>
		/// Updates every column of the row that has the link's id; the id column is rewritten with
		/// its own value. A link without an id is refused.
		/// </summary>
		internal static void Modifier( LienMontageAppGammeUT parLienMontageAppGammeUT, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
		  if ( parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme == -1 )
				throw ( new IDNonDefiniException( "parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme == -1" ) );

			System.Text.StringBuilder requete = new System.Text.StringBuilder( "UPDATE LienMontageAppGammeUT SET " );
			requete.Append( "nIdLienMontageAppGamme = '" );
			requete.Append( parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme );
			requete.Append( "'," );
			requete.Append( "nIdMontageApp = '" );
			requete.Append( parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdMontageApp );
			requete.Append( "'," );
			requete.Append( "nIdGamme = '" );
			requete.Append( parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdGamme );
			requete.Append( "'," );
			requete.Append( "szPictureMontageFileName = '" );
			requete.Append( parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.szPictureMontageFileName.Replace( "'", "''" ) );
			requete.Append( "' WHERE nIdLienMontageAppGamme = " );
			requete.Append( parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme );

			baseCatalogue.Update( requete.ToString() );

      if ( parLienMontageAppGammeUT.MontageAppUT != null )
			{
				if ( parLienMontageAppGammeUT.MontageAppUT.EtatMemoire != TypeEtatMemoire.Indefini &&
					parLienMontageAppGammeUT.MontageAppUT.EtatMemoire != TypeEtatMemoire.Supprime )
          ADMontageAppUTPersistance.Ecrire( parLienMontageAppGammeUT.MontageAppUT, false, baseCatalogue, cultureInfo );
			}
			
			#region parEcritureEtendue
			if ( parEcritureEtendue && parLienMontageAppGammeUT.ListeLienTypeAppMontageGammeUT != null )
			{
				foreach ( LienTypeAppMontageGammeUT lienTypeAppMontageGammeUT in parLienMontageAppGammeUT.ListeLienTypeAppMontageGammeUT )
				{
					lienTypeAppMontageGammeUT.LienMontageAppGammeUT.EtatSauvegarde();
					ADLienTypeAppMontageGammeUTPersistance.Ecrire( lienTypeAppMontageGammeUT, false, baseCatalogue, cultureInfo );
				}
			}
			#endregion

      parLienMontageAppGammeUT.EtatSauvegarde();
		}

		/// <summary>
		/// Deletes the link's row after, on an extended write, marking each child for deletion and
		/// writing it, so the children are handled before their parent row goes. The MontageAppUT
		/// is then written, and the link ends in the Supprime state.
		/// </summary>
		internal static void Supprimer( LienMontageAppGammeUT parLienMontageAppGammeUT, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			if ( parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme == -1 )
				throw ( new IDNonDefiniException( "parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme == -1" ) );

			if ( parEcritureEtendue )
			{
				if ( parLienMontageAppGammeUT.ListeLienTypeAppMontageGammeUT != null )
				{
					foreach ( LienTypeAppMontageGammeUT lienTypeAppMontageGammeUT in parLienMontageAppGammeUT.ListeLienTypeAppMontageGammeUT )
					{
					  lienTypeAppMontageGammeUT.LienMontageAppGammeUT.EtatSauvegarde();
					  lienTypeAppMontageGammeUT.EtatASupprimer();
					  ADLienTypeAppMontageGammeUTPersistance.Ecrire( lienTypeAppMontageGammeUT, false, baseCatalogue, cultureInfo );
          }
				}
			}

			string requete = "DELETE FROM LienMontageAppGammeUT WHERE nIdLienMontageAppGamme = " + parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme ;
			baseCatalogue.Delete( requete );
			
      if ( parLienMontageAppGammeUT.MontageAppUT != null )
			{
				if ( parLienMontageAppGammeUT.MontageAppUT.EtatMemoire != TypeEtatMemoire.Indefini &&
					parLienMontageAppGammeUT.MontageAppUT.EtatMemoire != TypeEtatMemoire.Supprime )
          ADMontageAppUTPersistance.Ecrire( parLienMontageAppGammeUT.MontageAppUT, false, baseCatalogue, cultureInfo );
			}

      parLienMontageAppGammeUT.EtatSupprime();
    }


		/// <summary>
		/// Single entry point for saving a link. CompleterId runs first, so the decision rests on
		/// whether a row already exists for the pair. With no row, Creer is called. With a row,
		/// Supprimer is called if the link is marked for deletion, and Modifier otherwise.
		/// </summary>
		public static void Ecrire( LienMontageAppGammeUT parLienMontageAppGammeUT, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			CompleterId( parLienMontageAppGammeUT, baseCatalogue, cultureInfo );

      if ( parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme != -1 )
			{
        if ( parLienMontageAppGammeUT.IsEtatASupprimer() )
          Supprimer( parLienMontageAppGammeUT, parEcritureEtendue, baseCatalogue, cultureInfo );
				else
          Modifier( parLienMontageAppGammeUT, parEcritureEtendue, baseCatalogue, cultureInfo );
			}
			else
        Creer( parLienMontageAppGammeUT, parEcritureEtendue, baseCatalogue, cultureInfo );

		}

		#endregion
		#endregion
		#endregion
	}
}
