/*
 * Reads and writes rows of the BehFamRule table, where each row is a rule of a behaviour family
 * that points to up to five behaviours and holds a rule type and a quantity. Each query is built
 * as SQL text and run through the shared Database. Each read goes through an AsaDataReader that
 * the method closes itself. Loading a rule also loads each behaviour it points to through ADBehav.
 * Loading a family's rules calls the single-rule read once per row, so a family with n rules costs
 * one list query, n rule queries and up to five behaviour queries per rule. Utilise tells whether
 * any rule points to a given behaviour.
 */
using System;
using System.Text;
using LogASA;
using LogCataloguePersistance;
using LogCatalogue;

namespace LogADCatalogue
{
	/// <summary>
	/// Logique métier des règles comportementales.
	/// </summary>
	public class ADBehFamRule
	{
		/// <summary>
		/// Connection used by every query in this class; it is handed in by the caller and passed
		/// on to each ADBehav created here.
		/// </summary>
		private Database m_baseCatalogue;
		/// <summary>
		/// Only passed on to ADBehav; nothing in this class formats with it.
		/// </summary>
		private System.Globalization.CultureInfo m_cultureInfo;

		public ADBehFamRule(Database parBaseCatalogue, System.Globalization.CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		public void Lire(LogCatalogue.BehFamRule parBehFamRule)
		{
			// The rule ID is the lookup key, so -1 (not yet defined) is refused before any query
			// is built.
			if (parBehFamRule.DonneesBehFamRule.IDBehFamRule == -1)
			{
				throw new IDNonDefiniException("parBehFamRule.DonneesBehFamRule.IDBehFamRule = -1");
			}

			// A rule already marked as saved is returned as it is, with no query. The mark is set
			// only after a row is read below, so a rule with no row stays unmarked and a later
			// call queries again.
			if (parBehFamRule.IsEtatSauvegarde()) return;

			// The family filter is added only when IDBehFam is set. Rule 5 in family 7 gives "...
			// WHERE nIdBehRule = 5 AND nIdBehFam = 7". With IDBehFam -1 it gives "... WHERE
			// nIdBehRule = 5", and the first row the reader returns is taken.
			string requete = "SELECT nRuleType, nIdBehav1, nIdBehav2, nIdBehav3, nIdBehav4, nIdBehav5, nQte "
				+ "FROM BehFamRule WHERE nIdBehRule = "
				+ parBehFamRule.DonneesBehFamRule.IDBehFamRule.ToString()
				+ (parBehFamRule.DonneesBehFamRule.IDBehFam != -1 ? " AND nIdBehFam = " + parBehFamRule.DonneesBehFamRule.IDBehFam.ToString() : "");

			iAnywhere.Data.AsaClient.AsaDataReader asaReader = (iAnywhere.Data.AsaClient.AsaDataReader)
				m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);

			if (asaReader.Read())
			{
				// The casts unbox, so each column must come back as a 16-bit integer, or
				// InvalidCastException is thrown. Rule type, first behaviour and quantity have no
				// DBNull check, so a NULL in any of them also throws.
				parBehFamRule.DonneesBehFamRule.RuleType = (short)asaReader.GetValue(0);
				parBehFamRule.DonneesBehFamRule.IDBehav1 = (short)asaReader.GetValue(1);
				// Behaviours two to five may be NULL. In that case the field keeps the value it
				// already had, and that prior value decides whether the behaviour is loaded below.
				if (asaReader.GetValue(2) != System.DBNull.Value)
					parBehFamRule.DonneesBehFamRule.IDBehav2 = (short)asaReader.GetValue(2);
				if (asaReader.GetValue(3) != System.DBNull.Value)
					parBehFamRule.DonneesBehFamRule.IDBehav3 = (short)asaReader.GetValue(3);
				if (asaReader.GetValue(4) != System.DBNull.Value)
					parBehFamRule.DonneesBehFamRule.IDBehav4 = (short)asaReader.GetValue(4);
				if (asaReader.GetValue(5) != System.DBNull.Value)
					parBehFamRule.DonneesBehFamRule.IDBehav5 = (short)asaReader.GetValue(5);
				parBehFamRule.DonneesBehFamRule.Quantite = (short)asaReader.GetValue(6);

				// One ADBehav serves all five slots. Each slot whose ID is not -1 gets a new Behav
				// with only its ID set, and ADBehav.Lire fills it from the Behav table.
				ADBehav adBehav = new ADBehav(m_baseCatalogue, m_cultureInfo);

				if (parBehFamRule.DonneesBehFamRule.IDBehav1 != -1)
				{
					parBehFamRule.Behav1 = new Behav();
					parBehFamRule.Behav1.DonneesBehav.ID = parBehFamRule.DonneesBehFamRule.IDBehav1;
					adBehav.Lire(parBehFamRule.Behav1);
				}
				
				if (parBehFamRule.DonneesBehFamRule.IDBehav2 != -1)
				{
					parBehFamRule.Behav2 = new Behav();
					parBehFamRule.Behav2.DonneesBehav.ID = parBehFamRule.DonneesBehFamRule.IDBehav2;
					adBehav.Lire(parBehFamRule.Behav2);
				}
				
				if (parBehFamRule.DonneesBehFamRule.IDBehav3 != -1)
				{
					parBehFamRule.Behav3 = new Behav();
					parBehFamRule.Behav3.DonneesBehav.ID = parBehFamRule.DonneesBehFamRule.IDBehav3;
					adBehav.Lire(parBehFamRule.Behav3);
				}
				
				if (parBehFamRule.DonneesBehFamRule.IDBehav4 != -1)
				{
					parBehFamRule.Behav4 = new Behav();
					parBehFamRule.Behav4.DonneesBehav.ID = parBehFamRule.DonneesBehFamRule.IDBehav4;
					adBehav.Lire(parBehFamRule.Behav4);
				}

				if (parBehFamRule.DonneesBehFamRule.IDBehav5 != -1)
				{
					parBehFamRule.Behav5 = new Behav();
					parBehFamRule.Behav5.DonneesBehav.ID = parBehFamRule.DonneesBehFamRule.IDBehav5;
					adBehav.Lire(parBehFamRule.Behav5);
				}

				parBehFamRule.EtatSauvegarde();
			}

			asaReader.Close();
		}

