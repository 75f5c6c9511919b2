/*
 * Loads colour and finition records from the CouleurUT and FinitionUT tables into catalogue
 * objects, and finds the stored ID of an object from its in-memory attributes. Each class keeps a
 * static table of instances keyed by ID, so every read of a given ID fills the same object, and
 * anyone holding that object sees the new field values. The list overloads build a WHERE clause
 * from an owner's IDs and hand it to a shared row loop; the single-item overloads read one row and
 * return null when none matches. The extended-read flag decides whether a colour resolves its
 * Gamme, Matiere, DesignP and default colour, or loads its finition list instead. CompleterID
 * works the other way round: it first completes the IDs of referenced objects, then matches every
 * column to find the row's ID, or sets -1.
 */
using System;
using System.Collections;
using System.Globalization;
using LogBase;
using LogASA;
using iAnywhere.Data.AsaClient;
using LogCatalogue;


namespace LogCataloguePersistance
{
	#region ADCouleurPersistance

	/// <summary>
	/// Pour la lecture en table de la couleur.
	/// </summary>

	public static class ADCouleurPersistance
	{
		/// <summary>
		/// Cache of Couleur instances keyed by boxed Int16 ID; entries are added only by GetCouleur
		/// and nothing in this class removes them, so one instance per ID is shared by every reader
		/// for the life of the process.
		/// </summary>
		private static Hashtable m_couleursTable = new Hashtable();

		/// <summary>
		/// Retourne une instance de la couleur unique par ID
		/// </summary>
		public static Couleur GetCouleur(Int16 idCouleur)
		{
			// Returns the cached Couleur for the ID, or creates one with only its ID set and
			// registers it; a new instance stays blank until a Lire overload copies a row into it.
			Couleur retValue;
			// The lookup and the Add run under one lock so two threads asking for the same new ID
			// cannot both miss and both add; Hashtable.Add throws on a duplicate key.
			lock (m_couleursTable.SyncRoot)
			{
				// The key is a boxed Int16, and a boxed Int16 equals only another Int16, so the ID
				// must stay Int16 for lookups to hit the same entry.
				retValue = m_couleursTable[idCouleur] as Couleur;
				if (retValue == null)
				{
					retValue = new Couleur();
					retValue.DonneesCouleur.ID = idCouleur;
					m_couleursTable.Add (idCouleur, retValue);
				}
			}
			return retValue;
		}

		#region ADCouleurPersistance.Lire

		/// <summary>
		/// Refills the DesignP's colour list with every CouleurUT row for that DesignP in nOrder
		/// order; the list is cleared first so repeated calls do not pile up duplicates.
		/// </summary>
		public static void Lire(DesignP parDesignP, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			parDesignP.ListeCouleur.Clear();
			string requete = "SELECT nIdCouleur, nIdCouleurBase, nIdGamme, nIdMatiere, nIdDesignP, szPictureFileName, nIdCouleurWellavioDefaut, nType, nOrder "	
				+ "FROM CouleurUT WHERE nIdDesignP = " + parDesignP.DonneesDesignP.ID.ToString() + " ORDER BY nOrder ";

			Lire(parDesignP.ListeCouleur, requete, parLectureEtendue, baseCatalogue, cultureInfo);
		}

		/// <summary>
		/// Same as the DesignP overload, but filtered on the Gamme's ID.
		/// </summary>
		public static void Lire(Gamme parGamme, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			parGamme.ListeCouleur.Clear();
			string requete = "SELECT nIdCouleur, nIdCouleurBase, nIdGamme, nIdMatiere, nIdDesignP, szPictureFileName, nIdCouleurWellavioDefaut, nType, nOrder "	
				+ "FROM CouleurUT WHERE nIdGamme = " + parGamme.DonneesGamme.ID.ToString() + " ORDER BY nOrder ";
			Lire(parGamme.ListeCouleur, requete, parLectureEtendue, baseCatalogue, cultureInfo);
		}

		/// <summary>
		/// Appends colours that match gamme, DesignP and type together; unlike the owner overloads
		/// it does not clear parListe, and it always reads non-extended, so each colour gets its
		/// parent objects and default colour resolved.
		/// </summary>
		public static void Lire(ListeCouleur parListe, Int16 parIDGamme, Int16 parIDDesignP, 
			Int16 parType, Database baseCatalogue, CultureInfo cultureInfo)
		{
			string requete = "SELECT nIdCouleur, nIdCouleurBase, nIdGamme, nIdMatiere, nIdDesignP, szPictureFileName, nIdCouleurWellavioDefaut, nType, nOrder "	
				+ "FROM CouleurUT WHERE nIdGamme = " + parIDGamme.ToString()
				+ " AND nIdDesignP = " +  parIDDesignP.ToString()
				+ " AND nType = " + parType.ToString()
				+ " ORDER BY nOrder ";

			Lire(parListe, requete, false, baseCatalogue, cultureInfo);
		}

