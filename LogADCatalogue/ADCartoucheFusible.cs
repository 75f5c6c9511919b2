/*
 * Reads, writes and deletes rows of the CartoucheFusible table through the shared Database, and
 * looks up the fPvCartouche value for a size, type and calibre. Ecrire is the public write path.
 * CompleterID finds the row's ID from name, size and type; for an existing row, the object's state
 * then chooses Supprimer or Modifier, and a new row goes to Creer unless it is marked for
 * deletion. Creer takes its ID from ObtenirNouvelID. Text values go through Echapper, and floats
 * are written with the invariant culture so the decimal separator is a point.
 */
using System;
using System.Data;
using System.Text;
using System.Globalization;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogBase;
using LogCatalogue;

namespace LogADCatalogue
{
	public class ADCartoucheFusible
	{
		private Database m_baseCatalogue;
		private CultureInfo m_cultureInfo;

		public ADCartoucheFusible( Database parBaseCatalogue, CultureInfo parCultureInfo )
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		/// <summary>
		/// Doubles each single quote so the value fits in a SQL string literal, e.g. d'or becomes
		/// d''or; null becomes the empty string.
		/// </summary>
		private static string Echapper( string parValeur )
		{
			return parValeur == null ? "" : parValeur.Replace( "'", "''" );
		}

		/// <summary>
		/// Returns fPvCartouche of the first matching row, or 0 when none matches. Spaces are
		/// stripped from TailleCartouche first, so "10 x 38" matches a stored "10x38", and an empty
		/// TypeCartouche drops the type filter. A null TypeCartouche is not equal to "", so it
		/// takes the typed branch and filters on an empty type.
		/// </summary>
		public float GetPuissanceCartouche( string TailleCartouche, string TypeCartouche, float CalibreCartouche )
		{
			TailleCartouche = TailleCartouche.Replace( " ", "" );
			float Puissance = 0;
			
			AsaDataReader dr;
			string stRequete;

			if( TypeCartouche == "" )
			{
				stRequete = "SELECT fPvCartouche FROM CartoucheFusible " + 
						" WHERE szTailleCartouche = '" + Echapper( TailleCartouche ) + "'" + 
						" AND fCalibreCartouche = " + CalibreCartouche.ToString( CultureInfo.InvariantCulture );
			}
			else
			{
				stRequete = "SELECT fPvCartouche FROM CartoucheFusible " + 
							" WHERE szTailleCartouche = '" + Echapper( TailleCartouche ) + "'" + 
							" AND szTypeCartouche = '" + Echapper( TypeCartouche ) + "'" + 
							" AND fCalibreCartouche = " + CalibreCartouche.ToString( CultureInfo.InvariantCulture );
			}

			dr = (AsaDataReader) m_baseCatalogue.ExecuteQuery ( stRequete , Database.returnType.DataReader );

			if( dr.Read() )
			{
				Puissance = dr.GetFloat( 0 );
			}

			dr.Close ();

			return Puissance;
		}

		/// <summary>
		/// Appends one CartoucheFusible per table row, each marked saved, without clearing the list
		/// first. The direct casts need every column to be non-null and of exactly string, float or
		/// short, otherwise unboxing throws InvalidCastException.
		/// </summary>
		public void Lire( ListeCartoucheFusible parListeCartoucheFusibe )
		{
			string stRequete = "SELECT szCartoucheName" +
							   ", szTailleCartouche" +
							   ", szTypeCartouche" +
							   ", fCalibreCartouche" +
							   ", fPVCartouche" +
							   ", nIdCartouche" +
							   " FROM CartoucheFusible";
								
			AsaDataReader dr = (AsaDataReader) m_baseCatalogue.ExecuteQuery ( stRequete , Database.returnType.DataReader );

			while( dr.Read() )
			{
				CartoucheFusible cartoucheFusible = new CartoucheFusible();

				cartoucheFusible.DonneesCartoucheFusible.Nom = (string)dr.GetValue( 0 );
				cartoucheFusible.DonneesCartoucheFusible.Taille = (string)dr.GetValue( 1 );
				cartoucheFusible.DonneesCartoucheFusible.Type = (string)dr.GetValue( 2 );
				cartoucheFusible.DonneesCartoucheFusible.Calibre =  (float)dr.GetValue( 3 );
				cartoucheFusible.DonneesCartoucheFusible.PV =  (float)dr.GetValue( 4 );
				cartoucheFusible.DonneesCartoucheFusible.ID = (short)dr.GetValue( 5 );

				cartoucheFusible.EtatSauvegarde();

				parListeCartoucheFusibe.Add( cartoucheFusible );
			}
			dr.Close ();
		}

