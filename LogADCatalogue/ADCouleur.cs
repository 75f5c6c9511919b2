/*
 * Reads colour rows from the CouleurUT table in two independent ways. The static path goes through
 * getInstance and the Lire overloads that take a database and a culture. Those overloads run a
 * query, merge the rows into one static ListeDCouleur cache, and then answer by filtering that
 * cache in memory. The instance path goes through the constructor that stores a database and a
 * culture, and builds a fresh Couleur per row, loading linked records through the other AD
 * readers. CompleterID works in the opposite direction: it resolves the linked objects' IDs first
 * and then finds the matching row's own ID.
 */
using System;
using iAnywhere.Data.AsaClient;
using LogCatalogue;

namespace LogADCatalogue
{
	/// <summary>
	/// Description résumée de ADCouleur.
	/// </summary>
	public class ADCouleur
	{
		/// <summary>
		/// Created on the first getInstance call and returned unchanged on every later call.
		/// </summary>
		private static ADCouleur _ADCouleur  ;
		/// <summary>
		/// Cache shared by all instances through the static field; the database-and-culture Lire
		/// overloads both fill it and read from it.
		/// </summary>
		private static LogCatalogue.Metier.ListeDCouleur _ListeDCouleur ;

		/// <summary>
		/// Set only by the constructor that takes a database and a culture. The instance-path Lire
		/// overloads and CompleterID query through this field, so they need an instance built that
		/// way.
		/// </summary>
		private LogASA.Database m_baseCatalogue;
		private System.Globalization.CultureInfo m_cultureInfo;


		#region Singleton 

		public static ADCouleur getInstance()
		{
			if ( _ADCouleur == null )
			{
				_ADCouleur = new  ADCouleur () ;
			}
			
			return _ADCouleur ;
		}

		public ADCouleur()
		{
			// This runs for every parameterless construction, including the one made by
			// getInstance, so each such instance replaces the shared cache with an empty list.
			_ListeDCouleur = new  LogCatalogue.Metier.ListeDCouleur() ;
		}



		/// Charger en local 

		public LogCatalogue.DCouleur Lire( Int16 parIdCouleur, LogASA.Database parBaseCatalogue, System.Globalization.CultureInfo parCultureInfo )
		{
			// Cache lookup by colour ID comes first. A hit returns without a query, so database
			// changes made after the first load are not seen here.
			LogCatalogue.DCouleur parDCouleur = _ListeDCouleur.Find(parIdCouleur);
			if (parDCouleur != null )
			{
				return parDCouleur ;
			}
 
			string strRequete = "SELECT nIdCouleur, nIdCouleurBase, nIdGamme, nIdMatiere, nIdDesignP, szPictureFileName, nIdCouleurWellavioDefaut, nType, nOrder FROM CouleurUT WHERE nIdCouleur = " + parIdCouleur.ToString();
			// On a miss the row is queried and merged into the cache. If no row matches, the cache
			// is unchanged and the second Find gives the same answer as the first.
			ExecuterRequete(strRequete, parBaseCatalogue , parCultureInfo);

			return _ListeDCouleur.Find(parIdCouleur);
		}

		public LogCatalogue.Metier.ListeDCouleur Lire_DesignP( Int16 parIdDesignP, LogASA.Database parBaseCatalogue , System.Globalization.CultureInfo parCultureInfo)
		{
			string strRequete = "SELECT nIdCouleur, nIdCouleurBase, nIdGamme, nIdMatiere, nIdDesignP, szPictureFileName, nIdCouleurWellavioDefaut, nType, nOrder FROM CouleurUT WHERE nIdDesignP = " + parIdDesignP.ToString();
			ExecuterRequete(strRequete, parBaseCatalogue , parCultureInfo);

			LogCatalogue.Metier.ListeDCouleur listeDCouleur = new LogCatalogue.Metier.ListeDCouleur() ;

			// The filter runs over the whole cache, so the result also includes entries with this
			// design ID that earlier queries cached, in the cache's order.
			foreach (LogCatalogue.DCouleur DCouleur in _ListeDCouleur)
			{
				if (DCouleur.IDDesignP == parIdDesignP)
				{
					listeDCouleur.Add(DCouleur);
				}  
			} 
			return listeDCouleur; 

		}