		/// <summary>
		/// Shared row loop: the query must select the nine columns in the order written above,
		/// because values are taken by position; for each row it fills the cached Couleur for that
		/// ID and appends it to parListe.
		/// </summary>
		public static void Lire(ListeCouleur parListe, string parRequete, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(parRequete);

			while (reader.Read())
			{
				// Each (Int16) unboxing needs the column to be a smallint holding a value; a NULL
				// in any column other than szPictureFileName makes the cast throw
				// InvalidCastException.
				Couleur couleur = GetCouleur( (Int16)reader.GetValue(0));
				couleur.DonneesCouleur.IDCouleurBase = (Int16)reader.GetValue(1);				
				couleur.DonneesCouleur.IDGamme = (Int16)reader.GetValue(2);				
				couleur.DonneesCouleur.IDMatiere = (Int16)reader.GetValue(3);		
				couleur.DonneesCouleur.IDDesignP = (Int16)reader.GetValue(4);
				// When the picture file is NULL the field is not assigned, so a cached instance
				// keeps whatever file name an earlier read gave it.
				if (reader.GetValue(5) != System.DBNull.Value)				
                    couleur.DonneesCouleur.FichierImage = (string)reader.GetValue(5);								
				couleur.DonneesCouleur.Type = (Int16)reader.GetValue(7);		
				couleur.DonneesCouleur.IDCouleurWellavioDefaut = (Int16)reader.GetValue(6);	
				couleur.DonneesCouleur.Ordre = (Int16)reader.GetValue(8);

				// -1 in nIdCouleurBase means no base colour; CouleurBase is then not reassigned
				// and keeps its previous value.
				if (couleur.DonneesCouleur.IDCouleurBase != -1)
					couleur.CouleurBase = ADCouleurBasePersistance.Lire(couleur.DonneesCouleur.IDCouleurBase, baseCatalogue);

				// A non-extended read resolves the parent objects by ID; each of those calls runs
				// its own query while this reader is still open.
				if (parLectureEtendue == false)
				{
					couleur.Gamme = ADGammePersistance.Lire(couleur.DonneesCouleur.IDGamme, baseCatalogue, cultureInfo);
					couleur.Matiere = ADMatierePersistance.Lire(couleur.DonneesCouleur.IDMatiere, baseCatalogue, cultureInfo);
					couleur.DesignP = ADDesignPPersistance.Lire(couleur.DonneesCouleur.IDDesignP, baseCatalogue, cultureInfo);
					// The default colour is read through the single-item overload, which is always
					// non-extended.
					couleur.CouleurWellavioDefaut = Lire(couleur.DonneesCouleur.IDCouleurWellavioDefaut, baseCatalogue, cultureInfo);
				}
				else
					ADFinitionPersistance.Lire(couleur, parLectureEtendue, baseCatalogue, cultureInfo);

				parListe.Add(couleur);
			}
			reader.Close();
		}              

		/// <summary>
		/// Shorthand for a non-extended read of one colour.
		/// </summary>
		public static Couleur Lire(Int16 parIDCouleur, Database baseCatalogue, CultureInfo cultureInfo)
		{
			return Lire(parIDCouleur, false, baseCatalogue, cultureInfo);
		}

		/// <summary>
		/// Reads one colour by nIdCouleur; returns null when no row has that ID.
		/// </summary>
		public static Couleur Lire(Int16 parIDCouleur, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			string requete = "SELECT nIdCouleur, nIdCouleurBase, nIdGamme, nIdMatiere, nIdDesignP, szPictureFileName, nIdCouleurWellavioDefaut, nType, nOrder "	
				+ "FROM CouleurUT WHERE nIdCouleur = " + parIDCouleur.ToString();

			return Lire(requete, parLectureEtendue, baseCatalogue, cultureInfo);
		}

