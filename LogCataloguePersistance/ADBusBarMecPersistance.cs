/*
 * Maps BusBarMec objects to rows of the BusBarMec table and keeps one cached object per
 * idMecanique. Lire fills an object from its row with its two linked references and, when
 * extended, its bus bar links; it skips objects already in the saved state. Ecrire is the write
 * path: CompleterID resolves the linked reference ids and looks for an existing row with the same
 * data, and Ecrire then deletes, updates or inserts based on that result. Creer takes a new id
 * from ObtenirNouvelID, and SupprimerTout empties the table and optionally the tables of related
 * persistence classes.
 */
using System;
using System.Data;
using System.Collections;
using System.Globalization;
using System.Text;
using LogASA;
using LogBase;
using LogCatalogue;
using iAnywhere.Data.AsaClient;

namespace LogCataloguePersistance
{
	public static class ADBusBarMecPersistance
	{
		/// <summary>
		/// Cache keyed by the boxed short id, shared by all callers and guarded by its SyncRoot
		/// lock in GetBusBarMec.
		/// </summary>
		static private Hashtable m_busBarMecTable = new Hashtable();
	
		static public BusBarMec GetBusBarMec(short idBusBarMec)
		{
			BusBarMec busBarMec;
			lock(m_busBarMecTable.SyncRoot)
			{
				busBarMec = m_busBarMecTable[idBusBarMec] as BusBarMec;
				if(busBarMec == null)
				{
					busBarMec = new BusBarMec();
					busBarMec.DonneesBusBarMec.IDMecanique = idBusBarMec;
					m_busBarMecTable.Add(idBusBarMec, busBarMec);
				}
			}
			return busBarMec;
		}

		static public void Lire(BusBarMec parbusBarMec, Database baseCatalogue, CultureInfo cultureInfo)
		{
			Lire(parbusBarMec, false, baseCatalogue, cultureInfo);
		}

		static public void Lire(BusBarMec parbusBarMec, bool parLectureEtendue, Database baseCatalogue,
								CultureInfo cultureInfo)
		{
			if(parbusBarMec.DonneesBusBarMec.IDMecanique == -1)
			{
				throw new IDNonDefiniException("parbusBarMec.DonneesBusBarMec.IDMecanique = -1");
			}
			// An object already marked saved is returned without a query. The state is set only
			// after a row is found, so a missing row leads to a new query on each call.
			if(parbusBarMec.IsEtatSauvegarde())
			{
				return;
			}
			string lSQLStatement = "SELECT busBarMounting, nPosition, mounting, idRefmecanique, idRefSupportInt, longueurBar, largeurEnv, profEnv FROM BusBarMec WHERE idMecanique = " + parbusBarMec.DonneesBusBarMec.IDMecanique.ToString();
			AsaDataReader AsaDataReader =(AsaDataReader)baseCatalogue.ExecuteQuery(lSQLStatement, Database.returnType.DataReader);
			if(AsaDataReader.Read())
			{
				// Columns are read by position in the SELECT order. The first six must come back
				// as Int16 and the last two as strings, and a NULL in any of them fails the cast.
				parbusBarMec.DonneesBusBarMec.BusBarMounting = (short) AsaDataReader.GetValue(0);
				parbusBarMec.DonneesBusBarMec.Position = (short) AsaDataReader.GetValue(1);
				parbusBarMec.DonneesBusBarMec.Mounting = (short) AsaDataReader.GetValue(2);
				parbusBarMec.DonneesBusBarMec.IDRefMecanique = (short) AsaDataReader.GetValue(3);
				parbusBarMec.DonneesBusBarMec.IDRefSupportInt = (short) AsaDataReader.GetValue(4);
				parbusBarMec.DonneesBusBarMec.LongueurBar = (short) AsaDataReader.GetValue(5);
				parbusBarMec.DonneesBusBarMec.LargeurEnv = (string) AsaDataReader.GetValue(6);
				parbusBarMec.DonneesBusBarMec.ProfEnv = (string) AsaDataReader.GetValue(7);
				// -1 means no linked reference. Otherwise the shared reference object is fetched
				// and read without models or extended data.
				if(parbusBarMec.DonneesBusBarMec.IDRefMecanique != -1)
				{
					parbusBarMec.ReferenceMecanique = ADReferencePersistance.GetReference(parbusBarMec.DonneesBusBarMec.IDRefMecanique);
					ADReferencePersistance.Lire(parbusBarMec.ReferenceMecanique, (ListeModel)null, false, false, baseCatalogue, cultureInfo);
				}
				if(parbusBarMec.DonneesBusBarMec.IDRefSupportInt != -1)
				{
					parbusBarMec.ReferenceSupportIcc = ADReferencePersistance.GetReference(parbusBarMec.DonneesBusBarMec.IDRefSupportInt);
					ADReferencePersistance.Lire(parbusBarMec.ReferenceSupportIcc, (ListeModel)null, false, false, baseCatalogue, cultureInfo);
				}
				if(parLectureEtendue)
				{
					// Extended reads replace the link list with a fresh one rather than adding to
					// the old one.
					parbusBarMec.ListeLienBusBar = new ListeLienBusBar();
					AdLienBusBarPersistance.Lire(parbusBarMec.ListeLienBusBar, parbusBarMec, baseCatalogue, cultureInfo);
				}


				parbusBarMec.EtatSauvegarde();
			}
			AsaDataReader.Close();
		}

