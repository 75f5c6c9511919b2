/*
 * Reads the DesignPUT table through two independent paths. The static path is reached through
 * getInstance and takes the Database and CultureInfo on each call. It fills a shared ListeDDesignP
 * through ExecuterRequete, which merges rows by name, so repeated queries refresh entries instead
 * of duplicating them. The instance path is built with the two-argument constructor. It creates a
 * fresh DesignP per row and, depending on parLectureEtendue, attaches either the parent Gamme
 * through ADGamme or the colours through ADCouleur. CompleterID resolves a design's ID from its
 * name, Gamme and type.
 */
using System;
using System.Globalization;

using iAnywhere.Data.AsaClient;

using LogASA;

using LogCatalogue;

using LogCatalogue.Metier;

namespace LogADCatalogue
{
	/// <summary>
	/// ADDesignP.
	/// </summary>
	public class ADDesignP
	{
        /// <summary>
        /// Shared instance handed out by getInstance; created on the first call and reused
        /// afterwards.
        /// </summary>
        private static ADDesignP _ADDesignP;
        /// <summary>
        /// Static cache of DDesignP rows filled by ExecuterRequete. Every instance sees the same
        /// list, and each run of the parameterless constructor replaces it with an empty one.
        /// </summary>
        private static ListeDDesignP _ListeDDesignP;

        /// <summary>
        /// Used only by the instance methods. They stay null when the object comes from the
        /// parameterless constructor, so those methods need the two-argument constructor.
        /// </summary>
        private Database m_baseCatalogue;
        private CultureInfo m_cultureInfo;

        #region Pattern Singleton

        /// <summary>
        /// The static cache methods need this (or any parameterless construction) to have run
        /// first, so that _ListeDDesignP exists.
        /// </summary>
        public static ADDesignP getInstance()
        {
            if (_ADDesignP == null)
            {
                _ADDesignP = new ADDesignP();
            }
            return _ADDesignP;
        }

        public ADDesignP()
        {
            _ListeDDesignP = new ListeDDesignP();
        }

        #endregion Pattern Singleton

        #region Manipulation métier

        /// <summary>
        /// Queries, merges the matching row into the cache, then looks it up by ID. If ID 5 is
        /// absent from DesignPUT, the cache is unchanged and Find(5) gives null, unless an entry
        /// with ID 5 was cached by an earlier call.
        /// </summary>
        public DDesignP Lire(Int16 parIdDesignP, Database parBaseCatalogue, CultureInfo parCultureInfo)
        {
            // consultation systématique en base car c'est le premier niveau de table utilisée 
                String requete = "SELECT nIdDesignP, szDesignPName, szDesignPLabel, nIdGamme, szPictureDesignPFileName, szDescDesignPFileName, nType, nOrder FROM DesignPUT WHERE nIdDesignP = " + parIdDesignP.ToString();
                ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);
                return _ListeDDesignP.Find(parIdDesignP);
        }