		/// <summary>
		/// Single-row counterpart of the list loop: it uses only the first row of the query, fills
		/// the cached Couleur the same way and returns it, or closes the reader and returns null
		/// when there is no row.
		/// </summary>
		public static Couleur Lire(string parRequete, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{															
			AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(parRequete);
			if (reader.Read())
			{
				Couleur couleur = GetCouleur ((Int16)reader.GetValue(0));
				couleur.DonneesCouleur.IDCouleurBase = (Int16)reader.GetValue(1);				
				couleur.DonneesCouleur.IDGamme = (Int16)reader.GetValue(2);				
				couleur.DonneesCouleur.IDMatiere = (Int16)reader.GetValue(3);		
				couleur.DonneesCouleur.IDDesignP = (Int16)reader.GetValue(4);		
				if (reader.GetValue(5) != System.DBNull.Value)				
                    couleur.DonneesCouleur.FichierImage = (string)reader.GetValue(5);								
				couleur.DonneesCouleur.Type = (Int16)reader.GetValue(7);		
				couleur.DonneesCouleur.IDCouleurWellavioDefaut = (Int16)reader.GetValue(6);
				couleur.DonneesCouleur.Ordre = (Int16)reader.GetValue(8);

				if (couleur.DonneesCouleur.IDCouleurBase != -1)
					couleur.CouleurBase = ADCouleurBasePersistance.Lire(couleur.DonneesCouleur.IDCouleurBase, baseCatalogue);
				
				if (parLectureEtendue == false)
				{
					couleur.Gamme = ADGammePersistance.Lire(couleur.DonneesCouleur.IDGamme, baseCatalogue, cultureInfo);
					couleur.Matiere = ADMatierePersistance.Lire(couleur.DonneesCouleur.IDMatiere, baseCatalogue, cultureInfo);
					couleur.DesignP = ADDesignPPersistance.Lire(couleur.DonneesCouleur.IDDesignP, baseCatalogue, cultureInfo);
					// A colour that names itself as its default would re-enter this method for the
					// same ID without end, so it is linked to itself instead; for example a row
					// with nIdCouleur 12 and nIdCouleurWellavioDefaut 12 gives
					// couleur.CouleurWellavioDefaut == couleur.
					if (couleur.DonneesCouleur.IDCouleurWellavioDefaut != couleur.DonneesCouleur.ID)
						couleur.CouleurWellavioDefaut = Lire(couleur.DonneesCouleur.IDCouleurWellavioDefaut, baseCatalogue, cultureInfo);
					else
						couleur.CouleurWellavioDefaut = couleur;
				}
				else
					ADFinitionPersistance.Lire(couleur, parLectureEtendue, baseCatalogue, cultureInfo);
				
				reader.Close();
				return couleur;
			}
			reader.Close();
			return null;
		}	
		#endregion

		#region ADCouleurPersistance.CompleterID
		/// <summary>
		/// Finds the CouleurUT row that matches the colour's in-memory data and stores its ID. Each
		/// referenced object is completed first so the foreign key fields hold current IDs; a null
		/// reference leaves the matching ID field as it was.
		/// </summary>
		public static void CompleterID(Couleur parCouleur, Database baseCatalogue, CultureInfo cultureInfo)
		{
			if (parCouleur.Gamme != null)
			{
				ADGammePersistance.CompleterID(parCouleur.Gamme, baseCatalogue, cultureInfo);
				parCouleur.DonneesCouleur.IDGamme = parCouleur.Gamme.DonneesGamme.ID;
			}

			if (parCouleur.Matiere != null)
			{
				ADMatierePersistance.CompleterID(parCouleur.Matiere, baseCatalogue, cultureInfo);
				parCouleur.DonneesCouleur.IDMatiere = parCouleur.Matiere.DonneesMatiere.ID;
			}
			
			if (parCouleur.DesignP != null)
			{
				ADDesignPPersistance.CompleterID(parCouleur.DesignP, baseCatalogue, cultureInfo);
				parCouleur.DonneesCouleur.IDDesignP = parCouleur.DesignP.DonneesDesignP.ID;
			}

			// The reference check stops recursion on a colour that is its own default; in that
			// case IDCouleurWellavioDefaut is left unchanged.
			if (parCouleur.CouleurWellavioDefaut != null && parCouleur.CouleurWellavioDefaut != parCouleur)
			{
				CompleterID(parCouleur.CouleurWellavioDefaut, baseCatalogue, cultureInfo);
				parCouleur.DonneesCouleur.IDCouleurWellavioDefaut = parCouleur.CouleurWellavioDefaut.DonneesCouleur.ID;
			}

			if (parCouleur.CouleurBase != null)
			{
				ADCouleurBasePersistance.CompleterID(parCouleur.CouleurBase, baseCatalogue);
				parCouleur.DonneesCouleur.IDCouleurBase = parCouleur.CouleurBase.DonneesCouleurBase.ID;
			}

			// All six attributes must match; if several rows match, the ID of the first row
			// returned is used.
			string requete = "SELECT nIdCouleur FROM CouleurUT WHERE nIdCouleurBase = " + parCouleur.DonneesCouleur.IDCouleurBase.ToString() +
				" AND nIdGamme = " + parCouleur.DonneesCouleur.IDGamme.ToString() +
				" AND nIdMatiere = " + parCouleur.DonneesCouleur.IDMatiere.ToString() +
				" AND nIdDesignP = " + parCouleur.DonneesCouleur.IDDesignP.ToString() +
				" AND nIdCouleurWellavioDefaut = " + parCouleur.DonneesCouleur.IDCouleurWellavioDefaut.ToString() +
				" AND nType = " + parCouleur.DonneesCouleur.Type.ToString();
			
			AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete);
			// No match sets the ID to -1, the same value the finition queries use for an absent
			// colour.
			if (reader.Read())			
				parCouleur.DonneesCouleur.ID = (Int16)reader.GetValue(0);			
			else
				parCouleur.DonneesCouleur.ID = -1;
			reader.Close();
		}
		#endregion
	}

