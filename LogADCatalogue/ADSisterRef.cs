/*
 * Fills a SisterRef's name and label from the SisterRef table row with its ID, read through the
 * Database passed to the constructor.
 */
using System.Data;
using System.Globalization;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogBase;
using LogCatalogue;

namespace LogADCatalogue
{
	/// <summary>
	/// Description résumée de ADSistarRef.
	/// </summary>
	public class ADSisterRef
	{
		private Database m_baseCatalogue;
		private CultureInfo m_cultureInfo;

		public ADSisterRef( Database parBaseCatalogue, CultureInfo parCultureInfo )
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		/// <summary>
		/// Throws when the ID is -1, skips an object already in the saved state, and leaves it
		/// unchanged when no row matches. Both columns are cast straight to string, so a null value
		/// in either throws InvalidCastException.
		/// </summary>
		public void Lire( SisterRef parSisterRef )
		{
			if( parSisterRef.DonneesSisterRef.ID == -1 )
			{
				throw new IDNonDefiniException( "parSisterRef.DonneesSisterRef.ID = -1" );
			}

			if( parSisterRef.IsEtatSauvegarde() )
			{
				return;
			}

			string stRequete = "SELECT szSisterRefName, szSisterRefLabel FROM SisterRef WHERE nIdSisterRef = " + parSisterRef.DonneesSisterRef.ID.ToString();

			AsaDataReader dr = (AsaDataReader) m_baseCatalogue.ExecuteQuery ( stRequete , Database.returnType.DataReader );

			if( dr.Read() )
			{
				parSisterRef.DonneesSisterRef.Nom = (string)dr.GetValue( 0 );
				parSisterRef.DonneesSisterRef.Libelle = (string)dr.GetValue( 1 );
				parSisterRef.EtatSauvegarde();
			}
			dr.Close ();
		}

	}
}
