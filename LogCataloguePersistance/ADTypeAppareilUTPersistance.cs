/*
 * Reads and writes TypeAppareilUT rows of the catalogue database through shared instances cached
 * by id. The public Lire overloads build a SELECT by id or by type and pass it to internal
 * readers; these fill the cached objects and, on an extended read, their lists of mounting links.
 * Ecrire is the entry point for writing: it resolves the id from the name with CompleterId, then
 * deletes, updates or inserts, depending on that id and on whether the object is marked for
 * deletion. Creer takes the current maximum id plus one. Each write path also writes the link list
 * when asked, then updates the object's save state.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using System.Globalization;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogCatalogue;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Description résumée de ADTypeAppareilUT.
	/// </summary>
	public static class ADTypeAppareilUTPersistance
	{
		#region fields

		// Container for the lazy loaded properties
		private static Hashtable m_typeAppareilUTTable = new Hashtable();
		#endregion fields

		#region Static methods

		// get TypeAppareilUT instance
		public static TypeAppareilUT GetTypeAppareilUT(short idTypeAppareil)
		{
			TypeAppareilUT typeAppareilUT;

			// The lock keeps the lookup and the Add together, so one id never gets two instances
			// or a duplicate-key failure.
			lock (m_typeAppareilUTTable.SyncRoot) 
			{  // thread safe programming

				typeAppareilUT = m_typeAppareilUTTable[idTypeAppareil] as TypeAppareilUT;

				if (typeAppareilUT == null)
				{					
					typeAppareilUT = new TypeAppareilUT();
					typeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil = idTypeAppareil;
					m_typeAppareilUTTable.Add(idTypeAppareil, typeAppareilUT);
				}
			}

			return typeAppareilUT;
		}
		#endregion Static methods

		public static TypeAppareilUT Lire(short parId, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			// -1 is the "no id" marker, so reading with it throws instead of querying.
			if (parId == -1)
			{
				throw (new IDNonDefiniException("ADTypeAppareilUT.Lire( short parId, bool parLectureEtendue ):parId = -1"));
			}
			string szRequete = "SELECT nIdTypeAppareil, szTypeAppareilName, szTypeAppareilLabel, nType, nOrder "
				+ "FROM TypeAppareilUT WHERE nIdTypeAppareil = " + parId;
			return Lire(szRequete, parLectureEtendue, baseCatalogue, cultureInfo);
		}

		public static void Lire(ListeTypeAppareilUT parListe, TypeTypeAppareilUT parTypeAppareil, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			string szRequete = "SELECT nIdTypeAppareil, szTypeAppareilName, szTypeAppareilLabel, nType, nOrder "
				+ "FROM TypeAppareilUT WHERE nType = " + System.Convert.ToInt16(parTypeAppareil);
			Lire(parListe, szRequete, parLectureEtendue, baseCatalogue, cultureInfo);
		}

		internal static TypeAppareilUT Lire(string parRequete, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			AsaDataReader odbcReader = (AsaDataReader)baseCatalogue.ExecuteQuery ( parRequete, Database.returnType.DataReader );
			// Only the first row is used, and a NULL column keeps the cached object's earlier
			// value.
			if (odbcReader.Read())
			{
				TypeAppareilUT typeAppareilUT = GetTypeAppareilUT((short)odbcReader.GetValue(0));
				if (odbcReader.GetValue(1) != DBNull.Value)
				{
					typeAppareilUT.DonneesTypeAppareilUT.szTypeAppareilName = (string)odbcReader.GetValue(1);
				}
				if (odbcReader.GetValue(2) != DBNull.Value)
				{
					typeAppareilUT.DonneesTypeAppareilUT.szTypeAppareilLabel = (string)odbcReader.GetValue(2);
				}
				if (odbcReader.GetValue(3) != DBNull.Value)
				{
					// The boxed value must be unboxed as short before it is widened to int and
					// cast to the enum; unboxing straight to int would throw InvalidCastException.
					typeAppareilUT.DonneesTypeAppareilUT.nType = (TypeTypeAppareilUT)((int)(short)odbcReader.GetValue(3));
				}
				if (odbcReader.GetValue(4) != DBNull.Value)
				{
					typeAppareilUT.DonneesTypeAppareilUT.nOrder = (short)odbcReader.GetValue(4);
				}
				// An extended read replaces the link list with a new one and fills it through
				// ADLienTypeAppMontageGammeUTPersistance, passing this object as the owner.
				if (parLectureEtendue)
				{
					typeAppareilUT.ListeLienTypeAppMontageGammeUT = new ListeLienTypeAppMontageGammeUT();
					ADLienTypeAppMontageGammeUTPersistance.Lire(typeAppareilUT.ListeLienTypeAppMontageGammeUT, typeAppareilUT, parLectureEtendue, baseCatalogue, cultureInfo);
				}

				odbcReader.Close();
				return typeAppareilUT;
			}
			odbcReader.Close();
			// With no row, the reader is closed and null is returned.
			return null;
		}

		/// <summary>
		/// This applies the same column mapping as the single-row reader to every row. parListe is
		/// not cleared first, so results are appended to what it already holds.
		/// </summary>
		internal static void Lire(ListeTypeAppareilUT parListe, string parRequete, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			AsaDataReader odbcReader = (AsaDataReader)baseCatalogue.ExecuteQuery ( parRequete, Database.returnType.DataReader );
			while (odbcReader.Read())
			{
				TypeAppareilUT typeAppareilUT = GetTypeAppareilUT((short)odbcReader.GetValue(0));
				if (odbcReader.GetValue(1) != DBNull.Value)
				{
					typeAppareilUT.DonneesTypeAppareilUT.szTypeAppareilName = (string)odbcReader.GetValue(1);
				}
				if (odbcReader.GetValue(2) != DBNull.Value)
				{
					typeAppareilUT.DonneesTypeAppareilUT.szTypeAppareilLabel = (string)odbcReader.GetValue(2);
				}
				if (odbcReader.GetValue(3) != DBNull.Value)
				{
					typeAppareilUT.DonneesTypeAppareilUT.nType = (TypeTypeAppareilUT)((int)(short)odbcReader.GetValue(3));
				}
				if (odbcReader.GetValue(4) != DBNull.Value)
				{
					typeAppareilUT.DonneesTypeAppareilUT.nOrder = (short)odbcReader.GetValue(4);
				}
				if (parLectureEtendue)
				{
					typeAppareilUT.ListeLienTypeAppMontageGammeUT = new ListeLienTypeAppMontageGammeUT();
					ADLienTypeAppMontageGammeUTPersistance.Lire(typeAppareilUT.ListeLienTypeAppMontageGammeUT, typeAppareilUT, parLectureEtendue, baseCatalogue, cultureInfo);
				}
				parListe.Add(typeAppareilUT);
			}
			odbcReader.Close();
		}

		internal static void ObtenirNouvelId( TypeAppareilUT parTypeAppareilUT, Database baseCatalogue)
		{
			short nouvelId = -1;
			// MAX plus one gives the next id: ids 1, 2 and 5 in the table give 6, and an empty
			// table, whose MAX is NULL, gives 1.
			string szRequete = "SELECT MAX( nIdTypeAppareil ) FROM TypeAppareilUT";
			AsaDataReader odbcReader = (AsaDataReader)baseCatalogue.ExecuteQuery ( szRequete, Database.returnType.DataReader );
			// If no row comes back, the object's id is left unchanged.
			if (odbcReader.Read())
			{
				if (odbcReader.GetValue(0) != DBNull.Value)
				{
					nouvelId = (short)odbcReader.GetValue(0);
					nouvelId++;
				}
				else
				{
					nouvelId = 1;
				}
				parTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil = nouvelId;
			}
			odbcReader.Close();
		}

		public static void CompleterId( TypeAppareilUT parTypeAppareilUT, Database baseCatalogue)
		{
			// A matching name sets the id; otherwise the id becomes -1, which Ecrire takes as a
			// row that does not exist yet.
			string szRequete = "SELECT nIdTypeAppareil FROM TypeAppareilUT WHERE szTypeAppareilName = '"
				 +  (parTypeAppareilUT.DonneesTypeAppareilUT.szTypeAppareilName ?? string.Empty).Replace("'", "''") + "'";
			AsaDataReader odbcReader = (AsaDataReader)baseCatalogue.ExecuteQuery ( szRequete, Database.returnType.DataReader );

			if (odbcReader.Read())
			{
				parTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil = (short)odbcReader.GetValue(0);
			}
			else
			{
				parTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil = -1;
			}
			odbcReader.Close();
		}

		internal static void Creer(TypeAppareilUT parTypeAppareilUT, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			// The new id is assigned to the object before the INSERT is built. The name and label
			// must not be null, because Replace is called on them directly.
			ObtenirNouvelId(parTypeAppareilUT, baseCatalogue);
			// Every value, numbers included, is written as a quoted literal, and single quotes
			// inside the strings are doubled.
			StringBuilder szRequete = new System.Text.StringBuilder("INSERT INTO TypeAppareilUT ( nIdTypeAppareil, szTypeAppareilName, szTypeAppareilLabel, nType, nOrder ) VALUES ( '");
			szRequete.Append (parTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil);
			szRequete.Append ("', '");
			szRequete.Append(parTypeAppareilUT.DonneesTypeAppareilUT.szTypeAppareilName.Replace("'","''"));
			szRequete.Append ("', '");
			szRequete.Append(parTypeAppareilUT.DonneesTypeAppareilUT.szTypeAppareilLabel.Replace("'","''"));
			szRequete.Append ("', '");
			szRequete.Append( System.Convert.ToInt16(parTypeAppareilUT.DonneesTypeAppareilUT.nType));
			szRequete.Append ("', '");
			szRequete.Append (parTypeAppareilUT.DonneesTypeAppareilUT.nOrder);
			szRequete.Append( "' )" );
			baseCatalogue.Insert ( szRequete.ToString() );
			// Links are written only after the parent row has been inserted, and each link's
			// TypeAppareilUT is marked saved before the link is written.
			if (parEcritureEtendue 
				&& parTypeAppareilUT.ListeLienTypeAppMontageGammeUT != null)
			{ 
				foreach(LienTypeAppMontageGammeUT lienTypeAppareilMontage in parTypeAppareilUT.ListeLienTypeAppMontageGammeUT)
				{  
					lienTypeAppareilMontage.TypeAppareilUT.EtatSauvegarde();
					ADLienTypeAppMontageGammeUTPersistance.Ecrire(lienTypeAppareilMontage, parEcritureEtendue, baseCatalogue, cultureInfo);
				}
			}
			// The object is marked saved only after the insert and all link writes have returned
			// without throwing.
			parTypeAppareilUT.EtatSauvegarde();
		}

		internal static void Modifier(TypeAppareilUT parTypeAppareilUT, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			if ( parTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil == -1 )
			{
				throw (new IDNonDefiniException("parTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil == -1"));
			}
			// The SET clause also rewrites nIdTypeAppareil with its own current value, and the
			// WHERE clause matches on that same id.
			StringBuilder szRequete = new System.Text.StringBuilder ("UPDATE TypeAppareilUT SET ");
			szRequete.Append("nIdTypeAppareil = '");
			szRequete.Append(parTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil);
			szRequete.Append("', ");
			szRequete.Append("szTypeAppareilName = '");
			szRequete.Append(parTypeAppareilUT.DonneesTypeAppareilUT.szTypeAppareilName.Replace("'","''"));
			szRequete.Append("', ");
			szRequete.Append("szTypeAppareilLabel = '");
			szRequete.Append(parTypeAppareilUT.DonneesTypeAppareilUT.szTypeAppareilLabel.Replace("'","''"));
			szRequete.Append("', ");
			szRequete.Append("nType = '");
			szRequete.Append(System.Convert.ToInt16(parTypeAppareilUT.DonneesTypeAppareilUT.nType));
			szRequete.Append("', ");
			szRequete.Append("nOrder = '");
			szRequete.Append(parTypeAppareilUT.DonneesTypeAppareilUT.nOrder);
			szRequete.Append("' WHERE nIdTypeAppareil = " 
				+ parTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil);
			baseCatalogue.Update ( szRequete.ToString() );
			// As in Creer, the link writes follow the row update, and they run only for an
			// extended write with a non-null link list.
			if (parEcritureEtendue 
				&& parTypeAppareilUT.ListeLienTypeAppMontageGammeUT != null)
			{
				foreach(LienTypeAppMontageGammeUT lienTypeAppareilMontage in parTypeAppareilUT.ListeLienTypeAppMontageGammeUT)
				{  
					lienTypeAppareilMontage.TypeAppareilUT.EtatSauvegarde();
					ADLienTypeAppMontageGammeUTPersistance.Ecrire(lienTypeAppareilMontage, parEcritureEtendue, baseCatalogue, cultureInfo);
				}
			}
			parTypeAppareilUT.EtatSauvegarde();
		}

		internal static void Supprimer(TypeAppareilUT parTypeAppareilUT, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			if ( parTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil == -1 )
			{
				throw (new IDNonDefiniException("parTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil == -1"));
			}
			// Each link is marked for deletion and passed to its own Ecrire before the
			// TypeAppareilUT row itself is deleted.
			if (parEcritureEtendue 
				&& parTypeAppareilUT.ListeLienTypeAppMontageGammeUT != null)
			{ 
				foreach(LienTypeAppMontageGammeUT lienTypeAppareilMontage in parTypeAppareilUT.ListeLienTypeAppMontageGammeUT)
				{  
					lienTypeAppareilMontage.TypeAppareilUT.EtatSauvegarde();
					lienTypeAppareilMontage.EtatASupprimer();
					ADLienTypeAppMontageGammeUTPersistance.Ecrire(lienTypeAppareilMontage, parEcritureEtendue, baseCatalogue, cultureInfo);
				}
			}
			string szRequete = "DELETE FROM TypeAppareilUT WHERE nIdTypeAppareil = " + parTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil;
			baseCatalogue.Delete ( szRequete );
			// After the DELETE the object is marked deleted, but it stays in the shared cache
			// under its id.
			parTypeAppareilUT.EtatSupprime();
		}

		public static void Ecrire(TypeAppareilUT parTypeAppareilUT, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			// The id held by the object is replaced by the one found by name, so a write
			// identifies the row by its name.
			ADTypeAppareilUTPersistance.CompleterId(parTypeAppareilUT, baseCatalogue);
			// Found and marked for deletion: delete. Found otherwise: update. Not found and not
			// marked: insert. Not found but marked for deletion: nothing happens.
			if (parTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil != -1)
			{
				if (parTypeAppareilUT.IsEtatASupprimer())
				{
					Supprimer(parTypeAppareilUT, parEcritureEtendue, baseCatalogue, cultureInfo);
				}
				else 
				{
					Modifier(parTypeAppareilUT, parEcritureEtendue, baseCatalogue, cultureInfo);
				}
			}
			else if (!parTypeAppareilUT.IsEtatASupprimer())
			{
				Creer(parTypeAppareilUT, parEcritureEtendue, baseCatalogue, cultureInfo);
			}
		}
	}
}