	#endregion

	#region ADFinitionPersistance

	/// <summary>
	/// Pour la lecture en table de la finition.
	/// </summary>

	public static class ADFinitionPersistance
	{
		/// <summary>
		/// Cache of Finition instances keyed by boxed Int16 ID, filled by GetFinition in the same
		/// way as the colour cache; nothing here removes entries.
		/// </summary>
		private static Hashtable m_finitionsTable = new Hashtable();

		/// <summary>
		/// Retourne une instance de la finition unique par ID
		/// </summary>
		public static Finition GetFinition(Int16 idFinition)
		{
			// Get-or-create under a lock, like GetCouleur: an unknown ID yields a new Finition
			// with only its ID set, which the caller then fills from a row.
			Finition retValue;
			lock (m_finitionsTable.SyncRoot)
			{
				retValue = m_finitionsTable[idFinition] as Finition;
				if (retValue == null)
				{
					retValue = new Finition();
					retValue.DonneesFinition.ID = idFinition;
					m_finitionsTable.Add (idFinition, retValue);
				}
			}
			return retValue;
		}




		#region ADFinitionPersistance.Lire
		/// <summary>
		/// Refills the colour's finition list with finitions in which the colour is the plate,
		/// enjoliveur or insert, within the colour's gamme. The parentheses group the three OR
		/// terms so the gamme filter applies to all of them; without them AND binds tighter and
		/// only the insert term would be limited to the gamme.
		/// </summary>
		public static void Lire(Couleur parCouleur, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{		
			parCouleur.ListeFinition.Clear();
			string requete = "SELECT nIdFinition, szFinitionName, szFinitionLabel, nIdGamme, nIdMatiere, "
				+ "szPictureFinitionFileName, szDescFinitionFileName, nIdCouleurPlaque, nIdCouleurEnjoliveur, "
				+ "nIdCouleurInsert, nIdFinitionWellavioDefaut, nType, nOrder "
				+ "FROM FinitionUT WHERE (nIdCouleurPlaque = " + parCouleur.DonneesCouleur.ID.ToString()
				+ " OR nIdCouleurEnjoliveur = " + parCouleur.DonneesCouleur.ID.ToString()
				+ " OR nIdCouleurInsert = " + parCouleur.DonneesCouleur.ID.ToString() + ")"
				+ " AND nIdGamme = " +  parCouleur.DonneesCouleur.IDGamme.ToString()
				+" ORDER BY nOrder ";

			Lire(parCouleur.ListeFinition, requete, parLectureEtendue, baseCatalogue, cultureInfo);
		}

		/// <summary>
		/// Appends finitions matching gamme, matiere and type; parListe is not cleared and the read
		/// is always non-extended.
		/// </summary>
		public static void Lire(ListeFinition parListe, Int16 parIDGamme, Int16 parIDMatiere, Int16 parType, Database baseCatalogue, CultureInfo cultureInfo)
		{
			string requete = "SELECT nIdFinition, szFinitionName, szFinitionLabel, nIdGamme, nIdMatiere, "
				+ "szPictureFinitionFileName, szDescFinitionFileName, nIdCouleurPlaque, nIdCouleurEnjoliveur, "
				+ "nIdCouleurInsert, nIdFinitionWellavioDefaut, nType, nOrder "
				+ "FROM FinitionUT WHERE nIdGamme = " + parIDGamme.ToString()
				+ " AND nIdMatiere = " +  parIDMatiere.ToString()
				+ " AND nType = " + parType.ToString()
				+ " ORDER BY nOrder ";

			Lire(parListe, requete, false, baseCatalogue, cultureInfo);
		}                   

		/// <summary>
		/// Clears and refills the list with every finition of the gamme and type, whatever its
		/// matiere.
		/// </summary>
		public static void Lire(ListeFinition parListe, Int16 parIDGamme, Int16 parType, 
			bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			parListe.Clear();
			string requete = "SELECT nIdFinition, szFinitionName, szFinitionLabel, nIdGamme, nIdMatiere, "
				+ "szPictureFinitionFileName, szDescFinitionFileName, nIdCouleurPlaque, nIdCouleurEnjoliveur, "
				+ "nIdCouleurInsert, nIdFinitionWellavioDefaut, nType, nOrder "
				+ "FROM FinitionUT WHERE nIdGamme = " + parIDGamme.ToString()				
				+ " AND nType = " + parType.ToString()
				+ " ORDER BY nOrder ";

			Lire(parListe, requete, parLectureEtendue, baseCatalogue, cultureInfo);
		}
		
              /// <summary>
              /// Refills the matiere's finition list, filtering on the matiere's own IDGamme and
              /// ID.
              /// </summary>
              public static void Lire(Matiere parMatiere, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			parMatiere.ListeFinition.Clear();
			string requete = "SELECT nIdFinition, szFinitionName, szFinitionLabel, nIdGamme, nIdMatiere, "
				+ "szPictureFinitionFileName, szDescFinitionFileName, nIdCouleurPlaque, nIdCouleurEnjoliveur, "
				+ "nIdCouleurInsert, nIdFinitionWellavioDefaut, nType, nOrder "
				+ "FROM FinitionUT WHERE nIdGamme = " + parMatiere.DonneesMatiere.IDGamme.ToString()
				+ " AND nIdMatiere = " +  parMatiere.DonneesMatiere.ID.ToString()
				+ " ORDER BY nOrder ";
			
			Lire(parMatiere.ListeFinition, requete, parLectureEtendue, baseCatalogue, cultureInfo);
		}

        /// <summary>
        /// Same as the previous overload with an extra filter on nType.
        /// </summary>
        public static void Lire(Matiere parMatiere, Int16 parType, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			parMatiere.ListeFinition.Clear();
			string requete = "SELECT nIdFinition, szFinitionName, szFinitionLabel, nIdGamme, nIdMatiere, "
				+ "szPictureFinitionFileName, szDescFinitionFileName, nIdCouleurPlaque, nIdCouleurEnjoliveur, "
				+ "nIdCouleurInsert, nIdFinitionWellavioDefaut, nType, nOrder "
				+ "FROM FinitionUT WHERE nIdGamme = " + parMatiere.DonneesMatiere.IDGamme.ToString()
				+ " AND nIdMatiere = " +  parMatiere.DonneesMatiere.ID.ToString()
				+ " AND nType = " + parType.ToString()
				+ " ORDER BY nOrder ";

			Lire(parMatiere.ListeFinition, requete, parLectureEtendue, baseCatalogue, cultureInfo);
		}
		
		/// <summary>
		/// Shared row loop for finitions; the query must select the thirteen columns in the order
		/// written above. Nom and FichierImage are cast without a DBNull check, so those columns
		/// must hold a value or the cast throws.
		/// </summary>
		public static void Lire(ListeFinition parListe, string parRequete, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(parRequete);
			while (reader.Read())
			{
				Finition finition =  GetFinition  ((Int16)reader.GetValue(0));
				finition.DonneesFinition.Nom = (string)reader.GetValue(1);
				if (reader.GetValue(2) != System.DBNull.Value)				
					finition.DonneesFinition.Libelle = (string)reader.GetValue(2);		
				finition.DonneesFinition.IDGamme = (Int16)reader.GetValue(3);				
				finition.DonneesFinition.IDMatiere = (Int16)reader.GetValue(4);				
				finition.DonneesFinition.FichierImage = (string)reader.GetValue(5);									
				if (reader.GetValue(6) != System.DBNull.Value)				
					finition.DonneesFinition.FichierDescriptif = (string)reader.GetValue(6);				
				finition.DonneesFinition.IDCouleurPlaque = (Int16)reader.GetValue(7);		
				finition.DonneesFinition.IDCouleurEnjoliveur = (Int16)reader.GetValue(8);		
				finition.DonneesFinition.IDCouleurInsert = (Int16)reader.GetValue(9);		
				finition.DonneesFinition.IDFinitionWellavioDefaut = (Int16)reader.GetValue(10);		
				finition.DonneesFinition.Type = (Int16)reader.GetValue(11);		
				finition.DonneesFinition.Ordre = (Int16)reader.GetValue(12);				                
				// On an extended read the finition keeps only its ID fields, and its reference
				// fields keep whatever an earlier read of the cached instance set.
				if (parLectureEtendue == false)
				{
					finition.Gamme = ADGammePersistance.Lire(finition.DonneesFinition.IDGamme, baseCatalogue, cultureInfo);
					finition.Matiere = ADMatierePersistance.Lire(finition.DonneesFinition.IDMatiere, baseCatalogue, cultureInfo);
					finition.CouleurPlaque = ADCouleurPersistance.Lire(finition.DonneesFinition.IDCouleurPlaque, baseCatalogue, cultureInfo);
					finition.CouleurEnjoliveur = ADCouleurPersistance.Lire(finition.DonneesFinition.IDCouleurEnjoliveur, baseCatalogue, cultureInfo);
					finition.CouleurInsert = ADCouleurPersistance.Lire(finition.DonneesFinition.IDCouleurInsert, baseCatalogue, cultureInfo);
					// The default finition goes through the single-item overload, which returns
					// null for ID -1.
					finition.FinitionWellavioDefaut = Lire(finition.DonneesFinition.IDFinitionWellavioDefaut, baseCatalogue, cultureInfo);
				}
				parListe.Add(finition);
			}
			reader.Close();
		}

		/// <summary>
		/// Reads one finition by ID and always resolves its parents, colours and default finition;
		/// returns null when no row matches.
		/// </summary>
		public static Finition Lire(Int16 parIDFinition, Database baseCatalogue, CultureInfo cultureInfo)
		{
			// -1 marks an absent finition, so null is returned without a query; this also ends a
			// chain of default finitions that stops at -1.
			if (parIDFinition == -1)
				return null;

			string requete = "SELECT nIdFinition, szFinitionName, szFinitionLabel, nIdGamme, nIdMatiere, "
				+ "szPictureFinitionFileName, szDescFinitionFileName, nIdCouleurPlaque, nIdCouleurEnjoliveur, "
				+ "nIdCouleurInsert, nIdFinitionWellavioDefaut, nType, nOrder "
				+ "FROM FinitionUT WHERE nIdFinition = " + parIDFinition.ToString();


			AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete);
			if (reader.Read())
			{			
				Finition finition = GetFinition ((Int16)reader.GetValue(0));
				finition.DonneesFinition.Nom = (string)reader.GetValue(1);
				if (reader.GetValue(2) != System.DBNull.Value)				
					finition.DonneesFinition.Libelle = (string)reader.GetValue(2);		
				finition.DonneesFinition.IDGamme = (Int16)reader.GetValue(3);				
				finition.DonneesFinition.IDMatiere = (Int16)reader.GetValue(4);				
				finition.DonneesFinition.FichierImage = (string)reader.GetValue(5);									
				if (reader.GetValue(6) != System.DBNull.Value)				
					finition.DonneesFinition.FichierDescriptif = (string)reader.GetValue(6);				
				finition.DonneesFinition.IDCouleurPlaque = (Int16)reader.GetValue(7);		
				finition.DonneesFinition.IDCouleurEnjoliveur = (Int16)reader.GetValue(8);		
				finition.DonneesFinition.IDCouleurInsert = (Int16)reader.GetValue(9);		
				finition.DonneesFinition.IDFinitionWellavioDefaut = (Int16)reader.GetValue(10);		
				finition.DonneesFinition.Type = (Int16)reader.GetValue(11);		
				finition.DonneesFinition.Ordre = (Int16)reader.GetValue(12);				                
				
				finition.Gamme = ADGammePersistance.Lire(finition.DonneesFinition.IDGamme, baseCatalogue, cultureInfo);
				finition.Matiere = ADMatierePersistance.Lire(finition.DonneesFinition.IDMatiere, baseCatalogue, cultureInfo);
				finition.CouleurPlaque = ADCouleurPersistance.Lire(finition.DonneesFinition.IDCouleurPlaque, baseCatalogue, cultureInfo);
				finition.CouleurEnjoliveur = ADCouleurPersistance.Lire(finition.DonneesFinition.IDCouleurEnjoliveur, baseCatalogue, cultureInfo);
				finition.CouleurInsert = ADCouleurPersistance.Lire(finition.DonneesFinition.IDCouleurInsert, baseCatalogue, cultureInfo);

				// A finition that is its own default is linked to itself instead of being read
				// again, which would recurse without end.
				if (finition.DonneesFinition.IDFinitionWellavioDefaut != finition.DonneesFinition.ID)
					finition.FinitionWellavioDefaut = Lire(finition.DonneesFinition.IDFinitionWellavioDefaut, baseCatalogue, cultureInfo);
				else
					finition.FinitionWellavioDefaut = finition;

				reader.Close();
				return finition;
			}
			reader.Close();
			return null;
		}		
		#endregion