        /// <summary>
        /// Doubling single quotes keeps a name such as d'or inside the SQL literal as 'd''or'; a
        /// null name is searched as the empty string.
        /// </summary>
        public DDesignP Lire(String parNomDesignP, Database parBaseCatalogue, CultureInfo parCultureInfo)
        {
            // consultation systématique en base car c'est le premier niveau de table utilisée 
            String requete = "SELECT nIdDesignP, szDesignPName, szDesignPLabel, nIdGamme, szPictureDesignPFileName, szDescDesignPFileName, nType, nOrder FROM DesignPUT WHERE szDesignPName = '" + (parNomDesignP ?? String.Empty).Replace("'", "''") + "'";
            ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);
            return _ListeDDesignP.Find(parNomDesignP);
        }

        /// <summary>
        /// Returns the shared list itself, not a copy. It also holds entries merged by earlier
        /// calls, and later calls keep changing it. ORDER BY only orders rows appended during this
        /// call.
        /// </summary>
        public ListeDDesignP Lire(Database parBaseCatalogue, CultureInfo parCultureInfo)
        {
            // consultation systématique en base car c'est le premier niveau de table utilisée 
            String requete = "SELECT nIdDesignP, szDesignPName, szDesignPLabel, nIdGamme, szPictureDesignPFileName, szDescDesignPFileName, nType, nOrder FROM DesignPUT ORDER BY nOrder ";
            ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);
            return _ListeDDesignP;
        }

        /// <summary>
        /// The query only refreshes the cache. The result is a new list filtered from the whole
        /// cache, in cache order, so an entry cached earlier keeps its earlier position.
        /// </summary>
        public ListeDDesignP Lire_Gamme(Int16 parIdGamme, Database parBaseCatalogue, CultureInfo parCultureInfo)
        {
            // consultation systématique en base car c'est le premier niveau de table utilisée 
                String requete = "SELECT nIdDesignP, szDesignPName, szDesignPLabel, nIdGamme, szPictureDesignPFileName, szDescDesignPFileName, nType, nOrder FROM DesignPUT WHERE nIdGamme = " +
                parIdGamme.ToString() + " ORDER BY nOrder ";
                ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);

            ListeDDesignP laListe = new ListeDDesignP();

            foreach (DDesignP leDDesignP in _ListeDDesignP)
            {
                if (leDDesignP.IDGamme == parIdGamme)
                {
                    laListe.Add(leDDesignP);
                }
            }

            return laListe;
        }

        /// <summary>
        /// Merges each row into _ListeDDesignP, keyed on the name in column 1. A cached entry with
        /// that name is updated in place; otherwise a new one is appended. Only column 5 may be
        /// NULL, because the other columns are cast directly.
        /// </summary>
        private void ExecuterRequete(String parRequete, Database parBaseCatalogue, CultureInfo parCultureInfo)
        {
            AsaDataReader dr = (AsaDataReader)parBaseCatalogue.ExecuteQuery(parRequete,
                Database.returnType.DataReader);

            while (dr.Read())
            {
                DDesignP leDDesignP = _ListeDDesignP.Find((String)dr.GetValue(1));

                if (leDDesignP == null)
                {
                    leDDesignP = new DDesignP();
                    _ListeDDesignP.Add(leDDesignP);
                }

                leDDesignP.ID = (Int16)dr.GetValue(0);
                leDDesignP.Nom = (String)dr.GetValue(1);
                leDDesignP.Libelle = (String)dr.GetValue(2);
                leDDesignP.IDGamme = (Int16)dr.GetValue(3);
                leDDesignP.FichierImage = (String)dr.GetValue(4);
                if (!(dr.GetValue(5) == DBNull.Value))
                {
                    leDDesignP.FichierDescriptif = (String)dr.GetValue(5);
                }
                leDDesignP.Type = (Int16)dr.GetValue(6);
                leDDesignP.Ordre = (Int16)dr.GetValue(7);
            }
            dr.Close();
        }
		#endregion
		#region Version avant CarHelper
		/// <summary>
		/// Constructor for the instance methods below; it leaves the static cache untouched.
		/// </summary>
		public ADDesignP(Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		/// <summary>
		/// Appends to parGamme.ListeDesignP without clearing it, so a second call adds the designs
		/// again.
		/// </summary>
		public void Lire(Gamme parGamme, bool parLectureEtendue)
		{
			string laRequete = "SELECT nIdDesignP, szDesignPName, szDesignPLabel, nIdGamme, szPictureDesignPFileName, szDescDesignPFileName, nType, nOrder FROM DesignPUT WHERE nIdGamme = " + parGamme.DonneesGamme.ID.ToString() + " ORDER BY nOrder ";
			Lire(parGamme.ListeDesignP, laRequete, parLectureEtendue);
		}

		public void Lire(ListeDesignP parListe, Int16 parIDGamme)
		{
			string laRequete = "SELECT nIdDesignP, szDesignPName, szDesignPLabel, nIdGamme, szPictureDesignPFileName, szDescDesignPFileName, nType, nOrder FROM DesignPUT WHERE nIdGamme = " + parIDGamme.ToString() + " ORDER BY nOrder ";
			Lire(parListe, laRequete, false);
		}

		/// <summary>
		/// Accepts any query returning the eight DesignPUT columns in this order. It appends one
		/// new DesignP per row to parListe, which is not cleared first.
		/// </summary>
		public void Lire(ListeDesignP parListe, string parRequete, bool parLectureEtendue)
		{
			ADGamme adGamme = new ADGamme(m_baseCatalogue, m_cultureInfo);
			ADCouleur adCouleur = new ADCouleur(m_baseCatalogue, m_cultureInfo);

			AsaDataReader dr = (AsaDataReader)m_baseCatalogue.ExecuteQuery(parRequete, 
				Database.returnType.DataReader);
			while(dr.Read())
			{
				DesignP laDesignP = new DesignP();
				laDesignP.DonneesDesignP.ID = (Int16)dr.GetValue(0);
				laDesignP.DonneesDesignP.Nom = (String)dr.GetValue(1);
				laDesignP.DonneesDesignP.Libelle = (String)dr.GetValue(2);
				laDesignP.DonneesDesignP.IDGamme = (Int16)dr.GetValue(3);
				laDesignP.DonneesDesignP.FichierImage = (String)dr.GetValue(4);
				if (!(dr.GetValue(5) == DBNull.Value))
				{
					laDesignP.DonneesDesignP.FichierDescriptif = (String)dr.GetValue(5);
				}
				laDesignP.DonneesDesignP.Type = (Int16)dr.GetValue(6);
				laDesignP.DonneesDesignP.Ordre = (Int16)dr.GetValue(7);

				// Non-extended reading attaches the parent Gamme by its ID. Extended reading
				// instead lets ADCouleur load the design's colours and leaves Gamme unset.
				if (!parLectureEtendue)
				{
					laDesignP.Gamme = adGamme.Lire(laDesignP.DonneesDesignP.IDGamme);
				}
				else
				{
					adCouleur.Lire(laDesignP, parLectureEtendue);
				}

				parListe.Add(laDesignP);
			}
			dr.Close();
		}

		/// <summary>
		/// -1 marks an undefined ID and returns null without querying.
		/// </summary>
		public DesignP Lire(Int16 parIDDesignP, bool parLectureEtendue)
		{
			if (parIDDesignP == -1)
			{
				return null;
			}
			string laRequete = "SELECT nIdDesignP, szDesignPName, szDesignPLabel, nIdGamme, szPictureDesignPFileName, szDescDesignPFileName, nType, nOrder FROM DesignPUT WHERE nIdDesignP = " + parIDDesignP.ToString();
			return  Lire(laRequete, parLectureEtendue);
		}

		public DesignP Lire(Int16 parIDDesignP)
		{
			return Lire(parIDDesignP, false);
		}

		/// <summary>
		/// Builds a DesignP from the first row only; any further rows are ignored. The reader is
		/// closed on both branches before returning.
		/// </summary>
		public DesignP Lire(string parRequete, bool parLectureEtendue)
		{
			AsaDataReader dr = (AsaDataReader)m_baseCatalogue.ExecuteQuery(parRequete,
				Database.returnType.DataReader);

			if (dr.Read())
			{
				DesignP laDesignP = new DesignP();

				laDesignP.DonneesDesignP.ID = (Int16)dr.GetValue(0);
				laDesignP.DonneesDesignP.Nom = (String)dr.GetValue(1);
				laDesignP.DonneesDesignP.Libelle = (String)dr.GetValue(2);
				laDesignP.DonneesDesignP.IDGamme = (Int16)dr.GetValue(3);
				laDesignP.DonneesDesignP.FichierImage = (String)dr.GetValue(4);
				if (!(dr.GetValue(5) == DBNull.Value))
				{
					laDesignP.DonneesDesignP.FichierDescriptif = (String)dr.GetValue(5);
				}
				laDesignP.DonneesDesignP.Type = (Int16)dr.GetValue(6);
				laDesignP.DonneesDesignP.Ordre = (Int16)dr.GetValue(7);

				if (!parLectureEtendue)
				{
					ADGamme adGamme = new ADGamme(m_baseCatalogue, m_cultureInfo);
					laDesignP.Gamme = adGamme.Lire(laDesignP.DonneesDesignP.IDGamme);
				}
				else
				{
					ADCouleur adCouleur = new ADCouleur(m_baseCatalogue, m_cultureInfo);
					adCouleur.Lire(laDesignP, parLectureEtendue);
				}

				dr.Close();

				return laDesignP;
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
		/// Looks up the database ID of a design from its name, Gamme ID and type together.
		/// </summary>
		public void CompleterID(DesignP parDesignP)
		{
			// When a Gamme object is attached, its ID is resolved first, so the lookup below
			// filters on the current nIdGamme rather than a possibly stale value.
			if (parDesignP.Gamme != null)
			{
				ADGamme adGamme = new ADGamme(m_baseCatalogue, m_cultureInfo);
				adGamme.CompleterID(parDesignP.Gamme);
				parDesignP.DonneesDesignP.IDGamme = parDesignP.Gamme.DonneesGamme.ID;
			}
			
			string laRequete = "SELECT nIdDesignP FROM DesignPUT WHERE szDesignPName = '" + (parDesignP.DonneesDesignP.Nom ?? String.Empty).Replace("'", "''") + "' AND nIdGamme = " + parDesignP.DonneesDesignP.IDGamme.ToString() + " AND nType = " +
				parDesignP.DonneesDesignP.Type.ToString();
			
			AsaDataReader dr = (AsaDataReader)m_baseCatalogue.ExecuteQuery(laRequete, 
				Database.returnType.DataReader);

			if (dr.Read())
			{
				parDesignP.DonneesDesignP.ID = (short)dr.GetValue(0);
			}
			else
			{
				// -1 signals that no row matched, the same value the readers treat as undefined.
				parDesignP.DonneesDesignP.ID = -1 ;
			}
			dr.Close();
		}
		#endregion
	}
}
