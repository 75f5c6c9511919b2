using System;
using System.Text;
using System.Threading;
using LogASA;
using LogBase;
using LogCatalogue;
using iAnywhere.Data.AsaClient;
using System.Collections;
using System.Globalization;

namespace LogCataloguePersistance {
    /// <summary>
    /// Classe d'accès aux données permettant de gérer l'enregistrement des
    /// objets BusBarIcc dans la base de données.
    /// </summary>
    public static class ADBusBarIccPersistance {
        /// <summary>
        /// Process-wide cache shared by all callers, keyed by the ID boxed as a short. A lookup
        /// with an int key would not find an entry, because a boxed Int32 never equals a boxed
        /// Int16. Nothing in this class removes entries, not even SupprimerTout.
        /// </summary>
        private static Hashtable m_busBarIccTable = new Hashtable();

        /// <summary>
        /// Retourne une instance de BusBarIcc portant l'ID indiqué.
        /// La base de données n'est pas interrogée.
        /// </summary>
        public static BusBarIcc GetBusBarIcc( short idBusBarIcc ) {

            BusBarIcc busBarIcc;

            // Returns one shared instance per ID. The first call creates it with only the ID set,
            // and later calls get that same object. The lock covers both the lookup and the Add so
            // two threads cannot add the same key, which Hashtable.Add would reject with an
            // exception.
            Monitor.Enter( m_busBarIccTable.SyncRoot);
            try {
                busBarIcc = m_busBarIccTable[ idBusBarIcc ] as BusBarIcc;
                if ( busBarIcc == null ) {
                    busBarIcc = new BusBarIcc();
                    busBarIcc.DonneesBusBarIcc.IDBusBarIcc = idBusBarIcc;
                    m_busBarIccTable.Add( idBusBarIcc, busBarIcc );
                }
            }
            finally {
                // In finally so the lock is released even if the constructor or Add throws.
                Monitor.Exit( m_busBarIccTable.SyncRoot );
            }

            return busBarIcc;
         }


        /// <summary>
        /// Lit l'instance de BusBarIcc indiquée dans la base de données.
        /// </summary>
        /// <exception cref="IDNonDefiniException">
        /// Cette exception est soulevée si l'ID de l'objet DonneesBusBarIcc
        /// enregistré dans l'instance n'est pas défini.
        /// </exception>
        /// <exception cref="DBConnectionException">
        /// Cette exception est soulevée si la lecture a
        /// échoué.
        /// </exception>
        public static void Lire( BusBarIcc parBusBarIcc, Database baseCatalogue ) {
            Lire( parBusBarIcc, false, baseCatalogue );
        }


