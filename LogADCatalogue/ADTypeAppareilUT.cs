/*
 * Reads and writes TypeAppareilUT rows (id, name, label, type code, order) in one Database. The
 * public reads select by id or by type code and hand their SQL to the protected readers. When the
 * extended flag is set, those readers also load each type's ListeLienTypeAppMontageGammeUT through
 * ADLienTypeAppMontageGammeUT. Ecrire is the write entry point: CompleterId first looks the row up
 * by name, then the object's state chooses among Supprimer, Modifier and Creer. Each of those can
 * cascade to the linked rows and updates the object's state afterwards.
 */
using System;


using System.Text;

using iAnywhere.Data.AsaClient;

using LogBase;



using LogCatalogue;

using LogASA;

using System.Globalization;



namespace LogADCatalogue

{
	/// <summary>

	/// Description résumée de ADTypeAppareilUT.

	/// </summary>

	public class ADTypeAppareilUT

	{

		private Database m_baseCatalogue;

		private CultureInfo m_cultureInfo;

        

        public ADTypeAppareilUT(Database parBaseCatalogue, CultureInfo parCultureInfo)

		{

            m_baseCatalogue = parBaseCatalogue;

			m_cultureInfo = parCultureInfo;

		}



		/// <summary>
		/// -1 is the unset-id marker, so it throws IDNonDefiniException before any query. Any other
		/// id returns the matching type, or null when no row has it.
		/// </summary>
		public TypeAppareilUT Lire(short parId, bool parLectureEtendue)

		{

			if (parId == -1)

			{

				throw new IDNonDefiniException("ADTypeAppareilUT.Lire( short parId, bool parLectureEtendue ):parId = -1");

			}			

			else

			{

				string lRequete = "SELECT nIdTypeAppareil, szTypeAppareilName, szTypeAppareilLabel, nType, nOrder " +

					"FROM TypeAppareilUT " +

					"WHERE nIdTypeAppareil = " + parId.ToString();



				return this.Lire(lRequete, parLectureEtendue);

			}

		}



		/// <summary>
		/// The enum is matched by its numeric value, converted with Convert.ToInt16 for the WHERE
		/// clause. Matches are appended to parListe without clearing it.
		/// </summary>
		public void Lire(ListeTypeAppareilUT parListe, TypeTypeAppareilUT parTypeAppareil, bool parLectureEtendue)

		{

			string lRequete = "SELECT nIdTypeAppareil, szTypeAppareilName, szTypeAppareilLabel, nType, nOrder " +

				"FROM TypeAppareilUT " +

				"WHERE nType = " + Convert.ToInt16(parTypeAppareil).ToString();



				this.Lire(parListe,lRequete,parLectureEtendue);

		}



		/// <summary>
		/// Builds a TypeAppareilUT from the first row only, and NULL columns leave a field as the
		/// new object set it. With parLectureEtendue, the links are read while this reader is still
		/// open, and the flag is passed on to that read.
		/// </summary>
		protected TypeAppareilUT Lire(string parRequete, bool parLectureEtendue)

