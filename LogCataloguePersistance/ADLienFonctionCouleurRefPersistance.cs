using System;
using System.Collections;
using System.Globalization;

using iAnywhere.Data.AsaClient;

using LogCatalogue;
using LogBase;
using LogASA;

namespace LogCataloguePersistance
{
	#region ADLienFonctionCouleurRefPersistance
	///#################################################
	///		CLASSE		:ADLienFonctionCouleurRefPersistance
	///		RESUME		:Gere la persistance des LienFonctionCouleurRef dans la base ASA
	///#################################################
	public static class ADLienFonctionCouleurRefPersistance
	{
		#region Attributs
		/// <summary>
		/// Contient les differentes instance de LienFonctionCouleurRef
		/// </summary>
		private static Hashtable m_lienFonctionCouleurRefTable = new Hashtable(); // Le type de m_lienFonctionCouleurRefTable est Hashtable
		#endregion
	
		#region Méthode(s)
		/// <summary>
		/// Retourne le LienFonctionCouleurRef d'ID idLienFonctionCouleurRef
		/// </summary>
		/// <param name="idLienFonctionCouleurRef">ID du lien recherché</param>   
		/// <returns>instance d'un objet LienFonctionCouleurRef </returns>
		public static LogCatalogue.LienFonctionCouleurRef GetLienFonctionCouleurRef(short idLienFonctionCouleurRef)
		{
			LogCatalogue.LienFonctionCouleurRef retValue;
			lock (m_lienFonctionCouleurRefTable.SyncRoot)
			{
				// Keys are boxed shorts; a lookup with an int value would never match.
				retValue = m_lienFonctionCouleurRefTable[idLienFonctionCouleurRef] as LienFonctionCouleurRef;
				if (retValue == null)
				{
					retValue = new LienFonctionCouleurRef();
					retValue.DonneesLienFonctionCouleurRef.ID = idLienFonctionCouleurRef;
					m_lienFonctionCouleurRefTable.Add(idLienFonctionCouleurRef, retValue);
				}//if (retValue == null)
			}//lock (m_lienFonctionCouleurRefTable.SyncRoot)
			return retValue;
		}//Fin de la méthode GetLienFonctionCouleurRef


