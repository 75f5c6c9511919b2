/*
 * Reads function rows from the FonctionUT table in two separate ways. The DFonction methods take
 * the database on each call and merge rows into a static ListeDFonction shared by all instances,
 * usually reached through the getInstance singleton; they return lookups or filters over that
 * cache. The Fonction methods use the database held by the instance constructor and build a new
 * Fonction on each call, loading its parent, its link lists and its symbol through other AD
 * classes. A read by name first resolves the ID with CompleterID, then uses the ID-based read.
 */
using System;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogCatalogue;
using LogCatalogue.Metier;

namespace LogADCatalogue
{
	/// <summary>
	/// Description résumée de ADFonction.
	/// </summary>
	public class ADFonction
	{	
		/// <summary>
		/// Created on the first getInstance call and returned by every later call.
		/// </summary>
		private static ADFonction _ADFonction;
		/// <summary>
		/// Static cache of DFonction shared by every ADFonction; ExecuterRequete matches its
		/// entries by function name.
		/// </summary>
		private static ListeDFonction _ListeDFonction;
		/// <summary>
		/// Only the database constructor sets this, and the Fonction-returning methods depend on
		/// it; instances from getInstance or the parameterless constructor leave it null.
		/// </summary>
		private LogASA.Database m_baseCatalogue;
		private System.Globalization.CultureInfo m_cultureInfo;
				
		
		//-----------------------------------------------------------
		public static ADFonction getInstance()
		{
			if (_ADFonction== null)
			{
				_ADFonction = new ADFonction();
			}
			return _ADFonction;
		}

		public ADFonction()
		{
			
			// Each call to this constructor, including one made directly instead of through
			// getInstance, replaces the shared cache with an empty list, so entries read earlier
			// are no longer found.
			_ListeDFonction = new ListeDFonction();
		}
		//---------------DFonction------------------

