using System;
using LogASA;
using System.Globalization;
using iAnywhere.Data.AsaClient;
using LogCatalogue;
using LogCatalogue.Metier;

namespace LogADCatalogue 
{
	/// <summary>
	/// Description résumée de ADMatiere.
	/// </summary>
	public class ADMatiere
	{
		#region Attributs

		/// <summary>
		/// Shared by every ADMatiere instance. _ListeDMatiere is a cache that only grows across
		/// reads and is emptied whenever the parameterless constructor runs.
		/// </summary>
		private static ADMatiere _ADMatiere;
		private static ListeDMatiere _ListeDMatiere;

		private LogASA.Database m_baseCatalogue;
		private CultureInfo m_cultureInfo;

		#endregion

		#region Constructeur de l'objet

		/// <summary>
		/// Created on the first call. Any later new ADMatiere() also empties the cache that this
		/// instance reads.
		/// </summary>
		public static ADMatiere getInstance()
		{
			if (_ADMatiere == null)
			{
				_ADMatiere = new ADMatiere() ;
			}
			return _ADMatiere ;
		}

		/// <summary>
		/// This empties the static _ListeDMatiere for all users, including the getInstance object.
		/// </summary>
		public ADMatiere()
		{
			_ListeDMatiere = new ListeDMatiere() ;
		}

		#endregion

		/// <summary>
		/// Méthode de lecture unitaire d'une matiere.
		/// </summary>
		/// <param name="parIdMatiere">numéro correspondant à la matiere désirée.</param>
		/// <param name="parBaseCatalogue">base dans laquelle est enregistré le catalogue.</param>
		/// <param name="parCultureInfo">nom de référence de la norme utilisée.</param>
		/// <returns>renvoie les informations portant sur la matiere.</returns>
		public DMatiere Lire(Int16 parIdMatiere, LogASA.Database parBaseCatalogue, CultureInfo parCultureInfo)
		{

			// construction de la requête 
			string Requete;
			Requete = "SELECT nIdMatiere, szMatiereName, szMatiereLabel, "
				+ "nIdGamme, szPictureMatiereFileName, szDescMatiereFileName, nType, nOrder "
				+ "FROM MatiereUT "
				+ "WHERE nIdMatiere = " + parIdMatiere.ToString();

			// Rows are merged into the shared cache, and the result is looked up there. A matiere
			// read earlier stays in the cache even if its row no longer exists.
			this.ExecuterRequete(Requete, parBaseCatalogue, parCultureInfo);

			// on recherche la matiere demandée
			return _ListeDMatiere.Find(parIdMatiere) ;
		}

		/// <summary>
		/// Méthode de lecture unitaire d'une matiere.
		/// </summary>
		/// <param name="parNomMatiere">nom correspondant à la matiere désirée.</param>
		/// <param name="parBaseCatalogue">base dans laquelle est enregistré le catalogue.</param>
		/// <param name="parCultureInfo">nom de référence de la norme utilisée.</param>
		/// <returns>renvoie les informations portant sur la matiere.</returns>
		public DMatiere Lire(string parNomMatiere, LogASA.Database parBaseCatalogue, CultureInfo parCultureInfo)
		{

			// construction de la requête 
			string Requete;
			Requete = "SELECT nIdMatiere, szMatiereName, szMatiereLabel, "
				+ "nIdGamme, szPictureMatiereFileName, szDescMatiereFileName, nType, nOrder "
				+ "FROM MatiereUT "
				+ "WHERE szMatiereName = '" + EchapperTexte(parNomMatiere) + "'";

			this.ExecuterRequete(Requete, parBaseCatalogue, parCultureInfo);

			// on recherche la matiere demandée
			return _ListeDMatiere.Find(parNomMatiere) ;
		}