		/// <summary>
		/// Throws when the ID is -1 and returns at once for an object already in the saved state.
		/// When no row has this ID, the fields and state stay as they were.
		/// </summary>
		public void Lire( CartoucheFusible parCartoucheFusible )
		{
			if( parCartoucheFusible.DonneesCartoucheFusible.ID == -1 )
			{
				throw new IDNonDefiniException( "parCartoucheFusible.DonneesCartoucheFusible.ID = -1" );
			}

			if( parCartoucheFusible.IsEtatSauvegarde() )
			{
				return;
			}

			string stRequete = "SELECT szCartoucheName" +
							   ", szTailleCartouche" +
							   ", szTypeCartouche" +
							   ", fCalibreCartouche" +
							   ", fPVCartouche" +
							   " FROM CartoucheFusible" +
							   " WHERE nIdCartouche  = " + parCartoucheFusible.DonneesCartoucheFusible.ID.ToString();

			AsaDataReader dr = (AsaDataReader) m_baseCatalogue.ExecuteQuery ( stRequete , Database.returnType.DataReader );

			if( dr.Read() )
			{
				parCartoucheFusible.DonneesCartoucheFusible.Nom = (string)dr.GetValue( 0 );
				parCartoucheFusible.DonneesCartoucheFusible.Taille = (string)dr.GetValue( 1 );
				parCartoucheFusible.DonneesCartoucheFusible.Type = (string)dr.GetValue( 2 );
				parCartoucheFusible.DonneesCartoucheFusible.Calibre =  (float)dr.GetValue( 3 );
				parCartoucheFusible.DonneesCartoucheFusible.PV =  (float)dr.GetValue( 4 );

				parCartoucheFusible.EtatSauvegarde();
			}
			dr.Close ();
		}

		/// <summary>
		/// Name, size and type together form the lookup key; calibre and PV play no part. The first
		/// matching row's ID is taken, and no match sets ID to -1, which Ecrire reads as not yet
		/// stored.
		/// </summary>
		public void CompleterID( CartoucheFusible parCartoucheFusible )
		{
			StringBuilder stRequete = new StringBuilder( "SELECT nIdCartouche FROM CartoucheFusible WHERE szCartoucheName = '" );
			stRequete.Append ( Echapper( parCartoucheFusible.DonneesCartoucheFusible.Nom ) );
			stRequete.Append ( "' AND szTailleCartouche = '" );
			stRequete.Append ( Echapper( parCartoucheFusible.DonneesCartoucheFusible.Taille ) );
			stRequete.Append ( "' AND szTypeCartouche = '" );
			stRequete.Append ( Echapper( parCartoucheFusible.DonneesCartoucheFusible.Type ) );
			stRequete.Append ( "'" );

			AsaDataReader dr = (AsaDataReader) m_baseCatalogue.ExecuteQuery ( stRequete.ToString() , Database.returnType.DataReader );

			if( dr.Read() )
			{
				parCartoucheFusible.DonneesCartoucheFusible.ID = (short)dr.GetValue( 0 );
			}
			else
			{
				parCartoucheFusible.DonneesCartoucheFusible.ID = -1;
			}

			dr.Close ();
		}

		public int ObtenirNombreElementsCatalogue()
		{
			int nombre = 0;

			string stRequete = "SELECT Count(*) FROM CartoucheFusible";

			AsaDataReader dr = (AsaDataReader) m_baseCatalogue.ExecuteQuery ( stRequete , Database.returnType.DataReader );

			if( dr.Read() )
			{
				// Count(*) must arrive as a boxed int for this unboxing to succeed.
				nombre = (int)dr.GetValue( 0 );
			}
			dr.Close ();
			return nombre;
		}

		/// <summary>
		/// The next ID is MAX(nIdCartouche) + 1, or 1 when the table is empty; e.g. stored IDs 1, 2
		/// and 7 give 8, and gaps left by deletions are not reused. The count check runs first
		/// because MAX over no rows returns null, which the short cast cannot take.
		/// </summary>
		protected void ObtenirNouvelID( CartoucheFusible parCartoucheFusible )
		{
			if( ObtenirNombreElementsCatalogue() == 0 )
			{
				parCartoucheFusible.DonneesCartoucheFusible.ID = 1;
				return;
			}

			short	ID = -1;

			string stRequete = "SELECT MAX(nIdCartouche) FROM CartoucheFusible";

			AsaDataReader dr = (AsaDataReader) m_baseCatalogue.ExecuteQuery ( stRequete , Database.returnType.DataReader );

			if( dr.Read() )
			{
				ID = (short)dr.GetValue( 0 );
				// ID is a short, so a maximum of 32767 wraps to -32768.
				ID ++ ;
				parCartoucheFusible.DonneesCartoucheFusible.ID =  ID;
			}
			dr.Close ();
		}

