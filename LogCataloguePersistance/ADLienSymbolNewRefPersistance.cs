/*
 * Finds the SymbolNew linked to a reference through LienSymbolNewRef and caches one link per pair
 * of symbol ID and reference ID. The link is bound to the given Reference. When its symbol ID is
 * set, it is also bound to the SymbolNew loaded by ADSymbolNewPersistance.
 */
using System;
using System.Collections;
using System.Globalization;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogCatalogue;

namespace LogCataloguePersistance
{

	public static class ADLienSymbolNewRefPersistance
	{
		private static Hashtable m_lienSymbolNewRefTable = new Hashtable();
		
		public static LienSymbolNewRef GetLienSymbolNewRef(Int16 idSymbolNew, Int16 idRef)
		{
			LienSymbolNewRef lienSymbolNewRef;
			// The key is the symbol ID shifted left by Const.KEY_SIZE bits plus the reference ID.
			int clef = Convert.ToInt32((idSymbolNew << Const.KEY_SIZE) + idRef);

			lock(m_lienSymbolNewRefTable.SyncRoot)
			{
				lienSymbolNewRef = m_lienSymbolNewRefTable[clef] as LienSymbolNewRef;

				if(lienSymbolNewRef == null)
				{
					lienSymbolNewRef = new LienSymbolNewRef();
					lienSymbolNewRef.DonneesLienSymbolNewRef.IDSymbolNew = idSymbolNew;
					lienSymbolNewRef.DonneesLienSymbolNewRef.IDReference = idRef;

					m_lienSymbolNewRefTable.Add(clef, lienSymbolNewRef);
				}
			}

			return lienSymbolNewRef;
		}

		public static LienSymbolNewRef Lire(Reference parReference, Database baseCatalogue, CultureInfo cultureInfo)
		{
			// A null reference returns null without querying.
			if (parReference == null)
				return null;

			string requete = "SELECT nIdSymbolNew " +
				"FROM LienSymbolNewRef " +
				"WHERE nIdRef = " + parReference.DonneesReference.IDReference;

			AsaDataReader dataReader = (AsaDataReader) baseCatalogue.ExecuteQuery(requete);
			// Only the first matching row is used. When no row matches, the method returns null.
			if(dataReader.Read())
			{
				LienSymbolNewRef lienSymbolNewRef = GetLienSymbolNewRef((Int16)dataReader.GetValue(0), parReference.DonneesReference.IDReference);

				lienSymbolNewRef.DonneesLienSymbolNewRef.IDReference = parReference.DonneesReference.IDReference;
				lienSymbolNewRef.Reference = parReference;

				// -1 marks no symbol and skips the load. The load itself returns null when no
				// SymbolNew row has that ID.
				if (lienSymbolNewRef.DonneesLienSymbolNewRef.IDSymbolNew != -1)
				{
					lienSymbolNewRef.SymbolNew = ADSymbolNewPersistance.Lire(lienSymbolNewRef.DonneesLienSymbolNewRef.IDSymbolNew, baseCatalogue);
				}
				dataReader.Close();

				return lienSymbolNewRef;
			}

			dataReader.Close();
			return null;
		}
	}
}
