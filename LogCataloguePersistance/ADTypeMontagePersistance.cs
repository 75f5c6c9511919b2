/*
 * Loads mount types from MountTypeUT into TypeMontage objects that are shared through a static
 * cache keyed by id. Each read path passes a row's id to GetTypeMontage, so reading an id a second
 * time overwrites the fields of the object already handed out instead of creating a new one. The
 * list reader takes every row in nOrder order, and the single reader takes the first matching row
 * or returns null. With extended reading, both pass the type to ADGammePersistance.Lire.
 * CompleterID does the reverse lookup from name to id.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using LogASA;
using LogCatalogue;
using LogBase;
using iAnywhere.Data.AsaClient;

namespace LogCataloguePersistance
{
	/// <summary>
    /// Description résumée de ADTypeMontagePersistance.
	/// </summary>
    public static class ADTypeMontagePersistance
    {
        //[V2 conditionnement]
        public static TypeMontage GetTypeMontage( short idTypeMontage)
        {
            TypeMontage instance;
            lock(m_typeMontagesTable.SyncRoot)
            {
                // The key is a boxed short, and a boxed int with the same value is not an equal
                // Hashtable key, so callers must pass short ids.
                instance = m_typeMontagesTable[idTypeMontage] as TypeMontage;
                if(instance == null)
                {
                    instance = new TypeMontage();
                    instance.DonneesTypeMontage.ID = idTypeMontage;
                    m_typeMontagesTable.Add(idTypeMontage, instance);
                }
            }
            return instance;
        }

        public static void Lire( ListeTypeMontage parListe, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
        {

            string requete = "SELECT nIdMountType, szMountTypeName, szMountTypeLabel, nOrder " +
                             "FROM MountTypeUT ORDER BY nOrder";

            AsaDataReader dr = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader); 
            while (dr.Read() ) 
            {
                TypeMontage typeMontage = GetTypeMontage((short)dr.GetValue(0));
                
                
                typeMontage.DonneesTypeMontage.Nom = (string)dr.GetValue(1);
                typeMontage.DonneesTypeMontage.Libelle = (string)dr.GetValue(2);
				// Unboxing with (short) needs the column value to be boxed as a short, or the cast
				// throws.
				typeMontage.DonneesTypeMontage.Ordre = (short)dr.GetValue(3);


                if( parLectureEtendue == true)
                {
					ADGammePersistance.Lire(typeMontage, parLectureEtendue, baseCatalogue, cultureInfo);
                }

                parListe.Add( typeMontage );
            }
            dr.Close();
        }


        public static void Lire(ListeTypeMontage parListe, Database baseCatalogue, CultureInfo cultureInfo)
        {
            Lire(parListe, false, baseCatalogue, cultureInfo);
        }


        public static TypeMontage Lire(short parIDTypeMontage, Database baseCatalogue, CultureInfo cultureInfo)
        {
            return Lire(parIDTypeMontage, false, baseCatalogue, cultureInfo);
        }


        public static TypeMontage Lire(short parIDTypeMontage, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
        {
            // -1 stands for no mount type, so no query is run and null is returned.
            if (parIDTypeMontage == -1)
				return null;
            
            //v2
			string requete= "SELECT nIdMountType, szMountTypeName, szMountTypeLabel, nOrder "+
							"FROM MountTypeUT "+
                            "WHERE nIdMountType = " + parIDTypeMontage.ToString();
         
			return Lire(requete, parLectureEtendue, baseCatalogue, cultureInfo);
        }


        private static TypeMontage Lire(string parRequete, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
        {
            AsaDataReader dr = (AsaDataReader)baseCatalogue.ExecuteQuery(parRequete, Database.returnType.DataReader);
            
            // Only the first row is used, and the reader is closed on both the found and not-found
            // paths.
            if (dr.Read() ) 
            {
                TypeMontage typeMontage = GetTypeMontage((short)dr.GetValue(0));
                
                
                typeMontage.DonneesTypeMontage.Nom= (string)dr.GetValue(1);
                typeMontage.DonneesTypeMontage.Libelle= (string)dr.GetValue(2);
				typeMontage.DonneesTypeMontage.Ordre= (short)dr.GetValue(3);

 
                if( parLectureEtendue == true)
                {
					ADGammePersistance.Lire(typeMontage, parLectureEtendue, baseCatalogue, cultureInfo);
                }
				
                dr.Close();
                return typeMontage;
            }
            dr.Close();
            
            return null;
        }

		// this action  SHOULD be in the database but coding problem with internationalization ..
		public static void CompleterID( TypeMontage parTypeMontage, Database baseCatalogue )
		{
			// Single quotes are doubled so the name stays inside the SQL literal, for example
			// d'angle becomes d''angle.
			string nom = parTypeMontage.DonneesTypeMontage.Nom == null ? null : parTypeMontage.DonneesTypeMontage.Nom.Replace("'", "''");

			AsaDataReader dr = (AsaDataReader)baseCatalogue.ExecuteQuery("SELECT nIdMountType FROM MountTypeUT WHERE szMountTypeName = '" + nom + "'" ,  Database.returnType.DataReader ); 
			// When no row matches, ID becomes -1, which the id-based Lire then treats as no mount
			// type.
			if (dr.Read() ) 
				parTypeMontage.DonneesTypeMontage.ID = (short)dr.GetValue(0);
			else
				parTypeMontage.DonneesTypeMontage.ID = -1;
			dr.Close();
		}

        private static Hashtable m_typeMontagesTable = new Hashtable();
    }
}
