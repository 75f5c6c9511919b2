/*
 * Keeps one shared BehFamAccess object per pair of behaviour family id and reference id, and fills
 * lists of them from the BehFamAccess table. Both Lire overloads read link rows and get each
 * object through GetBehavFamAccess, so the same pair always yields the same instance. They then
 * load the object on the other side of the link through ADBehFamPersistance or
 * ADReferencePersistance. GetReferences works on a list already filled this way and keeps only the
 * references whose read for a given behaviour string succeeds.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using LogASA;
using LogCatalogue;
using iAnywhere.Data.AsaClient;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Description résumée de ADBehFamAccessPersistance.
	/// </summary>
	public static class ADBehFamAccessPersistance
	{
		/// <summary>
		/// Cache of link objects keyed by the packed int built in GetBehavFamAccess. Entries are
		/// only added here, never removed, and every access goes through its SyncRoot lock.
		/// </summary>
		static private Hashtable m_behavFamAccessTable = new Hashtable(); 

		static public BehFamAccess GetBehavFamAccess(short idBehavFamAcces, short nIdRef)
		{
			BehFamAccess behavFamAccess;
			// The family id is shifted left by Const.KEY_SIZE bits and the reference id is added,
			// so distinct pairs give distinct keys only while the reference id is non-negative and
			// below 2 to the power KEY_SIZE.
			int key = Convert.ToInt32((idBehavFamAcces << Const.KEY_SIZE) + (nIdRef));

			// Lookup and insertion happen under one lock, so two threads cannot both miss and then
			// both call Add, which would throw on the duplicate key.
			lock(m_behavFamAccessTable.SyncRoot)
			{
				behavFamAccess = m_behavFamAccessTable[key] as BehFamAccess;
				if(behavFamAccess == null)
				{
					behavFamAccess = new BehFamAccess();
					behavFamAccess.DonneesBehFamAccess.IDBehFam = idBehavFamAcces;
					behavFamAccess.DonneesBehFamAccess.IDReference = nIdRef;
					m_behavFamAccessTable.Add(key, behavFamAccess);
				}
			}
			return behavFamAccess;
		}

		static public void Lire(ListeBehFamAccess parListeBehFamAccess, Reference parReference,
								Database baseCatalogue, CultureInfo cultureInfo)
		{
			if(parReference.DonneesReference.IDReference == -1)
			{
				throw new IDNonDefiniException("parReference.DonneesReference.IDReference = -1");
			}
			string lSQLStatement = "SELECT nIdBehFam FROM BehFamAccess WHERE nIdRef = " + parReference.DonneesReference.IDReference.ToString();
			AsaDataReader AsaDataReader =(AsaDataReader)baseCatalogue.ExecuteQuery(lSQLStatement,Database.returnType.DataReader);
			while(AsaDataReader.Read())
			{
				// The id column is unboxed straight to short, so the provider must return it as
				// Int16. A repeated pair reuses the cached object and overwrites its links.
				BehFamAccess behFamAccess = GetBehavFamAccess((short)AsaDataReader.GetValue(0), parReference.DonneesReference.IDReference);
				if(behFamAccess.DonneesBehFamAccess.IDBehFam != -1)
				{
					behFamAccess.BehFam = ADBehFamPersistance.GetBehavFam(behFamAccess.DonneesBehFamAccess.IDBehFam);
					ADBehFamPersistance.Lire(behFamAccess.BehFam, baseCatalogue);
				}
				behFamAccess.Reference = parReference;
				parListeBehFamAccess.Add(behFamAccess);
			}
			AsaDataReader.Close();
		}


		static public void Lire(ListeBehFamAccess parListeBehFamAccess, BehFam parBehFam,
								bool parLectureEtendue, bool parLectureCaracteristiques,
								Database baseCatalogue, CultureInfo cultureInfo)
		{
			if(parBehFam.DonneesBehFam.ID == -1)
			{
				throw new IDNonDefiniException("parBehFam.DonneesBehFam.ID = -1");
			}
			string lSQLStatement = "SELECT nIdRef FROM BehFamAccess WHERE nIdBehFam = " + parBehFam.DonneesBehFam.ID.ToString();
			AsaDataReader AsaDataReader =(AsaDataReader)baseCatalogue.ExecuteQuery(lSQLStatement,Database.returnType.DataReader);
			while(AsaDataReader.Read())
			{
				BehFamAccess behFamAccess = GetBehavFamAccess(parBehFam.DonneesBehFam.ID, (short)AsaDataReader.GetValue(0));
				behFamAccess.BehFam = parBehFam;
				if(behFamAccess.DonneesBehFamAccess.IDReference != -1)
				{
					behFamAccess.Reference = ADReferencePersistance.GetReference(behFamAccess.DonneesBehFamAccess.IDReference);
					ADReferencePersistance.Lire(behFamAccess.Reference, (ListeModel)null, parLectureEtendue, parLectureCaracteristiques, baseCatalogue, cultureInfo);
					// Bitwise OR adds the AccessoiresDivers flag to the reference type without
					// clearing other flags, so repeated reads leave the value unchanged.
					behFamAccess.Reference.DonneesReference.Type = behFamAccess.Reference.DonneesReference.Type | Convert.ToInt32(TypeReference.AccessoiresDivers);
				}
				parListeBehFamAccess.Add(behFamAccess);
			}
			AsaDataReader.Close();
		}

		public static void GetReferences(ListeReference parListeReference, ListeBehFamAccess parListeBehFamAccess,
											string parComportement, Database baseCatalogue, CultureInfo cultureInfo)
		{
			parListeReference.Clear();
			foreach(BehFamAccess behFamAccess in parListeBehFamAccess)
			{
				// Only references for which the read with this behaviour string returns true are
				// kept, in the order of the input list.
				if (ADReferencePersistance.Lire(behFamAccess.Reference, parComportement, baseCatalogue))
				{
					parListeReference.Add(behFamAccess.Reference);
				}
			}
		}
	}
}
