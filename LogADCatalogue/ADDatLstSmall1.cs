/*
 * Reads rows of the DatLstSmall_1 table, each tied to a reference and a model, into DatLstSmall1
 * objects. The list form of Lire fetches a reference's rows, optionally limited to a set of
 * models, and loads each row's model through ADModel. The string form finds one model by name,
 * reuses that list read and returns the first match or null. Another overload lists the distinct
 * szOther values for a model. The last filters a list of references by whether a named
 * characteristic contains a value, reading missing labels through ADReference.
 */
using System;
using System.Globalization;

using LogCatalogue;
using LogASA;

namespace LogADCatalogue
{
    /// <summary>
    /// Cette classe gère l'accès aux données DatLstSmall1.
    /// </summary>
    public class ADDatLstSmall1
    {
        /// <summary>Base du catalogue.</summary>
        private Database m_baseCatalogue;

        /// <summary>
        /// Culture handed to the ADModel and ADReference objects built here.
        /// </summary>
        private CultureInfo m_cultureInfo;

        public ADDatLstSmall1(Database parBaseCatalogue, CultureInfo parCultureInfo)
        {
            m_baseCatalogue = parBaseCatalogue;
            m_cultureInfo = parCultureInfo;
        }

        /// <summary>
        /// The list is cleared before the key check, so a reference with key -1 leaves it empty and
        /// then throws.
        /// </summary>
        public void Lire(ListeDatLstSmall1 parListeDatLstSmall1, Reference parReference, ListeModel parListeModel)
        {
            // on vide la liste
            parListeDatLstSmall1.Clear();

            // si pas de reference on balance une exception
            // il FAUT que la référence soit créée
            if (parReference.DonneesReference.IDReference == -1)
                throw new IDNonDefiniException("parReference.DonneesReference.IDReference = -1");

            ADModel adModel = new ADModel(m_baseCatalogue, m_cultureInfo);

            // la requete sql
            string strsql =             
                "SELECT nIdModel, nValue1, nValue2, nValue3, szOther " +
                "FROM DatLstSmall_1 " +
                "WHERE nIdRef = " + parReference.DonneesReference.IDReference.ToString();

            // on place toutes les id de models dans le where
            if (parListeModel != null && parListeModel.Count > 0)
            {
                // Builds an IN list of model IDs, e.g. IDs 3, 8 and 12 give " AND nIdModel IN
                // (3,8,12)". The last ID is appended after the loop, so no trailing comma is
                // written. A null or empty list adds no filter, and all rows of the reference are
                // read.
                strsql += " AND nIdModel IN (";
                Model modeleCourant = null;
                for (int i = 0; i < parListeModel.Count - 1; i++)
                {
                    // as Model yields null for an element that is not a Model, and the next line
                    // then throws NullReferenceException.
                    modeleCourant = parListeModel[i] as Model;
                    strsql += modeleCourant.DonneesModel.ID.ToString() +  ",";
                }
                modeleCourant = parListeModel[parListeModel.Count - 1] as Model;
                strsql += modeleCourant.DonneesModel.ID.ToString() + ")";
            }

            // objet de boucle sur les lignes de résultats
            iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader)m_baseCatalogue.ExecuteQuery(strsql, Database.returnType.DataReader);