		{

			AsaDataReader READER = (AsaDataReader)m_baseCatalogue.ExecuteQuery(parRequete, Database.returnType.DataReader);



			if (READER.Read())

			{

				TypeAppareilUT typeAppareilUT = new TypeAppareilUT();



				if (READER.GetValue(0) != DBNull.Value)

				{

					typeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil = (short)READER.GetValue(0);

				}



				if (READER.GetValue(1) != DBNull.Value)

				{

					typeAppareilUT.DonneesTypeAppareilUT.szTypeAppareilName = (string)READER.GetValue(1);

				}



				if (READER.GetValue(2) != DBNull.Value)

				{

					typeAppareilUT.DonneesTypeAppareilUT.szTypeAppareilLabel = (string)READER.GetValue(2);

				}



				if (READER.GetValue(3) != DBNull.Value)

				{

					// The stored short is cast straight to the enum, so a code with no named
					// member still becomes a value of that type.
					typeAppareilUT.DonneesTypeAppareilUT.nType = (TypeTypeAppareilUT)(short)READER.GetValue(3);

				}



				if (READER.GetValue(4) != DBNull.Value)

				{

					typeAppareilUT.DonneesTypeAppareilUT.nOrder = (short)READER.GetValue(4);

				}



				if (parLectureEtendue == true)

				{

					typeAppareilUT.ListeLienTypeAppMontageGammeUT = new ListeLienTypeAppMontageGammeUT();

					ADLienTypeAppMontageGammeUT lAD = new ADLienTypeAppMontageGammeUT(m_baseCatalogue, m_cultureInfo);

					lAD.Lire(typeAppareilUT.ListeLienTypeAppMontageGammeUT, typeAppareilUT, parLectureEtendue);

				}



				READER.Close();



				return typeAppareilUT;

			}



			READER.Close();



			return null;

		}



		/// <summary>
		/// List counterpart of the single-row reader: it builds one new object per row, each with
		/// its own link list when the read is extended.
		/// </summary>
		protected void Lire(ListeTypeAppareilUT parListe, string parRequete, bool parLectureEtendue)

		{

			AsaDataReader READER = (AsaDataReader)m_baseCatalogue.ExecuteQuery(parRequete, Database.returnType.DataReader);



			while (READER.Read())

			{

				TypeAppareilUT lTypeAppareilUT = new TypeAppareilUT();



				if (READER.GetValue(0) != DBNull.Value)

				{

					lTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil = (short)READER.GetValue(0);

				}



				if (READER.GetValue(1) != DBNull.Value)

				{

					lTypeAppareilUT.DonneesTypeAppareilUT.szTypeAppareilName = (string)READER.GetValue(1);

				}



				if (READER.GetValue(2) != DBNull.Value)

				{

					lTypeAppareilUT.DonneesTypeAppareilUT.szTypeAppareilLabel = (string)READER.GetValue(2);

				}



				if (READER.GetValue(3) != DBNull.Value)

				{

					lTypeAppareilUT.DonneesTypeAppareilUT.nType = (TypeTypeAppareilUT)(short)READER.GetValue(3);

				}



				if (READER.GetValue(4) != DBNull.Value)

				{

					lTypeAppareilUT.DonneesTypeAppareilUT.nOrder = (short)READER.GetValue(4);

				}



				if (parLectureEtendue == true)

				{

					lTypeAppareilUT.ListeLienTypeAppMontageGammeUT = new ListeLienTypeAppMontageGammeUT();

					ADLienTypeAppMontageGammeUT lAD = new ADLienTypeAppMontageGammeUT(m_baseCatalogue, m_cultureInfo);

					lAD.Lire(lTypeAppareilUT.ListeLienTypeAppMontageGammeUT, lTypeAppareilUT, parLectureEtendue);

				}



				parListe.Add(lTypeAppareilUT);

			}



			READER.Close();

		}



		/// <summary>
		/// Sets the id to one more than the largest in the table, or to 1 when the table is empty,
		/// because MAX then gives NULL. With no result row the id is left as it was. Example: ids
		/// 1, 4 and 7 give 8. In an unchecked context 32767 wraps to -32768.
		/// </summary>
		protected void ObtenirNouvelId(TypeAppareilUT parTypeAppareilUT)

		{

			short lId = -1;



			string lRequete = "SELECT MAX( nIdTypeAppareil ) " +

				"FROM TypeAppareilUT";

			AsaDataReader READER = (AsaDataReader)m_baseCatalogue.ExecuteQuery(lRequete, Database.returnType.DataReader);



			if (READER.Read())

			{

				if (READER.GetValue(0) != DBNull.Value)

				{

					lId = (short)READER.GetValue(0);

					lId ++;

				}

				else

				{

					lId = 1;

				}



				parTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil = lId;

			}



			READER.Close();

		}