		public LogCatalogue.Metier.ListeDCouleur Lire_Gamme(Int16 parIdGamme, LogASA.Database parBaseCatalogue , System.Globalization.CultureInfo parCultureInfo)
		{
			// ORDER BY nOrder only decides the order in which rows are merged; the returned list
			// follows the cache's enumeration order.
			string strRequete = "SELECT nIdCouleur, nIdCouleurBase, nIdGamme, nIdMatiere, nIdDesignP, szPictureFileName, nIdCouleurWellavioDefaut, nType, nOrder FROM CouleurUT WHERE nIdGamme = " + parIdGamme.ToString() + " ORDER BY nOrder ";
			ExecuterRequete(strRequete, parBaseCatalogue , parCultureInfo);

			LogCatalogue.Metier.ListeDCouleur listeDCouleur = new LogCatalogue.Metier.ListeDCouleur();
			foreach (LogCatalogue.DCouleur DCouleur in _ListeDCouleur)
			{
				if (DCouleur.IDGamme == parIdGamme)
				{
					listeDCouleur.Add(DCouleur);
				}
			} 
			return listeDCouleur; 
		}

		public LogCatalogue.Metier.ListeDCouleur Lire_GammeDesignP(Int16 parIdGamme ,Int16 parIdDesignP,Int16 parType, LogASA.Database parBaseCatalogue , System.Globalization.CultureInfo parCultureInfo)
		{
			string strRequete = "SELECT nIdCouleur, nIdCouleurBase, nIdGamme, nIdMatiere, nIdDesignP, szPictureFileName, nIdCouleurWellavioDefaut, nType, nOrder FROM CouleurUT WHERE nIdGamme = "+ parIdGamme.ToString() + " AND nIdDesignP = "+ parIdDesignP.ToString() + " AND nType = "+ parType.ToString() + " ORDER BY nOrder ";
			ExecuterRequete(strRequete, parBaseCatalogue , parCultureInfo);

			LogCatalogue.Metier.ListeDCouleur listeDCouleur = new LogCatalogue.Metier.ListeDCouleur();
			foreach (LogCatalogue.DCouleur DCouleur in _ListeDCouleur)
			{
				// Repeats all three WHERE conditions, so only cached entries for this range,
				// design and type triple are returned.
				if (DCouleur.IDGamme == parIdGamme && DCouleur.IDDesignP == parIdDesignP && DCouleur.Type == parType)
				{
					listeDCouleur.Add(DCouleur);
				} 
			} 
			return listeDCouleur; 
		}

		public LogCatalogue.Metier.ListeDCouleur Lire(LogASA.Database parBaseCatalogue , System.Globalization.CultureInfo parCultureInfo)
		{
			string strRequete = "SELECT nIdCouleur, nIdCouleurBase, nIdGamme, nIdMatiere, nIdDesignP, szPictureFileName, nIdCouleurWellavioDefaut, nType, nOrder FROM CouleurUT";
			ExecuterRequete(strRequete, parBaseCatalogue , parCultureInfo);
			// Returns the cache object itself, not a copy. Changes the caller makes are seen by
			// later calls, and later queries add to the same list.
			return _ListeDCouleur; 
		}

