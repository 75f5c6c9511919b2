/*
 * Loads the accessory references linked to one id from LienFonctionRefAccessoireWellavio. It
 * builds one link per row, each holding a Reference read in full through ADReference.
 */
using System;
using LogBase;
using LogCatalogue;

using iAnywhere.Data.AsaClient;
using LogASA;
using System.Windows.Forms;

namespace LogADCatalogue
{
	public class ADLienFonctionRefAccessoireWellavio
	{
		private LogASA.Database m_baseCatalogue;
		private System.Globalization.CultureInfo m_cultureInfo;


		public ADLienFonctionRefAccessoireWellavio( 	LogASA.Database parBaseCatalogue, 
							System.Globalization.CultureInfo parCultureInfo )
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		/// <summary>
		/// Appends to parListe without clearing it; an id with no rows adds nothing.
		/// </summary>
		public void Lire( ListeLienFonctionRefAccessoireWellavio parListe , short parID)
		{
			ADReference ADRef = new ADReference(m_baseCatalogue,m_cultureInfo);
			string requete = "SELECT " +

				"nIdAccessoire " +

				" FROM LienFonctionRefAccessoireWellavio WHERE nId = " + parID.ToString();


			AsaDataReader resultats =
				(AsaDataReader) m_baseCatalogue.ExecuteQuery( requete, 
				LogASA.Database.returnType.DataReader );
			
			while ( resultats.Read() )
			{
				LienFonctionRefAccessoireWellavio LinkFonctionRefAccessoireWellavio = new LienFonctionRefAccessoireWellavio();
				LinkFonctionRefAccessoireWellavio.DonneesLienFonctionRefAccessoireWellavio.ID					= parID;
				LinkFonctionRefAccessoireWellavio.DonneesLienFonctionRefAccessoireWellavio.IDAccessoire		= (short)resultats.GetValue(0);
				
				// Each link gets its own Reference, seeded with the accessory id so that
				// ADReference.Lire can load it with no model list.
				LinkFonctionRefAccessoireWellavio.Accessoire = new Reference();
				LinkFonctionRefAccessoireWellavio.Accessoire.DonneesReference.IDReference = LinkFonctionRefAccessoireWellavio.DonneesLienFonctionRefAccessoireWellavio.IDAccessoire;
				ADRef.Lire(LinkFonctionRefAccessoireWellavio.Accessoire,(ListeModel)null,true,true);
				// ORs the AccessoiresDivers flag into the type read from the database, so bits
				// already set are kept; for example, a type of 0 becomes exactly that flag's
				// value.
				LinkFonctionRefAccessoireWellavio.Accessoire.DonneesReference.Type = LinkFonctionRefAccessoireWellavio.Accessoire.DonneesReference.Type | Convert.ToInt32(TypeReference.AccessoiresDivers);

				parListe.Add(LinkFonctionRefAccessoireWellavio);
			}
			resultats.Close();
		}

		
	}
}
