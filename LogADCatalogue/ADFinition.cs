/*
 * Reads finish records from the FinitionUT table through an ASA data reader and turns each row
 * into finish objects, in two separate styles. The methods that take the database and culture as
 * arguments merge every row into one static cache list keyed by finish name through
 * ExecuterRequete, then look up or filter that shared cache, so rows loaded by earlier calls stay
 * in memory. The methods used through the constructor that stores a database and culture build a
 * fresh Finition per row and, unless told not to, load its range, material, three colors and
 * default finish through ADGamme, ADMatiere, ADCouleur and a nested ADFinition. CompleterID works
 * the other way: it fills a finish's foreign IDs from its related objects, then searches for the
 * row's own ID. Every full SELECT lists the same thirteen columns in the same order, and the
 * readers depend on that order by index.
 */
using System;
using LogPreference;
using LogASA;
using iAnywhere.Data.AsaClient;
using LogCataloguePersistance;
using System.Globalization;
using LogCatalogue;

namespace LogADCatalogue
{
	#region La classe ADFinition
	/// <summary>
	/// The shared instance from getInstance works on the static cache, while instances built with a
	/// database and culture read into lists supplied by the caller; the two styles share nothing
	/// but the static fields.
	/// </summary>
	public class ADFinition
	{
		#region Variables locales
		//statiques
		static private ADFinition _ADFinition;
		/// <summary>
		/// Shared by every instance and every cache-style read. Rows are merged by name, so a
		/// finish name maps to one cached object as long as additions go only through
		/// ExecuterRequete.
		/// </summary>
		static private LogCatalogue.Metier.ListeDFinition _ListeDFinition;

		//others
		private Database m_baseCatalogue;
		private CultureInfo m_cultureInfo;
		#endregion

		#region Méthodes de classe
		/// <summary>
		/// The first call runs the parameterless constructor, which also resets the static cache;
		/// later calls return the same object and leave the cache untouched.
		/// </summary>
		static public ADFinition getInstance()
		{
			if (_ADFinition == null)
				_ADFinition = new ADFinition();
			return _ADFinition;
		}

		/// <summary>
		/// Doubles each single quote so a name can sit inside a quoted SQL literal, e.g. l'or
		/// becomes l''or. A null name stays null, and string concatenation then turns it into an
		/// empty literal ''.
		/// </summary>
		static private string EchapperChaine(string parValeur)
		{
			return parValeur == null ? null : parValeur.Replace("'", "''");
		}
		#endregion

		#region Constructeur
		/// <summary>
		/// Replaces the static cache with a new empty list. Every call to this constructor
		/// therefore makes later cache-style reads start empty, and a list returned earlier by
		/// Lire(Database, CultureInfo) is no longer updated.
		/// </summary>
		public ADFinition()
		{
			_ListeDFinition = new LogCatalogue.Metier.ListeDFinition();
		}
		#endregion

		#region Méthodes d'accès aux données
		/// <summary>
		/// The query only merges the matching row into the cache; the result comes from a cache
		/// lookup by ID, so the caller gets the shared cached object and not a copy.
		/// </summary>
		public DFinition Lire(short parIdFinition, Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			string vRequete;

			//Construction de la requête
			vRequete = "SELECT nIdFinition, szFinitionName, szFinitionLabel, nIdGamme, nIdMatiere, szPictureFinitionFileName, szDescFinitionFileName, nIdCouleurPlaque, nIdCouleurEnjoliveur, nIdCouleurInsert, nIdFinitionWellavioDefaut, nType, nOrder FROM FinitionUT " +
				"WHERE nIdFinition = " + parIdFinition.ToString();

			//Exécution de la requête
			ExecuterRequete(vRequete, parBaseCatalogue, parCultureInfo);
			return _ListeDFinition.Find(parIdFinition);
		}

		/// <summary>
		/// Same as the ID lookup, but by name. The name is escaped before it goes into the literal,
		/// and the result is found in the cache by name.
		/// </summary>
		public DFinition Lire(string parNomFinition, Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			string vRequete;

			//Construction de la requête
			vRequete = "SELECT nIdFinition, szFinitionName, szFinitionLabel, nIdGamme, nIdMatiere, szPictureFinitionFileName, szDescFinitionFileName, nIdCouleurPlaque, nIdCouleurEnjoliveur, nIdCouleurInsert, nIdFinitionWellavioDefaut, nType, nOrder FROM FinitionUT " +
				"WHERE szFinitionName = '" + EchapperChaine(parNomFinition) + "'";

			//Exécution de la requête
			ExecuterRequete(vRequete, parBaseCatalogue, parCultureInfo);
			return _ListeDFinition.Find(parNomFinition);
		}