		/// <summary>
		/// Finds the row by exact name, doubling single quotes so a name such as it's stays one
		/// literal; a null name is searched as an empty string. Only the first matching row's id is
		/// used, and no match sets -1.
		/// </summary>
		public void CompleterId(TypeAppareilUT parTypeAppareilUT)

		{

			string lRequete = "SELECT nIdTypeAppareil " + 

				"FROM TypeAppareilUT " + 

				"WHERE szTypeAppareilName = '" + 

				(parTypeAppareilUT.DonneesTypeAppareilUT.szTypeAppareilName ?? "").Replace("'", "''") + "'";



			AsaDataReader READER = (AsaDataReader)m_baseCatalogue.ExecuteQuery(lRequete, Database.returnType.DataReader);



			if (READER.Read())

			{

				parTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil = (short)READER.GetValue(0);

			}

			else

			{

				parTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil = -1;

			}



			READER.Close();

		}



		/// <summary>
		/// Takes a fresh id, overwriting the object's own, then inserts the row with every value,
		/// numbers included, written as a quoted literal. Name and label must be non-null because
		/// Replace is called on them.
		/// </summary>
		protected void Creer(TypeAppareilUT parTypeAppareilUT, bool parEcritureEtendue)

		{

			this.ObtenirNouvelId(parTypeAppareilUT);



			StringBuilder lRequete = new StringBuilder("INSERT INTO TypeAppareilUT ( " +

				"nIdTypeAppareil, " +

				"szTypeAppareilName, " +

				"szTypeAppareilLabel, " +

				"nType, " +

				"nOrder " +

				") VALUES ( '");

			lRequete.Append(parTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil);

			lRequete.Append("', '");

			lRequete.Append(parTypeAppareilUT.DonneesTypeAppareilUT.szTypeAppareilName.Replace("'", "''"));

			lRequete.Append("', '");

			lRequete.Append(parTypeAppareilUT.DonneesTypeAppareilUT.szTypeAppareilLabel.Replace("'", "''"));

			lRequete.Append("', '");

			lRequete.Append(Convert.ToInt16(parTypeAppareilUT.DonneesTypeAppareilUT.nType).ToString());

			lRequete.Append("', '");

			lRequete.Append(parTypeAppareilUT.DonneesTypeAppareilUT.nOrder);

			lRequete.Append("' )");



			m_baseCatalogue.Insert(lRequete.ToString());

			

			// Links are written only after the type row is inserted, each one after EtatSauvegarde
			// is called on its TypeAppareilUT.
			if ((parEcritureEtendue == true) &&

				(parTypeAppareilUT.ListeLienTypeAppMontageGammeUT != null))

			{

				ADLienTypeAppMontageGammeUT lAD = new ADLienTypeAppMontageGammeUT(m_baseCatalogue, m_cultureInfo);



				foreach (LienTypeAppMontageGammeUT llien in parTypeAppareilUT.ListeLienTypeAppMontageGammeUT)

				{



					llien.TypeAppareilUT.EtatSauvegarde();

					lAD.Ecrire(llien, parEcritureEtendue);

				}

			}



			// Runs only after the insert and any link writes complete, so an exception earlier
			// leaves the object's state unchanged.
			parTypeAppareilUT.EtatSauvegarde();

		}



		/// <summary>
		/// Rewrites every column of the row found by id, setting the id column to its own value; an
		/// id of -1 throws first.
		/// </summary>
		protected void Modifier(TypeAppareilUT parTypeAppareilUT, bool parEcritureEtendue)

