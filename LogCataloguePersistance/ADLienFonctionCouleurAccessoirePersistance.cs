/*
 * For one ID, loads every accessory linked in LienFonctionCouleurAccessoireUT. Each row becomes a
 * LienFonctionCouleurAccessoire whose accessory reference comes from ADReferencePersistance and is
 * read from the catalogue database. The accessory is then flagged with the AccessoiresDivers type
 * bit and appended to the caller's list.
 */
using System;
using System.Globalization;

using iAnywhere.Data.AsaClient;

using LogBase;
using LogCatalogue;
using LogASA;


namespace LogCataloguePersistance
{
	/// <summary>
	/// Description résumée de ADLienFonctionCouleurAccessoirePersistance.
	/// </summary>
	public static class ADLienFonctionCouleurAccessoirePersistance
	{		
		/// <summary>
		/// Lire des liens en base.
		/// </summary>
		/// <param name="parListe"></param>
		/// <param name="parID"></param>
		public static void Lire( ListeLienFonctionCouleurAccessoire parListe, Int16 parID, Database baseCatalogue, CultureInfo cultureInfo )
		{
			String        lRequete;
			AsaDataReader lReader;
			LienFonctionCouleurAccessoire lLienFonctionCouleurAccessoire;
			
			
			lRequete = "SELECT IdAccessoire FROM LienFonctionCouleurAccessoireUT WHERE ID = " + parID;
			lReader = (AsaDataReader) baseCatalogue.ExecuteQuery( lRequete, Database.returnType.DataReader );
			while( lReader.Read() )
			{
				lLienFonctionCouleurAccessoire = new LienFonctionCouleurAccessoire();
                lLienFonctionCouleurAccessoire.DonneesLienFonctionCouleurAccessoire.ID = parID;
                // The value is unboxed straight to short, so the column must hold a non-null
                // smallint; a DBNull or a wider integer type throws InvalidCastException.
                lLienFonctionCouleurAccessoire.DonneesLienFonctionCouleurAccessoire.IDAccessoire = (short) lReader.GetValue( 0 );
                lLienFonctionCouleurAccessoire.Accessoire = ADReferencePersistance.GetReference( lLienFonctionCouleurAccessoire.DonneesLienFonctionCouleurAccessoire.IDAccessoire );
                ADReferencePersistance.Lire( lLienFonctionCouleurAccessoire.Accessoire, (LogCatalogue.ListeModel)null, true, true, baseCatalogue, cultureInfo );
                // The OR keeps the type bits the reference already had and adds AccessoiresDivers,
                // so applying it again changes nothing.
                lLienFonctionCouleurAccessoire.Accessoire.DonneesReference.Type = lLienFonctionCouleurAccessoire.Accessoire.DonneesReference.Type | Convert.ToInt32( TypeReference.AccessoiresDivers );
                // Links are appended to whatever parListe already holds; the list is neither
                // cleared nor checked for an existing entry.
                parListe.Add(lLienFonctionCouleurAccessoire);
			}
			lReader.Close();
		}
	}
}