		public void Lire(LogCatalogue.ListeBehFamRule parListeBehFamRule, BehFam parBehFam)
		{
			// The family ID is the only filter of the list query, so it must be defined.
			if (parBehFam.DonneesBehFam.ID == -1)
			{
				throw new IDNonDefiniException("parBehFam.DonneesBehFam.ID = -1");
			}

			string requete = "SELECT nIdBehRule FROM BehFamRule WHERE nIdBehFam = "
				+ parBehFam.DonneesBehFam.ID.ToString();

			iAnywhere.Data.AsaClient.AsaDataReader asaReader = (iAnywhere.Data.AsaClient.AsaDataReader)
				m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);

			// Each row yields one rule. IDBehFam is set before the single-rule Lire, so its query
			// also filters on this family. For example, family 7 with rules 1 and 2 runs "...
			// nIdBehRule = 1 AND nIdBehFam = 7" and then the same query for rule 2.
			while (asaReader.Read())
			{
				LogCatalogue.BehFamRule regle = new BehFamRule();
				regle.DonneesBehFamRule.IDBehFamRule = (short)asaReader.GetValue(0);
				regle.DonneesBehFamRule.IDBehFam = parBehFam.DonneesBehFam.ID;
				// A row whose ID is -1 is still added, just not loaded. Every rule gets the
				// back-reference to the family.
				if (regle.DonneesBehFamRule.IDBehFamRule != -1)
				{
					Lire(regle);
				}
				regle.BehFam = parBehFam;
				parListeBehFamRule.Add(regle);
			}
			asaReader.Close();
		}

		public void Ecrire(LogCatalogue.BehFamRule parBehFamRule)
		{
			// Same insert as the two-argument form, with the flag false.
			Ecrire(parBehFamRule, false);
		}

		public void Ecrire(LogCatalogue.BehFamRule parBehFamRule, bool parEcritureEtendue)
		{
			// The family is part of the row key, so it must be set; the rule ID is written as it
			// is.
			if (parBehFamRule.DonneesBehFamRule.IDBehFam == -1)
			{
				throw new IDNonDefiniException("parBehFamRule.DonneesBehFamRule.IDBehFam = -1");
			}

			// Every column gets a plain number and never NULL. A slot holding -1 is stored as -1,
			// and Lire reads that back as no behaviour. 320 is only the builder's starting
			// capacity.
			System.Text.StringBuilder requete = new System.Text.StringBuilder(
				"INSERT INTO BehFamRule(nIdBehFam, nIdBehRule, nRuleType, nIdBehav1, nIdBehav2, nIdBehav3, nIdBehav4, nIdBehav5, nQte) values (", 320);
			requete.Append(parBehFamRule.DonneesBehFamRule.IDBehFam);
			requete.Append(", ");
			requete.Append(parBehFamRule.DonneesBehFamRule.IDBehFamRule);
			requete.Append(", ");
			requete.Append(parBehFamRule.DonneesBehFamRule.RuleType);
			requete.Append(", ");
			requete.Append(parBehFamRule.DonneesBehFamRule.IDBehav1);
			requete.Append(", ");
			requete.Append(parBehFamRule.DonneesBehFamRule.IDBehav2);
			requete.Append(", ");
			requete.Append(parBehFamRule.DonneesBehFamRule.IDBehav3);
			requete.Append(", ");
			requete.Append(parBehFamRule.DonneesBehFamRule.IDBehav4);
			requete.Append(", ");
			requete.Append(parBehFamRule.DonneesBehFamRule.IDBehav5);
			requete.Append(", ");
			requete.Append(parBehFamRule.DonneesBehFamRule.Quantite);
			requete.Append(")");
			m_baseCatalogue.Insert(requete.ToString());
		}