        /// <summary>
        /// Lit l'instance de BusBarIcc indiquée dans la base de données.
        /// </summary>
        /// <exception cref="IDNonDefiniException">
        /// Cette exception est soulevée si l'ID de l'objet DonneesBusBarIcc
        /// enregistré dans l'instance n'est pas défini.
        /// </exception>
        /// <exception cref="DBConnectionException">
        /// Cette exception est soulevée si la lecture a
        /// échoué.
        /// </exception>
        public static void Lire( BusBarIcc parBusBarIcc,
                                    bool parLectureEtendue,
                                    Database baseCatalogue ) {

            // -1 marks an undefined ID throughout this class.
            if ( parBusBarIcc.DonneesBusBarIcc.IDBusBarIcc == -1 ) {
                throw new IDNonDefiniException( "parbusBarIcc.DonneesBusBarIcc.IDBusBarIcc = -1" );
            }

            // An instance already marked as saved is not read again. A cached object therefore
            // reflects the database as of its first successful read or write.
            if ( parBusBarIcc.IsEtatSauvegarde()) {
                return;
            }

            string strRequete;
            AsaDataReader reader;
            // The column order here fixes the GetValue indexes below; adding or moving a column
            // shifts all of them.
            strRequete = "SELECT heightBar, widthBar, barByPole, icc1, DistIcc1, icc2, distIcc2, icc3, distIcc3, icc4, distIcc4, icc5, distIcc5, icc6, distIcc6, icc7, distIcc7, icc8, distIcc8, busBarIcclabel FROM BusBarIcc WHERE idBusbarIcc = " + parBusBarIcc.DonneesBusBarIcc.IDBusBarIcc;
            reader = (AsaDataReader) baseCatalogue.ExecuteQuery(strRequete,
                    Database.returnType.DataReader);

            // If no row has this ID, the instance is left unchanged and not marked as saved, so a
            // later call queries again.
            if (reader.Read()) {
                // Each unboxing cast needs the column to come back as Int16; any other numeric
                // type throws InvalidCastException. A NULL column fails too, since DBNull cannot
                // be cast to short.
                parBusBarIcc.DonneesBusBarIcc.HeightBar = (short) reader.GetValue( 0 );
                parBusBarIcc.DonneesBusBarIcc.WidthBar = (short) reader.GetValue( 1 );
                parBusBarIcc.DonneesBusBarIcc.BarByPole = (short) reader.GetValue( 2 );
                parBusBarIcc.DonneesBusBarIcc.Icc1 = (short) reader.GetValue( 3 );
                parBusBarIcc.DonneesBusBarIcc.DistIcc1 = (short) reader.GetValue( 4 );
                parBusBarIcc.DonneesBusBarIcc.Icc2 = (short) reader.GetValue( 5 );
                parBusBarIcc.DonneesBusBarIcc.DistIcc2 = (short) reader.GetValue( 6 );
                parBusBarIcc.DonneesBusBarIcc.Icc3 = (short) reader.GetValue( 7 );
                parBusBarIcc.DonneesBusBarIcc.DistIcc3 = (short) reader.GetValue( 8 );
                parBusBarIcc.DonneesBusBarIcc.Icc4 = (short) reader.GetValue( 9 );
                parBusBarIcc.DonneesBusBarIcc.DistIcc4 = (short) reader.GetValue( 10 );
                parBusBarIcc.DonneesBusBarIcc.Icc5 = (short) reader.GetValue( 11 );
                parBusBarIcc.DonneesBusBarIcc.DistIcc5 = (short) reader.GetValue( 12 );
                parBusBarIcc.DonneesBusBarIcc.Icc6 = (short) reader.GetValue( 13 );
                parBusBarIcc.DonneesBusBarIcc.DistIcc6 = (short) reader.GetValue( 14 );
                parBusBarIcc.DonneesBusBarIcc.Icc7 = (short) reader.GetValue( 15 );
                parBusBarIcc.DonneesBusBarIcc.DistIcc7 = (short) reader.GetValue( 16 );
                parBusBarIcc.DonneesBusBarIcc.Icc8 = (short) reader.GetValue( 17 );
                parBusBarIcc.DonneesBusBarIcc.DistIcc8 = (short) reader.GetValue( 18 );

                parBusBarIcc.DonneesBusBarIcc.BusBarIccLabel = (string) reader.GetValue( 19 );

                parBusBarIcc.EtatSauvegarde();
            }

            reader.Close();
        }


