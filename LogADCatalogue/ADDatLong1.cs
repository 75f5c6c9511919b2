using System;
using System.Data;
using System.Globalization;
using System.Xml.XPath;

using LogBase;
using LogCatalogue;
using LogASA;

// Using Anywhere currency library
using iAnywhere.Data.AsaClient;

namespace LogADCatalogue
{
	/// <summary>
	/// Résumé de DatLong1.
	/// </summary>
	public class ADDatLong1
	{ /// <summary>
		/// Lexique : this.m_baseCatalogue ou objet.m_baseCatalogue = Adresse de la base de données BEHAVE (Connexion SQLAnywhere)
		/// Lexique : this.m_cultureInfo ou objet.m_cultureInfo= Utile pour le langage
		/// </summary>
		///
		private Database m_baseCatalogue;
		private CultureInfo m_cultureInfo;

		public ADDatLong1(Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			//Lexique : parBaseCatalogue = Adresse de la base de données BEHAVE (Connexion SQLAnywhere)
			//Lexique : parCultureInfo = Utile pour le langage
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

        /// <summary>
        /// The list is cleared before the id check, so it is empty even when the exception is
        /// thrown.
        /// </summary>
        public void Lire(ListeDatLong1 parListeDatLong1, Reference parReference, ListeModel parListeModel)
        {
            //Effacement Liste utilisateur
            parListeDatLong1.Clear();

            //Si id non Defini generation d'une erreur
            if (parReference.DonneesReference.IDReference == -1)
                throw new IDNonDefiniException("parReference.DonneesReference.IDReference = -1");
            
            // lecture du modele de la  reference
            ADModel adModele = new ADModel(this.m_baseCatalogue,this.m_cultureInfo);

            string requete = "SELECT nIdModel, lValue" + " FROM DatLong_1" +
                             " WHERE nIdRef = " + parReference.DonneesReference.IDReference.ToString();

            // Builds the IN filter: models 3, 7 and 9 give " AND nIdModel IN (3,7,9)". The loop
            // stops one short so the last ID closes the list without a trailing comma. A null or
            // empty list reads every model of the reference.
            if(parListeModel!= null && parListeModel.Count>0)
            {
                requete +=" AND nIdModel IN (";
                Model model = null;
                for(int i=0; i<parListeModel.Count - 1;i++)
                    {
                    model = parListeModel[i] as Model;
                    requete = requete + model.DonneesModel.ID.ToString() + ",";
                    }
                model = parListeModel[parListeModel.Count - 1] as Model;
                requete = requete + model.DonneesModel.ID.ToString() + ")";
            }

            // Execution sans controle des erreurs de la procedure
            AsaDataReader readerDatLong1 = (AsaDataReader)this.m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);

            // Datalong 1
            DatLong1 datLong1 = null;



            while(readerDatLong1.Read())
            {
                datLong1 = new DatLong1();
                datLong1.DonneesDatLong1.IDReference = parReference.DonneesReference.IDReference;

                // Type de l'individu

                datLong1.DonneesDatLong1.IDModel = (short)readerDatLong1.GetValue(0);

                // A value of -1 means no model, and Modele is not loaded.
                if(datLong1.DonneesDatLong1.IDModel != -1)
                {
                    datLong1.Modele = new Model();
                    datLong1.Modele.DonneesModel.ID = datLong1.DonneesDatLong1.IDModel;
                    // Costs one extra query per row. adModele is reused across rows.
                    adModele.Lire(datLong1.Modele);

                }

                if (readerDatLong1.GetValue(1) != System.DBNull.Value)
                {
                    // The value arrives boxed as int. It must be unboxed as int before widening,
                    // because unboxing straight to long throws InvalidCastException.
                    datLong1.DonneesDatLong1.Valeur = (long)(int)readerDatLong1.GetValue(1);
                }

                datLong1.Reference = parReference;
                parListeDatLong1.Add(datLong1);
            }

            readerDatLong1.Close();
        }


        public void Lire(ListeDatLong1 parListeDatLong1, Model parModel)
        {
            //Effacement Liste utilisateur
            parListeDatLong1.Clear();

            //Si id non Defini generation d'une erreur
            if (parModel.DonneesModel.ID == -1)
                throw new IDNonDefiniException("parModel.DonneesModel.ID = -1");

            //Construction de la requete generant la liste des datalong
            string requete = "SELECT lValue" + " FROM DatLong_1" +
                             " WHERE nIdModel = " + parModel.DonneesModel.ID.ToString() + " GROUP BY lValue";

            // Execution sans controle des erreurs de la procedure
            AsaDataReader readerDatLong1 = (AsaDataReader)this.m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);
            // Datalong 1
            DatLong1 datLong1 = null;

            while (readerDatLong1.Read())
            {
                datLong1 = new DatLong1();

                if (readerDatLong1.GetValue(0) != System.DBNull.Value)
                {
                    datLong1.DonneesDatLong1.Valeur = (long)(int)readerDatLong1.GetValue(0);
                }
                datLong1.DonneesDatLong1.IDModel = parModel.DonneesModel.ID;
                datLong1.Modele = parModel;
                parListeDatLong1.Add(datLong1);
            }

            readerDatLong1.Close();
        }



    }
}
