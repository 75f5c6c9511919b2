/*
 * Fills a RefGrp from the RefGrp table by its id, reading its name, mount type and optional panel
 * name.
 */
using System;
using LogBase;
using LogCatalogue;

using iAnywhere.Data.AsaClient;
using LogASA;
using System.Windows.Forms;

namespace LogADCatalogue
{
	public class ADRefGrp
	{
		private LogASA.Database m_baseCatalogue;
        private System.Globalization.CultureInfo m_cultureInfo;


		public ADRefGrp( 	LogASA.Database parBaseCatalogue, 
							System.Globalization.CultureInfo parCultureInfo )
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}


		/// <summary>
		/// An id of -1 throws IDNonDefiniException. An object already in the saved state is left as
		/// it is, with no query. A found row fills the object and marks it saved.
		/// </summary>
		public void Lire( RefGrp parRefGrp )
		{
			if ( parRefGrp.DonneesRefGrp.ID == -1 )
			{
				throw new IDNonDefiniException( "parRefGrp.DonneesRefGrp.ID = -1" );
			}
			if ( parRefGrp.IsEtatSauvegarde() )
			{
			}
			else
			{
				string requete = "SELECT szRefGrpName, nMountType, szPanelName FROM RefGrp WHERE nIdRefGrp = " + 
					parRefGrp.DonneesRefGrp.ID.ToString();
				AsaDataReader resultats =
					(AsaDataReader) m_baseCatalogue.ExecuteQuery( requete, 
															LogASA.Database.returnType.DataReader );
				if ( resultats.Read() )
				{
					parRefGrp.DonneesRefGrp.Nom = (string) resultats.GetValue( 0 );
					parRefGrp.DonneesRefGrp.TypeMontage = (short) resultats.GetValue( 1 );
					// A null panel name keeps whatever NomVignette already held.
					if ( resultats.GetValue( 2 ) != System.DBNull.Value )
					{
						parRefGrp.DonneesRefGrp.NomVignette = (string) resultats.GetValue( 2 );
					}
					parRefGrp.EtatSauvegarde();
				}
				resultats.Close();
			}
		}
	}
}