		public DFonction Lire(short parIdFonction, LogASA.Database parBaseCatalogue, System.Globalization.CultureInfo parCultureInfo)
		{
			string requete = "SELECT nIdFonction, szFonctionName, szFonctionLabel, nType, szFonctionLabel2, nTypeSupportFixation, nIdSymbolNew " +
				"FROM FonctionUT WHERE nIdFonction = " + parIdFonction.ToString();
			ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);
			// The result is looked up in the whole cache after the merge, not taken from the rows
			// of this query.
			return _ListeDFonction.Find(parIdFonction);
		}
		public ListeDFonction Lire(LogASA.Database parBaseCatalogue, System.Globalization.CultureInfo parCultureInfo)
		{
			string requete = "SELECT nIdFonction, szFonctionName, szFonctionLabel, nType, szFonctionLabel2, nTypeSupportFixation, nIdSymbolNew FROM FonctionUT";
			ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);
			// Returns the shared list itself: later ExecuterRequete calls update the caller's list
			// until a parameterless constructor swaps in a new one.
			return _ListeDFonction;
		}
	
		public DFonction Lire(string parNomFonction, LogASA.Database parBaseCatalogue, System.Globalization.CultureInfo parCultureInfo)
		{
			string requete = "SELECT nIdFonction, szFonctionName, szFonctionLabel, nType, szFonctionLabel2, nTypeSupportFixation, nIdSymbolNew " +
				"FROM FonctionUT WHERE szFonctionName = '" + (parNomFonction ?? "").Replace("'", "''") + "'";
			ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);
			
			return _ListeDFonction.Find(parNomFonction);			
			
		}
		public ListeDFonction Lire_Type(TypeFonction parType, LogASA.Database parBaseCatalogue, System.Globalization.CultureInfo parCultureInfo)
		{
			string requete = "SELECT nIdFonction, szFonctionName, szFonctionLabel, nType, szFonctionLabel2, nTypeSupportFixation, nIdSymbolNew " +
				"FROM FonctionUT WHERE nType = " + ((short)parType).ToString();
			ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);

			// The query already filters on nType, yet this loop scans the whole cache. It returns
			// the same DFonction objects, not copies, including any of that type cached by earlier
			// reads.
			ListeDFonction searchType = new ListeDFonction();
			foreach (DFonction itr in _ListeDFonction)
			{
				if(itr.Type==(short)parType)
				{
					searchType.Add(itr);
				}
			}
			return searchType;
		}
		private void ExecuterRequete(string parRequete, LogASA.Database parBaseCatalogue, System.Globalization.CultureInfo parCultureInfo)
		{
			AsaDataReader reader = (AsaDataReader)parBaseCatalogue.ExecuteQuery(parRequete);
			
			while (reader.Read())
			{
				// Rows are matched by name, so a row whose name is already cached updates that
				// object in place; entries are never removed, so the cache only grows.
				DFonction fonction = _ListeDFonction.Find((string)reader.GetValue(1));
				if (fonction == null)
				{
					// la fonction est nouvelle
					fonction = new DFonction();
					_ListeDFonction.Add(fonction);
				}
				fonction.ID = (short)reader.GetValue(0);
				fonction.Nom = (string)reader.GetValue(1);
				fonction.Libelle = (string)reader.GetValue(2);
				fonction.Type = (short)reader.GetValue(3);
				// When a column is NULL the previous value is kept, so a reused entry keeps
				// Libelle2, TypeSupportFixation or IdSymbolNew from an earlier row.
				if (reader.GetValue(4) != DBNull.Value)
				{
					fonction.Libelle2 = (string)reader.GetValue(4);
				}
				if (reader.GetValue(5) != DBNull.Value)
				{
					fonction.TypeSupportFixation = (short)reader.GetValue(5);
				}
				if (reader.GetValue(6) != DBNull.Value)
				{
					fonction.IdSymbolNew = (short)reader.GetValue(6);
				}
			}
			reader.Close();

		}





		//-----------------

		public ADFonction(LogASA.Database parBaseCatalogue, System.Globalization.CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		public Fonction Lire(short parIDFonction)
		{
			// -1 is the undefined ID and returns null without a query; Lire(string) relies on this
			// when CompleterID finds no name.
			if (parIDFonction == -1)
			{
				return null;
			}

			string requete = "SELECT nIdFonction, szFonctionName, szFonctionLabel, nType, szFonctionLabel2, nTypeSupportFixation, nIdSymbolNew " +
						"FROM FonctionUT WHERE nIdFonction = " + parIDFonction.ToString();
			
			AsaDataReader reader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(requete);

			if (reader.Read())
			{
				// A new Fonction is built on every call; nothing here is cached, unlike the
				// DFonction methods.
				Fonction fonction = new Fonction();
				fonction.DonneesFonction.ID = (short)reader.GetValue(0);
				fonction.DonneesFonction.Nom = (string)reader.GetValue(1);
				fonction.DonneesFonction.Libelle = (string)reader.GetValue(2);
				fonction.DonneesFonction.Type = (short)reader.GetValue(3);
				if (reader.GetValue(4) != DBNull.Value)
				{
					fonction.DonneesFonction.Libelle2 = (string)reader.GetValue(4);
				}
				if (reader.GetValue(5) != DBNull.Value)
				{
					fonction.DonneesFonction.TypeSupportFixation = (short)reader.GetValue(5);
				}
				if (reader.GetValue(6) != DBNull.Value)
				{
					fonction.DonneesFonction.IdSymbolNew = (short)reader.GetValue(6);
				}

				// The dependent reads below run their own queries while this reader is still open;
				// it is closed only after they return.
				ADFonctionTree adFonctionTree = new ADFonctionTree(m_baseCatalogue, m_cultureInfo);
				fonction.Parent = adFonctionTree.Lire(fonction);

				ADLienGammeFonction adLienGammeFonction = new ADLienGammeFonction(m_baseCatalogue, m_cultureInfo);
				adLienGammeFonction.Lire(fonction.ListeLienGammeFonction, fonction, null);

				ADLienGammeFonctionCouleurUT adLienGammeFonctionCouleurUT = new ADLienGammeFonctionCouleurUT(m_baseCatalogue, m_cultureInfo);
				adLienGammeFonctionCouleurUT.Lire(fonction.ListeLienGammeFonctionCouleurUT, fonction, false);

				// -1 means no symbol, so ADSymbolNew is called only when an ID is set.
				if (fonction.DonneesFonction.IdSymbolNew != -1)
				{
					ADSymbolNew adSymbolNew = new ADSymbolNew(m_baseCatalogue, m_cultureInfo);
					fonction.SymbolNew = adSymbolNew.Lire(fonction.DonneesFonction.IdSymbolNew);
				}
				

				reader.Close();
				
				return fonction;
			}

			reader.Close();

			return null;
		}

		public Fonction Lire(string parNomFonction)
		{
			// Only the empty string returns null at once; a null name reaches CompleterID, which
			// searches it as ''.
			if (parNomFonction == "")
			{
				return null;
			}

			Fonction fonction = new Fonction();
			fonction.DonneesFonction.Nom = parNomFonction;
			// Resolving the name first means an unknown name gives ID -1, which the ID overload
			// turns into null.
			CompleterID(fonction);

			return Lire(fonction.DonneesFonction.ID);
		}

		public void Lire(ListeFonction parListeFonction, TypeFonction parType)
		{
			string requete = "SELECT nIdFonction FROM FonctionUT WHERE nType = " + ((short)parType).ToString();

			AsaDataReader reader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(requete);

			// Each ID loads a full Fonction, with its own nested queries, while this reader stays
			// open. Results are appended to the list, which is not cleared first.
			while (reader.Read())
			{
				Fonction fonction = Lire((short)reader.GetValue(0));
				if (fonction != null)
				{
					parListeFonction.Add(fonction);
				}
			}

			reader.Close();
		}

		public void CompleterID(Fonction parFonction)
		{
			string requete = "SELECT nIdFonction FROM FonctionUT WHERE szFonctionName = '" + (parFonction.DonneesFonction.Nom ?? "").Replace("'", "''") + "'";

			AsaDataReader reader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(requete);

			// The first matching row wins; no match sets -1.
			if (reader.Read())
			{
				parFonction.DonneesFonction.ID = (short)reader.GetValue(0);
			}
			else
			{
				parFonction.DonneesFonction.ID = -1;
			}
			
			reader.Close();
		}
	}
}
