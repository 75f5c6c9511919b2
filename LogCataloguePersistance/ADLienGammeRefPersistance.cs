/*
 * Reads the gamme links of one reference from LienGammeRefUT and hands out a single shared
 * LienGammeRef object per reference/gamme pair. GetLienGammeRef keeps these objects in a static
 * Hashtable under a lock. Lire queries the gamme ids, gets each link through that cache, fills its
 * Gamme and Reference, and appends it to the caller's list.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using LogASA;
using LogCatalogue;
using LogBase;
using iAnywhere.Data.AsaClient;


namespace LogCataloguePersistance
{
	/// <summary>
	/// Description résumée de ADLienGammeRefPersistance.
	/// </summary>
	public static class ADLienGammeRefPersistance
	{
		public static LienGammeRef GetLienGammeRef( short idRef, short idGamme)
		{
			LienGammeRef instance;
            // The key is idRef shifted left by Const.KEY_SIZE bits plus idGamme, so both ids share
            // one int key in the cache.
            int iKey = Convert.ToInt32((idRef << Const.KEY_SIZE) + idGamme);
			lock(m_lienGammeRefTable.SyncRoot)
			{
                instance = m_lienGammeRefTable[iKey] as LienGammeRef;
				if(instance == null)
				{
					instance = new LienGammeRef();
                    instance.DonneesLienGammeRef.IDReference = idRef;
                    instance.DonneesLienGammeRef.IDGamme = idGamme;
					m_lienGammeRefTable.Add(iKey, instance);

				}
			}
			return instance;
		}


        public static void Lire( ListeLienGammeRef parListe, Reference parReference, Database baseCatalogue, CultureInfo cultureInfo )
        {
            if (parReference == null) return;

            string requete = "SELECT nIdGamme FROM LienGammeRefUT WHERE nIdRef = " + parReference.DonneesReference.IDReference.ToString();

            AsaDataReader dr = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader); 
            while (dr.Read() ) 
            {
                LienGammeRef lienGammeRef = GetLienGammeRef(parReference.DonneesReference.IDReference, (short)dr.GetValue(0));
                // The Gamme and Reference are written onto the cached instance, so every holder of
                // that link sees the new values.
                if (lienGammeRef.DonneesLienGammeRef.IDGamme != -1)
                    lienGammeRef.Gamme = ADGammePersistance.Lire(lienGammeRef.DonneesLienGammeRef.IDGamme, baseCatalogue, cultureInfo);
                lienGammeRef.Reference = parReference;
                parListe.Add(lienGammeRef);
            }
            dr.Close();
        }

        private static Hashtable m_lienGammeRefTable = new Hashtable();
	}
}