            while (reader.Read())
            {
                DatLstSmall1 datLstSmall1Courant = new DatLstSmall1();

                // pas de possible null pour donnees dans DatLstSmall_1
                datLstSmall1Courant.DonneesDatLstSmall1.IDReference = parReference.DonneesReference.IDReference;

                // pas de possible null pour donnees dans DatLstSmall_1
                datLstSmall1Courant.DonneesDatLstSmall1.IDModel = (short) reader.GetValue(0);
                // A model ID of -1 leaves Modele unset; otherwise a Model with that ID is created
                // and filled by ADModel.Lire.
                if (datLstSmall1Courant.DonneesDatLstSmall1.IDModel != -1)
                {     
                    datLstSmall1Courant.Modele = new Model(); 
                    datLstSmall1Courant.Modele.DonneesModel.ID = datLstSmall1Courant.DonneesDatLstSmall1.IDModel;
                    adModel.Lire(datLstSmall1Courant.Modele);
                }

                // Nullable columns are copied only when not NULL; otherwise the field keeps
                // whatever DatLstSmall1 starts with.
                if (reader.GetValue(1) != System.DBNull.Value)
                    datLstSmall1Courant.DonneesDatLstSmall1.Valeur1 = (short) reader.GetValue(1);

                if (reader.GetValue(2) != System.DBNull.Value)
                    datLstSmall1Courant.DonneesDatLstSmall1.Valeur2 = (short) reader.GetValue(2);

                if (reader.GetValue(3) != System.DBNull.Value)
                    datLstSmall1Courant.DonneesDatLstSmall1.Valeur3 = (short) reader.GetValue(3);

                if (reader.GetValue(4) != System.DBNull.Value)
                    datLstSmall1Courant.DonneesDatLstSmall1.Autre = (string) reader.GetValue(4);

                // Every row read shares the Reference object passed in.
                datLstSmall1Courant.Reference = parReference;

                parListeDatLstSmall1.Add(datLstSmall1Courant);
            }
            // fermeture du reader
            reader.Close();
        }       

    
        /// <summary>
        /// Looks the model up by name, then reuses the list Lire limited to that one model.
        /// </summary>
        public DatLstSmall1 Lire(Reference parReference, string parCaracteristique)
        {
            ADModel adModel = new ADModel(m_baseCatalogue, m_cultureInfo);
            Model modele = new Model();
            modele.DonneesModel.Nom = parCaracteristique;
            adModel.Lire(modele);
            ListeModel modeles = new ListeModel();
            modeles.Add(modele);

            ListeDatLstSmall1 datLstSmalls = new ListeDatLstSmall1();
            Lire(datLstSmalls, parReference, modeles);

            // The query has no ORDER BY, so with several rows the one returned is whichever the
            // database yields first.
            if (datLstSmalls.Count > 0)            
                return datLstSmalls[0] as DatLstSmall1;

            return null;
        }

        /// <summary>
        /// GROUP BY gives one entry per distinct szOther for the model. Each entry carries the
        /// model and its ID but no reference.
        /// </summary>
        public void Lire(ListeDatLstSmall1 parListeDatLstSmall1, Model parModel)
        {
            // on vide la liste
            parListeDatLstSmall1.Clear();

            // si pas de model on balance une exception
            if (parModel.DonneesModel.ID == -1)
                throw new IDNonDefiniException("parModel.DonneesModel.ID = -1");

            // la requete sql
            string strsql =             
                "SELECT szOther " +
                "FROM DatLstSmall_1 " +
                "WHERE nIdModel = " + parModel.DonneesModel.ID.ToString() + 
                " GROUP BY szOther";

            // objet de boucle sur les lignes de résultats
            iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader)m_baseCatalogue.ExecuteQuery(strsql, Database.returnType.DataReader);

            while (reader.Read())
            {
                DatLstSmall1 datLstSmall1Courant = new DatLstSmall1();

                // A NULL szOther forms its own group and yields an entry with Autre unset.
                if (reader.GetValue(0) != System.DBNull.Value)
                    datLstSmall1Courant.DonneesDatLstSmall1.Autre = (string) reader.GetValue(0);

                datLstSmall1Courant.DonneesDatLstSmall1.IDModel = parModel.DonneesModel.ID;
                datLstSmall1Courant.Modele = parModel;

                parListeDatLstSmall1.Add(datLstSmall1Courant);
            }
            // fermeture du reader
            reader.Close();
        }       

        /// <summary>
        /// For each reference in listeRefs, reads its row for the characteristic and adds the
        /// reference to listeRefRecherchee when EstDedans(valeur) equals egal. References with no
        /// row for the characteristic are skipped whatever egal is.
        /// </summary>
        public void Lire(ListeReference listeRefs, ListeReference listeRefRecherchee, string valeur, string caracteristique, bool egal)
        {
            ADReference adRef = new ADReference(m_baseCatalogue, m_cultureInfo);
            
            foreach(Reference refCourante in listeRefs)
            {
                DatLstSmall1 datlstSmall = Lire(refCourante, caracteristique);
                if (datlstSmall != null)
                {
                    bool estDedans = datlstSmall.EstDedans(valeur);
                    // True exactly when estDedans equals egal: egal true keeps matches and egal
                    // false keeps non-matches.
                    if ((estDedans && egal != false) || 
                        (!estDedans && egal == false))
                    {
                        // Prevents duplicates whether the reference is already in the results or
                        // appears twice in listeRefs.
                        if(!listeRefRecherchee.Contains(refCourante))
                        {                            
                            // A reference with an empty label is read through ADReference before
                            // it is added.
                            if(refCourante.DonneesReference.Libelle == string.Empty)
                                adRef.Lire(refCourante, null, false, false);

                            listeRefRecherchee.Add(refCourante);
                        }
                    }
                }
            }
        }

    } // fin de la classe ADDatLstSmall1

}