		/// <summary>
		/// Merges every row of a CouleurUT query into the cache. Columns are read by position, so
		/// each query passed here must select the nine columns in the order this class uses. Each
		/// row is first looked for with the five-argument Find built from columns 1, 6, 4, 2 and 3.
		/// A new DCouleur is added only when Find returns null, and in both cases every field is
		/// overwritten from the row.
		/// </summary>
		private void  ExecuterRequete(string parRequete, LogASA.Database parBaseCatalogue , System.Globalization.CultureInfo parCultureInfo)
		{
			AsaDataReader dataReader = (AsaDataReader) parBaseCatalogue.ExecuteQuery(parRequete,LogASA.Database.returnType.DataReader);

			while (dataReader.Read())
			{ 
				LogCatalogue.DCouleur DCouleur = _ListeDCouleur.Find((Int16)dataReader.GetValue(1),(Int16)dataReader.GetValue(6),(Int16)dataReader.GetValue(4),(Int16)dataReader.GetValue(2),(Int16)dataReader.GetValue(3));

				if (DCouleur ==null)
				{
					DCouleur = new LogCatalogue.DCouleur();
						_ListeDCouleur.Add(DCouleur);
				}

				DCouleur.ID = (Int16)dataReader.GetValue(0);
				DCouleur.IDCouleurBase = (Int16)dataReader.GetValue(1);
				DCouleur.IDGamme = (Int16)dataReader.GetValue(2);
				DCouleur.IDMatiere = (Int16)dataReader.GetValue(3);
				DCouleur.IDDesignP = (Int16)dataReader.GetValue(4);
				
				// Only the picture file name is checked for NULL; every other column is cast
				// straight to Int16. On a reused cache entry, a NULL here keeps the file name the
				// entry already had.
				if (dataReader.GetValue(5)!= DBNull.Value)
				{
					DCouleur.FichierImage = (string)dataReader.GetValue(5);
				}
				DCouleur.Type = (Int16)dataReader.GetValue(7);
				DCouleur.IDCouleurWellavioDefaut = (Int16)dataReader.GetValue(6);
				DCouleur.Ordre  = (Int16)dataReader.GetValue(8);
			}

			dataReader.Close();	
		}
		#endregion

		//autre
		#region Autre

        public ADCouleur(LogASA.Database parBaseCatalogue,
                System.Globalization.CultureInfo parCultureInfo)
        {
            // These two values are passed to every helper reader the instance methods create; the
            // static cache is not touched here.
            m_baseCatalogue = parBaseCatalogue;
            m_cultureInfo = parCultureInfo;
        }


		public void Lire(DesignP parDesignP, bool parLectureEtendue)
		{
			// Rows are appended to parDesignP.ListeCouleur in nOrder order without clearing the
			// list first.
			string strRequete = "SELECT nIdCouleur, nIdCouleurBase, nIdGamme, nIdMatiere, nIdDesignP, szPictureFileName, nIdCouleurWellavioDefaut, nType, nOrder FROM CouleurUT WHERE nIdDesignP = " + parDesignP.DonneesDesignP.ID.ToString() + " ORDER BY nOrder ";
			Lire(parDesignP.ListeCouleur, strRequete,parLectureEtendue);
		}

		public void Lire(Gamme parGamme, bool parLectureEtendue)
		{
			string strRequete = "SELECT nIdCouleur, nIdCouleurBase, nIdGamme, nIdMatiere, nIdDesignP, szPictureFileName, nIdCouleurWellavioDefaut, nType, nOrder FROM CouleurUT WHERE nIdGamme = " + parGamme.DonneesGamme.ID.ToString()+ " ORDER BY nOrder ";
			Lire(parGamme.ListeCouleur, strRequete,parLectureEtendue);
		}

		public void Lire( ListeCouleur parListe, Int16 parIDGamme, Int16 parIDDesignP, Int16 parType)
		{
			string strRequete = "SELECT nIdCouleur, nIdCouleurBase, nIdGamme, nIdMatiere, nIdDesignP, szPictureFileName, nIdCouleurWellavioDefaut, nType, nOrder FROM CouleurUT WHERE nIdGamme = "+ parIDGamme.ToString() + " AND nIdDesignP = "+ parIDDesignP.ToString() + " AND nType = "+ parType.ToString() + " ORDER BY nOrder ";
			// Always a non-extended read, so each colour also gets its range, material, design and
			// default colour loaded.
			Lire(parListe, strRequete,false);
		}

