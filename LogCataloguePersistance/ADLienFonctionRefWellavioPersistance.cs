/*
 * Loads the links between a Fonction and its principal references from the LienFonctionRefWellavio
 * table. Link objects are cached by id in a shared Hashtable and handed out by
 * GetLienFonctionRefWellavio. Lire fills the links for one function, attaches the function and the
 * principal Reference, flags that reference as principal, and adds the link to a list. getnbMaxFc
 * reads the maximum count for one pair of reference and function.
 */
using System;
using System.Data;
using iAnywhere.Data.AsaClient;
using System.Globalization;
using System.Collections;
using LogCatalogue;
using LogASA;




namespace LogCataloguePersistance
{
	/// <summary>
	/// Description résumée de ADLienFonctionRefWellavioPersistance.
	/// </summary>
	public static class ADLienFonctionRefWellavioPersistance
	{
		#region fields

		// Container for the lazy loaded properties
		private static Hashtable m_lienFonctionRefWellavioTable = new Hashtable();
		#endregion fields

		#region Static methods

		// get LienFonctionRefWellavio instance
		public static LienFonctionRefWellavio GetLienFonctionRefWellavio(short idLienFonctionRefWellavio)
		{
			LienFonctionRefWellavio lienFonctionRefWellavio;

			// Locking covers both the lookup and the Add, so concurrent callers asking for the
			// same new id share a single instance.
			lock (m_lienFonctionRefWellavioTable.SyncRoot) 
			{  // thread safe programming

				lienFonctionRefWellavio = m_lienFonctionRefWellavioTable[idLienFonctionRefWellavio] as LienFonctionRefWellavio;

				if (lienFonctionRefWellavio == null)
				{					
					lienFonctionRefWellavio = new LienFonctionRefWellavio();
					lienFonctionRefWellavio.DonneesLienFonctionRefWellavio.ID = idLienFonctionRefWellavio;
					m_lienFonctionRefWellavioTable.Add(idLienFonctionRefWellavio, lienFonctionRefWellavio);
				}
			}

			return lienFonctionRefWellavio;
		}
		#endregion Static methods			
	
		public static int getnbMaxFc(int idRef, int idFc, Database baseCatalogue)
		{
			
			int NbMaxFc = 0;
			string szRequete = "SELECT nNbMaxfonctionRef FROM LienFonctionRefWellavio WHERE nIdRefPrincipale = " + idRef + " AND nIdFonction = " + idFc;
			AsaDataReader odbcReader = (AsaDataReader)baseCatalogue.ExecuteQuery(szRequete,Database.returnType.DataReader);
			// When several rows match, the last one read wins; with no match, 0 is returned.
			while (odbcReader.Read())
			{
				NbMaxFc = (short)odbcReader.GetValue(0);
			}
			odbcReader.Close();
			return NbMaxFc;		
		
		}
		

		public static void Lire(ListeLienFonctionRefWellavio parListe, Fonction parFonction, Database baseCatalogue, CultureInfo cultureInfo)
		{
			// A null function leaves the list untouched.
			if (parFonction == null)
				return;
			string szRequete = "SELECT nId, nIdRefPrincipale, nNbMaxfonctionRef, nType"
				+ " FROM LienFonctionRefWellavio WHERE nIdFonction = " + parFonction.DonneesFonction.ID;
			AsaDataReader odbcReader = (AsaDataReader)baseCatalogue.ExecuteQuery(szRequete, Database.returnType.DataReader);
			LienFonctionRefWellavio frWellavio;
			while (odbcReader.Read())
			{
				// The fields are overwritten from the row even when the instance was already
				// cached.
				frWellavio = GetLienFonctionRefWellavio((short)odbcReader.GetValue(0));
				frWellavio.DonneesLienFonctionRefWellavio.IDFonction = parFonction.DonneesFonction.ID;
				frWellavio.DonneesLienFonctionRefWellavio.IDReferencePrincipale = (short)odbcReader.GetValue(1);
				frWellavio.DonneesLienFonctionRefWellavio.NbMaxFonctionParRef = (short)odbcReader.GetValue(2);
				frWellavio.DonneesLienFonctionRefWellavio.Type = (short)odbcReader.GetValue(3);
				frWellavio.Fonction = parFonction;
				frWellavio.ReferencePrincipale = ADReferencePersistance.GetReference(frWellavio.DonneesLienFonctionRefWellavio.IDReferencePrincipale);
				// If reading the principal reference throws, the link is not added to the list,
				// but it has already been filled and it stays in the cache.
				try
				{
					ADReferencePersistance.Lire(frWellavio.ReferencePrincipale, null, true, true, baseCatalogue, cultureInfo);
					// The bitwise OR adds the Principale flag to the reference type and keeps any
					// flags already set.
					frWellavio.ReferencePrincipale.DonneesReference.Type = (frWellavio.ReferencePrincipale.DonneesReference.Type | System.Convert.ToInt32(TypeReference.Principale));
					parListe.Add ( frWellavio );
				}
				catch
				{
					continue;
				}
			}
			odbcReader.Close();
		}	
		
		
		
		
	}
}
