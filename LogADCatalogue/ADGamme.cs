/*
 * Reads GammeUT rows, each tied to a mount type through nIdMountType, through two independent
 * paths. The static path behind getInstance keeps a shared ListeDGamme. Its lookups by ID or name
 * answer from the cache first and query only on a miss, and ExecuterRequete merges rows into it by
 * name. The instance path, used with the two-argument constructor, builds fresh Gamme objects. It
 * either attaches the parent TypeMontage or, for extended reads, fills child lists through
 * ADMatiere, ADDesignP, ADCouleur and ADFinition. CompleterID resolves a Gamme's ID from its name
 * and mount type, and Supprimer deletes a Gamme marked for deletion.
 */
using System;
using System.Globalization;

using iAnywhere.Data.AsaClient;

using LogASA;

using LogCatalogue;

using LogCatalogue.Metier;

using LogBase;

namespace LogADCatalogue
{
	/// <summary>
	/// ADGamme.
	/// </summary>
	public class ADGamme
	{
        /// <summary>
        /// Shared instance returned by getInstance, created on its first call.
        /// </summary>
        private static ADGamme _ADGamme;
        /// <summary>
        /// Static cache of DGamme rows shared by every instance; the parameterless constructor
        /// replaces it with an empty list each time it runs.
        /// </summary>
        private static ListeDGamme _ListeDGamme;

        /// <summary>
        /// Used only by the instance methods; null when the object is built by the parameterless
        /// constructor.
        /// </summary>
        private Database m_baseCatalogue;
        private CultureInfo m_cultureInfo;

        #region Pattern Singleton

        public static ADGamme getInstance()
        {
            if (_ADGamme == null)
            {
                _ADGamme = new ADGamme();
            }
            return _ADGamme;
        }

        public ADGamme()
        {
            _ListeDGamme = new ListeDGamme();
        }

        #endregion Pattern Singleton

        #region Manipulation métier

        /// <summary>
        /// Answers from the cache first and reaches the database only on a miss, so a cached entry
        /// is returned even if its row has since changed. Returns null when neither the cache nor
        /// GammeUT has the ID.
        /// </summary>
        public DGamme Lire(Int16 parIdGamme, Database parBaseCatalogue, CultureInfo parCultureInfo)
        {
            DGamme leDGamme = _ListeDGamme.Find(parIdGamme);

            if (leDGamme != null)
            {
                return leDGamme;
            }
            else
            {
                String requete = "SELECT nIdGamme, szGammeName, szGammeLabel, nIdMountType, szPictureGammeFileName, szDescGammeFileName, nType, nOrder FROM GammeUT WHERE nIdGamme = " + parIdGamme.ToString();
                ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);
                leDGamme = _ListeDGamme.Find(parIdGamme);
                return leDGamme;
            }
        }