		/// <summary>
		/// The object's own id is not used to find its row. After the linked reference ids are
		/// resolved, IDMecanique is set to the id of a row whose eight data columns all match, or
		/// to -1 when none does.
		/// </summary>
		public static void CompleterID(BusBarMec parBusBarMec, Database baseCatalogue, CultureInfo cultureInfo)
		{
			if(parBusBarMec.ReferenceMecanique != null && parBusBarMec.DonneesBusBarMec.IDRefMecanique != -1)
			{
				ADReferencePersistance.CompleterID(parBusBarMec.ReferenceMecanique, baseCatalogue, cultureInfo);
				parBusBarMec.DonneesBusBarMec.IDRefMecanique = parBusBarMec.ReferenceMecanique.DonneesReference.IDReference;
				// If the reference could not be resolved, the object link is dropped so that the
				// -1 id and the link agree.
				if(parBusBarMec.DonneesBusBarMec.IDRefMecanique == -1)
				{
					parBusBarMec.ReferenceMecanique = null;
				}
			}
			if(parBusBarMec.ReferenceSupportIcc != null && parBusBarMec.DonneesBusBarMec.IDRefSupportInt != -1)
			{
				ADReferencePersistance.CompleterID(parBusBarMec.ReferenceSupportIcc, baseCatalogue, cultureInfo);
				parBusBarMec.DonneesBusBarMec.IDRefSupportInt = parBusBarMec.ReferenceSupportIcc.DonneesReference.IDReference;
				if(parBusBarMec.DonneesBusBarMec.IDRefSupportInt == -1)
				{
					parBusBarMec.ReferenceSupportIcc = null;
				}
			}

			StringBuilder lSQLStatement = new StringBuilder("SELECT idMecanique FROM BusBarMec WHERE busBarMounting = ");
			lSQLStatement.Append(parBusBarMec.DonneesBusBarMec.BusBarMounting);
			lSQLStatement.Append(" AND nPosition = ");
			lSQLStatement.Append(parBusBarMec.DonneesBusBarMec.Position);
			lSQLStatement.Append(" AND Mounting = ");
			lSQLStatement.Append(parBusBarMec.DonneesBusBarMec.Mounting);
			lSQLStatement.Append(" AND idRefMecanique = ");
			lSQLStatement.Append(parBusBarMec.DonneesBusBarMec.IDRefMecanique);
			lSQLStatement.Append(" AND idRefSupportInt = ");
			lSQLStatement.Append(parBusBarMec.DonneesBusBarMec.IDRefSupportInt);
			lSQLStatement.Append(" AND longueurBar = ");
			lSQLStatement.Append(parBusBarMec.DonneesBusBarMec.LongueurBar);
			lSQLStatement.Append(" AND largeurEnv = '");
			// Null text is compared as an empty string, and single quotes are doubled so they stay
			// inside the SQL literal.
			lSQLStatement.Append((parBusBarMec.DonneesBusBarMec.LargeurEnv ?? string.Empty).Replace("'", "''"));
			lSQLStatement.Append("' AND profEnv = '");
			lSQLStatement.Append((parBusBarMec.DonneesBusBarMec.ProfEnv ?? string.Empty).Replace("'", "''"));
			lSQLStatement.Append("'");

			AsaDataReader AsaDataReader =(AsaDataReader)baseCatalogue.ExecuteQuery(lSQLStatement.ToString(), Database.returnType.DataReader);
			// When several rows match, the first row the database returns is taken, since the
			// query has no ORDER BY.
			if(AsaDataReader.Read())
			{
				parBusBarMec.DonneesBusBarMec.IDMecanique = (short)AsaDataReader.GetValue(0);
			}
			else
			{
				parBusBarMec.DonneesBusBarMec.IDMecanique = -1;
			}
			AsaDataReader.Close();
		}