		/// <summary>
		/// The query only loads rows into the cache. The result is built by filtering the whole
		/// cache on IDGamme, so it also includes matching entries cached by earlier calls, in the
		/// order each entry first entered the cache. The returned list is new, but its elements are
		/// the shared cached objects.
		/// </summary>
		public LogCatalogue.Metier.ListeDFinition Lire_Gamme(short parIdGamme, Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			string vRequete;
			LogCatalogue.Metier.ListeDFinition vListe = new LogCatalogue.Metier.ListeDFinition();

			//Construction de la requête
			vRequete = "SELECT nIdFinition, szFinitionName, szFinitionLabel, nIdGamme, nIdMatiere, szPictureFinitionFileName, szDescFinitionFileName, nIdCouleurPlaque, nIdCouleurEnjoliveur, nIdCouleurInsert, nIdFinitionWellavioDefaut, nType, nOrder FROM FinitionUT " +
				"WHERE nIdGamme = " + parIdGamme.ToString() + " ORDER BY nOrder";

			//Exécution de la requête
			ExecuterRequete(vRequete, parBaseCatalogue, parCultureInfo);

			// Walks the entire shared cache, not just the rows this query returned.
			foreach(DFinition vDFinition in _ListeDFinition)
			{
				if (vDFinition.IDGamme == parIdGamme)
				{
					vListe.Add(vDFinition);
				}
			}
			return vListe;
		}

		/// <summary>
		/// Same load-then-filter pattern as Lire_Gamme, keyed on IDMatiere alone.
		/// </summary>
		public LogCatalogue.Metier.ListeDFinition Lire_Matiere(short parIdMatiere, Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			string vRequete;
			LogCatalogue.Metier.ListeDFinition vListe = new LogCatalogue.Metier.ListeDFinition();

			//Construction de la requête
			vRequete = "SELECT nIdFinition, szFinitionName, szFinitionLabel, nIdGamme, nIdMatiere, szPictureFinitionFileName, szDescFinitionFileName, nIdCouleurPlaque, nIdCouleurEnjoliveur, nIdCouleurInsert, nIdFinitionWellavioDefaut, nType, nOrder FROM FinitionUT " +
				"WHERE nIdMatiere = " + parIdMatiere.ToString();

			//Exécution de la requête
			ExecuterRequete(vRequete, parBaseCatalogue, parCultureInfo);

			foreach(DFinition vDFinition in _ListeDFinition)
			{
				if (vDFinition.IDMatiere == parIdMatiere)
				{
					vListe.Add(vDFinition);
				}
			}
			return vListe;
		}

		/// <summary>
		/// Load-then-filter on both material and range; an entry is kept only when both IDs match.
		/// </summary>
		public LogCatalogue.Metier.ListeDFinition Lire_MatiereGamme(short parIdMatiere, short parIdGamme, Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			string vRequete;
			LogCatalogue.Metier.ListeDFinition vListe = new LogCatalogue.Metier.ListeDFinition();

			//Construction de la requête
			vRequete = "SELECT nIdFinition, szFinitionName, szFinitionLabel, nIdGamme, nIdMatiere, szPictureFinitionFileName, szDescFinitionFileName, nIdCouleurPlaque, nIdCouleurEnjoliveur, nIdCouleurInsert, nIdFinitionWellavioDefaut, nType, nOrder FROM FinitionUT " +
				"WHERE nIdMatiere = " + parIdMatiere.ToString() + " AND nIdGamme = " + parIdGamme.ToString();

			//Exécution de la requête
			ExecuterRequete(vRequete, parBaseCatalogue, parCultureInfo);

			foreach(DFinition vDFinition in _ListeDFinition)
			{
				if ((vDFinition.IDMatiere == parIdMatiere) && (vDFinition.IDGamme == parIdGamme))
				{
					vListe.Add(vDFinition);
				}
			}
			return vListe;
		}

		/// <summary>
		/// Load-then-filter on material, range and type; all three must match.
		/// </summary>
		public LogCatalogue.Metier.ListeDFinition Lire_MatiereGammeType(short parIdMatiere, short parIdGamme, short parType, Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			string vRequete;
			LogCatalogue.Metier.ListeDFinition vListe = new LogCatalogue.Metier.ListeDFinition();

			//Construction de la requête
			vRequete = "SELECT nIdFinition, szFinitionName, szFinitionLabel, nIdGamme, nIdMatiere, szPictureFinitionFileName, szDescFinitionFileName, nIdCouleurPlaque, nIdCouleurEnjoliveur, nIdCouleurInsert, nIdFinitionWellavioDefaut, nType, nOrder FROM FinitionUT " +
				"WHERE nIdMatiere = " + parIdMatiere.ToString() + " AND nIdGamme = " + parIdGamme.ToString() + " AND nType = " + parType.ToString();

			//Exécution de la requête
			ExecuterRequete(vRequete, parBaseCatalogue, parCultureInfo);

			foreach(DFinition vDFinition in _ListeDFinition)
			{
				if ((vDFinition.IDMatiere == parIdMatiere) && (vDFinition.IDGamme == parIdGamme) && (vDFinition.Type == parType))
				{
					vListe.Add(vDFinition);
				}
			}
			return vListe;
		}

