/*
 * Reads, checks and writes rows of BusBarLink, each tying a bus bar to a mechanical part and
 * optionally to an Icc record. Links live in a static cache keyed by the bus bar/mechanical pair.
 * Reading a link also loads its related objects through their own persistence classes. Ecrire is
 * the write entry point: it calls Existe, then either completes IDs and deletes or updates, or
 * creates the link after writing its related objects. SupprimerTout empties the table and can
 * cascade to the related tables.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogBase;
using LogCatalogue;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Description résumée de AdLienBusBarPersistance.
	/// </summary>
	public static class AdLienBusBarPersistance
	{
		#region Attributs
		/// <summary>
		/// Cache of LienBusBar instances keyed by the int combining the bus bar and mechanical IDs,
		/// guarded by SyncRoot.
		/// </summary>
		private static Hashtable m_LienBusBarTable = new Hashtable();
		#endregion

		#region Public		
		
		public static LienBusBar GetLienBusBar(short idBusBar, short idMecanique)
		{
			LienBusBar busbarlink;

			// Same key scheme as ADDatLstReal1Persistance: the bus bar ID shifted left by
			// Const.KEY_SIZE bits, plus the mechanical ID.
			int idBusBarLink = Convert.ToInt32((idBusBar << Const.KEY_SIZE) + idMecanique);

			lock (m_LienBusBarTable.SyncRoot)
			{
				busbarlink = m_LienBusBarTable[idBusBarLink] as LienBusBar;
				if (busbarlink == null)
				{
					busbarlink = new LienBusBar();
					busbarlink.DonneesLienBusbar.IDBusBar = idBusBar;
					busbarlink.DonneesLienBusbar.IDMecanique = idMecanique;

					m_LienBusBarTable.Add(idBusBarLink, busbarlink);
				}
			}

			return busbarlink;
		}
		
		/// <summary>
		/// Both public overloads throw IDNonDefiniException when the filtering ID is -1, then share
		/// the internal reader below. Neither clears the list, so rows are appended to what it
		/// already holds.
		/// </summary>
		public static void Lire(ListeLienBusBar parListeLienBusBar, BusBarMec parBusBarMec, Database baseCatalogue, CultureInfo cultureInfo)
		{
			if (parBusBarMec.DonneesBusBarMec.IDMecanique == -1)
				throw new IDNonDefiniException("parBusBarMec.DonneesBusBarMec.IDMecanique == -1");

			string requete = "SELECT idBusBar, idMecanique, idBusBarIcc FROM BusBarLink WHERE idMecanique = " + parBusBarMec.DonneesBusBarMec.IDMecanique.ToString();
			Lire(parListeLienBusBar, requete, baseCatalogue, cultureInfo);
		}

		public static void Lire(ListeLienBusBar parListeLienBusBar, BusBar parBusBar, Database baseCatalogue, CultureInfo cultureInfo)
		{
			if (parBusBar.DonneesBusBar.ID == -1)
				throw new IDNonDefiniException("parBusBar.DonneesBusBar.ID == -1");

			string requete = "SELECT idBusBar, idMecanique, idBusBarIcc FROM BusBarLink WHERE idBusBar = " + parBusBar.DonneesBusBar.ID.ToString();
			Lire(parListeLienBusBar, requete, baseCatalogue, cultureInfo);
		}

		internal static void Lire(ListeLienBusBar parListeLienBusBar, string parRequete, Database baseCatalogue, CultureInfo cultureInfo)
		{
			AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(parRequete);

			while (reader.Read())
			{
				LienBusBar lienBusBarLu = GetLienBusBar((short)reader.GetValue(0), (short)reader.GetValue(1));

				// The bus bar and mechanical part are taken from their caches and reread from the
				// database for every row, except when their ID is -1.
				if (lienBusBarLu.DonneesLienBusbar.IDBusBar != -1)
				{
					lienBusBarLu.Busbar = ADBusBarPersistance.GetBusBar(lienBusBarLu.DonneesLienBusbar.IDBusBar);
					ADBusBarPersistance.Lire(lienBusBarLu.Busbar, baseCatalogue, cultureInfo);
				}

				if (lienBusBarLu.DonneesLienBusbar.IDMecanique != -1)
				{
					lienBusBarLu.BusBarMec = ADBusBarMecPersistance.GetBusBarMec(lienBusBarLu.DonneesLienBusbar.IDMecanique);
					ADBusBarMecPersistance.Lire(lienBusBarLu.BusBarMec, baseCatalogue, cultureInfo);
				}

				// idBusBarIcc is optional. A NULL column leaves the cached link's earlier Icc ID
				// and object untouched, and -1 stores the ID without loading an object.
				if (reader.GetValue(2) != DBNull.Value)
				{
					lienBusBarLu.DonneesLienBusbar.IDbusBarIcc = (short)reader.GetValue(2);

					if (lienBusBarLu.DonneesLienBusbar.IDbusBarIcc != -1)
					{
						lienBusBarLu.BusbarIcc = ADBusBarIccPersistance.GetBusBarIcc(lienBusBarLu.DonneesLienBusbar.IDbusBarIcc);
						ADBusBarIccPersistance.Lire(lienBusBarLu.BusbarIcc, baseCatalogue);
					}
				}

				parListeLienBusBar.Add(lienBusBarLu);
			}

			reader.Close();
		}

		/// <summary>
		/// Ajoute les ID si l'objet référencé est existant en base. Actualise la clé vers le busbar
		/// </summary>
		/// <param name="parLienBusBar"></param>
		/// <param name="baseCatalogue"></param>
		public static void CompleterID(LienBusBar parLienBusBar, Database baseCatalogue, CultureInfo cultureInfo)
		{
			if (parLienBusBar.Busbar != null)
			{
				ADBusBarPersistance.CompleterID(parLienBusBar.Busbar, baseCatalogue);
				parLienBusBar.DonneesLienBusbar.IDBusBar = parLienBusBar.Busbar.DonneesBusBar.ID;
			}

			if (parLienBusBar.BusBarMec != null)
			{
				ADBusBarMecPersistance.CompleterID(parLienBusBar.BusBarMec, baseCatalogue, cultureInfo);
				parLienBusBar.DonneesLienBusbar.IDMecanique = parLienBusBar.BusBarMec.DonneesBusBarMec.IDMecanique;
			}

			if (parLienBusBar.BusbarIcc != null)
			{
				ADBusBarIccPersistance.CompleterID(parLienBusBar.BusbarIcc, baseCatalogue);
				parLienBusBar.DonneesLienBusbar.IDbusBarIcc = parLienBusBar.BusbarIcc.DonneesBusBarIcc.IDBusBarIcc;
			}
		}

		/// <summary>
		/// Permet de savoir si le lien existe
		/// Ne prend en compte que les liens de type autre => composant
		/// </summary>
		/// <param name="parLienBusBar"></param>
		/// <param name="baseCatalogue"></param>
		/// <returns></returns>
		public static bool Existe(LienBusBar parLienBusBar, Database baseCatalogue, CultureInfo cultureInfo)
		{
			// Existe works on clones so that CompleterID can rewrite IDs without touching the
			// link's own objects. A missing side falls back to a new default object, whose ID then
			// goes into the query. The mechanical clone gets both reference IDs and both reference
			// objects from the original before its ID is resolved.
			BusBar busbronly = new BusBar();
			if (parLienBusBar.Busbar != null)
			{
				busbronly = (BusBar)parLienBusBar.Busbar.Clone();
				ADBusBarPersistance.CompleterID(busbronly, baseCatalogue);
			}

			BusBarMec busbarmeconly = new BusBarMec();
			if (parLienBusBar.BusBarMec != null)
			{
				busbarmeconly = (BusBarMec)parLienBusBar.BusBarMec.Clone();
				busbarmeconly.DonneesBusBarMec.IDRefMecanique = parLienBusBar.BusBarMec.DonneesBusBarMec.IDRefMecanique;
				busbarmeconly.DonneesBusBarMec.IDRefSupportInt = parLienBusBar.BusBarMec.DonneesBusBarMec.IDRefSupportInt;
				busbarmeconly.ReferenceMecanique = parLienBusBar.BusBarMec.ReferenceMecanique;
				busbarmeconly.ReferenceSupportIcc = parLienBusBar.BusBarMec.ReferenceSupportIcc;
				ADBusBarMecPersistance.CompleterID(busbarmeconly, baseCatalogue, cultureInfo);
			}

			string requete = "SELECT count(*) FROM busBarLink WHERE idBusBar = " + busbronly.DonneesBusBar.ID.ToString() + " AND idMecanique = " + busbarmeconly.DonneesBusBarMec.IDMecanique.ToString();
			AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete);
			if (reader.Read())
			{
				// count(*) is unboxed as int, so the driver must return it as Int32; any count
				// above zero means the link exists.
				int count = (int)reader.GetValue(0);
				reader.Close();

				return !(count == 0);
			}
			else
			{
				reader.Close();
				return false;
			}			
		}

		#endregion

		#region Internal

		/// <summary>
		/// Créer un lien en base - jamais en écriture étendue
		/// </summary>
		/// <param name="parLienBusBar"></param>
		/// <param name="baseCatalogue"></param>
		internal static void Creer(LienBusBar parLienBusBar, Database baseCatalogue, CultureInfo cultureInfo)
		{
			// Each related object is written first so that the link row uses its current ID.
			// Example: bus bar 3, mechanical 12 and Icc 5 give INSERT INTO BusBarLink (idBusBar,
			// idMecanique, idBusBarIcc) VALUES (3, 12, 5).
			if (parLienBusBar.Busbar != null)
			{
				ADBusBarPersistance.Ecrire(parLienBusBar.Busbar, false, baseCatalogue, cultureInfo);
				parLienBusBar.DonneesLienBusbar.IDBusBar = parLienBusBar.Busbar.DonneesBusBar.ID;
			}

			if (parLienBusBar.BusBarMec != null)
			{
				ADBusBarMecPersistance.Ecrire(parLienBusBar.BusBarMec, false, baseCatalogue, cultureInfo);
				parLienBusBar.DonneesLienBusbar.IDMecanique = parLienBusBar.BusBarMec.DonneesBusBarMec.IDMecanique;
			}

			if (parLienBusBar.BusbarIcc != null)
			{
				ADBusBarIccPersistance.Ecrire(parLienBusBar.BusbarIcc, false, baseCatalogue);
				parLienBusBar.DonneesLienBusbar.IDbusBarIcc = parLienBusBar.BusbarIcc.DonneesBusBarIcc.IDBusBarIcc;
			}

			StringBuilder requete = new StringBuilder("INSERT INTO BusBarLink (idBusBar, idMecanique, idBusBarIcc) VALUES (");
			requete.Append(parLienBusBar.DonneesLienBusbar.IDBusBar);
			requete.Append(", ");
			requete.Append(parLienBusBar.DonneesLienBusbar.IDMecanique);
			requete.Append(", ");
			requete.Append(parLienBusBar.DonneesLienBusbar.IDbusBarIcc);
			requete.Append(")");

			baseCatalogue.Insert(requete.ToString());

			parLienBusBar.EtatSauvegarde();
		}

		/// <summary>
		/// The bus bar/mechanical pair identifies the row, so an update can only change
		/// idBusBarIcc. The Icc record is written first to obtain its current ID.
		/// </summary>
		internal static void Modifier(LienBusBar parLienBusBar, Database baseCatalogue, CultureInfo cultureInfo)
		{
			// Valable que pour les liens autres => composant
			if (parLienBusBar.BusbarIcc != null)
			{
				ADBusBarIccPersistance.Ecrire(parLienBusBar.BusbarIcc, false, baseCatalogue);
				parLienBusBar.DonneesLienBusbar.IDbusBarIcc = parLienBusBar.BusbarIcc.DonneesBusBarIcc.IDBusBarIcc;
			}

			StringBuilder requete = new StringBuilder("UPDATE BusBarLink SET idBusBarIcc = ");
			requete.Append(parLienBusBar.DonneesLienBusbar.IDbusBarIcc);
			requete.Append(" WHERE idBusBar = ");
			requete.Append(parLienBusBar.DonneesLienBusbar.IDBusBar);
			requete.Append(" AND idMecanique = ");
			requete.Append(parLienBusBar.DonneesLienBusbar.IDMecanique);

			baseCatalogue.Update(requete.ToString());

			parLienBusBar.EtatSauvegarde();
		}

		internal static void Supprimer(LienBusBar parLienBusBar, Database baseCatalogue)
		{
			// Rows are matched by the ID pair alone, so the IDs must already be completed, as
			// Ecrire does through CompleterID.
			string requete = "DELETE FROM BusBarLink WHERE idBusBar = " + parLienBusBar.DonneesLienBusbar.IDBusBar.ToString() + " AND idMecanique = " + parLienBusBar.DonneesLienBusbar.IDMecanique.ToString();

			baseCatalogue.Delete(requete);

			parLienBusBar.EtatSupprime();
		}
		#endregion

		#region Méthodes qui permettent de gérer les besoins des outils

		public static void SupprimerTout(bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			// The link rows are deleted first. With extended writing, the mechanical, bus bar and
			// Icc tables are then emptied, each call passing false so it does not cascade further.
			string requete = "DELETE FROM BusBarLink";

			baseCatalogue.Delete(requete);

			if (parEcritureEtendue)
			{
                ADBusBarMecPersistance.SupprimerTout(false, baseCatalogue, cultureInfo);
                ADBusBarPersistance.SupprimerTout(false, baseCatalogue, cultureInfo);
                ADBusBarIccPersistance.SupprimerTout(false, baseCatalogue, cultureInfo);
			}
		}

		public static void Ecrire(LienBusBar parLienBusBar, Database baseCatalogue, CultureInfo cultureInfo)
		{
			// An existing link is completed, then deleted if marked for deletion or updated
			// otherwise. A missing link is created unless it is marked for deletion, in which case
			// nothing is written.
			if (Existe(parLienBusBar, baseCatalogue, cultureInfo))
			{
				CompleterID(parLienBusBar, baseCatalogue, cultureInfo);

				if (parLienBusBar.IsEtatASupprimer())
					Supprimer(parLienBusBar, baseCatalogue);
				else
					Modifier(parLienBusBar, baseCatalogue, cultureInfo);
			}
			else if (!parLienBusBar.IsEtatASupprimer())
				Creer(parLienBusBar, baseCatalogue, cultureInfo);
		}
		#endregion
	}
}