		/// <summary>
		/// Sets the id to 1 on an empty table, otherwise to the current maximum plus one. For
		/// existing ids 1, 2 and 7 the new id is 8, not the unused 3.
		/// </summary>
		internal static void ObtenirNouvelID(BusBarMec parbusbarMec, Database baseCatalogue)
		{
			string lSQLStatement  = "SELECT Count(*) FROM BusBarMec";
			AsaDataReader AsaDataReader =(AsaDataReader)baseCatalogue.ExecuteQuery(lSQLStatement, Database.returnType.DataReader);

			if(AsaDataReader.Read())
			{
				// The count is unboxed straight to int, so the provider must return COUNT(*) as
				// Int32.
				int nbbusbarMec = (int)AsaDataReader.GetValue(0);
				if(nbbusbarMec == 0)
				{
					parbusbarMec.DonneesBusBarMec.IDMecanique = 1;
					// The reader is also closed here because this branch returns before the common
					// Close below.
					AsaDataReader.Close();
					return;
				}
			}
			AsaDataReader.Close();
			short id = -1;
			lSQLStatement  = "SELECT MAX(idMecanique) FROM BusBarMec";
			AsaDataReader =(AsaDataReader)baseCatalogue.ExecuteQuery(lSQLStatement, Database.returnType.DataReader);
			// If no row comes back, the object's id is left as it was.
			if(AsaDataReader.Read())
			{
				id = (short)AsaDataReader.GetValue(0);
				id += 1;
				parbusbarMec.DonneesBusBarMec.IDMecanique = id;
			}
			AsaDataReader.Close();
		}
		
		/// <summary>
		/// Creer always takes a fresh id before inserting, even if the object already had one, and
		/// marks the object saved afterwards.
		/// </summary>
		internal static void Creer(BusBarMec parBusBarMec, bool parEcritureEtendue, Database baseCatalogue)
		{
			ObtenirNouvelID(parBusBarMec, baseCatalogue);
			StringBuilder lSQLStatement = new StringBuilder("INSERT INTO BusBarMec (idMecanique, busBarMounting, nPosition, mounting, idRefMecanique, idRefSupportInt, longueurBar, largeurEnv, profEnv) VALUES (");
			lSQLStatement.Append(parBusBarMec.DonneesBusBarMec.IDMecanique);
			lSQLStatement.Append(", ");
			lSQLStatement.Append(parBusBarMec.DonneesBusBarMec.BusBarMounting);
			lSQLStatement.Append(", ");
			lSQLStatement.Append(parBusBarMec.DonneesBusBarMec.Position);
			lSQLStatement.Append(", ");
			lSQLStatement.Append(parBusBarMec.DonneesBusBarMec.Mounting);
			lSQLStatement.Append(", ");
			lSQLStatement.Append(parBusBarMec.DonneesBusBarMec.IDRefMecanique);
			lSQLStatement.Append(", ");
			lSQLStatement.Append(parBusBarMec.DonneesBusBarMec.IDRefSupportInt);
			lSQLStatement.Append(", ");
			lSQLStatement.Append(parBusBarMec.DonneesBusBarMec.LongueurBar);
			lSQLStatement.Append(", '");
			// Unlike CompleterID, this step does not map null to empty, so LargeurEnv and ProfEnv
			// must be non-null here or Replace throws.
			lSQLStatement.Append(parBusBarMec.DonneesBusBarMec.LargeurEnv.Replace("'", "''"));
			lSQLStatement.Append("', '");

			lSQLStatement.Append(parBusBarMec.DonneesBusBarMec.ProfEnv.Replace("'", "''"));
			lSQLStatement.Append("')");
			baseCatalogue.Insert(lSQLStatement.ToString());
			parBusBarMec.EtatSauvegarde();
		}