		/// <summary>
		/// Load-then-filter on range and type; the query here puts the space before WHERE, not
		/// after FROM FinitionUT.
		/// </summary>
		public LogCatalogue.Metier.ListeDFinition Lire_GammeType(short parIdGamme, short parType, Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			string vRequete;
			LogCatalogue.Metier.ListeDFinition vListe = new LogCatalogue.Metier.ListeDFinition();

			//Construction de la requête
			vRequete = "SELECT nIdFinition, szFinitionName, szFinitionLabel, nIdGamme, nIdMatiere, szPictureFinitionFileName, szDescFinitionFileName, nIdCouleurPlaque, nIdCouleurEnjoliveur, nIdCouleurInsert, nIdFinitionWellavioDefaut, nType, nOrder FROM FinitionUT" +
				" WHERE nIdGamme = " + parIdGamme.ToString() +" AND nType = " + parType.ToString() + " ORDER BY nOrder";

			//Exécution de la requête
			ExecuterRequete(vRequete, parBaseCatalogue, parCultureInfo);
			
			foreach(DFinition vDFinition in _ListeDFinition)
			{
				if ((vDFinition.IDGamme == parIdGamme) && (vDFinition.Type == parType))
				{
					vListe.Add(vDFinition);
				}
			}
			return vListe;
		}

		/// <summary>
		/// Load-then-filter on material and type.
		/// </summary>
		public LogCatalogue.Metier.ListeDFinition Lire_MatiereType(short parIdMatiere, short parType, Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			string vRequete;
			LogCatalogue.Metier.ListeDFinition vListe = new LogCatalogue.Metier.ListeDFinition();

			//Construction de la requête
			vRequete = "SELECT nIdFinition, szFinitionName, szFinitionLabel, nIdGamme, nIdMatiere, szPictureFinitionFileName, szDescFinitionFileName, nIdCouleurPlaque, nIdCouleurEnjoliveur, nIdCouleurInsert, nIdFinitionWellavioDefaut, nType, nOrder FROM FinitionUT " +
				"WHERE nIdMatiere = " + parIdMatiere.ToString() + " AND nType = " + parType.ToString();

			//Exécution de la requête
			ExecuterRequete(vRequete, parBaseCatalogue, parCultureInfo);
			
			foreach(DFinition vDFinition in _ListeDFinition)
			{
				if ((vDFinition.IDMatiere == parIdMatiere) && (vDFinition.Type == parType))
				{
					vListe.Add(vDFinition);
				}
			}
			return vListe;
		}

		/// <summary>
		/// Keeps cached finishes that use the color's ID in any of the plate, trim or insert slots
		/// and also belong to the color's range. The two conditions are checked in nested ifs
		/// against the cache.
		/// </summary>
		public LogCatalogue.Metier.ListeDFinition Lire_DCouleur(DCouleur parDCouleur, Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			string vRequete;
			LogCatalogue.Metier.ListeDFinition vListe = new LogCatalogue.Metier.ListeDFinition();

			//Construction de la requête
			vRequete = "SELECT nIdFinition, szFinitionName, szFinitionLabel, nIdGamme, nIdMatiere, szPictureFinitionFileName, szDescFinitionFileName, nIdCouleurPlaque, nIdCouleurEnjoliveur, nIdCouleurInsert, nIdFinitionWellavioDefaut, nType, nOrder FROM FinitionUT " +
				"WHERE nIdCouleurPlaque = " + parDCouleur.ID.ToString() + " OR nIdCouleurEnjoliveur = " + parDCouleur.ID.ToString() + " OR nIdCouleurInsert = " + parDCouleur.ID.ToString() + " AND nIdGamme = " + parDCouleur.IDGamme.ToString() + " ORDER BY nOrder";

			//Exécution de la requête
			ExecuterRequete(vRequete, parBaseCatalogue, parCultureInfo);
			
			foreach(DFinition vDFinition in _ListeDFinition)
			{
				// Example: for a color with ID 7 and range 2, a finish with plate 3, trim 7 and
				// range 2 is kept, while the same finish in range 5 is dropped by the inner test.
				if ((vDFinition.IDCouleurPlaque == parDCouleur.ID) || (vDFinition.IDCouleurEnjoliveur == parDCouleur.ID) || (vDFinition.IDCouleurInsert == parDCouleur.ID))
				{
					if (vDFinition.IDGamme == parDCouleur.IDGamme)
					{
						vListe.Add(vDFinition);
					}
				}
			}
			return vListe;
		}

		/// <summary>
		/// Loads every row and returns the static cache list itself. Callers hold the same object
		/// that later cache-style reads modify, until the parameterless constructor replaces the
		/// field.
		/// </summary>
		public LogCatalogue.Metier.ListeDFinition Lire(Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			string vRequete;

			//Construction de la requête
			vRequete = "SELECT nIdFinition, szFinitionName, szFinitionLabel, nIdGamme, nIdMatiere, szPictureFinitionFileName, szDescFinitionFileName, nIdCouleurPlaque, nIdCouleurEnjoliveur, nIdCouleurInsert, nIdFinitionWellavioDefaut, nType, nOrder FROM FinitionUT";

			//Exécution de la requête
			ExecuterRequete(vRequete, parBaseCatalogue, parCultureInfo);
			return _ListeDFinition;
		}

