/*
 * Reads and writes rows of the BehTerm table, each identified by a behaviour group id and an order
 * number, and loads the linked BehGrp and Behav objects through ADBehGrp and ADBehav on the same
 * Database object. Ecrire is the entry point for saving: it calls CompleterID to resolve the group
 * id and check whether the row exists, then deletes, updates or inserts according to the object's
 * state. Creer, Modifier and Supprimer build their SQL by string concatenation and then mark the
 * object as saved or deleted. Utilise tells whether any BehTerm row refers to a given behaviour.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text;

using LogCatalogue;
using LogBase;
using LogASA;

// Using Anywhere currency library
using iAnywhere.Data.AsaClient;

namespace LogADCatalogue
{
	/// <summary>
	/// Résumé de ADBehTerm.
	/// </summary>
	public class ADBehTerm
	{
		/// <summary>
		/// Lexique : this.m_baseCatalogue ou objet.m_baseCatalogue = Adresse de la base de données BEHAVE (Connexion SQLAnywhere)
		/// Lexique : this.m_cultureInfo ou objet.m_cultureInfo= Utile pour le langage
		/// </summary>
		///
		private Database m_baseCatalogue;
		private CultureInfo m_cultureInfo;

		public ADBehTerm(Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			//Lexique : parBaseCatalogue = Adresse de la base de données BEHAVE (Connexion SQLAnywhere)
			//Lexique : parCultureInfo = Utile pour le langage
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		/// <summary>
		/// Appends one BehTerm per row of the group to the list without clearing it first. The
		/// group is read again through ADBehGrp for every row, so each term gets its own BehGrp
		/// instance rather than sharing parBehGrp.
		/// </summary>
		public void Lire(ListeBehTerm parListeBehTerm, BehGrp parBehGrp )
		{
			if(parBehGrp.DonneesBehGrp.ID == -1)
				throw new IDNonDefiniException("parBehGrp.DonneesBehGrp.ID = -1");

			// Lecture Composantes du groupe de comportement
			ADBehGrp adBehGrp = new ADBehGrp(m_baseCatalogue,m_cultureInfo);
			ADBehav adBehav = new ADBehav(m_baseCatalogue,m_cultureInfo);

			string requete = "SELECT nOrder, szTerminal, nIdBehav, nUsage " + " FROM BehTerm" +
							 " WHERE nIdBehGrp = " + parBehGrp.DonneesBehGrp.ID.ToString();

			// Execution sans controle des erreurs de la procedure
			AsaDataReader adoReaderCompo = (AsaDataReader) this.m_baseCatalogue.ExecuteQuery(requete,Database.returnType.DataReader);

			BehTerm behTerm = null;

			while(adoReaderCompo.Read())
			{
				behTerm = new BehTerm();
				behTerm.DonneesBehTerm.IDBehGrp = (short) parBehGrp.DonneesBehGrp.ID;

				// BehGrp
				if(behTerm.DonneesBehTerm.IDBehGrp != -1)
				{
					behTerm.BehGrp = new BehGrp();
					behTerm.BehGrp.DonneesBehGrp.ID = behTerm.DonneesBehTerm.IDBehGrp;

					adBehGrp.Lire(behTerm.BehGrp);
				}

				// Ordre
				behTerm.DonneesBehTerm.Ordre = (short) adoReaderCompo.GetValue(0);

				// Terminal
				if (adoReaderCompo.GetValue(1) != System.DBNull.Value)
				{
					// When the column is NULL, Terminal keeps whatever default BehTerm gives it.
					behTerm.DonneesBehTerm.Terminal = (string) adoReaderCompo.GetValue(1);
				}

				// Comportement 
				behTerm.DonneesBehTerm.IDBehav = (Int16) adoReaderCompo.GetValue(2);

				// An IDBehav of -1 leaves Behav null, and no behaviour is read.
				if(behTerm.DonneesBehTerm.IDBehav != -1)
				{
					behTerm.Behav = new Behav();
					behTerm.Behav.DonneesBehav.ID = behTerm.DonneesBehTerm.IDBehav;
					adBehav.Lire(behTerm.Behav);
				}

				// Behaviour usage
				behTerm.DonneesBehTerm.Usage = (short) adoReaderCompo.GetValue(3);

				// Listage
				parListeBehTerm.Add(behTerm);
			}

			// Fermeture
			adoReaderCompo.Close();
		}

		/// <summary>
		/// With extended writing, the behaviour is saved first so that its id can go into the new
		/// row. BehGrp is dereferenced when its id is resolved, so it must not be null.
		/// </summary>
		public void Creer(BehTerm parBehTerm, bool parEcritureEtendue)
		{

			// Enregistrement dans la base des infos Behaviour et Behaviour Group pour avoir les valeurs de IDBehav et IDBehGrp
			if(parEcritureEtendue && parBehTerm.Behav != null)
			{
				ADBehav adBehav = new ADBehav(m_baseCatalogue,m_cultureInfo);
				adBehav.Ecrire(parBehTerm.Behav);
				parBehTerm.DonneesBehTerm.IDBehav = parBehTerm.Behav.DonneesBehav.ID;
			}

			ADBehGrp adBehGrp = new ADBehGrp(m_baseCatalogue,m_cultureInfo);
			adBehGrp.CompleterID(parBehTerm.BehGrp);
			parBehTerm.DonneesBehTerm.IDBehGrp = parBehTerm.BehGrp.DonneesBehGrp.ID;

			// Creation d'un objet StringBuilder
			StringBuilder requete = new StringBuilder("INSERT INTO BehTerm" +
													" (nIdBehGrp, nOrder, szTerminal, nIdBehav, nUsage)" +
													" VALUES (",300);

			requete.Append(parBehTerm.DonneesBehTerm.IDBehGrp);
			requete.Append(", ");
			requete.Append(parBehTerm.DonneesBehTerm.Ordre);
			requete.Append(", '");
			// A null terminal is stored as an empty string. Each quote is doubled, so l'arbre is
			// written as 'l''arbre' inside the literal.
			requete.Append((parBehTerm.DonneesBehTerm.Terminal ?? "").Replace("'", "''"));
			requete.Append("', ");
			requete.Append(parBehTerm.DonneesBehTerm.IDBehav);
			requete.Append(", ");
			requete.Append(parBehTerm.DonneesBehTerm.Usage);
			requete.Append(")");

			// Execution de la procedure
			this.m_baseCatalogue.Insert(requete.ToString());

			parBehTerm.EtatSauvegarde();
		}

		/// <summary>
		/// Only the terminal, behaviour and usage columns change. The group id and order select the
		/// row and are never updated. Unlike Creer, this method does not resolve the group id, so
		/// IDBehGrp must already be set.
		/// </summary>
		public void Modifier(BehTerm parBehTerm, bool parEcritureEtendue)
		{

			if (parBehTerm.DonneesBehTerm.IDBehGrp == -1)
				throw new IDNonDefiniException("parBehTerm.DonneesBehTerm.IDBehGrp == -1");

			// Enregistrement dans la base des infos Behaviour
			if(parEcritureEtendue && parBehTerm.Behav != null)
			{
				ADBehav adBehav = new ADBehav(m_baseCatalogue,m_cultureInfo);
				adBehav.Ecrire(parBehTerm.Behav);
				parBehTerm.DonneesBehTerm.IDBehav = parBehTerm.Behav.DonneesBehav.ID;
			}

			// Creation de StringBuilder
			StringBuilder requete = new StringBuilder("UPDATE BehTerm" +
													" SET szTerminal = '");
			requete.Append((parBehTerm.DonneesBehTerm.Terminal ?? "").Replace("'", "''"));
			requete.Append("', nIdBehav = ");
			requete.Append(parBehTerm.DonneesBehTerm.IDBehav);
			requete.Append(", nUsage = ");
			requete.Append(parBehTerm.DonneesBehTerm.Usage);
			requete.Append(" WHERE nIdBehGrp = ");
			requete.Append(parBehTerm.DonneesBehTerm.IDBehGrp);
			requete.Append(" AND nOrder = ");
			requete.Append(parBehTerm.DonneesBehTerm.Ordre);

			// Execution de la requete
			this.m_baseCatalogue.Update(requete.ToString());

			parBehTerm.EtatSauvegarde();
		}

		/// <summary>
		/// The row is deleted by its group and order pair, and the object is then marked as
		/// deleted.
		/// </summary>
		public void Supprimer(BehTerm parBehTerm)
		{
			if (parBehTerm.DonneesBehTerm.IDBehGrp == -1)
				throw new IDNonDefiniException("parBehTerm.DonneesBehTerm.IDBehGrp == -1");

			string requete = "DELETE FROM BehTerm" +
				" WHERE nIdBehGrp = "+ parBehTerm.DonneesBehTerm.IDBehGrp +
				" AND nOrder = " + parBehTerm.DonneesBehTerm.Ordre;

			// Execution 
			this.m_baseCatalogue.Delete(requete);

			parBehTerm.EtatSupprime();
		}

		/// <summary>
		/// CompleterID runs first because it fills IDBehGrp, which the -1 check relies on. An
		/// existing row is deleted if it is marked for deletion and updated otherwise. A missing
		/// row that is marked for deletion is left alone.
		/// </summary>
		public void Ecrire(BehTerm parBehTerm,bool parEcritureEtendue)
		{
			
			bool completerID = this.CompleterID(parBehTerm);

			if (parBehTerm.DonneesBehTerm.IDBehGrp == -1)
				throw new IDNonDefiniException("parBehTerm.DonneesBehTerm.IDBehGrp == -1");

			if(completerID == true)
			{
				if(parBehTerm.IsEtatASupprimer())
				{
					Supprimer(parBehTerm);
				}
				else
				{
					Modifier(parBehTerm, parEcritureEtendue);
				}
			}
			else if(!parBehTerm.IsEtatASupprimer())
			{
				/// création
				Creer(parBehTerm, parEcritureEtendue);
			}

		}

		/// <summary>
		/// ADBehav.CompleterID is called first to fill the behaviour id. If the id stays -1, the
		/// method returns false without querying BehTerm.
		/// </summary>
		public bool Utilise(Behav parBehav)
		{
			ADBehav adBehav = new ADBehav(m_baseCatalogue,m_cultureInfo);
			adBehav.CompleterID(parBehav);

			if(parBehav.DonneesBehav.ID == -1)
				return false;

			// Preparation de la requete de selection 
			string requete = "SELECT Count(*) FROM BehTerm WHERE nIdBehav = "+parBehav.DonneesBehav.ID.ToString();

			// Execution de la procedure
			AsaDataReader readerBehterm = (AsaDataReader)this.m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);

			if (readerBehterm.Read())
			{
				// Unboxing with (int) requires the driver to return COUNT(*) as Int32; any other
				// boxed type throws InvalidCastException.
				if((int)readerBehterm.GetValue(0) > 0)
				{
					readerBehterm.Close();
					return true;
				}
			}
			readerBehterm.Close();

			return false;
		}

		/// <summary>
		/// Copies the resolved group id into IDBehGrp, then returns true only when a BehTerm row
		/// with this order and group already exists. The reader is closed on both return paths.
		/// </summary>
		public bool CompleterID(BehTerm  parBehTerm)
		{
			ADBehGrp adBehGrp = new ADBehGrp(m_baseCatalogue,m_cultureInfo);
			adBehGrp.CompleterID(parBehTerm.BehGrp);
			parBehTerm.DonneesBehTerm.IDBehGrp = parBehTerm.BehGrp.DonneesBehGrp.ID;

			// Recherche id de la cutback
			string requete = "SELECT Count(*) FROM BehTerm"
							 + " WHERE nOrder = " + parBehTerm.DonneesBehTerm.Ordre.ToString()
							 + " AND nIdBehGrp = " + parBehTerm.DonneesBehTerm.IDBehGrp.ToString();

			// Execution de la procedure
			AsaDataReader readerBehterm = (AsaDataReader)this.m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);

			if (readerBehterm.Read())
			{
				if((int)readerBehterm.GetValue(0) > 0)
				{
					readerBehterm.Close();
					return true;
				}
			}
			readerBehterm.Close();

			return false;
		}
	}
}