        /// <summary>
        /// Cached lookup by name. Quotes are doubled only for the SQL literal and a null name is
        /// queried as empty, while both cache lookups use the argument as given.
        /// </summary>
        public DGamme Lire(String parNomGamme, Database parBaseCatalogue, CultureInfo parCultureInfo)
        {
            DGamme leDGamme = _ListeDGamme.Find(parNomGamme);

            if (leDGamme != null)
            {
                return leDGamme;
            }
            else
            {
                String requete = "SELECT nIdGamme, szGammeName, szGammeLabel, nIdMountType, szPictureGammeFileName, szDescGammeFileName, nType, nOrder FROM GammeUT WHERE szGammeName = '" + (parNomGamme ?? String.Empty).Replace("'", "''") + "'";
                ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);
                leDGamme = _ListeDGamme.Find(parNomGamme);
                return leDGamme;
            }
        }

        /// <summary>
        /// Clears the cache before reloading, so the returned list holds the current GammeUT rows.
        /// Callers get the live shared list, which later queries keep modifying.
        /// </summary>
        public ListeDGamme Lire(Database parBaseCatalogue, CultureInfo parCultureInfo)
        {
            String requete = "SELECT nIdGamme, szGammeName, szGammeLabel, nIdMountType, szPictureGammeFileName, szDescGammeFileName, nType, nOrder FROM GammeUT";

            _ListeDGamme.Clear();

            ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);

            return _ListeDGamme;
        }

        /// <summary>
        /// The query only refreshes the cache. The result is filtered from the whole cache by
        /// IDTypeMontage and follows cache order, so entries cached before this call keep their
        /// earlier position instead of following nOrder.
        /// </summary>
        public ListeDGamme Lire_TypeMontage(Int16 parIdTypeMontage, Database parBaseCatalogue, CultureInfo parCultureInfo)
        {
                String requete = "SELECT nIdGamme, szGammeName, szGammeLabel, nIdMountType, szPictureGammeFileName, szDescGammeFileName, nType, nOrder FROM GammeUT WHERE nIdMountType = " + 
                parIdTypeMontage.ToString() + " ORDER BY nOrder";
                ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);

            ListeDGamme laListe = new ListeDGamme();

            foreach (DGamme leDGamme in _ListeDGamme)
            {
                if (leDGamme.IDTypeMontage == parIdTypeMontage)
                {
                    laListe.Add(leDGamme);
                }
            }

            return laListe;
        }

        /// <summary>
        /// Merges rows into _ListeDGamme, keyed on the name in column 1. Existing entries are
        /// overwritten field by field, and new names are appended. Column 5 is the only one allowed
        /// to be NULL.
        /// </summary>
        private void ExecuterRequete(String parRequete, Database parBaseCatalogue, CultureInfo parCultureInfo)
        {
            AsaDataReader dr = (AsaDataReader)parBaseCatalogue.ExecuteQuery(parRequete,
                Database.returnType.DataReader);

            while (dr.Read())
            {
                DGamme leDGamme = _ListeDGamme.Find((String)dr.GetValue(1));

                if (leDGamme == null)
                {
                    leDGamme = new DGamme();
                    _ListeDGamme.Add(leDGamme);
                }

                leDGamme.ID = (Int16)dr.GetValue(0);
                leDGamme.Nom = (String)dr.GetValue(1);
                leDGamme.Libelle = (String)dr.GetValue(2);
                leDGamme.IDTypeMontage = (Int16)dr.GetValue(3);
                leDGamme.FichierImage = (String)dr.GetValue(4);
                if (!(dr.GetValue(5) == DBNull.Value))
                {
                    leDGamme.FichierDescriptif = (String)dr.GetValue(5);
                }
                leDGamme.Type = (Int16)dr.GetValue(6);
                leDGamme.Ordre = (Int16)dr.GetValue(7);
            }
            dr.Close();
        }
		#endregion
		#region Version avant CarHelper
		/// <summary>
		/// Constructor for the instance methods; it leaves the static cache untouched.
		/// </summary>
		public ADGamme(Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		/// <summary>
		/// Fills parTypeMontage.ListeGamme with the Gammes of that mount type, appending to
		/// whatever the list already holds.
		/// </summary>
		public void Lire(TypeMontage parTypeMontage, bool parLectureEtendue)
		{
			string laRequete = "SELECT nIdGamme, szGammeName, szGammeLabel, nIdMountType, szPictureGammeFileName, szDescGammeFileName, nType, nOrder FROM GammeUT WHERE nIdMountType = " + parTypeMontage.DonneesTypeMontage.ID.ToString() + " ORDER BY nOrder";
			Lire(parTypeMontage.ListeGamme, laRequete, parLectureEtendue);
		}

		/// <summary>
		/// A null parTypeMontage selects every Gamme. Either way, rows come back ordered by nOrder
		/// and are read non-extended.
		/// </summary>
		public void Lire(ListeGamme parListe, TypeMontage parTypeMontage)
		{
			string laRequete;

			if (parTypeMontage != null)
			{
				laRequete = "SELECT nIdGamme, szGammeName, szGammeLabel, nIdMountType, szPictureGammeFileName, szDescGammeFileName, nType, nOrder FROM GammeUT WHERE nIdMountType = " + parTypeMontage.DonneesTypeMontage.ID.ToString() + " ORDER BY nOrder";
			}
			else
			{
				laRequete = "SELECT nIdGamme, szGammeName, szGammeLabel, nIdMountType, szPictureGammeFileName, szDescGammeFileName, nType, nOrder FROM GammeUT ORDER BY nOrder";
			}

			Lire(parListe, laRequete, false);
		}

		/// <summary>
		/// Shortcut that appends every Gamme, in nOrder order.
		/// </summary>
		public void Lire(ListeGamme parListe)
		{
			Lire(parListe, null);
		}

		/// <summary>
		/// Row reader shared by the list methods. It expects the eight GammeUT columns in this
		/// order and appends a new Gamme per row. The helper readers are created once before the
		/// loop and reused for each row.
		/// </summary>
		public void Lire(ListeGamme parListe, string parRequete, bool parLectureEtendue)
		{
			ADTypeMontage adTypeMontage = new ADTypeMontage(m_baseCatalogue, m_cultureInfo);
			ADCouleur adCouleur = new ADCouleur(m_baseCatalogue, m_cultureInfo);
			ADMatiere adMatiere = new ADMatiere(m_baseCatalogue, m_cultureInfo);
			ADDesignP adDesignP = new ADDesignP(m_baseCatalogue, m_cultureInfo);
			ADFinition adFinition = new ADFinition(m_baseCatalogue, m_cultureInfo);
			ADReference adReference = new ADReference(m_baseCatalogue, m_cultureInfo);
			ADFonction adFonction = new ADFonction(m_baseCatalogue, m_cultureInfo);

			AsaDataReader dr = (AsaDataReader)m_baseCatalogue.ExecuteQuery(parRequete,
				Database.returnType.DataReader);
			while (dr.Read())
			{
				Gamme laGamme = new Gamme();
				laGamme.DonneesGamme.ID = (short)dr.GetValue(0);
				laGamme.DonneesGamme.Nom = (string)dr.GetValue(1);
				laGamme.DonneesGamme.Libelle = (string)dr.GetValue(2);
				laGamme.DonneesGamme.IDTypeMontage = (short)dr.GetValue(3);
				laGamme.DonneesGamme.FichierImage = (string)dr.GetValue(4);
				if (!(dr.GetValue(5) == DBNull.Value))
				{
					laGamme.DonneesGamme.FichierDescriptif = (string)dr.GetValue(5);
				}
				laGamme.DonneesGamme.Type = (short)dr.GetValue(6);
				laGamme.DonneesGamme.Ordre = (short)dr.GetValue(7);

				// Non-extended reads go up to the parent TypeMontage. Extended reads go down and
				// fill the Gamme's child collections instead, leaving TypeMontage unset.
				if (!parLectureEtendue)
				{
					laGamme.TypeMontage = adTypeMontage.Lire(laGamme.DonneesGamme.IDTypeMontage);
				}
				else
				{
					adMatiere.Lire(laGamme, parLectureEtendue);
					adDesignP.Lire(laGamme, parLectureEtendue);
					adCouleur.Lire(laGamme, parLectureEtendue);
					// The values 64 and 3 are passed unchanged to ADFinition; they decide which
					// finitions are placed in ListeFinitionCourte and which in
					// ListeFinitionInvisible.
					adFinition.Lire(laGamme.ListeFinitionCourte, laGamme.DonneesGamme.ID, 64, parLectureEtendue);
					adFinition.Lire(laGamme.ListeFinitionInvisible, laGamme.DonneesGamme.ID, 3, parLectureEtendue);
				}

				parListe.Add(laGamme);
			}
			dr.Close();
		}

		/// <summary>
		/// -1 stands for an undefined ID and returns null without a query.
		/// </summary>
		public Gamme Lire(short parIDGamme, bool parLectureEtendue)
		{
			if (parIDGamme == -1)
			{
				return null;
			}
			string laRequete = "SELECT nIdGamme, szGammeName, szGammeLabel, nIdMountType, szPictureGammeFileName, szDescGammeFileName, nType, nOrder FROM GammeUT WHERE nIdGamme = " + parIDGamme.ToString();
			return Lire(laRequete, parLectureEtendue);
		}

		public Gamme Lire(short parIDGamme)
		{
			return Lire(parIDGamme, false);
		}

		/// <summary>
		/// Only the first row is used, and the reader is closed on both branches. Each helper
		/// reader is created only on the branch that needs it.
		/// </summary>
		public Gamme Lire(string parRequete, bool parLectureEtendue)
		{
			AsaDataReader dr = (AsaDataReader)m_baseCatalogue.ExecuteQuery(parRequete,
				Database.returnType.DataReader);

			if (dr.Read())
			{
				Gamme laGamme = new Gamme();

				laGamme.DonneesGamme.ID = (short)dr.GetValue(0);
				laGamme.DonneesGamme.Nom = (string)dr.GetValue(1);
				laGamme.DonneesGamme.Libelle = (string)dr.GetValue(2);
				laGamme.DonneesGamme.IDTypeMontage = (short)dr.GetValue(3);
				laGamme.DonneesGamme.FichierImage = (string)dr.GetValue(4);
				if (!(dr.GetValue(5) == DBNull.Value))
				{
					laGamme.DonneesGamme.FichierDescriptif = (string)dr.GetValue(5);
				}
				laGamme.DonneesGamme.Type = (short)dr.GetValue(6);
				laGamme.DonneesGamme.Ordre = (short)dr.GetValue(7);


				if (!parLectureEtendue)
				{
					ADTypeMontage adTypeMontage = new ADTypeMontage(m_baseCatalogue, m_cultureInfo);
					laGamme.TypeMontage = adTypeMontage.Lire(laGamme.DonneesGamme.IDTypeMontage);
				}
				else
				{
					ADMatiere adMatiere = new ADMatiere(m_baseCatalogue, m_cultureInfo);
					adMatiere.Lire(laGamme, parLectureEtendue);
					ADDesignP adDesignP = new ADDesignP(m_baseCatalogue, m_cultureInfo);
					adDesignP.Lire(laGamme, parLectureEtendue);
					ADCouleur adCouleur = new ADCouleur(m_baseCatalogue, m_cultureInfo);
					adCouleur.Lire(laGamme, parLectureEtendue);
					ADFinition adFinition = new ADFinition(m_baseCatalogue, m_cultureInfo);
					adFinition.Lire(laGamme.ListeFinitionCourte, laGamme.DonneesGamme.ID, 64, parLectureEtendue);
					adFinition.Lire(laGamme.ListeFinitionInvisible, laGamme.DonneesGamme.ID, 3, parLectureEtendue);
				}

				dr.Close();

				return laGamme;
			}
			else
			{
				dr.Close();
				return null;
			}
		}
		#endregion
		#region Suppression de lignes

		/// <summary>
		/// Supprime la gamme de la base si elle est marquée à supprimer.
		/// </summary>
		/// <param name="parGamme"></param>
		public void Supprimer(Gamme parGamme)
		{
			// Nothing happens unless the Gamme is marked for deletion.
			if (parGamme.IsASupprimer())
			{
				// The in-memory ID may be unset or out of date, so it is looked up again from name
				// and mount type before the delete.
				CompleterID(parGamme);
				
				ADCouleur adCouleur = new ADCouleur(m_baseCatalogue, m_cultureInfo);			

				ADMatiere adMatiere = new ADMatiere(m_baseCatalogue, m_cultureInfo);			

				ADDesignP adDesignP = new ADDesignP(m_baseCatalogue, m_cultureInfo);			

				ADFinition adFinition = new ADFinition(m_baseCatalogue, m_cultureInfo);			

				ADReference adReference = new ADReference(m_baseCatalogue, m_cultureInfo);			

				ADFonction adFonction = new ADFonction(m_baseCatalogue, m_cultureInfo);			

				// If CompleterID found no row, the ID is -1 and the statement targets nIdGamme =
				// -1. Only the GammeUT row is deleted by this statement.
				string leSql = "DELETE FROM GammeUT WHERE nIdGamme = " + parGamme.DonneesGamme.ID.ToString(); 
				
				m_baseCatalogue.Delete(leSql);
			}
		}

		/// <summary>
		/// Sets the Gamme's ID from the row matching its name and mount type, or to -1 when none
		/// matches.
		/// </summary>
		public void CompleterID(Gamme parGamme)
		{
			// The attached TypeMontage is resolved first, so IDTypeMontage matches it before being
			// used as a filter.
			if (parGamme.TypeMontage != null)
			{
				ADTypeMontage adTypeMontage = new ADTypeMontage(m_baseCatalogue, m_cultureInfo);
				adTypeMontage.CompleterID(parGamme.TypeMontage);
				parGamme.DonneesGamme.IDTypeMontage = parGamme.TypeMontage.DonneesTypeMontage.ID;
			}
			
			// Single quotes are doubled so a name like d'or stays one SQL literal ('d''or'); a
			// null name is searched as empty.
			string laRequete = "SELECT nIdGamme FROM GammeUT WHERE szGammeName = '" + (parGamme.DonneesGamme.Nom ?? String.Empty).Replace("'", "''") + "' AND nIdMountType = "
				 + parGamme.DonneesGamme.IDTypeMontage.ToString();

			AsaDataReader dr = (AsaDataReader)m_baseCatalogue.ExecuteQuery(laRequete, 
				Database.returnType.DataReader);

			if (dr.Read())
			{
				parGamme.DonneesGamme.ID = (short)dr.GetValue(0);
			}
			else
			{
				parGamme.DonneesGamme.ID = -1 ;
			}
			dr.Close();
		}
		#endregion
	}
}