		#region ADFinitionPersistance.Lire
		/// <summary>
		/// Finds the finition that combines the given plate, enjoliveur and optional insert colours
		/// within the plate's gamme. Plate and enjoliveur are required; if either is null the
		/// method returns null without a query.
		/// </summary>
		public static Finition Lire(Couleur parCouleurPlaque, Couleur parCouleurEnjoliveur, Couleur parCouleurInsert, Database baseCatalogue, CultureInfo cultureInfo)
		{
			if (parCouleurPlaque == null|| parCouleurEnjoliveur == null)
				return null;
			
			// CompleterID rewrites each colour's ID from the database, so the objects passed in
			// are changed; a colour with no matching row gets -1 and the query then looks for -1.
			ADCouleurPersistance.CompleterID(parCouleurPlaque, baseCatalogue, cultureInfo);
			ADCouleurPersistance.CompleterID(parCouleurEnjoliveur, baseCatalogue, cultureInfo);
			// An absent insert is searched as -1, so only finitions stored with nIdCouleurInsert =
			// -1 match.
			Int16 idCouleurInsert = -1;
			if (parCouleurInsert != null)
			{
				ADCouleurPersistance.CompleterID(parCouleurInsert, baseCatalogue, cultureInfo);
				idCouleurInsert = parCouleurInsert.DonneesCouleur.ID;
			}

			// There is no ORDER BY, so if several rows match, the first one the database returns
			// is used.
			string requete = "SELECT nIdFinition, szFinitionName, szFinitionLabel, nIdGamme, nIdMatiere, "
				+ "szPictureFinitionFileName, szDescFinitionFileName, nIdCouleurPlaque, nIdCouleurEnjoliveur, "
                + "nIdCouleurInsert, nIdFinitionWellavioDefaut, nType, nOrder "
				+ "FROM FinitionUT WHERE nIdCouleurPlaque = " + parCouleurPlaque.DonneesCouleur.ID.ToString()
				+ " AND nIdCouleurEnjoliveur = " + parCouleurEnjoliveur.DonneesCouleur.ID.ToString()
				+ " AND nIdCouleurInsert = " + idCouleurInsert.ToString()
				+ " AND nIdGamme = " +  parCouleurPlaque.DonneesCouleur.IDGamme.ToString();



			AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete);
			if (reader.Read())
			{			
				Finition finition = GetFinition  ((Int16)reader.GetValue(0));
				finition.DonneesFinition.Nom = (string)reader.GetValue(1);
				if (reader.GetValue(2) != System.DBNull.Value)				
					finition.DonneesFinition.Libelle = (string)reader.GetValue(2);		
				finition.DonneesFinition.IDGamme = (Int16)reader.GetValue(3);				
				finition.DonneesFinition.IDMatiere = (Int16)reader.GetValue(4);				
				finition.DonneesFinition.FichierImage = (string)reader.GetValue(5);									
				if (reader.GetValue(6) != System.DBNull.Value)				
					finition.DonneesFinition.FichierDescriptif = (string)reader.GetValue(6);				
				finition.DonneesFinition.IDCouleurPlaque = (Int16)reader.GetValue(7);		
				finition.DonneesFinition.IDCouleurEnjoliveur = (Int16)reader.GetValue(8);		
				finition.DonneesFinition.IDCouleurInsert = (Int16)reader.GetValue(9);		
				finition.DonneesFinition.IDFinitionWellavioDefaut = (Int16)reader.GetValue(10);		
				finition.DonneesFinition.Type = (Int16)reader.GetValue(11);		
				finition.DonneesFinition.Ordre = (Int16)reader.GetValue(12);				                
				
				finition.Gamme = ADGammePersistance.Lire(finition.DonneesFinition.IDGamme, baseCatalogue, cultureInfo);
				finition.Matiere = ADMatierePersistance.Lire(finition.DonneesFinition.IDMatiere, baseCatalogue, cultureInfo);
				finition.CouleurPlaque = ADCouleurPersistance.Lire(finition.DonneesFinition.IDCouleurPlaque, baseCatalogue, cultureInfo);
				finition.CouleurEnjoliveur = ADCouleurPersistance.Lire(finition.DonneesFinition.IDCouleurEnjoliveur, baseCatalogue, cultureInfo);
				finition.CouleurInsert = ADCouleurPersistance.Lire(finition.DonneesFinition.IDCouleurInsert, baseCatalogue, cultureInfo);
				finition.FinitionWellavioDefaut = Lire(finition.DonneesFinition.IDFinitionWellavioDefaut, baseCatalogue, cultureInfo);

				reader.Close();
				return finition;
			}
			reader.Close();
			return null;
		}		
		#endregion