		/// <summary>
		/// Merges each row into the static cache: the row's name (column 1) is the key. A known
		/// name updates the cached object in place; an unknown name adds a new one. It returns
		/// nothing; callers read the cache afterward.
		/// </summary>
		private void ExecuterRequete(string parRequete, Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			AsaDataReader vRequete;

			//Exécution de la requête
			vRequete = (AsaDataReader)parBaseCatalogue.ExecuteQuery (parRequete, Database.returnType.DataReader);

			//Lectures des enregistrements
			while (vRequete.Read())
			{
				// The merge key is the name, so two rows with the same name but different IDs end
				// up as one cached object holding the values of the last row read.
				DFinition vDFinition = _ListeDFinition.Find((string)vRequete.GetValue(1));
				if (vDFinition == null)
				{
					vDFinition = new DFinition();
					// The object is added before its fields are set. This works because the list
					// holds the same reference that is filled below.
					_ListeDFinition.Add(vDFinition);
				}

				// Unboxing with (short) requires the column to come back as exactly Int16; another
				// numeric type or DBNull throws InvalidCastException.
				vDFinition.ID = (short)vRequete.GetValue(0);
				vDFinition.Nom = (string)vRequete.GetValue(1);
				// Only the label (column 2) and the description file (column 6) may be NULL. When
				// they are, the field keeps its previous cached value, or its default on a new
				// object.
				if(vRequete.GetValue(2) != System.DBNull.Value)
				{
					vDFinition.Libelle = (string)vRequete.GetValue(2);
				}
				vDFinition.IDGamme = (short)vRequete.GetValue(3);
				vDFinition.IDMatiere = (short)vRequete.GetValue(4);
				// The image file name is cast without a DBNull check, so the column must be
				// non-null.
				vDFinition.FichierImage = (string)vRequete.GetValue(5);
				if(vRequete.GetValue(6) != System.DBNull.Value)
				{
					vDFinition.FichierDescriptif = (string)vRequete.GetValue(6);
				}
				vDFinition.IDCouleurPlaque = (short)vRequete.GetValue(7);
				vDFinition.IDCouleurEnjoliveur = (short)vRequete.GetValue(8);
				vDFinition.IDCouleurInsert = (short)vRequete.GetValue(9);
				vDFinition.IDFinitionWellavioDefaut = (short)vRequete.GetValue(10);
				vDFinition.Type = (short)vRequete.GetValue(11);
				vDFinition.Ordre = (short)vRequete.GetValue(12);
			}

			//Fermeture du curseur
			vRequete.Close();
		}
		#endregion

