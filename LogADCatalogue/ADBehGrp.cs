/*
 * Reads, inserts, updates and deletes BehGrp rows for a BehGrp object, building the SQL text and
 * running it on the catalogue database. Ecrire is the write entry point: it first looks up the ID
 * by name through CompleterID, then deletes, updates or creates. Creer takes a new ID from
 * ObtenirNouvelID before inserting. With the extended flag, the group's BehTerm list is read or
 * written through ADBehTerm on the same database and culture. Each successful operation ends by
 * setting the object's saved or deleted state.
 */
using System;
using System.Text ;
using LogASA;
using System.Globalization;
using iAnywhere.Data.AsaClient;
using LogCatalogue;

namespace LogADCatalogue 
{
	/// <summary>
	/// Description résumée de ADBehGrp.
	/// </summary>
	public class ADBehGrp
	{
		#region Attributs

		/// <summary>
		/// Handed on to every ADBehTerm created here, so terms use the same database as their
		/// group.
		/// </summary>
		private LogASA.Database m_baseCatalogue;
		private CultureInfo m_cultureInfo;

		#endregion

		#region Constructeur

		public ADBehGrp(LogASA.Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		#endregion

		#region Méthode(s)

		public void Lire(BehGrp parBehGrp)
		{
			Lire(parBehGrp, false);
		}

		public void Lire(BehGrp parBehGrp, bool parLectureEtendue)
		{
			if (parBehGrp.DonneesBehGrp.ID == -1)
			{
				throw new IDNonDefiniException("parBehGrp.DonneesBehGrp.ID = -1");
			}

			// An object already in the saved state is not read again, so changes made in memory
			// are kept.
			if (parBehGrp.IsEtatSauvegarde())
			{
				return;
			}

			// construction de la requête 
			string Requete;
			Requete = "SELECT szBehGrpName, szBehGrpLabel "
				+ "FROM BehGrp "
				+ "WHERE nIdBehGrp = " + parBehGrp.DonneesBehGrp.ID.ToString();

			AsaDataReader ldr;
			ldr = (AsaDataReader)m_baseCatalogue.ExecuteQuery(Requete, Database.returnType.DataReader);
			// If no row matches, the fields stay as they were and the object is not marked as
			// saved.
			if(ldr.Read())
			{	
				parBehGrp.DonneesBehGrp.Nom = (String)ldr.GetValue(0);
				parBehGrp.DonneesBehGrp.Libelle = (String)ldr.GetValue(1);
				if (parLectureEtendue)
				{
					ADBehTerm adBehTerm = new ADBehTerm(m_baseCatalogue, m_cultureInfo);
					adBehTerm.Lire(parBehGrp.ListeBehTerm, parBehGrp);
				}
				parBehGrp.EtatSauvegarde();
			}
			ldr.Close();
		}

		/// <summary>
		/// Any ID already in the object is replaced by the one from ObtenirNouvelID.
		/// </summary>
		public void Creer(BehGrp parBehGrp, bool parEcritureEtendue)
		{
			// on obtient un nouvel ID
			ObtenirNouvelID(parBehGrp);

			StringBuilder Requete = new StringBuilder("INSERT INTO BehGrp (", 300);
			Requete.Append("nIdBehGrp, ");
			Requete.Append("szBehGrpName, ");
			Requete.Append("szBehGrpLabel");
			Requete.Append(") VALUES (");
			Requete.Append(parBehGrp.DonneesBehGrp.ID);
			Requete.Append(", '");
			// Single quotes are doubled so that a name like l'eau is stored as written inside the
			// quoted literal.
			Requete.Append(EchapperTexte(parBehGrp.DonneesBehGrp.Nom));
			Requete.Append("', '");
			Requete.Append(parBehGrp.DonneesBehGrp.Libelle.Replace("'", "''"));
			Requete.Append("')");

			m_baseCatalogue.Insert(Requete.ToString());

			if (parEcritureEtendue)
			{
				if (parBehGrp.ListeBehTerm.Count > 0)
				{
					ADBehTerm adBehTerm = new ADBehTerm(m_baseCatalogue, m_cultureInfo);
					foreach(BehTerm behTerm in parBehGrp.ListeBehTerm)
					{
						adBehTerm.Ecrire(behTerm, parEcritureEtendue);
					}
				}
			}

			parBehGrp.EtatSauvegarde();
		}

		public void Modifier(BehGrp parBehGrp, bool parEcritureEtendue)
		{
			if (parBehGrp.DonneesBehGrp.ID == -1)
			{
				throw new IDNonDefiniException("parBehGrp.DonneesBehGrp.ID = -1");
			}

			// construction de la requête 
			StringBuilder Requete = new StringBuilder("UPDATE BehGrp SET ");
			Requete.Append("szBehGrpName = '");
			Requete.Append(EchapperTexte(parBehGrp.DonneesBehGrp.Nom));
			Requete.Append("', ");
			Requete.Append("szBehGrpLabel = '");
			Requete.Append(parBehGrp.DonneesBehGrp.Libelle.Replace("'", "''"));
			Requete.Append("' WHERE nIdBehGrp = ");
			Requete.Append(parBehGrp.DonneesBehGrp.ID);

			m_baseCatalogue.Update(Requete.ToString());

			if (parEcritureEtendue)
			{
				if (parBehGrp.ListeBehTerm.Count > 0)
				{
					ADBehTerm adBehTerm = new ADBehTerm(m_baseCatalogue, m_cultureInfo);
					foreach(BehTerm behTerm in parBehGrp.ListeBehTerm)
					{
						adBehTerm.Ecrire(behTerm, parEcritureEtendue);
					}
				}
			}

			parBehGrp.EtatSauvegarde();
		}

		/// <summary>
		/// Only the group row is deleted; the terms in ListeBehTerm are not touched here.
		/// </summary>
		public void Supprimer(BehGrp parBehGrp, bool parEcritureEtendue)
		{
			if (parBehGrp.DonneesBehGrp.ID == -1)
			{
				throw new IDNonDefiniException("parBehGrp.DonneesBehGrp.ID = -1");
			}

			// construction de la requête 
			string Requete = "DELETE FROM BehGrp "
				+ "WHERE nIdBehGrp = " + parBehGrp.DonneesBehGrp.ID;

			m_baseCatalogue.Delete(Requete);
			
			parBehGrp.EtatSupprime();
		}

		/// <summary>
		/// Row found by name and marked for deletion gives Supprimer, found and not marked gives
		/// Modifier, not found and not marked gives Creer, and not found but marked does nothing.
		/// </summary>
		public void Ecrire(BehGrp parBehGrp, bool parEcritureEtendue)
		{
			// on met a jour l'ID en fonction de la DB
			CompleterID(parBehGrp);

			// on ecrit
			if (parBehGrp.DonneesBehGrp.ID != -1)
			{
				if (parBehGrp.IsEtatASupprimer())
				{
					Supprimer(parBehGrp, parEcritureEtendue);
				}
				else
				{
					Modifier(parBehGrp, parEcritureEtendue);
				}
			}
			else if (!parBehGrp.IsEtatASupprimer())
			{
				Creer(parBehGrp, parEcritureEtendue);
			}
		}

		/// <summary>
		/// The ID is matched by name only, and the database value always overrides the one in
		/// memory; with no match it becomes -1.
		/// </summary>
		public void CompleterID(BehGrp parBehGrp)
		{
			// construction de la requête 
			string Requete = "SELECT nIdBehGrp "
				+ "FROM BehGrp "
				+ "WHERE szBehGrpName = '" + EchapperTexte(parBehGrp.DonneesBehGrp.Nom) + "'";

			AsaDataReader ldr;
			ldr = (AsaDataReader)m_baseCatalogue.ExecuteQuery(Requete, LogASA.Database.returnType.DataReader);
			if(ldr.Read())
			{	
				parBehGrp.DonneesBehGrp.ID = (System.Int16)ldr.GetValue(0);
			}
			else
			{
				parBehGrp.DonneesBehGrp.ID = -1;
			}
			ldr.Close();
		}

		/// <summary>
		/// An empty table gives ID 0; otherwise the ID is MAX plus one, so stored IDs 0, 3 and 7
		/// give 8.
		/// </summary>
		public void ObtenirNouvelID(BehGrp parBehGrp)
		{
			// construction de la requête 
			string Requete = "SELECT Count(*) "
				+ "FROM BehGrp";
			AsaDataReader ldr;
			ldr = (AsaDataReader)m_baseCatalogue.ExecuteQuery(Requete, LogASA.Database.returnType.DataReader);
			if(ldr.Read())
			{
				System.Int32 nbi = (System.Int32)ldr.GetValue(0);
				// The count is checked first because MAX over an empty table yields NULL, which
				// the Int16 cast below cannot take.
				if (nbi == 0)
				{
					parBehGrp.DonneesBehGrp.ID = 0;
					ldr.Close();
					return;
				}
			}
			ldr.Close();

			System.Int16 nbID = -1;

			// construction de la requête 
			Requete = "SELECT MAX(nIdBehGrp) "
				+ "FROM BehGrp";
			ldr = (AsaDataReader)m_baseCatalogue.ExecuteQuery(Requete, LogASA.Database.returnType.DataReader);
			if(ldr.Read())
			{	
				nbID = (System.Int16)ldr.GetValue(0);
				nbID++;
				parBehGrp.DonneesBehGrp.ID = nbID;
			}
			ldr.Close();
		}

		/// <summary>
		/// Null passes through unchanged; otherwise each single quote is doubled.
		/// </summary>
		private static string EchapperTexte(string parTexte)
		{
			return parTexte == null ? null : parTexte.Replace("'", "''");
		}

		#endregion

	}
}
