/*
 * Reads DatLstSmall_1 rows, which link a reference to a model with three optional short values and
 * a text value. It caches one DatLstSmall1 per pair of reference ID and model ID. Reads by
 * reference fill in the values and load each model through ADModelPersistance, while reads by
 * model fill in only the text and the model link. The name overload and the search overload build
 * on the reference read to test one characteristic's text value across many references.
 */
using System;
using System.Collections;
using System.Globalization;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogCatalogue;

namespace LogCataloguePersistance
{

	public static class ADDatLstSmall1Persistance
	{
		private static Hashtable m_datLstSmall1Table = new Hashtable();

		public static DatLstSmall1 GetDatLstSmall1(Int16 idRef, Int16 idModel)
		{
			DatLstSmall1 LstSmall1;
			// The composite key is idRef shifted left by Const.KEY_SIZE bits plus idModel. Pairs
			// stay distinct as long as idModel fits in the low KEY_SIZE bits.
			int clef = Convert.ToInt32((idRef << Const.KEY_SIZE) + idModel);
			
			lock(m_datLstSmall1Table.SyncRoot)
			{
				LstSmall1 = m_datLstSmall1Table[clef] as DatLstSmall1;

				if(LstSmall1 == null)
				{
					LstSmall1 = new DatLstSmall1();
					LstSmall1.DonneesDatLstSmall1.IDReference = idRef;
					LstSmall1.DonneesDatLstSmall1.IDModel = idModel;

					m_datLstSmall1Table.Add(clef, LstSmall1);
				}
			}
			
			return LstSmall1;
		}

		public static void Lire(ListeDatLstSmall1 parListeDatLstSmall1, 
            Reference parReference, ListeModel parListeModel, Database baseCatalogue, CultureInfo cultureInfo)
		{
			// The list is cleared first, so afterwards it holds only the rows from this call.
			parListeDatLstSmall1.Clear();

			if(parReference.DonneesReference.IDReference == -1)
				throw new IDNonDefiniException("parReference.DonneesReference.IDReference = -1");

			string requete = "SELECT nIdModel, nValue1, nValue2, nValue3, szOther FROM DatLstSmall_1 " +
				"WHERE nIdRef = " + parReference.DonneesReference.IDReference;
			// A null or empty model list adds no filter, and every model row for the reference is
			// returned.
			if( parListeModel != null && parListeModel.Count > 0)
			{
                requete = requete + " AND nIdModel IN (";
                Model caracteristique = null;
                int i = 0;
                // Every model except the last is written with a trailing comma, and the last one
                // closes the parenthesis. Models with IDs 3, 7 and 9 give " AND nIdModel IN
                // (3,7,9)".
                for ( i = 0; i < parListeModel.Count -1; i++ )
                {
                    caracteristique = parListeModel[i] as Model;
                    requete = requete + caracteristique.DonneesModel.ID.ToString() + ",";
                }

                caracteristique = parListeModel[parListeModel.Count - 1] as Model;
                requete = requete + caracteristique.DonneesModel.ID.ToString() + ")";          
			}

			AsaDataReader dataReader = (AsaDataReader) baseCatalogue.ExecuteQuery(requete);
			
			while(dataReader.Read())
			{				
				DatLstSmall1 datLstSmall1 = GetDatLstSmall1(parReference.DonneesReference.IDReference, (Int16) dataReader.GetValue(0));
				// The model is taken from its cache and reread from the database for each row.
				if (datLstSmall1.DonneesDatLstSmall1.IDModel != -1)
				{
					datLstSmall1.Modele = ADModelPersistance.GetModelByID(datLstSmall1.DonneesDatLstSmall1.IDModel);
					ADModelPersistance.Lire(datLstSmall1.Modele, baseCatalogue);
				}

				// A null column leaves the cached instance's earlier value in place.
				if( dataReader.GetValue(1) != DBNull.Value )
					datLstSmall1.DonneesDatLstSmall1.Valeur1 = (Int16) dataReader.GetValue(1);
				if( dataReader.GetValue(2) != DBNull.Value )
					datLstSmall1.DonneesDatLstSmall1.Valeur2 = (Int16) dataReader.GetValue(2);
				if( dataReader.GetValue(3) != DBNull.Value )
					datLstSmall1.DonneesDatLstSmall1.Valeur3 = (Int16) dataReader.GetValue(3);
				if( dataReader.GetValue(4) != DBNull.Value )
					datLstSmall1.DonneesDatLstSmall1.Autre = (String) dataReader.GetValue(4);

				datLstSmall1.Reference = parReference;
				
				parListeDatLstSmall1.Add(datLstSmall1);
			}				
			dataReader.Close();
		}