		/// <summary>
		/// Builds one new Couleur per row and appends it to parListe, keeping any entries already
		/// there. The five helper readers are created once per call and reused for every row.
		/// </summary>
		public void Lire( ListeCouleur parListe, string parRequete , bool parLectureEtendue)
		{
			ADGamme adGamme = new ADGamme(m_baseCatalogue, m_cultureInfo);
			ADMatiere adMatiere = new ADMatiere(m_baseCatalogue, m_cultureInfo);
			ADDesignP adDesignP = new ADDesignP(m_baseCatalogue, m_cultureInfo);
			ADCouleurBase adCouleurBase = new ADCouleurBase(m_baseCatalogue, m_cultureInfo);
			ADFinition adFinition = new ADFinition(m_baseCatalogue, m_cultureInfo);

			iAnywhere.Data.AsaClient.AsaDataReader dataReader = (iAnywhere.Data.AsaClient.AsaDataReader) m_baseCatalogue.ExecuteQuery(parRequete,LogASA.Database.returnType.DataReader);
			while (dataReader.Read())
			{
				Couleur donneesCouleur = new Couleur();
				donneesCouleur.DonneesCouleur.ID = (Int16)dataReader.GetValue(0);
				donneesCouleur.DonneesCouleur.IDCouleurBase = (Int16)dataReader.GetValue(1);
				donneesCouleur.DonneesCouleur.IDGamme = (Int16)dataReader.GetValue(2);
				donneesCouleur.DonneesCouleur.IDMatiere = (Int16)dataReader.GetValue(3);
				donneesCouleur.DonneesCouleur.IDDesignP = (Int16)dataReader.GetValue(4);
				if (dataReader.GetValue(5)!= DBNull.Value)
				{
					donneesCouleur.DonneesCouleur.FichierImage = (string)dataReader.GetValue(5);
				}
				donneesCouleur.DonneesCouleur.Type = (Int16)dataReader.GetValue(7);
				donneesCouleur.DonneesCouleur.IDCouleurWellavioDefaut = (Int16)dataReader.GetValue(6);
				donneesCouleur.DonneesCouleur.Ordre = (Int16)dataReader.GetValue(8);
				
				// An nIdCouleurBase of -1 means no base colour, so no lookup is made.
				if (donneesCouleur.DonneesCouleur.IDCouleurBase != -1)
				{
					donneesCouleur.CouleurBase = adCouleurBase.Lire(donneesCouleur.DonneesCouleur.IDCouleurBase);
				}
				
				// A non-extended read loads the range, material, design and default colour through
				// their own readers. An extended read loads none of these and passes the colour to
				// ADFinition instead.
				if(parLectureEtendue ==false)
				{
					donneesCouleur.Gamme = adGamme.Lire(donneesCouleur.DonneesCouleur.IDGamme);
					donneesCouleur.Matiere = adMatiere.Lire(donneesCouleur.DonneesCouleur.IDMatiere);
					donneesCouleur.DesignP = adDesignP.Lire(donneesCouleur.DonneesCouleur.IDDesignP);
					// This goes through Lire(string, bool) and always queries, even when the
					// default colour is the row itself. In that case the nested read links the
					// default to itself, which stops further reads.
					donneesCouleur.CouleurWellavioDefaut = this.Lire(donneesCouleur.DonneesCouleur.IDCouleurWellavioDefaut);
				}
				else
				{
					adFinition.Lire(donneesCouleur,parLectureEtendue);	
				}

				parListe.Add(donneesCouleur);
			}
			dataReader.Close();	
		}