		/// <summary>
		/// Overwrites every data column of the row with this IDMecanique, which must not be -1.
		/// </summary>
		internal static void Modifier(BusBarMec parBusBarMec, bool parEcritureEtendue, Database baseCatalogue)
		{
			if(parBusBarMec.DonneesBusBarMec.IDMecanique == -1)
			{
				throw new IDNonDefiniException("parBusBarMec.DonneesBusBarMec.IDMecanique = -1");
			}
			StringBuilder lSQLStatement = new StringBuilder("UPDATE BusBarMec SET busBarMounting = ");
			lSQLStatement.Append(parBusBarMec.DonneesBusBarMec.BusBarMounting);
			lSQLStatement.Append(", nPosition = ");
			lSQLStatement.Append(parBusBarMec.DonneesBusBarMec.Position);
			lSQLStatement.Append(", mounting = ");
			lSQLStatement.Append(parBusBarMec.DonneesBusBarMec.Mounting);
			lSQLStatement.Append(", idRefMecanique = ");
			lSQLStatement.Append(parBusBarMec.DonneesBusBarMec.IDRefMecanique);
			lSQLStatement.Append(", idRefSupportInt = ");
			lSQLStatement.Append(parBusBarMec.DonneesBusBarMec.IDRefSupportInt);
			lSQLStatement.Append(", longueurBar = ");
			lSQLStatement.Append(parBusBarMec.DonneesBusBarMec.LongueurBar);
			lSQLStatement.Append(", largeurEnv = '");
			lSQLStatement.Append(parBusBarMec.DonneesBusBarMec.LargeurEnv.Replace("'", "''"));
			lSQLStatement.Append("', profEnv = '");
			lSQLStatement.Append(parBusBarMec.DonneesBusBarMec.ProfEnv.Replace("'", "''"));
			lSQLStatement.Append("' WHERE idMecanique = ");
			lSQLStatement.Append(parBusBarMec.DonneesBusBarMec.IDMecanique);
			baseCatalogue.Update(lSQLStatement.ToString());
			parBusBarMec.EtatSauvegarde();
		}

		internal static void Supprimer (BusBarMec parBusBarMec, bool parEcritureEtendue, Database baseCatalogue)
		{
			if(parBusBarMec.DonneesBusBarMec.IDMecanique == -1)
			{
				throw new IDNonDefiniException("parBusBarMec.DonneesBusBarMec.IDMecanique = -1");
			}
			string lSQLStatement = "DELETE FROM BusBarMec WHERE idMecanique = " + parBusBarMec.DonneesBusBarMec.IDMecanique;
			baseCatalogue.Delete(lSQLStatement);
			// The row is removed and the object moves to the deleted state. The cached entry stays
			// in the table.
			parBusBarMec.EtatSupprime();
		}

		public static void SupprimerTout(bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			string lSQLStatement = "DELETE FROM BusBarMec";
			baseCatalogue.Delete(lSQLStatement);
			// The extended flag also clears the bus bar, bus bar link and Icc tables through their
			// own classes, each called non-extended.
			if(parEcritureEtendue)
			{
				ADBusBarPersistance.SupprimerTout(false, baseCatalogue, cultureInfo);
				AdLienBusBarPersistance.SupprimerTout(false, baseCatalogue, cultureInfo);
				ADBusBarIccPersistance.SupprimerTout(false, baseCatalogue, cultureInfo);
			}
		}

		public static void Ecrire(BusBarMec parBusBarMec, bool parEcritureEtendue, Database baseCatalogue,
									CultureInfo cultureInfo)
		{
			// CompleterID must run first, because the branch below depends on the id it finds by
			// content.
			ADBusBarMecPersistance.CompleterID(parBusBarMec, baseCatalogue, cultureInfo);
			if(parBusBarMec.DonneesBusBarMec.IDMecanique != -1)
			{
				// A matched row is deleted when the object is marked for deletion and updated
				// otherwise. With no match, a new row is created.
				if(parBusBarMec.IsEtatASupprimer())
				{
					ADBusBarMecPersistance.Supprimer(parBusBarMec, parEcritureEtendue, baseCatalogue);
					return;
				}
				ADBusBarMecPersistance.Modifier(parBusBarMec, parEcritureEtendue, baseCatalogue);
			}
			else
			{
				ADBusBarMecPersistance.Creer(parBusBarMec, parEcritureEtendue, baseCatalogue);
			}
		}
	}
}