		#region Méthodes d'accès aux données
		/// <summary>
		/// Constructor for instance-style reads. It stores the connection and culture, which are
		/// passed to every helper accessor created later, and leaves the static cache untouched.
		/// </summary>
		public ADFinition(Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		/// <summary>
		/// Fills the color's own finish list with finishes that use the color in any slot. The
		/// parentheses group the three color tests, so the range condition applies to all of them.
		/// </summary>
		public void Lire(LogCatalogue.Couleur parCouleur, bool parLectureEtendue)
		{
			string vRequete;

			//Construction de la requête
			vRequete = "SELECT nIdFinition, szFinitionName, szFinitionLabel, nIdGamme, nIdMatiere, szPictureFinitionFileName, szDescFinitionFileName, nIdCouleurPlaque, nIdCouleurEnjoliveur, nIdCouleurInsert, nIdFinitionWellavioDefaut, nType, nOrder FROM FinitionUT " +
				"WHERE (nIdCouleurPlaque = " + parCouleur.DonneesCouleur.ID.ToString() + " OR nIdCouleurEnjoliveur = " + parCouleur.DonneesCouleur.ID.ToString() + " OR nIdCouleurInsert = " + parCouleur.DonneesCouleur.ID.ToString() +
				") AND nIdGamme = " + parCouleur.DonneesCouleur.IDGamme.ToString() + " ORDER BY nOrder ";

			//Exécution de la requête
			Lire(parCouleur.ListeFinition, vRequete, parLectureEtendue);
		}

		/// <summary>
		/// Always passes false for the extended flag, so each finish read here gets its related
		/// range, material, colors and default finish loaded.
		/// </summary>
		public void Lire(LogCatalogue.ListeFinition parListe, short parIDGamme, short parIDMatiere, short parType)
		{
			string vRequete;

			//Construction de la requête
			vRequete = "SELECT nIdFinition, szFinitionName, szFinitionLabel, nIdGamme, nIdMatiere, szPictureFinitionFileName, szDescFinitionFileName, nIdCouleurPlaque, nIdCouleurEnjoliveur, nIdCouleurInsert, nIdFinitionWellavioDefaut, nType, nOrder FROM FinitionUT " +
				"WHERE nIdGamme = " + parIDGamme.ToString() + " AND nIdMatiere = " + parIDMatiere.ToString() + " AND nType = " + parType.ToString() + " ORDER BY nOrder ";

			//Exécution de la requête
			Lire(parListe, vRequete, false);
		}

		/// <summary>
		/// Appends finishes of one range and type, sorted by nOrder, to the caller's list.
		/// </summary>
		public void Lire(LogCatalogue.ListeFinition parListe, short parIDGamme, short parType, bool parLectureEtendue)
		{
			string vRequete;

			//Construction de la requête
			vRequete = "SELECT nIdFinition, szFinitionName, szFinitionLabel, nIdGamme, nIdMatiere, szPictureFinitionFileName, szDescFinitionFileName, nIdCouleurPlaque, nIdCouleurEnjoliveur, nIdCouleurInsert, nIdFinitionWellavioDefaut, nType, nOrder FROM FinitionUT " +
				"WHERE nIdGamme = " + parIDGamme.ToString() + " AND nType = " + parType.ToString() + " ORDER BY nOrder ";

			//Exécution de la requête
			Lire(parListe, vRequete, parLectureEtendue);
		}

		/// <summary>
		/// Fills the material's finish list using both its range and its own ID, so a material ID
		/// reused in another range does not pull in those finishes.
		/// </summary>
		public void Lire(LogCatalogue.Matiere parMatiere, bool parLectureEtendue)
		{
			string vRequete;

			//Construction de la requête
			vRequete = "SELECT nIdFinition, szFinitionName, szFinitionLabel, nIdGamme, nIdMatiere, szPictureFinitionFileName, szDescFinitionFileName, nIdCouleurPlaque, nIdCouleurEnjoliveur, nIdCouleurInsert, nIdFinitionWellavioDefaut, nType, nOrder FROM FinitionUT " +
				"WHERE nIdGamme = " + parMatiere.DonneesMatiere.IDGamme.ToString() + " AND nIdMatiere = " +
				parMatiere.DonneesMatiere.ID.ToString() + " ORDER BY nOrder ";

			//Exécution de la requête
			Lire(parMatiere.ListeFinition, vRequete, parLectureEtendue);
		}

		/// <summary>
		/// Same as the previous overload, restricted further to one type.
		/// </summary>
		public void Lire(LogCatalogue.Matiere parMatiere, short parType, bool parLectureEtendue)
		{
			string vRequete;

			//Construction de la requête
			vRequete = "SELECT nIdFinition, szFinitionName, szFinitionLabel, nIdGamme, nIdMatiere, szPictureFinitionFileName, szDescFinitionFileName, nIdCouleurPlaque, nIdCouleurEnjoliveur, nIdCouleurInsert, nIdFinitionWellavioDefaut, nType, nOrder FROM FinitionUT " +
				"WHERE nIdGamme = " + parMatiere.DonneesMatiere.IDGamme.ToString() + " AND nIdMatiere = " +
				parMatiere.DonneesMatiere.ID.ToString() + " AND nType = " + parType.ToString() + " ORDER BY nOrder ";

			//Exécution de la requête
			Lire(parMatiere.ListeFinition, vRequete, parLectureEtendue);
		}

		/// <summary>
		/// Shared reader for the overloads above. parRequete must return the thirteen columns in
		/// the standard order. Rows are appended to parListe, and nothing here checks for entries
		/// already in it, so two calls with the same list add the rows twice.
		/// </summary>
		public void Lire(LogCatalogue.ListeFinition parListe, string parRequete, bool parLectureEtendue)
		{
			AsaDataReader vRequete;
			LogCatalogue.Finition vFinition;

			// The helper accessors are created once per call and reused for every row; they share
			// this instance's connection and culture.
			ADGamme vADGamme = new ADGamme(m_baseCatalogue, m_cultureInfo);
			ADMatiere vADMatiere = new ADMatiere(m_baseCatalogue, m_cultureInfo);
			// A nested accessor loads each default finish through Lire(short), which does its own
			// related-object loading.
			ADFinition vADFinition = new ADFinition(m_baseCatalogue, m_cultureInfo);
			ADCouleur vADCouleur = new ADCouleur(m_baseCatalogue, m_cultureInfo);


			//Exécution de la requête
			vRequete = (AsaDataReader)m_baseCatalogue.ExecuteQuery (parRequete, Database.returnType.DataReader);

			//Lectures des enregistrements
			while (vRequete.Read())
			{
				// A new object is built for every row. Unlike the cache-style reads, nothing is
				// shared or merged across calls.
				vFinition = new LogCatalogue.Finition();
				vFinition.DonneesFinition.ID = (short)vRequete.GetValue(0);
				vFinition.DonneesFinition.Nom = (string)vRequete.GetValue(1);
				if (vRequete.GetValue(2) != System.DBNull.Value)
				{
					vFinition.DonneesFinition.Libelle = (string)vRequete.GetValue(2);
				}
				vFinition.DonneesFinition.IDGamme = (short)vRequete.GetValue(3);
				vFinition.DonneesFinition.IDMatiere = (short)vRequete.GetValue(4);
				vFinition.DonneesFinition.FichierImage = (string)vRequete.GetValue(5);
				if (vRequete.GetValue(6) != System.DBNull.Value)
				{
					vFinition.DonneesFinition.FichierDescriptif = (string)vRequete.GetValue(6);
				}
				vFinition.DonneesFinition.IDCouleurPlaque = (short)vRequete.GetValue(7);
				vFinition.DonneesFinition.IDCouleurEnjoliveur = (short)vRequete.GetValue(8);
				vFinition.DonneesFinition.IDCouleurInsert = (short)vRequete.GetValue(9);
				vFinition.DonneesFinition.IDFinitionWellavioDefaut = (short)vRequete.GetValue(10);
				vFinition.DonneesFinition.Type = (short)vRequete.GetValue(11);
				vFinition.DonneesFinition.Ordre = (short)vRequete.GetValue(12);

				// When parLectureEtendue is true, related objects are skipped and only the raw IDs
				// in DonneesFinition are filled; when false, each row costs up to six more
				// lookups.
				if (!parLectureEtendue)
				{
					vFinition.Gamme = vADGamme.Lire(vFinition.DonneesFinition.IDGamme);
					vFinition.Matiere = vADMatiere.Lire(vFinition.DonneesFinition.IDMatiere);
					vFinition.CouleurPlaque = vADCouleur.Lire(vFinition.DonneesFinition.IDCouleurPlaque);
					vFinition.CouleurEnjoliveur = vADCouleur.Lire(vFinition.DonneesFinition.IDCouleurEnjoliveur);
					vFinition.CouleurInsert = vADCouleur.Lire(vFinition.DonneesFinition.IDCouleurInsert);
					// For a finish that names itself as its default, e.g. ID 12 with default 12,
					// this gives a separate Finition for 12 whose own default points back to
					// itself, not the object being built.
					vFinition.FinitionWellavioDefaut = vADFinition.Lire(vFinition.DonneesFinition.IDFinitionWellavioDefaut);
				}

				parListe.Add(vFinition);
			}

			//Fermeture du curseur
			vRequete.Close();
		}

		/// <summary>
		/// Returns null for -1, the value CompleterID writes when no row matches and the
		/// colour-based overload writes for a missing insert. A -1 coming from those paths
		/// therefore reads back as no finish.
		/// </summary>
		public LogCatalogue.Finition Lire(short parIDFinition)
		{
			AsaDataReader vRequete;
			LogCatalogue.Finition vFinition;
			ADGamme vADGamme;
			ADMatiere vADMatiere;
			ADCouleur vADCouleur;
			ADFinition vADFinitionWellavioDefaut;

			string vRequeteLectureFinition;

			// Returning early also avoids a query for an ID no row is expected to have.
			if (parIDFinition == -1)
				return null;

			vRequeteLectureFinition = "SELECT nIdFinition, szFinitionName, szFinitionLabel, nIdGamme, nIdMatiere, szPictureFinitionFileName, szDescFinitionFileName, nIdCouleurPlaque, nIdCouleurEnjoliveur, nIdCouleurInsert, nIdFinitionWellavioDefaut, nType, nOrder FROM FinitionUT " +
				"WHERE nIdFinition = " + parIDFinition.ToString();

			//Exécution de la requête
			vRequete = (AsaDataReader)m_baseCatalogue.ExecuteQuery (vRequeteLectureFinition, Database.returnType.DataReader);

			//Lectures des enregistrements
			if (vRequete.Read())
			{
				// Only the first row is read; the query filters on the ID, so at most one row is
				// expected.
				vFinition = new LogCatalogue.Finition();
				vFinition.DonneesFinition.ID = (short)vRequete.GetValue(0);
				vFinition.DonneesFinition.Nom = (string)vRequete.GetValue(1);
				if (vRequete.GetValue(2) != System.DBNull.Value)
				{
					vFinition.DonneesFinition.Libelle = (string)vRequete.GetValue(2);
				}
				vFinition.DonneesFinition.IDGamme = (short)vRequete.GetValue(3);
				vFinition.DonneesFinition.IDMatiere = (short)vRequete.GetValue(4);
				vFinition.DonneesFinition.FichierImage = (string)vRequete.GetValue(5);
				if (vRequete.GetValue(6) != System.DBNull.Value)
				{
					vFinition.DonneesFinition.FichierDescriptif = (string)vRequete.GetValue(6);
				}
				vFinition.DonneesFinition.IDCouleurPlaque = (short)vRequete.GetValue(7);
				vFinition.DonneesFinition.IDCouleurEnjoliveur = (short)vRequete.GetValue(8);
				vFinition.DonneesFinition.IDCouleurInsert = (short)vRequete.GetValue(9);
				vFinition.DonneesFinition.IDFinitionWellavioDefaut = (short)vRequete.GetValue(10);
				vFinition.DonneesFinition.Type = (short)vRequete.GetValue(11);
				vFinition.DonneesFinition.Ordre = (short)vRequete.GetValue(12);

				// Related objects are always loaded here; this overload has no extended-read
				// switch.
				vADGamme = new ADGamme(m_baseCatalogue, m_cultureInfo);
				vFinition.Gamme = vADGamme.Lire(vFinition.DonneesFinition.IDGamme);

				vADMatiere = new ADMatiere(m_baseCatalogue, m_cultureInfo);
				vFinition.Matiere = vADMatiere.Lire(vFinition.DonneesFinition.IDMatiere);

				vADCouleur = new ADCouleur(m_baseCatalogue, m_cultureInfo);
				vFinition.CouleurPlaque = vADCouleur.Lire(vFinition.DonneesFinition.IDCouleurPlaque);
				vFinition.CouleurEnjoliveur = vADCouleur.Lire(vFinition.DonneesFinition.IDCouleurEnjoliveur);
				vFinition.CouleurInsert = vADCouleur.Lire(vFinition.DonneesFinition.IDCouleurInsert);

				// Example: finish 12 with default 30 starts a nested read of 30, while finish 12
				// with default 12 points to itself. Without this test a self-default would read
				// itself again and again without end.
				if (vFinition.DonneesFinition.IDFinitionWellavioDefaut != vFinition.DonneesFinition.ID)
				{
					vADFinitionWellavioDefaut = new ADFinition(m_baseCatalogue, m_cultureInfo);
					vFinition.FinitionWellavioDefaut = vADFinitionWellavioDefaut.Lire(vFinition.DonneesFinition.IDFinitionWellavioDefaut);
				}
				else
					vFinition.FinitionWellavioDefaut = vFinition;

				//Fermeture du curseur
				vRequete.Close();

				// The reader is closed on both the found and not-found paths before returning.
				return vFinition;
			}

			//Fermeture du curseur
			vRequete.Close();
			return null;
		}

		/// <summary>
		/// Finds the finish made of exactly these plate, trim and insert colors. Plate and trim are
		/// required, and the insert is optional.
		/// </summary>
		public LogCatalogue.Finition Lire(LogCatalogue.Couleur parCouleurPlaque, LogCatalogue.Couleur parCouleurEnjoliveur, LogCatalogue.Couleur parCouleurInsert)
		{
			AsaDataReader vRequete;
			LogCatalogue.Finition vFinition;
			ADGamme vADGamme;
			ADMatiere vADMatiere;
			ADFinition vADFinitionWellavioDefaut;
			// -1 stands for no insert, so the query then matches rows whose insert column holds
			// -1.
			short vIDCouleurInsert = -1;

			if (parCouleurPlaque == null || parCouleurEnjoliveur == null)
				return null;

			// CompleterID runs on each supplied color before its DonneesCouleur.ID is put into the
			// query below.
			ADCouleur vADCouleur = new ADCouleur(m_baseCatalogue, m_cultureInfo);
			vADCouleur.CompleterID(parCouleurPlaque);
			vADCouleur.CompleterID(parCouleurEnjoliveur);
			if (parCouleurInsert != null)
			{
				vADCouleur.CompleterID(parCouleurInsert);
				vIDCouleurInsert = parCouleurInsert.DonneesCouleur.ID;
			}

			// The range comes from the plate color alone; the trim and insert colors' ranges are
			// not checked.
			string vRequeteLectureFinition = "SELECT nIdFinition, szFinitionName, szFinitionLabel, nIdGamme, nIdMatiere, szPictureFinitionFileName, szDescFinitionFileName, nIdCouleurPlaque, nIdCouleurEnjoliveur, nIdCouleurInsert, nIdFinitionWellavioDefaut, nType, nOrder FROM FinitionUT " +
				"WHERE nIdCouleurPlaque = " + parCouleurPlaque.DonneesCouleur.ID.ToString() + " AND nIdCouleurEnjoliveur = " + parCouleurEnjoliveur.DonneesCouleur.ID.ToString() + " AND nIdCouleurInsert = " + vIDCouleurInsert.ToString() +
				" AND nIdGamme = " + parCouleurPlaque.DonneesCouleur.IDGamme.ToString();

			//Exécution de la requête
			vRequete = (AsaDataReader)m_baseCatalogue.ExecuteQuery (vRequeteLectureFinition, Database.returnType.DataReader);

			//Lectures des enregistrements
			if (vRequete.Read())
			{
				// Only the first matching row is used, even if several finishes share these
				// colors.
				vFinition = new LogCatalogue.Finition();
				vFinition.DonneesFinition.ID = (short)vRequete.GetValue(0);
				vFinition.DonneesFinition.Nom = (string)vRequete.GetValue(1);
				if (vRequete.GetValue(2) != System.DBNull.Value)
				{
					vFinition.DonneesFinition.Libelle = (string)vRequete.GetValue(2);
				}
				vFinition.DonneesFinition.IDGamme = (short)vRequete.GetValue(3);
				vFinition.DonneesFinition.IDMatiere = (short)vRequete.GetValue(4);
				vFinition.DonneesFinition.FichierImage = (string)vRequete.GetValue(5);
				if (vRequete.GetValue(6) != System.DBNull.Value)
				{
					vFinition.DonneesFinition.FichierDescriptif = (string)vRequete.GetValue(6);
				}
				vFinition.DonneesFinition.IDCouleurPlaque = (short)vRequete.GetValue(7);
				vFinition.DonneesFinition.IDCouleurEnjoliveur = (short)vRequete.GetValue(8);
				vFinition.DonneesFinition.IDCouleurInsert = (short)vRequete.GetValue(9);
				vFinition.DonneesFinition.IDFinitionWellavioDefaut = (short)vRequete.GetValue(10);
				vFinition.DonneesFinition.Type = (short)vRequete.GetValue(11);
				vFinition.DonneesFinition.Ordre = (short)vRequete.GetValue(12);

				vADGamme = new ADGamme(m_baseCatalogue, m_cultureInfo);
				vFinition.Gamme = vADGamme.Lire(vFinition.DonneesFinition.IDGamme);

				vADMatiere = new ADMatiere(m_baseCatalogue, m_cultureInfo);
				vFinition.Matiere = vADMatiere.Lire(vFinition.DonneesFinition.IDMatiere);

				// Reuses the color accessor created above for the lookups.
				vFinition.CouleurPlaque = vADCouleur.Lire(vFinition.DonneesFinition.IDCouleurPlaque);
				vFinition.CouleurEnjoliveur = vADCouleur.Lire(vFinition.DonneesFinition.IDCouleurEnjoliveur);
				vFinition.CouleurInsert = vADCouleur.Lire(vFinition.DonneesFinition.IDCouleurInsert);

				// No self-reference test here. If the default is this same finish, Lire(short)
				// returns a second object for it, and that object points to itself, so the chain
				// stops after one extra read.
				vADFinitionWellavioDefaut = new ADFinition(m_baseCatalogue, m_cultureInfo);
				vFinition.FinitionWellavioDefaut = vADFinitionWellavioDefaut.Lire(vFinition.DonneesFinition.IDFinitionWellavioDefaut);

				//Fermeture du curseur
				vRequete.Close();
				return vFinition;
			}

			//Fermeture du curseur
			vRequete.Close();
			return null;
		}

		/// <summary>
		/// Resolves parFinition's database ID from its content. First it fills each foreign ID from
		/// the related object, resolving that object's ID first, then it searches for a row with
		/// identical values. Related objects that are null leave their existing ID in
		/// DonneesFinition unchanged.
		/// </summary>
		public void CompleterID(LogCatalogue.Finition parFinition)
		{
			// The foreign IDs must be set before the query below is built, because the query
			// matches on them.
			if (parFinition.Gamme != null)
			{
				ADGamme vADGamme = new ADGamme(m_baseCatalogue, m_cultureInfo);
				vADGamme.CompleterID(parFinition.Gamme);
				parFinition.DonneesFinition.IDGamme = parFinition.Gamme.DonneesGamme.ID;
			}
			
			if (parFinition.Matiere != null)
			{
				ADMatiere vADMatiere = new ADMatiere(m_baseCatalogue, m_cultureInfo);
				vADMatiere.CompleterID(parFinition.Matiere);
				parFinition.DonneesFinition.IDMatiere = parFinition.Matiere.DonneesMatiere.ID;
			}

			if (parFinition.CouleurPlaque != null)
			{
				ADCouleur vADCouleur = new ADCouleur(m_baseCatalogue, m_cultureInfo);
				vADCouleur.CompleterID(parFinition.CouleurPlaque);
				parFinition.DonneesFinition.IDCouleurPlaque = parFinition.CouleurPlaque.DonneesCouleur.ID;
			}
			
			if (parFinition.CouleurEnjoliveur != null)
			{
				ADCouleur vADCouleur = new ADCouleur(m_baseCatalogue, m_cultureInfo);
				vADCouleur.CompleterID(parFinition.CouleurEnjoliveur);
				parFinition.DonneesFinition.IDCouleurEnjoliveur = parFinition.CouleurEnjoliveur.DonneesCouleur.ID;
			}
			
			if (parFinition.CouleurInsert != null)
			{
				ADCouleur vADCouleur = new ADCouleur(m_baseCatalogue, m_cultureInfo);
				vADCouleur.CompleterID(parFinition.CouleurInsert);
				parFinition.DonneesFinition.IDCouleurInsert = parFinition.CouleurInsert.DonneesCouleur.ID;
			}

			// A finish that is its own default is skipped to avoid endless recursion. Otherwise
			// the default finish is resolved recursively in the same way.
			if (parFinition.FinitionWellavioDefaut != null && parFinition.FinitionWellavioDefaut != parFinition)
			{
				ADFinition vADFinition = new ADFinition(m_baseCatalogue, m_cultureInfo);
				vADFinition.CompleterID(parFinition.FinitionWellavioDefaut);
				parFinition.DonneesFinition.IDFinitionWellavioDefaut = parFinition.FinitionWellavioDefaut.DonneesFinition.ID;
			}

			string vRequete;
			AsaDataReader vCurseur;

			// Matches on name, range, material, the three colors, default finish and type. Label,
			// image, description file and order are not compared, so two rows differing only in
			// those count as the same finish.
			vRequete = "SELECT nIdFinition FROM FinitionUT WHERE szFinitionName = '" +
				EchapperChaine(parFinition.DonneesFinition.Nom) + "' AND nIdGamme = " + parFinition.DonneesFinition.IDGamme.ToString() + " AND nIdMatiere = " + parFinition.DonneesFinition.IDMatiere.ToString() +
				" AND nIdCouleurPlaque = " + parFinition.DonneesFinition.IDCouleurPlaque.ToString() + " AND nIdCouleurEnjoliveur = " + parFinition.DonneesFinition.IDCouleurEnjoliveur.ToString() + " AND nIdCouleurInsert = " + parFinition.DonneesFinition.IDCouleurInsert.ToString() +
				" AND nIdFinitionWellavioDefaut = " + parFinition.DonneesFinition.IDFinitionWellavioDefaut.ToString() + " AND nType = " + parFinition.DonneesFinition.Type.ToString();

			vCurseur = (AsaDataReader)m_baseCatalogue.ExecuteQuery (vRequete, Database.returnType.DataReader);
			// The first matching row supplies the ID. With no match the ID becomes -1, which
			// Lire(short) treats as no finish.
			if (vCurseur.Read())
				parFinition.DonneesFinition.ID = (short)vCurseur.GetValue(0);
			else
				parFinition.DonneesFinition.ID = -1;
			vCurseur.Close();
		}
		#endregion
	}
	#endregion
}
