/*
 * Reads and writes MontageAppUT rows through the shared Database, optionally together with their
 * LienMontageAppGammeUT links through ADLienMontageAppGammeUT. The public Lire overloads build a
 * SELECT by ID or by nType and hand it to protected readers, which map each row, skip null columns
 * and, on an extended read, load each assembly's links. Ecrire resolves the ID from
 * szMontageAppName with CompleterId, then deletes, updates or creates the row. With extended
 * writing, links are written after the assembly row on create and update, and before it on delete.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Globalization;
using System.Windows.Forms;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogBase;
using LogCatalogue;

namespace LogADCatalogue
{
	/// <summary>
	/// Description résumée de ADMontageAppUT.
	/// </summary>
	public class ADMontageAppUT
	{
		private Database m_baseCatalogue;
		private CultureInfo m_cultureInfo;

		public ADMontageAppUT( Database parBaseCatalogue, CultureInfo parCultureInfo )
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		/// <summary>
		/// Returns the row with this ID as a new object, or null when none exists; -1 is refused as
		/// the undefined marker.
		/// </summary>
		public MontageAppUT Lire( short parId, bool parLectureEtendue )
		{
			if( parId == -1 )
			{
				throw new IDNonDefiniException( "ADMontageAppUT.Lire( short parId, bool parLectureEtendue ):parId = -1" );
			}

			string stRequete = "SELECT nIdMontageApp, szMontageAppName, szMontageAppLabel, nType, nOrder, nTypeMontage FROM MontageAppUT WHERE nIdMontageApp = " + parId.ToString();
			return Lire ( stRequete , parLectureEtendue );
		}

		/// <summary>
		/// nType is compared with the Int16 value of parTypeApp, and every matching row is appended
		/// to parListe.
		/// </summary>
		public void Lire( ListeMontageAppUT parListe, TypeAppUT parTypeApp, bool parLectureEtendue )
		{
			string stRequete = "SELECT nIdMontageApp, szMontageAppName, szMontageAppLabel, nType, nOrder, nTypeMontage FROM MontageAppUT WHERE nType = " + Convert.ToInt16 ( parTypeApp ).ToString();

			Lire( parListe, stRequete, parLectureEtendue );
		}

		/// <summary>
		/// Only the first row of the result is mapped, and null columns leave the new object's
		/// defaults in place. The enum columns are unboxed as short, then converted to the enum
		/// through int.
		/// </summary>
		protected MontageAppUT Lire( string parRequete, bool parLectureEtendue )
		{
			AsaDataReader dr = (AsaDataReader)m_baseCatalogue.ExecuteQuery ( parRequete, Database.returnType.DataReader );
			if( dr.Read( ) )
			{
				MontageAppUT monMontageAppUT = new MontageAppUT();

				if( dr.GetValue( 0 ) != DBNull.Value )
				{
					monMontageAppUT.DonneesMontageAppUT.nIdMontageApp = (short)dr.GetValue( 0 );
				}

				if( dr.GetValue( 1 ) != DBNull.Value )
				{
					monMontageAppUT.DonneesMontageAppUT.szMontageAppName = (string)dr.GetValue( 1 );
				}

				if( dr.GetValue( 2 ) != DBNull.Value )
				{
					monMontageAppUT.DonneesMontageAppUT.szMontageAppLabel = (string)dr.GetValue( 2 );
				}

				if( dr.GetValue( 3 ) != DBNull.Value )
				{
					monMontageAppUT.DonneesMontageAppUT.nType = (TypeAppUT)(int)(short)dr.GetValue( 3 );
				}

				if( dr.GetValue( 4 ) != DBNull.Value )
				{
					monMontageAppUT.DonneesMontageAppUT.nOrder = (short)dr.GetValue( 4 );
				}

				if( dr.GetValue( 5 ) != DBNull.Value )
				{
					monMontageAppUT.DonneesMontageAppUT.nTypeMontage = (TypeMontageApp) ( int ) (short) dr.GetValue( 5 );
				}

				// An extended read gives the object a fresh link list and fills it through
				// ADLienMontageAppGammeUT, passing the flag on. This reader is still open while
				// that second query runs on the same Database.
				if( parLectureEtendue )
				{
					monMontageAppUT.ListeLienMontageAppGammeUT = new ListeLienMontageAppGammeUT();

					ADLienMontageAppGammeUT adLienMontageAppGammeUT = new ADLienMontageAppGammeUT( m_baseCatalogue, m_cultureInfo );
					adLienMontageAppGammeUT.Lire( (ListeLienMontageAppGammeUT)monMontageAppUT.ListeLienMontageAppGammeUT, monMontageAppUT, parLectureEtendue );
				}
				dr.Close ();
				return monMontageAppUT;
			}
			dr.Close ();
			return null;
		}

		/// <summary>
		/// Uses the same mapping as the single-row reader for every row and appends each object to
		/// parListe. On an extended read, each row runs its own link query while this reader stays
		/// open.
		/// </summary>
		protected void Lire( ListeMontageAppUT parListe, string parRequete, bool parLectureEtendue )
		{
			AsaDataReader dr = (AsaDataReader)m_baseCatalogue.ExecuteQuery ( parRequete, Database.returnType.DataReader );

			while( dr.Read() )
			{
				MontageAppUT monMontageAppUT = new MontageAppUT();

				if( dr.GetValue( 0 ) != DBNull.Value )
				{
					monMontageAppUT.DonneesMontageAppUT.nIdMontageApp = (short)dr.GetValue( 0 );
				}

				if( dr.GetValue( 1 ) != DBNull.Value )
				{
					monMontageAppUT.DonneesMontageAppUT.szMontageAppName = (string)dr.GetValue( 1 );
				}

				if( dr.GetValue( 2 ) != DBNull.Value )
				{
					monMontageAppUT.DonneesMontageAppUT.szMontageAppLabel = (string)dr.GetValue( 2 );
				}

				if( dr.GetValue( 3 ) != DBNull.Value )
				{
					monMontageAppUT.DonneesMontageAppUT.nType = (TypeAppUT)(int)(short)dr.GetValue( 3 );
				}

				if( dr.GetValue( 4 ) != DBNull.Value )
				{
					monMontageAppUT.DonneesMontageAppUT.nOrder = (short)dr.GetValue( 4 );
				}

				if( dr.GetValue( 5 ) != DBNull.Value )
				{
					monMontageAppUT.DonneesMontageAppUT.nTypeMontage = (TypeMontageApp) ( int ) (short) dr.GetValue( 5 );
				}

				if( parLectureEtendue )
				{
					monMontageAppUT.ListeLienMontageAppGammeUT = new ListeLienMontageAppGammeUT();

					ADLienMontageAppGammeUT adLienMontageAppGammeUT = new ADLienMontageAppGammeUT( m_baseCatalogue, m_cultureInfo );
					adLienMontageAppGammeUT.Lire( (ListeLienMontageAppGammeUT)monMontageAppUT.ListeLienMontageAppGammeUT, monMontageAppUT, parLectureEtendue );
				}

				parListe.Add( monMontageAppUT );
			}
			dr.Close ();
		}

		/// <summary>
		/// The next ID is MAX(nIdMontageApp) + 1, or 1 when MAX is null because the table is empty;
		/// e.g. IDs 3 and 5 give 6. The sum is cast back to short, so 32767 becomes -32768.
		/// </summary>
		protected void ObtenirNouvelId( MontageAppUT parMontageAppUT )
		{
			short nId = -1;

			string stRequete = "SELECT MAX( nIdMontageApp ) FROM MontageAppUT";

			AsaDataReader dr = (AsaDataReader) m_baseCatalogue.ExecuteQuery ( stRequete , Database.returnType.DataReader );

			if( dr.Read() )
			{
				if( dr.GetValue( 0 ) != DBNull.Value )
				{
					nId = (short)dr.GetValue( 0 );
					nId = (short) (nId + 1);
				}
				else
				{
					nId = 1;
				}

				parMontageAppUT.DonneesMontageAppUT.nIdMontageApp = nId;
			}
			dr.Close ();
		}

		/// <summary>
		/// The name alone is the lookup key; quotes are doubled and a null name looks for the empty
		/// name. No match sets -1, which Ecrire reads as a new assembly.
		/// </summary>
		public void CompleterId( MontageAppUT parMontageAppUT )
		{
			string stRequete = "SELECT nIdMontageApp FROM MontageAppUT WHERE szMontageAppName = '" + ( parMontageAppUT.DonneesMontageAppUT.szMontageAppName ?? "" ).Replace( "'", "''" ) + "'";

			AsaDataReader dr = (AsaDataReader) m_baseCatalogue.ExecuteQuery ( stRequete , Database.returnType.DataReader );

			if( dr.Read() )
			{
				parMontageAppUT.DonneesMontageAppUT.nIdMontageApp = (short) dr.GetValue( 0 );
			}
			else
			{
				parMontageAppUT.DonneesMontageAppUT.nIdMontageApp = -1;
			}
			dr.Close ();
		}

		/// <summary>
		/// The new ID is set on the object before the INSERT, so the links written afterwards refer
		/// to it. nType and nTypeMontage are stored as their Int16 values, and a null name or label
		/// throws at Replace before anything is sent.
		/// </summary>
		protected void Creer( MontageAppUT parMontageAppUT, bool parEcritureEtendue )
		{
			ObtenirNouvelId( parMontageAppUT );

			StringBuilder stRequete = new StringBuilder( "INSERT INTO MontageAppUT ( nIdMontageApp, szMontageAppName, szMontageAppLabel, nType, nOrder, nTypeMontage ) VALUES ( '" );

			stRequete.Append( parMontageAppUT.DonneesMontageAppUT.nIdMontageApp );
			stRequete.Append( "', '" );
			stRequete.Append( parMontageAppUT.DonneesMontageAppUT.szMontageAppName.Replace( "'", "''" ) );
			stRequete.Append( "', '" );
			stRequete.Append( parMontageAppUT.DonneesMontageAppUT.szMontageAppLabel.Replace( "'", "''" ) );
			stRequete.Append( "', '" );
			stRequete.Append( Convert.ToInt16 ( parMontageAppUT.DonneesMontageAppUT.nType ).ToString() );
			stRequete.Append( "', '" );
			stRequete.Append( parMontageAppUT.DonneesMontageAppUT.nOrder );
			stRequete.Append( "', '" );
			stRequete.Append( Convert.ToInt16 ( parMontageAppUT.DonneesMontageAppUT.nTypeMontage ).ToString() );
			stRequete.Append( "' )" );

			m_baseCatalogue.Insert ( stRequete.ToString() );

			if( parEcritureEtendue && parMontageAppUT.ListeLienMontageAppGammeUT != null )
			{
				ADLienMontageAppGammeUT adLienMontageAppGammeUT = new ADLienMontageAppGammeUT( m_baseCatalogue, m_cultureInfo );

				// The link list is cast to ArrayList, so a list of another type throws
				// InvalidCastException. Each link's MontageAppUT is marked saved before the link
				// itself is written.
				foreach( LienMontageAppGammeUT lienMontageAppGammeUT in (ArrayList)parMontageAppUT.ListeLienMontageAppGammeUT )
				{
					lienMontageAppGammeUT.MontageAppUT.EtatSauvegarde();
					adLienMontageAppGammeUT.Ecrire( lienMontageAppGammeUT, parEcritureEtendue );
				}
			}

			parMontageAppUT.EtatSauvegarde();
		}

		/// <summary>
		/// Updates all columns of the row found by nIdMontageApp. With extended writing, each link
		/// is then written as on creation, and finally the assembly is marked saved.
		/// </summary>
		protected void Modifier( MontageAppUT parMontageAppUT, bool parEcritureEtendue )
		{
			if( parMontageAppUT.DonneesMontageAppUT.nIdMontageApp == -1 )
			{
				throw new IDNonDefiniException( "parMontageAppUT.DonneesMontageAppUT.nIdMontageApp == -1" );
			}

			StringBuilder stRequete = new StringBuilder( "UPDATE MontageAppUT SET " );

			stRequete.Append( "nIdMontageApp = '" );
			stRequete.Append( parMontageAppUT.DonneesMontageAppUT.nIdMontageApp );
			stRequete.Append( "', " );

			stRequete.Append( "szMontageAppName = '" );
			stRequete.Append( parMontageAppUT.DonneesMontageAppUT.szMontageAppName.Replace( "'", "''" ) );
			stRequete.Append( "', " );

			stRequete.Append( "szMontageAppLabel = '" );
			stRequete.Append( parMontageAppUT.DonneesMontageAppUT.szMontageAppLabel.Replace( "'", "''" ) );
			stRequete.Append( "', " );

			stRequete.Append( "nType = '" );
			stRequete.Append( Convert.ToInt16 ( parMontageAppUT.DonneesMontageAppUT.nType ).ToString() );
			stRequete.Append( "', " );

			stRequete.Append( "nOrder = '" );
			stRequete.Append( parMontageAppUT.DonneesMontageAppUT.nOrder );

			stRequete.Append( "', " );
			stRequete.Append( "nTypeMontage = '" );
			stRequete.Append( Convert.ToInt16 ( parMontageAppUT.DonneesMontageAppUT.nTypeMontage ).ToString() );
			stRequete.Append( "' WHERE nIdMontageApp = " );
			stRequete.Append( parMontageAppUT.DonneesMontageAppUT.nIdMontageApp );

			m_baseCatalogue.Update ( stRequete.ToString() );

			if( parEcritureEtendue && parMontageAppUT.ListeLienMontageAppGammeUT != null )
			{
				ADLienMontageAppGammeUT adLienMontageAppGammeUT = new ADLienMontageAppGammeUT( m_baseCatalogue, m_cultureInfo );

				foreach( LienMontageAppGammeUT lienMontageAppGammeUT in (ArrayList)parMontageAppUT.ListeLienMontageAppGammeUT )
				{
					lienMontageAppGammeUT.MontageAppUT.EtatSauvegarde();
					adLienMontageAppGammeUT.Ecrire( lienMontageAppGammeUT, parEcritureEtendue );
				}
			}

			parMontageAppUT.EtatSauvegarde();
		}

		/// <summary>
		/// With extended writing, every link is marked for deletion and written first, so the links
		/// are removed before the assembly row. The assembly is then deleted by ID and marked
		/// deleted.
		/// </summary>
		protected void Supprimer( MontageAppUT parMontageAppUT, bool parEcritureEtendue )
		{
			if( parMontageAppUT.DonneesMontageAppUT.nIdMontageApp == -1 )
			{
				throw new IDNonDefiniException( "parMontageAppUT.DonneesMontageAppUT.nIdMontageApp == -1" );
			}

			if( parEcritureEtendue && parMontageAppUT.ListeLienMontageAppGammeUT != null )
			{
				ADLienMontageAppGammeUT adLienMontageAppGammeUT = new ADLienMontageAppGammeUT( m_baseCatalogue, m_cultureInfo );

				foreach( LienMontageAppGammeUT lienMontageAppGammeUT in (ArrayList)parMontageAppUT.ListeLienMontageAppGammeUT )
				{
					lienMontageAppGammeUT.MontageAppUT.EtatSauvegarde();
					lienMontageAppGammeUT.EtatASupprimer();

					adLienMontageAppGammeUT.Ecrire( lienMontageAppGammeUT, parEcritureEtendue );
				}
			}

			string stRequete = "DELETE FROM MontageAppUT WHERE nIdMontageApp = " + parMontageAppUT.DonneesMontageAppUT.nIdMontageApp;
			m_baseCatalogue.Delete ( stRequete );

			parMontageAppUT.EtatSupprime();
		}

		/// <summary>
		/// The object's ID is replaced by the one found by name. A match marked for deletion goes
		/// to Supprimer, any other match goes to Modifier, and no match goes to Creer with a newly
		/// allocated ID.
		/// </summary>
		public void Ecrire( MontageAppUT parMontageAppUT, bool parEcritureEtendue )
		{
			CompleterId( parMontageAppUT );

			if( parMontageAppUT.DonneesMontageAppUT.nIdMontageApp != -1 )
			{
				if( parMontageAppUT.IsEtatASupprimer() )
				{
					Supprimer( parMontageAppUT, parEcritureEtendue );
					return;
				}

				Modifier( parMontageAppUT, parEcritureEtendue );
				return;
			}

			Creer( parMontageAppUT, parEcritureEtendue );
		}
	}
}