		/// <summary>
		/// Méthode de lecture unitaire d'une matieres.
		/// </summary>
		/// <param name="parBaseCatalogue">base dans laquelle est enregistré le catalogue.</param>
		/// <param name="parCultureInfo">nom de référence de la norme utilisée.</param>
		/// <returns>renvoie les informations portant sur la matiere.</returns>
		public ListeDMatiere Lire(LogASA.Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			string Requete;
			Requete = "SELECT nIdMatiere, szMatiereName, szMatiereLabel, "
				+ "nIdGamme, szPictureMatiereFileName, szDescMatiereFileName, nType, nOrder "
				+ "FROM MatiereUT "
				+ "ORDER BY nOrder ";

			this.ExecuterRequete(Requete, parBaseCatalogue, parCultureInfo);

			// This returns the shared cache itself, not a copy. Entries already cached keep their
			// earlier position, so ORDER BY nOrder only orders the ones added by this call.
			return _ListeDMatiere;
		}

		/// <summary>
		/// Méthode de lecture unitaire d'une matieres.
		/// </summary>
		/// <param name="parBaseCatalogue">base dans laquelle est enregistré le catalogue.</param>
		/// <param name="parCultureInfo">nom de référence de la norme utilisée.</param>
		/// <returns>renvoie les informations portant sur la matiere.</returns>
		public ListeDMatiere Lire_Gamme(Int16 parIdGamme, LogASA.Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			string Requete;
			Requete = "SELECT nIdMatiere, szMatiereName, szMatiereLabel, "
				+ "nIdGamme, szPictureMatiereFileName, szDescMatiereFileName, nType, nOrder "
				+ "FROM MatiereUT "
				+ "WHERE nIdGamme = " + parIdGamme.ToString()
				+ " ORDER BY nOrder ";

			this.ExecuterRequete(Requete, parBaseCatalogue, parCultureInfo);

			ListeDMatiere listeMatiereDonnees = new ListeDMatiere();
			// The cache can hold matieres of other gammes from earlier reads, so it is filtered on
			// IDGamme here.
			foreach(DMatiere matiereDonnees in _ListeDMatiere)
			{
				if (matiereDonnees.IDGamme == parIdGamme)
				{
					listeMatiereDonnees.Add(matiereDonnees);
				}
			}
			return listeMatiereDonnees;
		}

		/// <summary>
		/// Méthode d'execution de la requête.
		/// </summary>
		/// <param name="parRequete">requête SQL de lecture de la base données</param>
		/// <param name="parBaseCatalogue">base dans laquelle est enregistré le catalogue</param>
		/// <param name="parCultureInfo">nom de référence de la norme utilisée.</param>
		private void ExecuterRequete(string parRequete, LogASA.Database parBaseCatalogue, CultureInfo parCultureInfo)
		{

			// Each row updates the cached DMatiere with the same ID or adds a new one. Only column
			// 5 may be NULL. A NULL in any other column makes its cast throw. A NULL description
			// keeps the value cached earlier.
			AsaDataReader ldr;
			ldr = (AsaDataReader)parBaseCatalogue.ExecuteQuery(parRequete, Database.returnType.DataReader);
			while(ldr.Read())
			{
				DMatiere matiere = _ListeDMatiere.Find((System.Int16)ldr.GetValue(0));
				if (matiere == null)
				{
					matiere = new DMatiere();
					_ListeDMatiere.Add(matiere);
				}
				matiere.ID = (System.Int16)ldr.GetValue(0);
				matiere.Nom = (String)ldr.GetValue(1);
				matiere.Libelle = (String)ldr.GetValue(2);
				matiere.IDGamme = (System.Int16)ldr.GetValue(3);
				matiere.FichierImage = (String)ldr.GetValue(4);
				if(ldr.GetValue(5)!= System.DBNull.Value)
				{
					matiere.FichierDescriptif = (String)ldr.GetValue(5);
				}
				matiere.Type = (System.Int16)ldr.GetValue(6);
				matiere.Ordre = (System.Int16)ldr.GetValue(7);
			}
			ldr.Close();

		}

