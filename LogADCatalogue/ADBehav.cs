/*
 * Reads, creates, updates and deletes rows of the Behav table, mapping each row to a Behav object
 * through SQL text run on the shared Database. Ecrire is the saving entry point: it resolves the
 * ID from the name with CompleterID, then calls Supprimer, Modifier or Creer, so a behaviour is
 * identified by its name rather than by the ID it carried. Creer takes its new ID from
 * ObtenirNouvelID. Reads and writes set the object's saved or deleted state, and Lire skips
 * objects already marked as saved.
 */
using System;
using System.Text;
using LogASA;
using LogCataloguePersistance;
using LogCatalogue;

namespace LogADCatalogue
{
	/// <summary>
	/// Logique métier des comportements.
	/// </summary>
	public class ADBehav
	{
		private Database m_baseCatalogue;
		private System.Globalization.CultureInfo m_cultureInfo;

		public ADBehav(Database parBaseCatalogue, System.Globalization.CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		public void Lire(LogCatalogue.Behav parBehav)
		{
			if (parBehav.DonneesBehav.ID == -1)
			{
				throw new IDNonDefiniException("parBehav.DonneesBehav.ID = -1");
			}

			// Objects marked as saved are not read again, and the mark is set only when a row was
			// found.
			if (parBehav.IsEtatSauvegarde()) return;

			string requete = "SELECT szBehavName, szBehavLabel, nNature, nType FROM Behav WHERE nIdBehav = " + parBehav.DonneesBehav.ID.ToString();

			iAnywhere.Data.AsaClient.AsaDataReader asaReader = (iAnywhere.Data.AsaClient.AsaDataReader)
				m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);

			if (asaReader.Read())
			{
				// Name and label have no DBNull check, so a NULL there throws
				// InvalidCastException. Nature and type keep their prior value when the column is
				// NULL.
				parBehav.DonneesBehav.Nom = (string)asaReader.GetValue(0);
				parBehav.DonneesBehav.Libelle = (string)asaReader.GetValue(1);
				if (asaReader.GetValue(2) != System.DBNull.Value)
					parBehav.DonneesBehav.Nature = (short)asaReader.GetValue(2);
				if (asaReader.GetValue(3) != System.DBNull.Value)
					parBehav.DonneesBehav.Type = (short)asaReader.GetValue(3);
				parBehav.EtatSauvegarde();
			}

			asaReader.Close();
		}

		public void Lire(ListeBehav parListeBehav)
		{
			string requete = "SELECT nIdBehav FROM Behav";

			iAnywhere.Data.AsaClient.AsaDataReader asaReader = (iAnywhere.Data.AsaClient.AsaDataReader)
				m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);

			// Loads the whole table with one ID query, then one Lire per row. Rows with ID -1 are
			// listed without being read.
			while (asaReader.Read())
			{
				LogCatalogue.Behav adBehav = new Behav();
				adBehav.DonneesBehav.ID = (short)asaReader.GetValue(0);
				if (adBehav.DonneesBehav.ID != -1)
				{
					Lire(adBehav);
				}
				parListeBehav.Add(adBehav);
			}
			asaReader.Close();
		}

		public void Creer(LogCatalogue.Behav parBehav)
		{
			// The ID must be drawn before the text is built, since it is the first value inserted.
			ObtenirNouvelID(parBehav);

			System.Text.StringBuilder requete = new System.Text.StringBuilder("INSERT INTO Behav (nIdBehav, szBehavName, szBehavLabel, nNature, nType) VALUES (");
			requete.Append(parBehav.DonneesBehav.ID);
			requete.Append(", '");
			// Doubling each quote keeps a name containing an apostrophe inside its SQL literal.
			requete.Append((parBehav.DonneesBehav.Nom ?? "").Replace("'", "''"));
			requete.Append("', '");
			requete.Append(parBehav.DonneesBehav.Libelle.Replace("'", "''"));
			requete.Append("', ");
			requete.Append(parBehav.DonneesBehav.Nature);
			requete.Append(", ");
			requete.Append(parBehav.DonneesBehav.Type);
			requete.Append(")");
			m_baseCatalogue.Insert(requete.ToString());
			parBehav.EtatSauvegarde();
		}
		
		public void Modifier(LogCatalogue.Behav parBehav)
		{
			if (parBehav.DonneesBehav.ID == -1)
			{
				throw new IDNonDefiniException("parBehav.DonneesBehav.ID = -1");
			}
			System.Text.StringBuilder requete = new System.Text.StringBuilder(
				"UPDATE Behav SET szBehavName = '");
			requete.Append((parBehav.DonneesBehav.Nom ?? "").Replace("'", "''"));
			requete.Append("', szBehavLabel = '");
			requete.Append(parBehav.DonneesBehav.Libelle.Replace("'", "''"));
			requete.Append("', nNature = ");
			requete.Append(parBehav.DonneesBehav.Nature);
			requete.Append(", nType = ");
			requete.Append(parBehav.DonneesBehav.Type);
			requete.Append(" WHERE nIdBehav = ");
			requete.Append(parBehav.DonneesBehav.ID);
			
			m_baseCatalogue.Update(requete.ToString());
			parBehav.EtatSauvegarde();
		}

		public void Ecrire(LogCatalogue.Behav parBehav)
		{
			// The ID is replaced by the one found under the current name. If the name is found
			// with ID 12, row 12 is updated or deleted, whatever ID the object held. If the name
			// is not found, the ID becomes -1 and a new row is created.
			CompleterID(parBehav);
			if (parBehav.DonneesBehav.ID != -1)
			{
				// Deletion is reached only for a name that exists; a behaviour marked for deletion
				// whose name is unknown is created instead.
				if (parBehav.IsEtatASupprimer())
				{
					Supprimer(parBehav);
				}
				else Modifier(parBehav);
			}
			else Creer(parBehav);
		}
		
		public void Supprimer(LogCatalogue.Behav parBehav)
		{
			if (parBehav.DonneesBehav.ID == -1)
			{
				throw new IDNonDefiniException("parBehav.DonneesBehav.ID = -1");
			}
			string requete = "DELETE FROM Behav WHERE nIdBehav = " + parBehav.DonneesBehav.ID;
			m_baseCatalogue.Delete(requete);
			parBehav.EtatSupprime();
		}

		public void CompleterID(LogCatalogue.Behav parBehav)
		{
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

		public void ObtenirNouvelID(LogCatalogue.Behav parBehav)
		{
			// An empty table gives ID 0. Otherwise the new ID is the largest existing ID plus one,
			// so IDs 0, 1 and 4 give 5; gaps are not reused.
			string requete = "SELECT Count(*) FROM Behav";
			iAnywhere.Data.AsaClient.AsaDataReader asaReader = (iAnywhere.Data.AsaClient.AsaDataReader)
				m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);
			int nbr;
			if (asaReader.Read())
			{
				nbr = (int)asaReader.GetValue(0);
				if (nbr == 0)
				{
					parBehav.DonneesBehav.ID = 0;
					asaReader.Close();
					return;
				}
			}
			asaReader.Close();
			short idMax = -1;
			requete = "SELECT MAX(nIdBehav) FROM Behav";
			asaReader = (iAnywhere.Data.AsaClient.AsaDataReader)
				m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);
			if (asaReader.Read())
			{
				idMax = (short)asaReader.GetValue(0);
				idMax ++;
				parBehav.DonneesBehav.ID = idMax;

			}
			asaReader.Close();
		}
	}
}