		{

			if (parTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil == -1)

			{

				throw new IDNonDefiniException("parTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil == -1");

			}



			StringBuilder lRequete = new StringBuilder("UPDATE TypeAppareilUT " +

				"SET ");



			lRequete.Append("nIdTypeAppareil = '");

			lRequete.Append(parTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil);

			lRequete.Append("', ");

			lRequete.Append("szTypeAppareilName = '");

			lRequete.Append(parTypeAppareilUT.DonneesTypeAppareilUT.szTypeAppareilName.Replace("'", "''"));

			lRequete.Append("', ");

			lRequete.Append("szTypeAppareilLabel = '");

			lRequete.Append(parTypeAppareilUT.DonneesTypeAppareilUT.szTypeAppareilLabel.Replace("'", "''"));

			lRequete.Append("', ");

			lRequete.Append("nType = '");

			lRequete.Append(Convert.ToInt16(parTypeAppareilUT.DonneesTypeAppareilUT.nType).ToString());

			lRequete.Append("', ");

			lRequete.Append("nOrder = '");

			lRequete.Append(parTypeAppareilUT.DonneesTypeAppareilUT.nOrder);



			lRequete.Append("' WHERE nIdTypeAppareil = ");

			lRequete.Append(parTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil);



			m_baseCatalogue.Update(lRequete.ToString());



			if ((parEcritureEtendue == true) &&

				(parTypeAppareilUT.ListeLienTypeAppMontageGammeUT != null))

			{

				ADLienTypeAppMontageGammeUT lAD = new ADLienTypeAppMontageGammeUT(m_baseCatalogue, m_cultureInfo);



				foreach (LienTypeAppMontageGammeUT llien in parTypeAppareilUT.ListeLienTypeAppMontageGammeUT)

				{



					llien.TypeAppareilUT.EtatSauvegarde();

					lAD.Ecrire(llien, parEcritureEtendue);

				}

			}



			parTypeAppareilUT.EtatSauvegarde();

		}



		/// <summary>
		/// The links are marked EtatASupprimer and written first, so their rows are handled before
		/// the DELETE of the type row.
		/// </summary>
		protected void Supprimer(TypeAppareilUT parTypeAppareilUT, bool parEcritureEtendue)

		{

			if (parTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil == -1)

			{

				throw new IDNonDefiniException("parTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil == -1");

			}



			if ((parEcritureEtendue == true) &&

				(parTypeAppareilUT.ListeLienTypeAppMontageGammeUT != null))

			{

				ADLienTypeAppMontageGammeUT lAD = new ADLienTypeAppMontageGammeUT(m_baseCatalogue, m_cultureInfo);



				foreach (LienTypeAppMontageGammeUT llien in parTypeAppareilUT.ListeLienTypeAppMontageGammeUT)

				{



					llien.TypeAppareilUT.EtatSauvegarde();

					llien.EtatASupprimer();

					lAD.Ecrire(llien,parEcritureEtendue);

				}

			}



			string lRequete = "DELETE FROM TypeAppareilUT WHERE nIdTypeAppareil = " +

				parTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil;



			m_baseCatalogue.Delete(lRequete);

			parTypeAppareilUT.EtatSupprime();

		}



		/// <summary>
		/// The id the object carries is replaced by the one found by name, so an object whose name
		/// differs from its stored row is treated as new. Found and marked for deletion: Supprimer.
		/// Found otherwise: Modifier. Not found and not marked: Creer. Not found but marked:
		/// nothing is written.
		/// </summary>
		public void Ecrire(TypeAppareilUT parTypeAppareilUT, bool parEcritureEtendue)

		{

			this.CompleterId(parTypeAppareilUT);



			if (parTypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil != -1)

			{

				if (parTypeAppareilUT.IsEtatASupprimer())

				{

					this.Supprimer(parTypeAppareilUT, parEcritureEtendue);

				}

				else

				{

					this.Modifier(parTypeAppareilUT, parEcritureEtendue);

				}

			}

			else if (!parTypeAppareilUT.IsEtatASupprimer())

			{

				this.Creer(parTypeAppareilUT, parEcritureEtendue);

			}

		}

	}

}
