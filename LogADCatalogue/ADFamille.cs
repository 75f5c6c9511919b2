/*
 * Reads catalogue families from the Family table: Lire fills a Famille from its id, and
 * CompleterID derives the id from the name. Both write into the object passed in rather than
 * returning a new one.
 */
using System;
using LogBase;
using LogCatalogue;
using LogCatalogue.Metier;
using iAnywhere.Data.AsaClient;
using LogASA;
using System.Windows.Forms;

namespace LogADCatalogue
{
	public class ADFamille
	{
		private LogASA.Database m_baseCatalogue;
        private System.Globalization.CultureInfo m_cultureInfo;
		
		public ADFamille( LogASA.Database parBaseCatalogue, System.Globalization.CultureInfo parCultureInfo )
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}


		/// <summary>
		/// An id of -1 throws IDNonDefiniException. A Famille already in the saved state skips the
		/// query. Otherwise a found row fills it and marks it saved, while no row leaves it
		/// unchanged and unsaved.
		/// </summary>
		public void Lire( Famille parFamille )
		{
			if ( parFamille.DonneesFamille.IDFamily == -1 )
			{
				throw new IDNonDefiniException( "parFamille.DonneesFamille.IDFamily = -1" );
			}
			if ( parFamille.IsEtatSauvegarde() )
			{
				// Si l'état de sauvegarde de famille indique que la famille est sauvegardée,
				// on ne re-interroge pas la base pour la famille - ceci permet de gagner du 
				// temps car la famille peut souvent être requise par d'autres objets
				return;
			}
			string requete = "SELECT nIdFamily, szFamilyName FROM Family WHERE nIdFamily = " + 
				parFamille.DonneesFamille.IDFamily.ToString();
			AsaDataReader resultats =
				(AsaDataReader) m_baseCatalogue.ExecuteQuery( requete, 
				LogASA.Database.returnType.DataReader );
			if ( resultats.Read() )
			{
				parFamille.DonneesFamille.IDFamily = (short) resultats.GetValue( 0 );
				parFamille.DonneesFamille.NomFamille = (string) resultats.GetValue( 1 );
				parFamille.EtatSauvegarde();
			}
			resultats.Close();
		}
		
		
		/// <summary>
		/// Apostrophes in the name are doubled so the name stays inside the SQL literal. The first
		/// matching row supplies the id, and no match sets IDFamily to -1.
		/// </summary>
		public void CompleterID( Famille parFamille )
		{
			string requete = 
				"SELECT nIdFamily FROM Family "
				+ " WHERE " + "szFamilyName" + " = '" 
				+ ( parFamille.DonneesFamille.NomFamille == null ? null : parFamille.DonneesFamille.NomFamille.Replace( "'", "''" ) )
				+ "'";
			AsaDataReader resultats =
				(AsaDataReader) m_baseCatalogue.ExecuteQuery( requete,
				LogASA.Database.returnType.DataReader );
			if ( resultats.Read() )
			{
				parFamille.DonneesFamille.IDFamily =  (short) resultats.GetValue( 0 );
			}
			else
			{
				parFamille.DonneesFamille.IDFamily = -1;
			}
			resultats.Close();

		}

	}
}