		public void Modifier(LogCatalogue.BehFamRule parBehFamRule)
		{
			// Hands the update to the persistence layer along with this instance's database.
			LogCataloguePersistance.ADBehFamRulePersistance.Modifier(parBehFamRule, m_baseCatalogue);
		}

		public void Modifier(LogCatalogue.BehFamRule parBehFamRule, bool parMiseAJourEtendue)
		{
			if (parBehFamRule.DonneesBehFamRule.IDBehFam == -1)
			{
				throw new IDNonDefiniException("parBehFamRule.DonneesBehFamRule.IDBehFam = -1");
			}

			// The rule ID appears in both SET and WHERE with the same value, so this can change
			// type, behaviours and quantity but cannot renumber a rule. For example, family 3 rule
			// 5 gives "... WHERE nIdBehFam = 3 AND nIdBehRule = 5".
			System.Text.StringBuilder requete = new System.Text.StringBuilder(
				"UPDATE BehFamRule SET nIdBehRule = ", 320);
			requete.Append(parBehFamRule.DonneesBehFamRule.IDBehFamRule);
			requete.Append(", nRuleType = ");
			requete.Append(parBehFamRule.DonneesBehFamRule.RuleType);
			requete.Append(", nIdBehav1 = ");
			requete.Append(parBehFamRule.DonneesBehFamRule.IDBehav1);
			requete.Append(", nIdBehav2 = ");
			requete.Append(parBehFamRule.DonneesBehFamRule.IDBehav2);
			requete.Append(", nIdBehav3 = ");
			requete.Append(parBehFamRule.DonneesBehFamRule.IDBehav3);
			requete.Append(", nIdBehav4 = ");
			requete.Append(parBehFamRule.DonneesBehFamRule.IDBehav4);
			requete.Append(", nIdBehav5 = ");
			requete.Append(parBehFamRule.DonneesBehFamRule.IDBehav5);
			requete.Append(", nQte = ");
			requete.Append(parBehFamRule.DonneesBehFamRule.Quantite);

			requete.Append(" WHERE nIdBehFam = ");
			requete.Append(parBehFamRule.DonneesBehFamRule.IDBehFam);
			requete.Append(" AND nIdBehRule = ");
			requete.Append(parBehFamRule.DonneesBehFamRule.IDBehFamRule);
			
			m_baseCatalogue.Update(requete.ToString());
		}

		public void CompleterID(LogCatalogue.Behav parBehav)
		{
			// Looks the behaviour up by name. A null name searches for the empty string, and each
			// quote is doubled so the name stays inside the SQL literal. The ID becomes the first
			// match, or -1 when there is none.
			string requete = "SELECT nIdBehav FROM Behav WHERE szBehavName = '" + (parBehav.DonneesBehav.Nom ?? "").Replace("'", "''") + "'";
			iAnywhere.Data.AsaClient.AsaDataReader asaReader = (iAnywhere.Data.AsaClient.AsaDataReader)
				m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);
			if (asaReader.Read())
			{
				parBehav.DonneesBehav.ID = (short)asaReader.GetValue(0);

			}
			else
			{
				parBehav.DonneesBehav.ID = -1;
			}
			asaReader.Close();
		}

		public bool Utilise(LogCatalogue.Behav parBehav)
		{
			// Resolving by name overwrites the ID on the caller's object, setting -1 for an
			// unknown name; no rule can point to an unknown name.
			ADBehav adBehav = new ADBehav(m_baseCatalogue, m_cultureInfo);
			adBehav.CompleterID(parBehav);
			if (parBehav.DonneesBehav.ID == -1)
			{
				return false;
			}

			// Counts rules naming this ID in any of the five slots; ID 4 gives "... nIdBehav1 = 4
			// OR nIdBehav2 = 4 OR ... OR nIdBehav5 = 4".
			System.Text.StringBuilder requete = new System.Text.StringBuilder(
				"SELECT Count(*) FROM BehFamRule WHERE nIdBehav1 = ", 300);
			requete.Append(parBehav.DonneesBehav.ID);
			requete.Append(" OR nIdBehav2 = ");
			requete.Append(parBehav.DonneesBehav.ID);
			requete.Append(" OR nIdBehav3 = ");
			requete.Append(parBehav.DonneesBehav.ID);
			requete.Append(" OR nIdBehav4 = ");
			requete.Append(parBehav.DonneesBehav.ID);
			requete.Append(" OR nIdBehav5 = ");
			requete.Append(parBehav.DonneesBehav.ID);

			iAnywhere.Data.AsaClient.AsaDataReader asaReader = (iAnywhere.Data.AsaClient.AsaDataReader)
				m_baseCatalogue.ExecuteQuery(requete.ToString(), Database.returnType.DataReader);
			if (asaReader.Read())
			{
				// The count is unboxed as a 32-bit integer, and any count above zero means the
				// behaviour is in use.
				if (((int)asaReader.GetValue(0)) > 0)
				{
					asaReader.Close();
					return true;
				}
			}
			asaReader.Close();
			return false;
		}
	}
}
