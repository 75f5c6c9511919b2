/*
 * Reads rows of the DatString_1 table into DatString1 objects, each holding a string value linked
 * to a reference and a model. A reader is built with the catalogue database and a culture, and the
 * same pair is passed to every ADModel it creates. It can read by reference, optionally limited to
 * a set of models, or by model, giving the distinct values stored for that model. The lookup by
 * characteristic name first resolves the model through ADModel, then reuses the reference read.
 */
using System;
using System.Data;
using System.Globalization;


using LogBase ;
using LogASA; 
using LogCatalogue ;
using iAnywhere.Data.AsaClient; 

namespace LogADCatalogue
{
	/// <summary>
	/// Description résumée de ADDatString1.
	/// </summary>
	public class ADDatString1
	{
		//==============================================================================
		//***
		//***                        Attributs
		//***                        =========
		//==============================================================================
		/// <summary>La base de données où se trouve la donnée</summary>
		private LogASA.Database	m_baseCatalogue ;
		private CultureInfo m_cultureInfo;
		
		public ADDatString1( LogASA.Database  parBaseCatalogue, CultureInfo parCultureInfo )
		{
			m_baseCatalogue = parBaseCatalogue ;
			m_cultureInfo = parCultureInfo;
		}

		public void Lire(ListeDatString1 parListeDatString1, Reference parReference,ListeModel parListeModel )
		{	
			// The list is emptied before the ID check, so when the exception below is thrown the
			// caller is left with an empty list and no stale entries.
			parListeDatString1.Clear();
			// clef non défini si l'.id est à -1
			if ( parReference.DonneesReference.IDReference == -1 )
			{	// id à -1
				throw new LogCatalogue.IDNonDefiniException("parReference.DonneesReference.IDReference = -1");
			}
			
			ADModel adModel = new ADModel( m_baseCatalogue, m_cultureInfo);
			string sRequete = "SELECT nIdModel, szValue FROM DatString_1 WHERE nIdRef = " + parReference.DonneesReference.IDReference.ToString(); 
			if ( ( parListeModel != null ) && (  parListeModel.Count > 0 ) )
			{	//ajout de la selection d'une liste de models
				sRequete += " AND nIdModel IN (";
				Model model = null;
				// The loop stops one short of the end so every ID but the last gets a trailing
				// comma and the last one closes the list; with model IDs 3 and 7 the query ends in
				// " AND nIdModel IN (3,7)". A null or empty list leaves the filter off, so every
				// model for the reference is read.
				for ( int iCont=0;iCont < parListeModel.Count-1;iCont++)
				{
					model =	parListeModel[iCont] as Model ; 

					sRequete += model.DonneesModel.ID.ToString() +",";
				}
				model =	parListeModel[parListeModel.Count-1] as Model ;
				sRequete += model.DonneesModel.ID.ToString() + ")";

			}

			AsaDataReader dataReader = (AsaDataReader)m_baseCatalogue.ExecuteQuery (sRequete, Database.returnType.DataReader);
			DatString1 datString1;
						
			while (dataReader.Read ( ))
			{
				datString1 = new DatString1(); 
				datString1.DonneesDatString1.IDReference = parReference.DonneesReference.IDReference ;
				datString1.DonneesDatString1.IDModel = Convert.ToInt16( dataReader.GetValue(0) );
				
				// A model ID of -1 marks a row with no model, and Modele then stays unset; any
				// other ID is loaded in full through ADModel.
				if ( datString1.DonneesDatString1.IDModel != -1 )
				{	//id champ défini on charge le data
					datString1.Modele = new Model();
					datString1.Modele.DonneesModel.ID = datString1.DonneesDatString1.IDModel;
					adModel.Lire( datString1.Modele );
				}

				// A NULL szValue leaves Valeur at the value a new DatString1 starts with.
				if ( dataReader.GetValue(1) != System.DBNull.Value )
				{
					datString1.DonneesDatString1.Valeur = (string)dataReader.GetValue(1);
				}
				datString1.Reference = parReference;
				parListeDatString1.Add( datString1 );
			}
			dataReader.Close ( );
		
		}

		public void Lire(ListeDatString1 parListeDatString1, Model parModel  )
		{	
			parListeDatString1.Clear();
			// clef non défini si l'.id est à -1
			if ( parModel.DonneesModel.ID == -1 )
			{	// id à -1 
				throw new LogCatalogue.IDNonDefiniException("parModel.DonneesModel.ID = -1");
			}
		
			// Grouping on szValue yields one row per distinct value, so equal values stored under
			// several references come back as a single entry with no reference attached.
			string sRequete = "SELECT szValue FROM DatString_1 WHERE nIdModel = " + parModel.DonneesModel.ID.ToString() + 
								" GROUP BY szValue" ; 
			
			AsaDataReader dataReader = (AsaDataReader)m_baseCatalogue.ExecuteQuery (sRequete, Database.returnType.DataReader);
			DatString1 datString1;
						
			while (dataReader.Read ( ))
			{	//ecriture des données de l'objet 
				datString1 = new DatString1(); 
				if ( dataReader.GetValue(0) != System.DBNull.Value )
				{
					datString1.DonneesDatString1.Valeur = (string)dataReader.GetValue(0);
				}
				datString1.DonneesDatString1.IDModel = parModel.DonneesModel.ID;
				datString1.Modele = parModel;
				parListeDatString1.Add( datString1 );
			}
			dataReader.Close ( );
		}

		public DatString1 Lire(Reference parReference, string parCaracteristique)
		{
			ADModel adModel = new ADModel( m_baseCatalogue, m_cultureInfo );
			Model model = new Model();
			model.DonneesModel.Nom = parCaracteristique;
			//lecture modèle id
			adModel.Lire( model );
			ListeModel listeModel = new ListeModel ();
			listeModel.Add( model );
			//lecture de la caractéristique 
			ListeDatString1 listeDatString1 = new ListeDatString1 ();
			Lire( listeDatString1 , parReference, listeModel );
			// Only the first matching row is returned, and null means the reference has no value
			// for that characteristic.
			if ( listeDatString1.Count > 0 )
			{
				return listeDatString1[0] as DatString1; 
			}
			return null;
		}


	}
}