		private static string EchapperTexte(string parTexte)
		{
			// Doubles single quotes. A null name stays null, and concatenation then turns it into
			// an empty string literal.
			return parTexte == null ? null : parTexte.Replace("'", "''");
		}

		#region Constructeur

		/// <summary>
		/// Used by the Matiere and Gamme methods below. It never touches the static cache.
		/// </summary>
		public ADMatiere(LogASA.Database parBaseCatalogue, CultureInfo parCultureInfo)
		{	
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		#endregion

		#region Méthode(s)

		public void Lire(Gamme parGamme, bool parLectureEtendue)
		{
			string Requete;
			Requete = "SELECT nIdMatiere, szMatiereName, szMatiereLabel, "
				+ "nIdGamme, szPictureMatiereFileName, szDescMatiereFileName, nType, nOrder "
				+ "FROM MatiereUT "
				+ "WHERE nIdGamme = " + parGamme.DonneesGamme.ID.ToString()
				+ " ORDER BY nOrder ";

			this.Lire(parGamme.ListeMatiere, Requete, parLectureEtendue);
		}

		public void Lire(ListeMatiere parListe, Int16 parIDGamme)
		{
			string Requete;
			Requete = "SELECT nIdMatiere, szMatiereName, szMatiereLabel, "
				+ "nIdGamme, szPictureMatiereFileName, szDescMatiereFileName, nType, nOrder "
				+ "FROM MatiereUT "
				+ "WHERE nIdGamme = " + parIDGamme.ToString()
				+ " ORDER BY nOrder ";

			this.Lire(parListe, Requete, false);
		}

		public void Lire(ListeMatiere parListe, bool parLectureEtendue)
		{
			string Requete;
			Requete = "SELECT nIdMatiere, szMatiereName, szMatiereLabel, "
				+ "nIdGamme, szPictureMatiereFileName, szDescMatiereFileName, nType, nOrder "
				+ "FROM MatiereUT "
				+ "ORDER BY nOrder";

			this.Lire(parListe, Requete, parLectureEtendue);
		}

		/// <summary>
		/// Appends to parListe. A plain read sets Gamme. An extended read loads the finitions
		/// instead and leaves Gamme unset.
		/// </summary>
		public void Lire(ListeMatiere parListe, string parRequete, bool parLectureEtendue)
		{
			ADGamme adGamme = new ADGamme(m_baseCatalogue, m_cultureInfo);
			ADFinition adFinition = new ADFinition(m_baseCatalogue, m_cultureInfo);

			AsaDataReader ldr;
			ldr = (AsaDataReader)m_baseCatalogue.ExecuteQuery(parRequete, Database.returnType.DataReader);
			while(ldr.Read())
			{
				Matiere matiere = new Matiere();
				matiere.DonneesMatiere.ID = (System.Int16)ldr.GetValue(0);
				matiere.DonneesMatiere.Nom = (String)ldr.GetValue(1);
				matiere.DonneesMatiere.Libelle = (String)ldr.GetValue(2);
				matiere.DonneesMatiere.IDGamme = (System.Int16)ldr.GetValue(3);
				matiere.DonneesMatiere.FichierImage = (String)ldr.GetValue(4);
				if(ldr.GetValue(5)!= System.DBNull.Value)
				{
					matiere.DonneesMatiere.FichierDescriptif = (String)ldr.GetValue(5);
				}
				matiere.DonneesMatiere.Type = (System.Int16)ldr.GetValue(6);
				matiere.DonneesMatiere.Ordre = (System.Int16)ldr.GetValue(7);
				if (parLectureEtendue == false)
				{
					matiere.Gamme = adGamme.Lire(matiere.DonneesMatiere.IDGamme);
				}
				else
				{
					adFinition.Lire(matiere, parLectureEtendue);
				}
				parListe.Add(matiere);
			}
			ldr.Close();
		}

		public Matiere Lire(Int16 parIDMatiere, bool parLectureEtendue)
		{
			// An id of -1 returns null without any query.
			if (parIDMatiere == -1)
			{
				return null;
			}

			// construction de la requête 
			string Requete;
			Requete = "SELECT nIdMatiere, szMatiereName, szMatiereLabel, "
				+ "nIdGamme, szPictureMatiereFileName, szDescMatiereFileName, nType, nOrder "
				+ "FROM MatiereUT "
				+ "WHERE nIdMatiere = " + parIDMatiere.ToString();
			return this.Lire(Requete, parLectureEtendue);
		}

		public Matiere Lire(Int16 parIDMatiere)
		{
			return this.Lire(parIDMatiere, false);
		}

		public Matiere Lire(string parRequete, bool parLectureEtendue)
		{
			AsaDataReader ldr;
			ldr = (AsaDataReader)m_baseCatalogue.ExecuteQuery(parRequete, Database.returnType.DataReader);
			if(ldr.Read())
			{
				Matiere matiere = new Matiere();
				matiere.DonneesMatiere.ID = (System.Int16)ldr.GetValue(0);
				matiere.DonneesMatiere.Nom = (String)ldr.GetValue(1);
				matiere.DonneesMatiere.Libelle = (String)ldr.GetValue(2);
				matiere.DonneesMatiere.IDGamme = (System.Int16)ldr.GetValue(3);
				matiere.DonneesMatiere.FichierImage = (String)ldr.GetValue(4);
				if(ldr.GetValue(5)!= System.DBNull.Value)
				{
					matiere.DonneesMatiere.FichierDescriptif = (String)ldr.GetValue(5);
				}
				matiere.DonneesMatiere.Type = (System.Int16)ldr.GetValue(6);
				matiere.DonneesMatiere.Ordre = (System.Int16)ldr.GetValue(7);
				if (parLectureEtendue == false)
				{
					ADGamme adGamme = new ADGamme(m_baseCatalogue, m_cultureInfo);
					matiere.Gamme = adGamme.Lire(matiere.DonneesMatiere.IDGamme);
				}
				else
				{
					ADFinition adFinition = new ADFinition(m_baseCatalogue, m_cultureInfo);
					adFinition.Lire(matiere, parLectureEtendue);
				}
				ldr.Close();
				return matiere;
			}
			else
			{
				ldr.Close();
				return null;
			}
		}

		/// <summary>
		/// Gamme is resolved first, so the lookup uses its current id. A matiere matches on name,
		/// gamme and type together. The first match wins, and -1 is set when there is none.
		/// </summary>
		public void CompleterID(Matiere parMatiere)
		{
			if(parMatiere.Gamme != null)
			{
				ADGamme adGamme = new ADGamme(m_baseCatalogue, m_cultureInfo);
				adGamme.CompleterID(parMatiere.Gamme);
				parMatiere.DonneesMatiere.IDGamme = parMatiere.Gamme.DonneesGamme.ID;
			}
			// construction de la requête 
			string Requete = "SELECT nIdMatiere "
				+ "FROM MatiereUT "
				+ "WHERE szMatiereName = '" + EchapperTexte(parMatiere.DonneesMatiere.Nom) + "'"
				+ " AND nIdGamme = " + parMatiere.DonneesMatiere.IDGamme.ToString()
				+ " AND nType = " + parMatiere.DonneesMatiere.Type.ToString();

			AsaDataReader ldr;
			ldr = (AsaDataReader)m_baseCatalogue.ExecuteQuery(Requete, LogASA.Database.returnType.DataReader);
			if(ldr.Read())
			{	
				parMatiere.DonneesMatiere.ID = (System.Int16)ldr.GetValue(0);
			}
			else
			{
				parMatiere.DonneesMatiere.ID = -1;
			}
			ldr.Close();
		}

		#endregion

	}
}
