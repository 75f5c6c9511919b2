/*
 * Loads a BehFam row into a BehFam object and finds a BehFam ID from its name, through the
 * Database passed to the constructor. Lire needs a defined ID, so CompleterID is the way to fill
 * that ID from Nom first; an object already in the saved state is not read again.
 */
using System;
using System.Data;
using System.Globalization;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogBase;
using LogCatalogue;

namespace LogADCatalogue
{
	/// <summary>
	/// Description résumée de ADBehFam.
	/// </summary>
	public class ADBehFam
	{
		private Database m_baseCatalogue;
		private CultureInfo m_cultureInfo;

		public ADBehFam( Database parBaseCatalogue, CultureInfo parCultureInfo )
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		public void Lire( BehFam parBehFam )
		{
			if( parBehFam.DonneesBehFam.ID == -1 )
			{
				throw new IDNonDefiniException( "parBehFam.DonneesBehFam.ID = -1" );
			}

			if( parBehFam.IsEtatSauvegarde() )
			{
				return;
			}

			string stRequete = "SELECT szBehFamName, szBehFamLabel, nIdBehMain FROM BehFam WHERE nIdBehFam = " + parBehFam.DonneesBehFam.ID.ToString();

			AsaDataReader dr = (AsaDataReader) m_baseCatalogue.ExecuteQuery ( stRequete , Database.returnType.DataReader );

			if( dr.Read() )
			{
				parBehFam.DonneesBehFam.Nom = (string)dr.GetValue( 0 );

				parBehFam.DonneesBehFam.Libelle = (string)dr.GetValue( 1 );

				// nIdBehMain may be null; then IDBehMain keeps whatever value it already had.
				if( dr.GetValue( 2 ) != DBNull.Value )
				{
					parBehFam.DonneesBehFam.IDBehMain = (short)dr.GetValue( 2 );
				}

				parBehFam.EtatSauvegarde();
			}
			dr.Close ();
		}

		public void CompleterID( BehFam parBehFam )
		{
			// Single quotes in Nom are doubled so the name stays inside the SQL literal, and a
			// null Nom searches for the empty name. With no match, ID becomes -1, which Lire
			// refuses.
			string stRequete = "SELECT nIdBehFam FROM BehFam WHERE szBehFamName = '" + ( parBehFam.DonneesBehFam.Nom ?? "" ).Replace( "'", "''" ) + "'";

			AsaDataReader dr = (AsaDataReader) m_baseCatalogue.ExecuteQuery ( stRequete , Database.returnType.DataReader );

			if( dr.Read() )
			{
				parBehFam.DonneesBehFam.ID = (short)dr.GetValue( 0 );
			}
			else
			{
				parBehFam.DonneesBehFam.ID = -1;
			}

			dr.Close ();
		}
	}
}