		/// <summary>
		/// Resolves the characteristic name to a model and reads that model. It then returns the
		/// first row for that single model, or null when the reference has no such row.
		/// </summary>
		public static DatLstSmall1 Lire(Reference parReference, string parCaracteristique, Database baseCatalogue, CultureInfo cultureInfo)
		{
			Model caracteristique = ADModelPersistance.GetModelByName(parCaracteristique);
			ADModelPersistance.Lire(caracteristique, baseCatalogue);
			ListeModel listeModel = new ListeModel();
			listeModel.Add(caracteristique);

			ListeDatLstSmall1 listeDatLstSmall1 = new ListeDatLstSmall1();
			Lire(listeDatLstSmall1, parReference, listeModel, baseCatalogue, cultureInfo);
			if (listeDatLstSmall1.Count > 0)
				return listeDatLstSmall1[0] as DatLstSmall1;
			else
				return null;
		}

		public static void Lire(ListeDatLstSmall1 parListeDatLstSmall1, 
			Model parModel, Database baseCatalogue)
		{
			parListeDatLstSmall1.Clear();

			if(parModel.DonneesModel.ID == -1)
				throw new IDNonDefiniException("parModel.DonneesModel.ID = -1");

            // Grouping by text and reference returns one row per distinct pair, sorted by text.
            string requete = "SELECT szOther, nIdRef FROM DatLstSmall_1 " +
                "WHERE nIdModel = " + parModel.DonneesModel.ID +
                " GROUP BY szOther, nIdRef " +
                "ORDER BY szOther";

			AsaDataReader dataReader = (AsaDataReader) baseCatalogue.ExecuteQuery(requete);
			
			while(dataReader.Read())
			{
				// Only Autre and Modele are set here, so the numeric values stay whatever the
				// cached instance already held.
				DatLstSmall1 datLstSmall1 = GetDatLstSmall1((Int16) dataReader.GetValue(1), parModel.DonneesModel.ID);

				if( dataReader.GetValue(0) != DBNull.Value )
					datLstSmall1.DonneesDatLstSmall1.Autre = (String) dataReader.GetValue(0);

				datLstSmall1.Modele = parModel;
				
				parListeDatLstSmall1.Add(datLstSmall1);
			}				
			dataReader.Close();
		}


        /// <summary>
        /// Adds to listeRefRecherchee each reference whose value for caracteristique equals valeur
        /// when egal is true, or differs from valeur when egal is false.
        /// </summary>
        public static void Lire(ListeReference listeRefs, 
            ListeReference listeRefRecherchee, string valeur, string caracteristique, bool egal, 
            Database baseCatalogue, CultureInfo cultureInfo)
        {
            foreach (Reference r in listeRefs)
            {
                DatLstSmall1 lstSmall1 = Lire(r, caracteristique, baseCatalogue, cultureInfo);
                // A reference with no row for the characteristic is never added, whatever the
                // value of egal.
                if (lstSmall1 != null)
                {
                    if ((lstSmall1.DonneesDatLstSmall1.Autre == valeur && egal != false) ||
                        (lstSmall1.DonneesDatLstSmall1.Autre != valeur && egal == false))
                    {
                        // References already in the result are skipped. A reference with an empty
                        // label is fully read before it is added.
                        if (!listeRefRecherchee.Contains(r))
                        {
                            if (r.DonneesReference.Libelle == string.Empty)
                                ADReferencePersistance.Lire(r, null, false, false, baseCatalogue, cultureInfo);
                            listeRefRecherchee.Add(r);
                        }
                    }
                }
            }
        }
	}
}