		#region ADFinitionPersistance.CompleterID
		/// <summary>
		/// Finds the FinitionUT row ID for the finition's in-memory data, completing the gamme,
		/// matiere, the three colours and the default finition first so the ID fields used in the
		/// match are current.
		/// </summary>
		public static void CompleterID(Finition parFinition, Database baseCatalogue, CultureInfo cultureInfo)
		{
			if (parFinition.Gamme != null)
			{
				ADGammePersistance.CompleterID(parFinition.Gamme, baseCatalogue, cultureInfo);
				parFinition.DonneesFinition.IDGamme = parFinition.Gamme.DonneesGamme.ID;
			}

			if (parFinition.Matiere != null)
			{
				ADMatierePersistance.CompleterID(parFinition.Matiere, baseCatalogue, cultureInfo);
				parFinition.DonneesFinition.IDMatiere = parFinition.Matiere.DonneesMatiere.ID;
			}
			
			if (parFinition.CouleurPlaque != null)
			{
				ADCouleurPersistance.CompleterID(parFinition.CouleurPlaque, baseCatalogue, cultureInfo);
				parFinition.DonneesFinition.IDCouleurPlaque = parFinition.CouleurPlaque.DonneesCouleur.ID;
			}
			
			if (parFinition.CouleurEnjoliveur != null)
			{
				ADCouleurPersistance.CompleterID(parFinition.CouleurEnjoliveur, baseCatalogue, cultureInfo);
				parFinition.DonneesFinition.IDCouleurEnjoliveur = parFinition.CouleurEnjoliveur.DonneesCouleur.ID;
			}

			if (parFinition.CouleurInsert != null)
			{
				ADCouleurPersistance.CompleterID(parFinition.CouleurInsert, baseCatalogue, cultureInfo);
				parFinition.DonneesFinition.IDCouleurInsert = parFinition.CouleurInsert.DonneesCouleur.ID;
			}


			// Skipping a finition that is its own default avoids endless recursion; its
			// IDFinitionWellavioDefaut then stays as it was.
			if (parFinition.FinitionWellavioDefaut != null && parFinition.FinitionWellavioDefaut != parFinition)
			{
				CompleterID(parFinition.FinitionWellavioDefaut, baseCatalogue, cultureInfo);
				parFinition.DonneesFinition.IDFinitionWellavioDefaut = parFinition.FinitionWellavioDefaut.DonneesFinition.ID;
			}

			// Doubling single quotes keeps a name such as l'or inside the quoted literal as
			// 'l''or'; a null name is passed on as is instead of calling Replace on null.
			string nomFinition = parFinition.DonneesFinition.Nom == null ? null : parFinition.DonneesFinition.Nom.Replace("'", "''");

			string requete = "SELECT nIdFinition FROM FinitionUT "
				+ "WHERE szFinitionName = '" + nomFinition + "' "
				+ "AND nIdGamme = " + parFinition.DonneesFinition.IDGamme.ToString()
				+ " AND nIdMatiere = " + parFinition.DonneesFinition.IDMatiere.ToString()
				+ " AND nIdCouleurPlaque = " + parFinition.DonneesFinition.IDCouleurPlaque.ToString()
				+ " AND nIdCouleurEnjoliveur = " + parFinition.DonneesFinition.IDCouleurEnjoliveur.ToString()
				+ " AND nIdCouleurInsert = " + parFinition.DonneesFinition.IDCouleurInsert.ToString()
				+ " AND nIdFinitionWellavioDefaut = " + parFinition.DonneesFinition.IDFinitionWellavioDefaut.ToString()
				+ " AND nType = " + parFinition.DonneesFinition.Type.ToString();

			AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete);
			// The first matching row gives the ID; no match sets -1, which the single-item reader
			// treats as absent.
			if (reader.Read())			
				parFinition.DonneesFinition.ID = (Int16)reader.GetValue(0);			
			else
				parFinition.DonneesFinition.ID = -1;
			reader.Close();
		}
		#endregion
	}
	#endregion
}