		/// <summary>
		/// Shorthand for a non-extended read by ID.
		/// </summary>
		public  LogCatalogue.Couleur Lire(Int16 parIDCouleur)
		{
			return Lire(parIDCouleur,false);
		}
		public Couleur Lire(Int16 parIDCouleur, bool parLectureEtendue)
		{
			string strRequete = "SELECT nIdCouleur, nIdCouleurBase, nIdGamme, nIdMatiere, nIdDesignP, szPictureFileName, nIdCouleurWellavioDefaut, nType, nOrder FROM CouleurUT WHERE nIdCouleur = " + parIDCouleur.ToString();
			return Lire(strRequete,parLectureEtendue);
		}

		public Couleur Lire(string parRequete , bool parLectureEtendue)
		{
			iAnywhere.Data.AsaClient.AsaDataReader dataReader = (iAnywhere.Data.AsaClient.AsaDataReader) m_baseCatalogue.ExecuteQuery(parRequete,LogASA.Database.returnType.DataReader);
			// Only the first row is used. With no row the reader is closed and null is returned.
			if (dataReader.Read())
			{
				Couleur donneesCouleur = new Couleur();
				donneesCouleur.DonneesCouleur.ID = (Int16)dataReader.GetValue(0);
				donneesCouleur.DonneesCouleur.IDCouleurBase = (Int16)dataReader.GetValue(1);
				donneesCouleur.DonneesCouleur.IDGamme = (Int16)dataReader.GetValue(2);
				donneesCouleur.DonneesCouleur.IDMatiere = (Int16)dataReader.GetValue(3);
				donneesCouleur.DonneesCouleur.IDDesignP = (Int16)dataReader.GetValue(4);
				if (dataReader.GetValue(5)!= DBNull.Value)
				{
					donneesCouleur.DonneesCouleur.FichierImage = (string)dataReader.GetValue(5);
				}
				donneesCouleur.DonneesCouleur.Type = (Int16)dataReader.GetValue(7);
				donneesCouleur.DonneesCouleur.IDCouleurWellavioDefaut = (Int16)dataReader.GetValue(6);
				donneesCouleur.DonneesCouleur.Ordre = (Int16)dataReader.GetValue(8);

				if (donneesCouleur.DonneesCouleur.IDCouleurBase != -1)
				{
					ADCouleurBase adCouleurBase = new ADCouleurBase(m_baseCatalogue, m_cultureInfo);
					donneesCouleur.CouleurBase = adCouleurBase.Lire(donneesCouleur.DonneesCouleur.IDCouleurBase);
				}

				if(parLectureEtendue == false)
				{
					ADGamme adGamme = new ADGamme(m_baseCatalogue, m_cultureInfo);
					donneesCouleur.Gamme = adGamme.Lire(donneesCouleur.DonneesCouleur.IDGamme);
					ADMatiere adMatiere = new ADMatiere(m_baseCatalogue, m_cultureInfo);
					donneesCouleur.Matiere = adMatiere.Lire(donneesCouleur.DonneesCouleur.IDMatiere);
					ADDesignP adDesignP = new ADDesignP(m_baseCatalogue, m_cultureInfo);
					donneesCouleur.DesignP = adDesignP.Lire(donneesCouleur.DonneesCouleur.IDDesignP);
					ADCouleur adCouleur = new ADCouleur(m_baseCatalogue, m_cultureInfo);
					// A colour whose default is itself gets a reference to the same object instead
					// of a second read, which ends the chain of default-colour reads.
					if (donneesCouleur.DonneesCouleur.IDCouleurWellavioDefaut != donneesCouleur.DonneesCouleur.ID)
						donneesCouleur.CouleurWellavioDefaut = adCouleur.Lire(donneesCouleur.DonneesCouleur.IDCouleurWellavioDefaut);
					else
						donneesCouleur.CouleurWellavioDefaut = donneesCouleur;
				}
				else
				{
					ADFinition adFinition = new ADFinition(m_baseCatalogue, m_cultureInfo);
					adFinition.Lire(donneesCouleur,parLectureEtendue);
				}
				dataReader.Close();	
				return donneesCouleur;
			}

			dataReader.Close();	
			return null;
		}

