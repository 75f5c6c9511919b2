using System;
using LogASA;
using System.Globalization;
using iAnywhere.Data.AsaClient;
using LogCatalogue;
using LogCatalogue.Metier;

namespace LogADCatalogue 
{
	/// <summary>
	/// Description résumée de ADCouleurBase.
	/// </summary>
	public class ADCouleurBase 
	{
		#region Attributs

		private static ADCouleurBase _ADCouleurBase;
		/// <summary>
		/// Shared cache, replaced by each call of the parameterless constructor.
		/// </summary>
		private static ListeDCouleurBase _ListeDCouleurBase;

		private LogASA.Database m_baseCatalogue;
		private CultureInfo m_cultureInfo;

		#endregion

		#region Constructeur de l'objet

		public static ADCouleurBase getInstance()
		{
			if (_ADCouleurBase == null)
			{
				_ADCouleurBase = new ADCouleurBase() ;
			}
			return _ADCouleurBase ;
		}

		public ADCouleurBase()
		{
			_ListeDCouleurBase = new ListeDCouleurBase() ;
		}

		#endregion

		/// <summary>
		/// Méthode de lecture unitaire d'une couleurBase.
		/// </summary>
		/// <param name="parIdCouleurBase">numéro correspondant à la couleurBase désirée.</param>
		/// <param name="parBaseCatalogue">base dans laquelle est enregistré le catalogue.</param>
		/// <param name="parCultureInfo">nom de référence de la norme utilisée.</param>
		/// <returns>renvoie les informations portant sur la couleurBase.</returns>
		public DCouleurBase Lire(Int16 parIdCouleurBase, LogASA.Database parBaseCatalogue, CultureInfo parCultureInfo)
		{

			// construction de la requête 
			string Requete;
			// Always queries, even when the id is already cached. The result is then taken from
			// the cache.
			Requete = "SELECT nIdCouleurBase, szCouleurBaseName, szCouleurBaseLabel "
				+ "FROM CouleurBase "
				+ "WHERE nIdCouleurBase = " + parIdCouleurBase.ToString();

			this.ExecuterRequete(Requete, parBaseCatalogue, parCultureInfo);

			// on recherche la couleurBase demandée
			return _ListeDCouleurBase.Find(parIdCouleurBase) ;
		}

		/// <summary>
		/// Méthode de lecture unitaire d'une couleurBase.
		/// </summary>
		/// <param name="parNomCouleurBase">nom correspondant à la couleurBase désirée.</param>
		/// <param name="parBaseCatalogue">base dans laquelle est enregistré le catalogue.</param>
		/// <param name="parCultureInfo">nom de référence de la norme utilisée.</param>
		/// <returns>renvoie les informations portant sur la couleurBase.</returns>
		public DCouleurBase Lire(string parNomCouleurBase, LogASA.Database parBaseCatalogue, CultureInfo parCultureInfo)
		{

			// construction de la requête 
			string Requete;
			// Quotes are doubled, so l'ocre is sent as 'l''ocre'.
			Requete = "SELECT nIdCouleurBase, szCouleurBaseName, szCouleurBaseLabel "
				+ "FROM CouleurBase "
				+ "WHERE szCouleurBaseName = '" + EchapperTexte(parNomCouleurBase) + "'";

			this.ExecuterRequete(Requete, parBaseCatalogue, parCultureInfo);

			// on recherche la couleurBase demandée
			return _ListeDCouleurBase.Find(parNomCouleurBase) ;
		}

		/// <summary>
		/// Méthode de lecture unitaire d'une couleurBases.
		/// </summary>
		/// <param name="parBaseCatalogue">base dans laquelle est enregistré le catalogue.</param>
		/// <param name="parCultureInfo">nom de référence de la norme utilisée.</param>
		/// <returns>renvoie les informations portant sur la couleurBase.</returns>
		public ListeDCouleurBase Lire(LogASA.Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			string Requete;
			Requete = "SELECT nIdCouleurBase, szCouleurBaseName, szCouleurBaseLabel "
				+ "FROM CouleurBase";

			this.ExecuterRequete(Requete, parBaseCatalogue, parCultureInfo);

			return _ListeDCouleurBase;
		}


