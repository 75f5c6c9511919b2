/*
 * Maps rows of the RegleCombinaisonUT table to RegleCombinaisonUT objects and back, through the
 * Database connection held by the instance. Reads go through two protected Lire helpers that run a
 * 22-column SELECT in a fixed order and copy each non-null column into DonneesRegleCombinaisonUT
 * by position; the public Lire overloads only build the query text. Writes go through Ecrire,
 * which first calls CompleterId to look for a row holding the same values, then deletes or updates
 * that row, or inserts a new one whose id comes from ObtenirNouvelId. With extended reading, each
 * rule also gets its LienTypeAppMontageGammeUT through ADLienTypeAppMontageGammeUT, built on the
 * same database and culture.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text;

using iAnywhere.Data.AsaClient;

using LogASA;
using LogBase;
using LogCatalogue;

namespace LogADCatalogue
{
	/// <summary>
	/// Holds only the connection and culture, both set once in the constructor, so one instance can
	/// serve any number of reads and writes on the same database.
	/// </summary>
	public class ADRegleCombinaisonUT
	{
		/// <summary>
		/// Used by every query here, and handed to each ADLienTypeAppMontageGammeUT this class
		/// creates so linked records come from the same database.
		/// </summary>
		private Database					m_baseCatalogue = null;
		/// <summary>
		/// Not used by this class's own queries; it is only passed on to the
		/// ADLienTypeAppMontageGammeUT constructor.
		/// </summary>
		CultureInfo							m_cultureInfo;


		/// <summary>
		/// Neither argument is checked; a null database throws NullReferenceException only at the
		/// first query.
		/// </summary>
		public ADRegleCombinaisonUT( Database parBaseCatalogue, CultureInfo parCultureInfo )
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}


		#region Lire Table	

		/// <summary>
		/// Returns null when no row has this id, and throws IDNonDefiniException before any query
		/// when the id is the undefined marker.
		/// </summary>
		public RegleCombinaisonUT Lire( short parId, bool parLectureEtendue )
		{
			if( parId == ObjetEnregistrable.IdNonDefini )
				throw new IDNonDefiniException( "RegleCombinaisonUT.Lire( short parId, bool parLectureEtendue ):parId = " + ObjetEnregistrable.IdNonDefini );

			// The column order here must match the indices 0 to 21 read by the protected Lire
			// helpers; adding or moving a column means changing both mappings. The id is appended
			// as a bare number.
			string SelectString = @"SELECT nIdRegleCombinaison, nTypeRegle, nValueL1C1, nValueL1C2, nValueL1C3, nValueL1C4, nValueL2C1, nValueL2C2, nValueL2C3, nValueL2C4, nValueL3C1, nValueL3C2, nValueL3C3, nValueL3C4, nValueL4C1, nValueL4C2, nValueL4C3, nValueL4C4, nIdRef, nCodeCaracFixaLDT, nIdLienTypeAppMontageGamme, nTypePlaque FROM RegleCombinaisonUT WHERE nIdRegleCombinaison = " + parId.ToString();

			return Lire( SelectString, parLectureEtendue );
		}

		/// <summary>
		/// Appends every row of the table to parListe; the list is not cleared here, so entries
		/// already in it stay.
		/// </summary>
		public void Lire( ListeRegleCombinaisonUT parListe, bool parLectureEtendue )
		{
			string SelectString = @"SELECT nIdRegleCombinaison, nTypeRegle, nValueL1C1, nValueL1C2, nValueL1C3, nValueL1C4, nValueL2C1, nValueL2C2, nValueL2C3, nValueL2C4, nValueL3C1, nValueL3C2, nValueL3C3, nValueL3C4, nValueL4C1, nValueL4C2, nValueL4C3, nValueL4C4, nIdRef, nCodeCaracFixaLDT, nIdLienTypeAppMontageGamme, nTypePlaque FROM RegleCombinaisonUT";

			Lire( parListe, SelectString, parLectureEtendue );
		}

		/// <summary>
		/// Extended reading is always off here, so the loaded rules do not get their
		/// LienTypeAppMontageGammeUT set by this call; the argument must not be null, since its
		/// data is read to build the filter.
		/// </summary>
		public void Lire( ListeRegleCombinaisonUT parListe, LienTypeAppMontageGammeUT parLienTypeAppMontageGammeUT )
		{
			string SelectString = @"SELECT nIdRegleCombinaison, nTypeRegle, nValueL1C1, nValueL1C2, nValueL1C3, nValueL1C4, nValueL2C1, nValueL2C2, nValueL2C3, nValueL2C4, nValueL3C1, nValueL3C2, nValueL3C3, nValueL3C4, nValueL4C1, nValueL4C2, nValueL4C3, nValueL4C4, nIdRef, nCodeCaracFixaLDT, nIdLienTypeAppMontageGamme, nTypePlaque FROM RegleCombinaisonUT WHERE nIdLienTypeAppMontageGamme = " + parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme.ToString();

			Lire( parListe, SelectString, false );
		}

		/// <summary>
		/// Maps only the first row of the result; any further rows are left unread before the
		/// reader is closed.
		/// </summary>
		protected RegleCombinaisonUT Lire( string parRequete, bool parLectureEtendue )
		{
			AsaDataReader Reader = (AsaDataReader)m_baseCatalogue.ExecuteQuery( parRequete, Database.returnType.DataReader );

			// S'il n'y a pas de résultat
			if( !Reader.Read() )
			{
				// Ferme le datareader et rend la commande disponible pour une autre requête
				Reader.Close();
				// Returning null lets callers tell a missing row apart from a rule whose fields
				// all hold default values.
				return null;
			}

			// A field whose column is NULL keeps whatever value a new RegleCombinaisonUT gives it,
			// because only non-null columns are copied below.
			RegleCombinaisonUT MonRegleCombinaisonUT = new RegleCombinaisonUT();

			// Each value is unboxed straight to short, so the column must come back as an Int16; a
			// value boxed as another type, such as int, makes the cast throw InvalidCastException.
			if( Reader.GetValue( 0 ) != System.DBNull.Value )
				MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison = (short)Reader.GetValue( 0 );

			if( Reader.GetValue( 1 ) != System.DBNull.Value )
				MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nTypeRegle = (short)Reader.GetValue( 1 );

			// The sixteen nValueLxCy columns form a 4 by 4 grid at index 2 + 4 × (row − 1) +
			// (column − 1); for example L3C2 is 2 + 8 + 1 = 11.
			if( Reader.GetValue( 2 ) != System.DBNull.Value )
				MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C1 = (short)Reader.GetValue( 2 );

			if( Reader.GetValue( 3 ) != System.DBNull.Value )
				MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C2 = (short)Reader.GetValue( 3 );

			if( Reader.GetValue( 4 ) != System.DBNull.Value )
				MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C3 = (short)Reader.GetValue( 4 );

			if( Reader.GetValue( 5 ) != System.DBNull.Value )
				MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C4 = (short)Reader.GetValue( 5 );

			if( Reader.GetValue( 6 ) != System.DBNull.Value )
				MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C1 = (short)Reader.GetValue( 6 );

			if( Reader.GetValue( 7 ) != System.DBNull.Value )
				MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C2 = (short)Reader.GetValue( 7 );

			if( Reader.GetValue( 8 ) != System.DBNull.Value )
				MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C3 = (short)Reader.GetValue( 8 );

			if( Reader.GetValue( 9 ) != System.DBNull.Value )
				MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C4 = (short)Reader.GetValue( 9 );

			if( Reader.GetValue( 10 ) != System.DBNull.Value )
				MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C1 = (short)Reader.GetValue( 10 );

			if( Reader.GetValue( 11 ) != System.DBNull.Value )
				MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C2 = (short)Reader.GetValue( 11 );

			if( Reader.GetValue( 12 ) != System.DBNull.Value )
				MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C3 = (short)Reader.GetValue( 12 );

			if( Reader.GetValue( 13 ) != System.DBNull.Value )
				MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C4 = (short)Reader.GetValue( 13 );

			if( Reader.GetValue( 14 ) != System.DBNull.Value )
				MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C1 = (short)Reader.GetValue( 14 );

			if( Reader.GetValue( 15 ) != System.DBNull.Value )
				MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C2 = (short)Reader.GetValue( 15 );

			if( Reader.GetValue( 16 ) != System.DBNull.Value )
				MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C3 = (short)Reader.GetValue( 16 );

			if( Reader.GetValue( 17 ) != System.DBNull.Value )
				MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C4 = (short)Reader.GetValue( 17 );

			// After the grid, indices 18 to 21 hold nIdRef, nCodeCaracFixaLDT,
			// nIdLienTypeAppMontageGamme and nTypePlaque, the same order as the SELECT.
			if( Reader.GetValue( 18 ) != System.DBNull.Value )
				MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRef = (short)Reader.GetValue( 18 );

			if( Reader.GetValue( 19 ) != System.DBNull.Value )
				MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nCodeCaracFixaLDT = (short)Reader.GetValue( 19 );

			if( Reader.GetValue( 20 ) != System.DBNull.Value )
				MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdLienTypeAppMontageGamme = (short)Reader.GetValue( 20 );

			if( Reader.GetValue( 21 ) != System.DBNull.Value )
				MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nTypePlaque = (short)Reader.GetValue( 21 );

			// The linked record is looked up by passing the rule itself, after all its fields are
			// filled, and while Reader is still open, so that lookup runs its query alongside this
			// one.
			if( parLectureEtendue )
			{
				ADLienTypeAppMontageGammeUT ADLienTypeAppMontageGammeUT = new ADLienTypeAppMontageGammeUT( m_baseCatalogue, m_cultureInfo );
				MonRegleCombinaisonUT.LienTypeAppMontageGammeUT = ADLienTypeAppMontageGammeUT.Lire( MonRegleCombinaisonUT, true );
				// When no linked record comes back, the stored link id becomes -1, and a later
				// Ecrire of this object writes that -1 to the table.
				if( MonRegleCombinaisonUT.LienTypeAppMontageGammeUT == null )
					MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdLienTypeAppMontageGamme = -1;
			}

			// Fermeture du datareader avec libération de la commande associée
			Reader.Close();

			// Reader is closed before returning so the command is free for the next query.
			return MonRegleCombinaisonUT;
		}

		/// <summary>
		/// Same column mapping as the single-row helper, but loops over all rows and adds one new
		/// object per row to parListe in reader order; keep both mappings in step.
		/// </summary>
		protected void Lire( ListeRegleCombinaisonUT parListe, string parRequete, bool parLectureEtendue )
		{
			// Created once before the loop and reused for every row, even when extended reading is
			// off.
			ADLienTypeAppMontageGammeUT ADLienTypeAppMontageGammeUT = new ADLienTypeAppMontageGammeUT( m_baseCatalogue, m_cultureInfo );

			AsaDataReader DataReader = (AsaDataReader)m_baseCatalogue.ExecuteQuery( parRequete, Database.returnType.DataReader );
			// An empty result leaves parListe unchanged.
			while( DataReader.Read() )
			{
				RegleCombinaisonUT MonRegleCombinaisonUT = new RegleCombinaisonUT();

				if( DataReader.GetValue( 0 ) != System.DBNull.Value )
					MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison = ( short )DataReader.GetValue( 0 );

				if( DataReader.GetValue( 1 ) != System.DBNull.Value )
					MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nTypeRegle = ( short )DataReader.GetValue( 1 );

				if( DataReader.GetValue( 2 ) != System.DBNull.Value )
					MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C1 = ( short )DataReader.GetValue( 2 );

				if( DataReader.GetValue( 3 ) != System.DBNull.Value )
					MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C2 = ( short )DataReader.GetValue( 3 );

				if( DataReader.GetValue( 4 ) != System.DBNull.Value )
					MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C3 = ( short )DataReader.GetValue( 4 );

				if( DataReader.GetValue( 5 ) != System.DBNull.Value )
					MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C4 = ( short )DataReader.GetValue( 5 );

				if( DataReader.GetValue( 6 ) != System.DBNull.Value )
					MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C1 = ( short )DataReader.GetValue( 6 );

				if( DataReader.GetValue( 7 ) != System.DBNull.Value )
					MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C2 = ( short )DataReader.GetValue( 7 );

				if( DataReader.GetValue( 8 ) != System.DBNull.Value )
					MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C3 = ( short )DataReader.GetValue( 8 );

				if( DataReader.GetValue( 9 ) != System.DBNull.Value )
					MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C4 = ( short )DataReader.GetValue( 9 );

				if( DataReader.GetValue( 10 ) != System.DBNull.Value )
					MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C1 = ( short )DataReader.GetValue( 10 );

				if( DataReader.GetValue( 11 ) != System.DBNull.Value )
					MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C2 = ( short )DataReader.GetValue( 11 );

				if( DataReader.GetValue( 12 ) != System.DBNull.Value )
					MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C3 = ( short )DataReader.GetValue( 12 );

				if( DataReader.GetValue( 13 ) != System.DBNull.Value )
					MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C4 = ( short )DataReader.GetValue( 13 );

				if( DataReader.GetValue( 14 ) != System.DBNull.Value )
					MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C1 = ( short )DataReader.GetValue( 14 );

				if( DataReader.GetValue( 15 ) != System.DBNull.Value )
					MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C2 = ( short )DataReader.GetValue( 15 );

				if( DataReader.GetValue( 16 ) != System.DBNull.Value )
					MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C3 = ( short )DataReader.GetValue( 16 );

				if( DataReader.GetValue( 17 ) != System.DBNull.Value )
					MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C4 = ( short )DataReader.GetValue( 17 );

				if( DataReader.GetValue( 18 ) != System.DBNull.Value )
					MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRef = ( short )DataReader.GetValue( 18 );

				if( DataReader.GetValue( 19 ) != System.DBNull.Value )
					MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nCodeCaracFixaLDT = ( short )DataReader.GetValue( 19 );

				if( DataReader.GetValue( 20 ) != System.DBNull.Value )
					MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdLienTypeAppMontageGamme = ( short )DataReader.GetValue( 20 );

				if( DataReader.GetValue( 21 ) != System.DBNull.Value )
					MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nTypePlaque = ( short )DataReader.GetValue( 21 );

				if( parLectureEtendue )
				{
					// With extended reading, one extra query runs per row while DataReader is
					// still open.
					MonRegleCombinaisonUT.LienTypeAppMontageGammeUT = ADLienTypeAppMontageGammeUT.Lire( MonRegleCombinaisonUT, true );
					if( MonRegleCombinaisonUT.LienTypeAppMontageGammeUT == null )
						MonRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdLienTypeAppMontageGamme = -1;
				}

				parListe.Add( MonRegleCombinaisonUT );
			}

			// Closed only after the last row, once every object has been added.
			DataReader.Close();
		}
		#endregion

		
		// Les écritures
		#region Ecrire Table

		protected void ObtenirNouvelId( RegleCombinaisonUT parRegleCombinaisonUT )
		{
			// Sets the object's id to MAX(nIdRegleCombinaison) + 1, or 1 on an empty table; for
			// example a highest id of 41 gives 42. The starting -1 is overwritten in both
			// branches, and if no row is read the object's id is left as it was.
			short IdRegleCombinaison = -1;

			// An aggregate without GROUP BY returns one row even on an empty table, where the
			// value is NULL.
			string RequeteString = @"SELECT MAX( nIdRegleCombinaison ) FROM RegleCombinaisonUT";

			AsaDataReader Reader = (AsaDataReader)m_baseCatalogue.ExecuteQuery( RequeteString, Database.returnType.DataReader );
			if( Reader.Read() )
			{
				if( Reader.GetValue( 0 ) != System.DBNull.Value )
				{
					IdRegleCombinaison = (short)Reader.GetValue( 0 );
					// The increment works on a short, so in the default unchecked context a
					// maximum of 32767 wraps to -32768.
					IdRegleCombinaison++;
				}
				else
				{
					IdRegleCombinaison = 1;
				}
				parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison = IdRegleCombinaison;
			}
			Reader.Close();
		}

		/// <summary>
		/// Looks for a row whose 21 columns other than the id all equal the object's values and
		/// copies that row's id into the object; with no match the id becomes the undefined marker.
		/// The object's current id plays no part in the match and is overwritten in both cases.
		/// </summary>
		public void CompleterId( RegleCombinaisonUT parRegleCombinaisonUT )
		{
			StringBuilder RequeteString = new StringBuilder( @"SELECT nIdRegleCombinaison FROM RegleCombinaisonUT WHERE" );
			// Each value is wrapped in quotes, giving text such as nTypeRegle = '3' AND; only the
			// last condition has no trailing AND.
			RequeteString.Append( " nTypeRegle = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nTypeRegle + "' AND" );
			RequeteString.Append( " nValueL1C1 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C1 + "' AND" );
			RequeteString.Append( " nValueL1C2 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C2 + "' AND" );
			RequeteString.Append( " nValueL1C3 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C3 + "' AND" );
			RequeteString.Append( " nValueL1C4 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C4 + "' AND" );
			RequeteString.Append( " nValueL2C1 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C1 + "' AND" );
			RequeteString.Append( " nValueL2C2 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C2 + "' AND" );
			RequeteString.Append( " nValueL2C3 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C3 + "' AND" );
			RequeteString.Append( " nValueL2C4 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C4 + "' AND" );
			RequeteString.Append( " nValueL3C1 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C1 + "' AND" );
			RequeteString.Append( " nValueL3C2 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C2 + "' AND" );
			RequeteString.Append( " nValueL3C3 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C3 + "' AND" );
			RequeteString.Append( " nValueL3C4 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C4 + "' AND" );
			RequeteString.Append( " nValueL4C1 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C1 + "' AND" );
			RequeteString.Append( " nValueL4C2 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C2 + "' AND" );
			RequeteString.Append( " nValueL4C3 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C3 + "' AND" );
			RequeteString.Append( " nValueL4C4 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C4 + "' AND" );
			RequeteString.Append( " nIdRef = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRef + "' AND" );
			RequeteString.Append( " nCodeCaracFixaLDT = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nCodeCaracFixaLDT + "' AND" );
			RequeteString.Append( " nIdLienTypeAppMontageGamme = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdLienTypeAppMontageGamme + "' AND" );
			RequeteString.Append( " nTypePlaque = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nTypePlaque + "'" );

			AsaDataReader Reader = (AsaDataReader)m_baseCatalogue.ExecuteQuery( RequeteString.ToString(), Database.returnType.DataReader );

			// S'il y a un résultat
			if( Reader.Read() )
			{
				// If several rows hold the same values, the first id returned is taken.
				parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison = ( short )Reader.GetValue( 0 );
			}
			else
				parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison = ObjetEnregistrable.IdNonDefini;

			// Ferme le datareader et rend la commande disponible pour une autre requête
			Reader.Close();
		}

		/// <summary>
		/// Gives the object a new id, inserts all 22 columns, then marks it saved;
		/// parEcritureEtendue is not used, so no linked record is written.
		/// </summary>
		protected void Creer( RegleCombinaisonUT parRegleCombinaisonUT, bool parEcritureEtendue )
		{
			// Must run before the INSERT text is built, because the id value is the first one
			// appended.
			ObtenirNouvelId( parRegleCombinaisonUT );

			// Values follow the column list order, each quoted and separated by "', '", and the
			// last closes with "' )".
			StringBuilder InsertString = new StringBuilder( "INSERT INTO RegleCombinaisonUT ( nIdRegleCombinaison, nTypeRegle, nValueL1C1, nValueL1C2, nValueL1C3, nValueL1C4, nValueL2C1, nValueL2C2, nValueL2C3, nValueL2C4, nValueL3C1, nValueL3C2, nValueL3C3, nValueL3C4, nValueL4C1, nValueL4C2, nValueL4C3, nValueL4C4, nIdRef, nCodeCaracFixaLDT, nIdLienTypeAppMontageGamme, nTypePlaque ) VALUES ( '" );
			InsertString.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison + "', '" );
			InsertString.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nTypeRegle + "', '" );
			InsertString.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C1 + "', '" );
			InsertString.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C2 + "', '" );
			InsertString.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C3 + "', '" );
			InsertString.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C4 + "', '" );
			InsertString.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C1 + "', '" );
			InsertString.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C2 + "', '" );
			InsertString.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C3 + "', '" );
			InsertString.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C4 + "', '" );
			InsertString.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C1 + "', '" );
			InsertString.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C2 + "', '" );
			InsertString.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C3 + "', '" );
			InsertString.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C4 + "', '" );
			InsertString.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C1 + "', '" );
			InsertString.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C2 + "', '" );
			InsertString.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C3 + "', '" );
			InsertString.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C4 + "', '" );
			InsertString.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRef + "', '" );
			InsertString.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nCodeCaracFixaLDT + "', '" );
			InsertString.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdLienTypeAppMontageGamme + "', '" );
			InsertString.Append( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nTypePlaque + "' )" );

			m_baseCatalogue.Insert( InsertString.ToString() );

			// Marking the object saved happens only after Insert returns; if Insert throws, the
			// object's state is not changed here.
			parRegleCombinaisonUT.EtatSauvegarde();
		}

		/// <summary>
		/// Rewrites every column of the row with the object's values, the id included, which is set
		/// to the value it already has; parEcritureEtendue is not used.
		/// </summary>
		protected void Modifier( RegleCombinaisonUT parRegleCombinaisonUT, bool parEcritureEtendue )
		{
			// An undefined id would produce a WHERE clause that matches no intended row, so the
			// update is refused with IDNonDefiniException.
			if( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison == ObjetEnregistrable.IdNonDefini )
					throw new IDNonDefiniException( "parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison == -1" );

			StringBuilder UpdateString = new StringBuilder( "UPDATE RegleCombinaisonUT SET " );
			UpdateString.Append( "nIdRegleCombinaison = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison + "'," );
			UpdateString.Append( "nTypeRegle = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nTypeRegle + "'," );
			UpdateString.Append( "nValueL1C1 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C1 + "'," );
			UpdateString.Append( "nValueL1C2 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C2 + "'," );
			UpdateString.Append( "nValueL1C3 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C3 + "'," );
			UpdateString.Append( "nValueL1C4 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL1C4 + "'," );
			UpdateString.Append( "nValueL2C1 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C1 + "'," );
			UpdateString.Append( "nValueL2C2 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C2 + "'," );
			UpdateString.Append( "nValueL2C3 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C3 + "'," );
			UpdateString.Append( "nValueL2C4 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL2C4 + "'," );
			UpdateString.Append( "nValueL3C1 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C1 + "'," );
			UpdateString.Append( "nValueL3C2 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C2 + "'," );
			UpdateString.Append( "nValueL3C3 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C3 + "'," );
			UpdateString.Append( "nValueL3C4 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL3C4 + "'," );
			UpdateString.Append( "nValueL4C1 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C1 + "'," );
			UpdateString.Append( "nValueL4C2 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C2 + "'," );
			UpdateString.Append( "nValueL4C3 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C3 + "'," );
			UpdateString.Append( "nValueL4C4 = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nValueL4C4 + "'," );
			UpdateString.Append( "nIdRef = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRef + "'," );
			UpdateString.Append( "nCodeCaracFixaLDT = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nCodeCaracFixaLDT + "'," );
			UpdateString.Append( "nIdLienTypeAppMontageGamme = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdLienTypeAppMontageGamme + "'," );
			UpdateString.Append( "nTypePlaque = '" + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nTypePlaque + "'");
			// The WHERE clause uses the bare numeric id, unlike the quoted values in the SET list.
			UpdateString.Append( " WHERE nIdRegleCombinaison = " + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison );

			m_baseCatalogue.Update( UpdateString.ToString() );

			parRegleCombinaisonUT.EtatSauvegarde();
		}

		/// <summary>
		/// Deletes the row with the object's id and marks the object as deleted; throws
		/// IDNonDefiniException when the id is undefined.
		/// </summary>
		protected void Supprimer( RegleCombinaisonUT parRegleCombinaisonUT, bool parEcritureEtendue )
		{
			if( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison == ObjetEnregistrable.IdNonDefini )
					throw new IDNonDefiniException( "parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison == -1" );

			String DeleteString = @"DELETE FROM RegleCombinaisonUT WHERE nIdRegleCombinaison = " + parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison;

			m_baseCatalogue.Delete( DeleteString );

			parRegleCombinaisonUT.EtatSupprime();
		}

		/// <summary>
		/// Because CompleterId matches on content, an object counts as existing only when a row
		/// holds exactly its values. For example, a rule read with id 5 whose nTypePlaque is then
		/// changed matches no row, so its id becomes undefined and Creer inserts a new row with MAX
		/// + 1, while row 5 stays as it was.
		/// </summary>
		public void Ecrire( RegleCombinaisonUT parRegleCombinaisonUT, bool parEcritureEtendue )
		{
			CompleterId( parRegleCombinaisonUT );
			// When a matching row exists, Modifier writes back values that are already stored and
			// mainly marks the object saved; a row marked for deletion is removed only here.
			if( parRegleCombinaisonUT.DonneesRegleCombinaisonUT.nIdRegleCombinaison != ObjetEnregistrable.IdNonDefini )
			{
				if( parRegleCombinaisonUT.IsEtatASupprimer() )
					Supprimer( parRegleCombinaisonUT, parEcritureEtendue );
				else
					Modifier( parRegleCombinaisonUT, parEcritureEtendue );
			}
			else
				Creer( parRegleCombinaisonUT, parEcritureEtendue );
		}
		#endregion
	}
}
