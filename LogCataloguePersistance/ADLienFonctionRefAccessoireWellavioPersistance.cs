/*
 * Loads the accessory references linked to one ID in LienFonctionRefAccessoireWellavio, caching
 * one link object per pair of ID and accessory ID. Each link takes its accessory Reference from
 * the reference cache, has it fully read, and tags it with the accessory type flag.
 */
using System;
using System.Collections;
using System.Globalization;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogCatalogue;

namespace LogCataloguePersistance
{

	public static class ADLienFonctionRefAccessoireWellavioPersistance
	{
		private static Hashtable m_lienFonctionRefAccessoireWellavioTable = new Hashtable();

		public static LienFonctionRefAccessoireWellavio GetLienFonctionRefAccessoireWellavio(Int16 idLienFonctionRefAccessoireWellavio, Int16 idAccessoire)
		{
			LienFonctionRefAccessoireWellavio motorisation;
			// The pair key is the link ID shifted left by Const.KEY_SIZE bits plus the accessory
			// ID.
			int clef = Convert.ToInt32((idLienFonctionRefAccessoireWellavio << Const.KEY_SIZE) + idAccessoire);
					
			// The lookup and the insert share one lock, so each pair maps to a single instance.
			lock(m_lienFonctionRefAccessoireWellavioTable.SyncRoot)
			{
				motorisation = m_lienFonctionRefAccessoireWellavioTable[clef] as LienFonctionRefAccessoireWellavio;

				if(motorisation == null)
				{
					motorisation = new LienFonctionRefAccessoireWellavio();
					motorisation.DonneesLienFonctionRefAccessoireWellavio.ID = idLienFonctionRefAccessoireWellavio;
					motorisation.DonneesLienFonctionRefAccessoireWellavio.IDAccessoire = idAccessoire;

					m_lienFonctionRefAccessoireWellavioTable.Add(clef, motorisation);
				}
			}
				
			return motorisation;
		}

		/// <summary>
		/// Appends to parListe without clearing it. Each row adds one link, and each link's
		/// accessory is read through ADReferencePersistance.
		/// </summary>
		public static void Lire(ListeLienFonctionRefAccessoireWellavio parListe, Int16 parID, Database baseCatalogue, CultureInfo cultureInfo)
		{
			string requete = "SELECT nIdAccessoire " +
				"FROM LienFonctionRefAccessoireWellavio " +
				"WHERE nId = " + parID;

			AsaDataReader dataReader = (AsaDataReader) baseCatalogue.ExecuteQuery(requete);
			while(dataReader.Read())
			{
				LienFonctionRefAccessoireWellavio lienFonctionRefAccessoireWellavio = GetLienFonctionRefAccessoireWellavio (parID, (short) dataReader.GetValue(0));
				lienFonctionRefAccessoireWellavio.Accessoire = ADReferencePersistance.GetReference(lienFonctionRefAccessoireWellavio.DonneesLienFonctionRefAccessoireWellavio.IDAccessoire);
				// The accessory is read before its Type is changed, so the flag is added to the
				// loaded value rather than being overwritten by the read.
				ADReferencePersistance.Lire(lienFonctionRefAccessoireWellavio.Accessoire, null, true, true, baseCatalogue, cultureInfo);
				// Bitwise OR keeps the existing type bits and adds AccessoiresDivers. Applying it
				// again to the same cached reference leaves the value unchanged.
				lienFonctionRefAccessoireWellavio.Accessoire.DonneesReference.Type = lienFonctionRefAccessoireWellavio.Accessoire.DonneesReference.Type | Convert.ToInt32 ((int) LogCatalogue.TypeReference.AccessoiresDivers);

				parListe.Add(lienFonctionRefAccessoireWellavio);
			}
			dataReader.Close();
		}

	}
}