		/// <summary>
		/// Méthode d'execution de la requête.
		/// </summary>
		/// <param name="parRequete">requête SQL de lecture de la base données</param>
		/// <param name="parBaseCatalogue">base dans laquelle est enregistré le catalogue</param>
		/// <param name="parCultureInfo">nom de référence de la norme utilisée.</param>
		private void ExecuterRequete(string parRequete, LogASA.Database parBaseCatalogue, CultureInfo parCultureInfo)
		{

			AsaDataReader ldr;
			ldr = (AsaDataReader)parBaseCatalogue.ExecuteQuery(parRequete, Database.returnType.DataReader);
			while(ldr.Read())
			{
				// Cache entries are matched on the name, not the id, so a row with a known name
				// overwrites that entry's ID. A NULL name throws on the string cast.
				DCouleurBase couleurBase = _ListeDCouleurBase.Find((string)ldr.GetValue(1));
				if (couleurBase == null)
				{
					couleurBase = new DCouleurBase();
					_ListeDCouleurBase.Add(couleurBase);
				}
				couleurBase.ID = (System.Int16)ldr.GetValue(0);
				couleurBase.Nom = (String)ldr.GetValue(1);
				couleurBase.Libelle = (String)ldr.GetValue(2);
			}
			ldr.Close();

		}

		private static string EchapperTexte(string parTexte)
		{
			return parTexte == null ? null : parTexte.Replace("'", "''");
		}

		#region Constructeur

		/// <summary>
		/// The instance methods use these fields, and this constructor leaves the static cache
		/// untouched.
		/// </summary>
		public ADCouleurBase(LogASA.Database parBaseCatalogue, CultureInfo parCultureInfo)
		{	
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		#endregion

		#region Méthode(s)

		/// <summary>
		/// Builds new objects without using the cache and appends them. parListe is not cleared.
		/// </summary>
		public void Lire(ListeCouleurBase parListe)
		{
			// construction de la requête 
			string Requete;
			Requete = "SELECT nIdCouleurBase, szCouleurBaseName, szCouleurBaseLabel "
				+ "FROM CouleurBase";

			AsaDataReader ldr;
			ldr = (AsaDataReader)m_baseCatalogue.ExecuteQuery(Requete, Database.returnType.DataReader);
			while(ldr.Read())
			{
				CouleurBase couleurBase = new CouleurBase();
				couleurBase.DonneesCouleurBase.ID = (System.Int16)ldr.GetValue(0);
				couleurBase.DonneesCouleurBase.Nom = (String)ldr.GetValue(1);
				couleurBase.DonneesCouleurBase.Libelle = (String)ldr.GetValue(2);
				parListe.Add(couleurBase);
			}
			ldr.Close();
		}

		public CouleurBase Lire(Int16 parIDCouleurBase)
		{
			// A value of -1 means no base color, so no query is sent.
			if (parIDCouleurBase == -1)
			{
				return null;
			}

			// construction de la requête 
			string Requete;
			Requete = "SELECT nIdCouleurBase, szCouleurBaseName, szCouleurBaseLabel "
				+ "FROM CouleurBase "
				+ "WHERE nIdCouleurBase = " + parIDCouleurBase.ToString();

			AsaDataReader ldr;
			ldr = (AsaDataReader)m_baseCatalogue.ExecuteQuery(Requete, Database.returnType.DataReader);
			if (ldr.Read())
			{
				CouleurBase couleurBase = new CouleurBase();
				couleurBase.DonneesCouleurBase.ID = (System.Int16)ldr.GetValue(0);
				couleurBase.DonneesCouleurBase.Nom = (String)ldr.GetValue(1);
				couleurBase.DonneesCouleurBase.Libelle = (String)ldr.GetValue(2);
				ldr.Close();
				return couleurBase;
			}
			else
			{
				ldr.Close();
				return null;
			}
		}

		/// <summary>
		/// Looks up the ID by name. The first match wins, and -1 is set when none exists.
		/// </summary>
		public void CompleterID(CouleurBase parCouleurBase)
		{
			// construction de la requête 
			string Requete = "SELECT nIdCouleurBase "
				+ "FROM CouleurBase "
				+ "WHERE szCouleurBaseName = '" + EchapperTexte(parCouleurBase.DonneesCouleurBase.Nom) + "'";
			AsaDataReader ldr;
			ldr = (AsaDataReader)m_baseCatalogue.ExecuteQuery(Requete, LogASA.Database.returnType.DataReader);
			if(ldr.Read())
			{	
				parCouleurBase.DonneesCouleurBase.ID = (System.Int16)ldr.GetValue(0);
			}
			else
			{
				parCouleurBase.DonneesCouleurBase.ID = -1;
			}
			ldr.Close();
		}

		#endregion

	}
}