		/// <summary>
		/// Méthode s'occupant de la lecture des LienFonctionCouleurRef dans la base de données ASA
		/// </summary>
		/// <param name="parListe">Liste des LienFonctionCouleurRef à compléter</param>
		/// <param name="parFonction">fonction concernée</param>   
		/// <param name="parGamme">gamme concernée</param>  
		/// <param name="parCouleurBase">Couleur de base concernée</param>  
		/// <param name="parDesignPl">Design pl concernée</param>  
		/// <param name="baseCatalogue">Base de données ASA de la source des données</param>
		/// <param name="cultureInfo">Information sur la culture languageCode_countryCode</param>
		public static void Lire(LogCatalogue.ListeLienFonctionCouleurRef parListe, LogCatalogue.Fonction parFonction, LogCatalogue.Gamme parGamme,LogCatalogue.CouleurBase parCouleurBase, LogCatalogue.DesignP parDesignPl, LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			// Without fonction, gamme or base colour the list is left untouched; parDesignPl alone
			// may be null.
			if (parFonction==null || parGamme==null || parCouleurBase==null)
			{
				return;
			}//if (parFonction==null || parGamme==null || parCouleurBase==null)

		
			string query=string.Empty;

			// For a fonction without colour the base colour is not filtered, so links of every
			// colour match.
			if (parFonction.Type!=TypeFonction.SansCouleur)
			{
				// A null design is matched as IdDesignPl = -1.
				if (parDesignPl!=null)
				{
					// Préparation de la chaîne de requête pour la table LienFonctionCouleurRefUT
					query = "SELECT ID, IdRefPrincipale, nIdLienTypeAppMontageGamme, nTypeChoixRosette "
						+ "FROM LienFonctionCouleurRefUT "
						+ "WHERE IdFonction = " + parFonction.DonneesFonction.ID.ToString() + " AND IdGamme = "+parGamme.DonneesGamme.ID.ToString() 
						+ " AND IdCouleurBase = "+parCouleurBase.DonneesCouleurBase.ID.ToString()+ " AND IdDesignPl = "+parDesignPl.DonneesDesignP.ID.ToString();
				}//if (parDesignPl!=null)
				else
				{
					// Préparation de la chaîne de requête pour la table LienFonctionCouleurRefUT
					query = "SELECT ID, IdRefPrincipale, nIdLienTypeAppMontageGamme, nTypeChoixRosette "
						+ "FROM LienFonctionCouleurRefUT "
						+ "WHERE IdFonction = " + parFonction.DonneesFonction.ID.ToString() + " AND IdGamme = "+parGamme.DonneesGamme.ID.ToString() 
						+ " AND IdCouleurBase = "+parCouleurBase.DonneesCouleurBase.ID.ToString()+ " AND IdDesignPl = -1";
				}//else->if (parDesignPl!=null)
			}//if (parFonction.Type!=TypeFonction.SansCouleur)
			else
			{
				if (parDesignPl!=null)
				{
					// Préparation de la chaîne de requête pour la table LienFonctionCouleurRefUT
					query = "SELECT ID, IdRefPrincipale, nIdLienTypeAppMontageGamme, nTypeChoixRosette "
						+ "FROM LienFonctionCouleurRefUT "
						+ "WHERE IdFonction = " + parFonction.DonneesFonction.ID.ToString() + " AND IdGamme = "+parGamme.DonneesGamme.ID.ToString() 
						+" AND IdDesignPl = "+parDesignPl.DonneesDesignP.ID.ToString();
				}//if (parDesignPl!=null)
				else
				{
					// Préparation de la chaîne de requête pour la table LienFonctionCouleurRefUT
					query = "SELECT ID, IdRefPrincipale, nIdLienTypeAppMontageGamme, nTypeChoixRosette "
						+ "FROM LienFonctionCouleurRefUT "
						+ "WHERE IdFonction = " + parFonction.DonneesFonction.ID.ToString() + " AND IdGamme = "+parGamme.DonneesGamme.ID.ToString() 
						+ " AND IdDesignPl = -1";
				}//else->if (parDesignPl!=null)
			}//else->if (parFonction.Type!=TypeFonction.SansCouleur)
			
			// Réalisation de la requete et récupération du résultat dans un DataReader
            AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery(query, LogASA.Database.returnType.DataReader);
			while (reader.Read())
			{
				// The cached instance for this ID is reused and its fields are overwritten.
				LogCatalogue.LienFonctionCouleurRef lienFonctionCouleurRef = GetLienFonctionCouleurRef((short)reader.GetValue(0));

				lienFonctionCouleurRef.DonneesLienFonctionCouleurRef.IDFonction=parFonction.DonneesFonction.ID;
				lienFonctionCouleurRef.DonneesLienFonctionCouleurRef.IDGamme=parGamme.DonneesGamme.ID;

				lienFonctionCouleurRef.Fonction=parFonction;
				lienFonctionCouleurRef.Gamme=parGamme;

				// Set from parCouleurBase even when the query did not filter on colour, so it may
				// differ from the row's IdCouleurBase.
				lienFonctionCouleurRef.DonneesLienFonctionCouleurRef.IDCouleurBase=parCouleurBase.DonneesCouleurBase.ID;
				if (parDesignPl!=null)
				{
					// With no design the previous IDDesignPl of the cached instance is kept.
					lienFonctionCouleurRef.DonneesLienFonctionCouleurRef.IDDesignPl=parDesignPl.DonneesDesignP.ID;
				}//if (parDesignPl!=null)

				lienFonctionCouleurRef.DonneesLienFonctionCouleurRef.IDReferencePrincipale=(short)reader.GetValue(1);
				lienFonctionCouleurRef.ReferencePrincipale=ADReferencePersistance.GetReference(lienFonctionCouleurRef.DonneesLienFonctionCouleurRef.IDReferencePrincipale);

				// If the reference read throws, the link is left out of parListe, but it still
				// gets columns 2 and 3 filled below since it lives in the cache.
				try
				{
					ADReferencePersistance.Lire(lienFonctionCouleurRef.ReferencePrincipale, null, true, true, baseCatalogue, cultureInfo);
					// The Principale flag is ORed in, keeping existing type bits.
					lienFonctionCouleurRef.ReferencePrincipale.DonneesReference.Type=lienFonctionCouleurRef.ReferencePrincipale.DonneesReference.Type | (Convert.ToInt32(TypeReference.Principale));

					parListe.Add(lienFonctionCouleurRef);
				}//try
				catch
				{}


				// On NULL the previous value is kept; -1 means no linked LienTypeAppMontageGammeUT
				// is read.
				if (reader.GetValue(2)!=System.DBNull.Value)
				{
					lienFonctionCouleurRef.DonneesLienFonctionCouleurRef.IdLienTypeAppMontageGamme=(short)reader.GetValue(2);

					if(lienFonctionCouleurRef.DonneesLienFonctionCouleurRef.IdLienTypeAppMontageGamme!=-1)
					{
						lienFonctionCouleurRef.LienTypeAppMontageGammeUT = ADLienTypeAppMontageGammeUTPersistance.Lire(lienFonctionCouleurRef.DonneesLienFonctionCouleurRef.IdLienTypeAppMontageGamme, true, baseCatalogue, cultureInfo);
					}//if(lienFonctionCouleurRef.DonneesLienFonctionCouleurRef.IdLienTypeAppMontageGamme!=-1)
				}//if (reader.GetValue(2)!=System.DBNull.Value)

				if (reader.GetValue(3)!=System.DBNull.Value)
				{
					lienFonctionCouleurRef.DonneesLienFonctionCouleurRef.TypeChoixRosette=(short)reader.GetValue(3);
				}//if (reader.GetValue(3)!=System.DBNull.Value)
			}// End of while(reader.Read())
			reader.Close();
		}//Fin de la méthode Lire

		#endregion Méthode(s)
	}//Fin de la classe ADLienFonctionCouleurRefPersistance

	#endregion



}