        /// <summary>
        /// Complète l'ID de l'objet s'il n'est pas défini.
        /// </summary>
        public static void CompleterID( BusBarIcc parBusBarIcc,
                                        Database baseCatalogue ) {

            // Searches for a row whose every column equals the instance's values. The ID found, or
            // -1, then decides in Ecrire between update or delete and insert. Because every field
            // takes part, changing any value makes Ecrire insert a new row instead of updating the
            // old one.
            StringBuilder strRequete =
                new StringBuilder( "SELECT idBusBarIcc FROM BusBaricc WHERE heightBar = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.HeightBar );
            strRequete.Append( " AND widthBar = ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.WidthBar );
            strRequete.Append( " AND barByPole = ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.BarByPole );
            strRequete.Append( " AND icc1 = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.Icc1 );
            strRequete.Append( " AND distIcc1 = ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.DistIcc1 );
            strRequete.Append( " AND icc2 = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.Icc2 );
            strRequete.Append( " AND distIcc2 = ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.DistIcc2 );
            strRequete.Append( " AND icc3 = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.Icc3 );
            strRequete.Append( " AND distIcc3 = ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.DistIcc3 );
            strRequete.Append( " AND icc4 = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.Icc4 );
            strRequete.Append( " AND distIcc4 = ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.DistIcc4 );
            strRequete.Append( " AND icc5 = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.Icc5 );
            strRequete.Append( " AND distIcc5 = ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.DistIcc5 );
            strRequete.Append( " AND icc6 = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.Icc6 );
            strRequete.Append( " AND distIcc6 = ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.DistIcc6 );
            strRequete.Append( " AND icc7 = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.Icc7 );
            strRequete.Append( " AND distIcc7 = ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.DistIcc7 );
            strRequete.Append( " AND icc8 = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.Icc8 );
            strRequete.Append( " AND distIcc8 = ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.DistIcc8 );
            strRequete.Append( " AND busBarIccLabel = '");
            // Doubling quotes keeps the label inside the SQL literal, so a label Bar'A is sent as
            // 'Bar''A'. The label must not be null here, since Replace is called on it.
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.BusBarIccLabel.Replace( "'", "''" ) );
            strRequete.Append( "'");

            AsaDataReader reader;
            reader = (AsaDataReader) baseCatalogue.ExecuteQuery(strRequete.ToString(), Database.returnType.DataReader);

            // If several rows hold identical values, only the first row returned is used.
            if (reader.Read()) {
                parBusBarIcc.DonneesBusBarIcc.IDBusBarIcc = (short) reader.GetValue( 0 );
            }
            else {
                parBusBarIcc.DonneesBusBarIcc.IDBusBarIcc = -1;
            }

            reader.Close();
        }


        internal static void ObtenirNouvelID(BusBarIcc parBusbarIcc, Database baseCatalogue) {

            // The count is checked first so an empty table yields ID 1 instead of reading a NULL
            // maximum.
            string strRequete = "SELECT Count(*) FROM BusBarIcc";

            AsaDataReader reader = (AsaDataReader)
                baseCatalogue.ExecuteQuery(strRequete, Database.returnType.DataReader);

            if (reader.Read()) {

                // COUNT(*) must come back boxed as Int32 for this cast.
                int i = (int)reader.GetValue(0);
                if (i == 0) {
                    parBusbarIcc.DonneesBusBarIcc.IDBusBarIcc = (short)1;
                    reader.Close();
                    return;
                }
            }

            reader.Close();

            // Valeur par défaut du numero d'ID
            short iIDBus = -1;

            strRequete = "SELECT MAX(idBusBarIcc) FROM BusBarIcc";

            reader = (AsaDataReader)
                baseCatalogue.ExecuteQuery(strRequete, Database.returnType.DataReader);

            if (reader.Read()) {
                // New IDs follow the current maximum: a table whose highest ID is 41 gives 42.
                // Gaps left by deletions are not reused. If no row is read, the instance keeps
                // whatever ID it had.
                iIDBus = (short)reader.GetValue(0);
               
                // Without checked arithmetic, 32767 + 1 becomes -32768.
                iIDBus++;
                parBusbarIcc.DonneesBusBarIcc.IDBusBarIcc = iIDBus;
            }
            reader.Close();
        }


        /// <summary>
        /// Ecrit dans la base de données un nouvel objet à partir de l'instance.
        /// </summary>
        /// <exception cref="DBConnectionException">
        /// Cette exception est soulevée si l'écriture de l'instance
        /// dans la base de données a échoué.
        /// </exception>
        internal static void Creer( BusBarIcc parBusBarIcc,
                                bool parEcritureEtendue,
                                Database baseCatalogue ) {

            // obtenir nouvelle valeur d'ID en maj pour cette valeur
           ObtenirNouvelID(parBusBarIcc, baseCatalogue);

            // Any ID already on the instance has just been overwritten by ObtenirNouvelID.
            StringBuilder strRequete;
            strRequete = new StringBuilder( "INSERT INTO BusBarIcc (idBusBarIcc, heightBar, widthBar, barByPole, icc1, distIcc1, icc2, distIcc2, icc3, distIcc3, icc4, distIcc4, icc5, distIcc5, icc6, distIcc6, icc7, distIcc7, icc8, distIcc8, busBarIccLabel ) VALUES (" );
            strRequete.Append(parBusBarIcc.DonneesBusBarIcc.IDBusBarIcc);
            strRequete.Append( ", " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.HeightBar );
            strRequete.Append( ", ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.WidthBar );
            strRequete.Append( ", ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.BarByPole );
            strRequete.Append( ", " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.Icc1 );
            strRequete.Append( ", ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.DistIcc1 );
            strRequete.Append( ", ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.Icc2 );
            strRequete.Append( ", ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.DistIcc2 );
            strRequete.Append( ", ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.Icc3 );
            strRequete.Append( ", ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.DistIcc3 );
            strRequete.Append( ", ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.Icc4 );
            strRequete.Append( ", ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.DistIcc4 );
            strRequete.Append( ", " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.Icc5 );
            strRequete.Append( ", ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.DistIcc5 );
            strRequete.Append( ", " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.Icc6 );
            strRequete.Append( ", ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.DistIcc6 );
            strRequete.Append( ", " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.Icc7 );
            strRequete.Append( ", ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.DistIcc7 );
            strRequete.Append( ", " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.Icc8 );
            strRequete.Append( ", ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.DistIcc8 );
            strRequete.Append( ", '");
            // The label must not be null, since Replace is called on it.
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.BusBarIccLabel.Replace( "'", "''" ) );
            strRequete.Append( "')");
            baseCatalogue.Insert(strRequete.ToString());

            // Marked as saved so a later Lire on this cached instance returns without a query.
            parBusBarIcc.EtatSauvegarde();

        }

        /// <summary>
        /// Ecrit dans la base de données les informations de l'instance.
        /// </summary>
        /// <exception cref="IDNonDefiniException">
        /// Cette exception est soulevée si l'ID de l'objet DonneesBusBarIcc
        /// enregistré dans l'instance n'est pas défini.
        /// </exception>
        /// <exception cref="DBConnectionException">
        /// Cette exception est soulevée si l'écriture de l'instance
        /// dans la base de données a échoué.
        /// </exception>
        internal static void Modifier( BusBarIcc parBusBarIcc,
                                        bool parEcritureEtendue,
                                        Database baseCatalogue) {


           // Ecrire only reaches this with a defined ID; the check guards direct callers.
           if ( parBusBarIcc.DonneesBusBarIcc.IDBusBarIcc == -1 ) {
                throw new IDNonDefiniException( "parBusBarIcc.DonneesBusBarIcc.IDBusBarIcc = -1" );
            }

            StringBuilder strRequete;
            strRequete = new StringBuilder( "UPDATE BusBarIcc SET heightBar = ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.HeightBar);
            strRequete.Append( ", widthBar = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.WidthBar);
            strRequete.Append( ", barByPole = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.BarByPole);
            strRequete.Append( ", icc1 = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.Icc1);
            strRequete.Append( ", distIcc1 = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.DistIcc1);
            strRequete.Append( ", icc2 = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.Icc2);
            strRequete.Append( ", distIcc2 = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.DistIcc2);
            strRequete.Append( ", icc3 = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.Icc3);
            strRequete.Append( ", distIcc3 = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.DistIcc3);
            strRequete.Append( ", icc4 = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.Icc4);
            strRequete.Append( ", distIcc4 = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.DistIcc4);
            strRequete.Append( ", icc5 = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.Icc5);
            strRequete.Append( ", distIcc5 = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.DistIcc5);
            strRequete.Append( ", icc6 = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.Icc6);
            strRequete.Append( ", distIcc6 = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.DistIcc6);
            strRequete.Append( ", icc7 = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.Icc7);
            strRequete.Append( ", distIcc7 = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.DistIcc7);
            strRequete.Append( ", icc8 = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.Icc8);
            strRequete.Append( ", distIcc8 = " );
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.DistIcc8);
            strRequete.Append( ", busBarIccLabel = '");
            // The same quote doubling and non-null label rule as in the insert.
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.BusBarIccLabel.Replace( "'", "''" ) );
            strRequete.Append( "' WHERE idBusBarIcc = ");
            strRequete.Append( parBusBarIcc.DonneesBusBarIcc.IDBusBarIcc );

            baseCatalogue.Update(strRequete.ToString());
            parBusBarIcc.EtatSauvegarde();
        }


        /// <summary>
        /// Supprime dans la base de données l'objet enregistré dans l'instance.
        /// </summary>
        /// <exception cref="IDNonDefiniException">
        /// Cette exception est soulevée si l'ID de l'objet DonneesBusBarIcc
        /// enregistré dans l'instance n'est pas défini.
        /// </exception>
        /// <exception cref="DBConnectionException">
        /// Cette exception est soulevée si la suppression de l'instance
        /// dans la base de données a échoué.
        /// </exception>
        internal static void Supprimer( BusBarIcc parBusBarIcc,
                                    bool parEcritureEtendue,
                                    Database baseCatalogue) {

            if ( parBusBarIcc.DonneesBusBarIcc.IDBusBarIcc == -1 ) {
                throw new IDNonDefiniException( "parBusBarIcc.DonneesBusBarIcc.IDBusBarIcc = -1" );
            }

            string strRequete;
            strRequete = "DELETE FROM BusBarIcc WHERE idBusBarIcc = " +
                    parBusBarIcc.DonneesBusBarIcc.IDBusBarIcc;
            
            baseCatalogue.Delete(strRequete);
            // The instance goes to the deleted state rather than the saved state, and it stays in
            // the cache.
            parBusBarIcc.EtatSupprime();
        }


        /// <summary>
        /// Supprime tous les objets enregistrés dans la table correspondant
        /// à ceux du type BusBarIcc.
        /// Si la portée de l'opération est étendue, les objets des tables
        /// BusBar, LienBusBar et BusBarMec sont également supprimés.
        /// </summary>
        public static void SupprimerTout(bool parEcritureEtendue,
                                            Database baseCatalogue,
                                            CultureInfo cultureInfo) {

            string strRequete;
            strRequete = "DELETE FROM BusBarIcc";
            baseCatalogue.Delete(strRequete);

            // The cascading calls pass false so the other classes do not cascade back.
            // ADBusBarMecPersistance.SupprimerTout(true) calls this method with false for the same
            // reason.
            if ( parEcritureEtendue ) {
                // Supprimer les objets utilisés ou non par les BarIcc
                ADBusBarPersistance.SupprimerTout(false, baseCatalogue, cultureInfo);
                AdLienBusBarPersistance.SupprimerTout(false, baseCatalogue, cultureInfo);
                ADBusBarMecPersistance.SupprimerTout(false, baseCatalogue, cultureInfo);
            }
        }

        /// <summary>
        /// Ecrit les informations, contenues dans l'instance, dans la base
        /// de données.
        /// En fonction de l'état dans lequel se trouve l'objet, cette méthode exécute
        ///    - une écriture,
        ///    - une modification,
        ///    - une suppression.
        /// </summary>
        /// <exception cref="DBConnectionException">
        /// Cette exception est soulevée si l'écriture, la modification ou la suppression
        /// a échoué.
        /// </exception>
       public static void Ecrire( BusBarIcc parBusBarIcc, bool parEcritureEtendue, Database baseCatalogue) {

            // CompleterID runs first and replaces the instance's ID with the ID of an identical
            // row, or with -1. Any ID set earlier is not kept.
            CompleterID(parBusBarIcc, baseCatalogue);

            if ( parBusBarIcc.DonneesBusBarIcc.IDBusBarIcc != -1  ) {

                // The delete state is consulted only when an identical row exists.
                if ( parBusBarIcc.IsEtatASupprimer() ) {
                    Supprimer( parBusBarIcc, parEcritureEtendue, baseCatalogue);
                }
                else {
                    Modifier( parBusBarIcc, parEcritureEtendue, baseCatalogue);
                }
            }
            else {
                // With no identical row, the object is inserted under a fresh ID from
                // ObtenirNouvelID.
                Creer( parBusBarIcc, parEcritureEtendue, baseCatalogue);
            }
        }
    }
}