		/// <summary>
		/// Makes parCouleur's stored foreign IDs agree with its linked objects, then looks up its
		/// own ID. Each linked object that is present is resolved by its own CompleterID, and its
		/// ID is copied into DonneesCouleur. A null link leaves the stored ID as it was.
		/// </summary>
		public void CompleterID(Couleur parCouleur)
		{
			if(parCouleur.Gamme!=null)
			{
				ADGamme adGamme = new ADGamme(m_baseCatalogue, m_cultureInfo);
				adGamme.CompleterID(parCouleur.Gamme);
				parCouleur.DonneesCouleur.IDGamme = parCouleur.Gamme.DonneesGamme.ID;
			}
			if(parCouleur.Matiere!=null)
			{
				ADMatiere adMatiere = new ADMatiere(m_baseCatalogue, m_cultureInfo);
				adMatiere.CompleterID(parCouleur.Matiere);
				parCouleur.DonneesCouleur.IDMatiere = parCouleur.Matiere.DonneesMatiere.ID;
			}
			if(parCouleur.DesignP!=null)
			{
				ADDesignP adDesignP = new ADDesignP(m_baseCatalogue, m_cultureInfo);
				adDesignP.CompleterID(parCouleur.DesignP);
				parCouleur.DonneesCouleur.IDDesignP = parCouleur.DesignP.DonneesDesignP.ID;
			}
			// The default colour is skipped when it is the colour itself, which would otherwise
			// make this method call itself on the same object.
			if(parCouleur.CouleurWellavioDefaut!=null && parCouleur.CouleurWellavioDefaut!=parCouleur)
			{
				ADCouleur adCouleurWellavioDefaut = new ADCouleur(m_baseCatalogue, m_cultureInfo);
				adCouleurWellavioDefaut.CompleterID(parCouleur.CouleurWellavioDefaut);
				parCouleur.DonneesCouleur.IDCouleurWellavioDefaut = parCouleur.CouleurWellavioDefaut.DonneesCouleur.ID;
			}
			if(parCouleur.CouleurBase!=null)
			{
				ADCouleurBase adCouleurBase = new ADCouleurBase(m_baseCatalogue, m_cultureInfo);
				adCouleurBase.CompleterID(parCouleur.CouleurBase);
				parCouleur.DonneesCouleur.IDCouleurBase = parCouleur.CouleurBase.DonneesCouleurBase.ID;
			}
			// The row is matched on all six stored fields, so those fields must be resolved first,
			// as above. When several rows match, the first one returned wins.
			string strrequete = "SELECT nIdCouleur FROM CouleurUT WHERE nIdCouleurBase = "+parCouleur.DonneesCouleur.IDCouleurBase.ToString()+ " AND nIdGamme = "+parCouleur.DonneesCouleur.IDGamme.ToString()+ " AND nIdMatiere = "+parCouleur.DonneesCouleur.IDMatiere.ToString()+ " AND nIdDesignP = "+parCouleur.DonneesCouleur.IDDesignP.ToString()+ " AND nIdCouleurWellavioDefaut = "+parCouleur.DonneesCouleur.IDCouleurWellavioDefaut.ToString()+ " AND nType = "+parCouleur.DonneesCouleur.Type.ToString() ;
			AsaDataReader dataReader = (AsaDataReader) m_baseCatalogue.ExecuteQuery(strrequete,LogASA.Database.returnType.DataReader);
			if (dataReader.Read())
			{
				parCouleur.DonneesCouleur.ID = (Int16)dataReader.GetValue(0) ;	
			}
			else
			{
				// -1 records that no matching row exists, the same value these readers use for an
				// undefined ID.
				parCouleur.DonneesCouleur.ID = -1 ;	
			}
			dataReader.Close();	
		}
	}
	#endregion
}