		/// <summary>
		/// The ID is assigned just before the INSERT; the calibre and PV are written in
		/// invariant-culture form, then the object is marked saved.
		/// </summary>
		protected void Creer( CartoucheFusible parCartoucheFusible )
		{
			ObtenirNouvelID( parCartoucheFusible );

			StringBuilder stRequete = new StringBuilder	(
				"INSERT INTO CartoucheFusible ("
				+ "nIdCartouche"
				+ ", szCartoucheName"
				+ ", szTailleCartouche"
				+ ", szTypeCartouche"
				+ ", fCalibreCartouche"
				+ ", fPVCartouche"
				+ ") VALUES ("
				+ parCartoucheFusible.DonneesCartoucheFusible.ID
				+ ", '"
				+ Echapper( parCartoucheFusible.DonneesCartoucheFusible.Nom )
				+ "', '"
				+ Echapper( parCartoucheFusible.DonneesCartoucheFusible.Taille )
				+ "', '"
				+ Echapper( parCartoucheFusible.DonneesCartoucheFusible.Type )
				+ "', "
				+ parCartoucheFusible.DonneesCartoucheFusible.Calibre.ToString( CultureInfo.InvariantCulture )
				+ ", "
				+ parCartoucheFusible.DonneesCartoucheFusible.PV.ToString( CultureInfo.InvariantCulture )
				+ ")" );

			m_baseCatalogue.Insert ( stRequete.ToString() );

			parCartoucheFusible.EtatSauvegarde();
		}

		/// <summary>
		/// Rewrites every column of the row whose nIdCartouche equals the object's ID, then marks
		/// the object saved.
		/// </summary>
		protected void Modifier( CartoucheFusible parCartoucheFusible )
		{
			if( parCartoucheFusible.DonneesCartoucheFusible.ID == -1 )
			{
				throw new IDNonDefiniException( "parCartoucheFusible.DonneesCartoucheFusible.ID = -1" );
			}

			StringBuilder stRequete = new StringBuilder	(
				"UPDATE CartoucheFusible SET"
				+ " szCartoucheName = '"
				+ Echapper( parCartoucheFusible.DonneesCartoucheFusible.Nom )
				+ "', szTailleCartouche = '"
				+ Echapper( parCartoucheFusible.DonneesCartoucheFusible.Taille )
				+ "', szTypeCartouche = '"
				+ Echapper( parCartoucheFusible.DonneesCartoucheFusible.Type )
				+ "', fCalibreCartouche = "
				+ parCartoucheFusible.DonneesCartoucheFusible.Calibre.ToString( CultureInfo.InvariantCulture )
				+ ", fPVCartouche = "
				+ parCartoucheFusible.DonneesCartoucheFusible.PV.ToString( CultureInfo.InvariantCulture )
				+ " WHERE nIdCartouche = "
				+ parCartoucheFusible.DonneesCartoucheFusible.ID);

			m_baseCatalogue.Update ( stRequete.ToString() );

			parCartoucheFusible.EtatSauvegarde();
		}

		/// <summary>
		/// Deletes by ID and marks the object deleted rather than saved.
		/// </summary>
		protected void Supprimer( CartoucheFusible parCartoucheFusible )
		{
			if( parCartoucheFusible.DonneesCartoucheFusible.ID == -1 )
			{
				throw new IDNonDefiniException( "parCartoucheFusible.DonneesCartoucheFusible.ID = -1" );
			}

			string stRequete = "DELETE FROM CartoucheFusible WHERE nIdCartouche = " + parCartoucheFusible.DonneesCartoucheFusible.ID;
			m_baseCatalogue.Delete ( stRequete );

			parCartoucheFusible.EtatSupprime();
		}

		/// <summary>
		/// Empties the whole table without touching any object in memory.
		/// </summary>
		public void SupprimerTout()
		{
			string stRequete = "DELETE FROM CartoucheFusible";
			m_baseCatalogue.Delete ( stRequete );
		}

		/// <summary>
		/// The ID is always recomputed from name, size and type before deciding, so any ID already
		/// on the object is overwritten. If the row is found and the object is marked for deletion,
		/// it is deleted; found otherwise, it is updated; not found and not marked, it is inserted;
		/// not found but marked, nothing happens.
		/// </summary>
		public void Ecrire( CartoucheFusible parCartoucheFusible )
		{
			CompleterID( parCartoucheFusible );

			if( parCartoucheFusible.DonneesCartoucheFusible.ID != -1 )
			{
				if( parCartoucheFusible.IsEtatASupprimer() )
				{
					Supprimer( parCartoucheFusible );
					return;
				}

				Modifier( parCartoucheFusible );
				return;
			}

			if( !parCartoucheFusible.IsEtatASupprimer() )
				Creer( parCartoucheFusible );
		}
	}
}
