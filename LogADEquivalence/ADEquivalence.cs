/*
 * Reads rows of the Correspondence table through a LogASA Database and turns them into Equivalence
 * objects or lists of names. Most Lire overloads first check their arguments and throw
 * EnregistrementNonTrouve when a required one is empty. Each one then builds a SELECT by
 * concatenating values quoted with EchapperChaine, walks the AsaDataReader and closes it after
 * reading. Prices come back as text through STRING(nSalesPrice) and are parsed with the culture
 * given at construction, after both '.' and ',' are turned into that culture's decimal separator.
 * Every Equivalence filled from a row is marked with EtatSauvegarde before the caller sees it, and
 * the list overloads append to the list passed in without clearing it.
 */
using System;
using System.Data;
using System.Globalization;
using LogASA;
using LogEquivalence.Metier;
using LogEquivalence.Exceptions;

namespace LogADEquivalence
{
    /// <summary>
    /// 	Layer chargée des accès à la table Correspondence
    /// </summary>
    public class ADEquivalence
    {

        #region Variables privées

        /// <summary>
        /// Database on which every query runs; it is supplied by the caller, and this class never
        /// opens or closes it.
        /// </summary>
        private Database baseEquivalence;
        private CultureInfo cultureInfo;

        #endregion

        #region Constructeur

        public ADEquivalence ( Database parBaseEquivalence, CultureInfo parCultureInfo )
        {
            this.baseEquivalence = parBaseEquivalence;
            this.cultureInfo = parCultureInfo;
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g.
        /// l'atelier becomes l''atelier. Null is returned as null, which string concatenation in
        /// the callers renders as nothing between the quotes.
        /// </summary>
        private static string EchapperChaine ( string parValeur )
        {
            if ( parValeur == null )
            {
                return null;
            }

            return parValeur.Replace ( "'", "''" );
        }

        #endregion

        #region Méthodes publiques

        /// <summary>
        /// Fills one Equivalence from the row matching its provider, line number and range. When no
        /// row matches, the object is left untouched and unmarked; when several match, only the
        /// first is used.
        /// </summary>
        public void Lire ( Equivalence parEquivalence )
        {
            #region Vérification des Paramètres

            // Only string.Empty and zero are rejected here; a null provider or range passes and
            // ends up as an empty literal in the query.
            if ( parEquivalence.DonneesEquivalence.Constructeur == string.Empty 
                || parEquivalence.DonneesEquivalence.NumeroLigne == 0 
                || parEquivalence.DonneesEquivalence.GammeDesign == string.Empty )
            {
                throw new EnregistrementNonTrouve( "parEquivalence n'est pas renseigné correctement" );
            }

            #endregion

            // An object already in the saved state counts as loaded, so a repeated call runs no
            // query.
            if ( parEquivalence.IsEtatSauvegarde () )
            {
                return;
            }

            string requete;
            requete = "SELECT szRef, szRefLabel, STRING( nSalesPrice ) "
                + "FROM Correspondence WHERE szProviderName = '" + EchapperChaine ( parEquivalence.DonneesEquivalence.Constructeur )
                + "' AND nLineNum = " + parEquivalence.DonneesEquivalence.NumeroLigne
                + " AND szGammeDesignP = '" + EchapperChaine ( parEquivalence.DonneesEquivalence.GammeDesign ) + "'";

            // The returned object is cast to AsaDataReader, so the Database must be backed by the
            // ASA client for this to succeed.
            iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader) baseEquivalence.ExecuteQuery ( requete, Database.returnType.DataReader );

            // The reference column is cast directly, so a matched row must carry a non-NULL szRef;
            // label and price are optional and keep their previous values when NULL.
            if ( reader.Read () )
            {
                parEquivalence.DonneesEquivalence.Reference = (string) reader.GetValue ( 0 );

                if ( reader.GetValue ( 1 ) != DBNull.Value )
                {
                    parEquivalence.DonneesEquivalence.Libelle = (string) reader.GetValue ( 1 );
                }
                if ( reader.GetValue ( 2 ) != DBNull.Value )
                {
                    string strPrix;
                    strPrix = (string) reader.GetValue ( 2 );
                    // Both separators map to the culture's decimal separator. With a culture whose
                    // separator is ',', the text "12.50" becomes "12,50" and parses as 12.5; with
                    // '.', it stays "12.50".
                    if ( this.cultureInfo != null )
                    {
                        strPrix = strPrix.Replace ( ".", cultureInfo.NumberFormat.NumberDecimalSeparator );
                        strPrix = strPrix.Replace ( ",", cultureInfo.NumberFormat.NumberDecimalSeparator );
                    }

                    parEquivalence.DonneesEquivalence.Prix = Convert.ToDouble ( strPrix, cultureInfo );
                }

                // Marked saved only when a row was found, which is what the early return above
                // relies on.
                parEquivalence.EtatSauvegarde ();
            }

            reader.Close ();
        }

        /// <summary>
        /// Appends every equivalence of one provider, across all lines and ranges, to the given
        /// list.
        /// </summary>
        public void Lire ( ListeEquivalence parListeEquivalence, string parConstructeur )
        {
            #region Vérification des Paramètres

            if ( parConstructeur == string.Empty  )
            {
                throw new EnregistrementNonTrouve( "parConstructeur doit être renseigné" );
            }

            #endregion

            string requete;
            requete = "SELECT nLineNum, szGammeDesignP, szRef, szRefLabel, STRING( nSalesPrice ) "
                + "FROM Correspondence WHERE szProviderName = '" + EchapperChaine ( parConstructeur ) + "'";

            iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader) baseEquivalence.ExecuteQuery ( requete, Database.returnType.DataReader );

            // Each row yields a fresh Equivalence whose provider comes from the argument, since
            // the WHERE clause fixes it.
            while ( reader.Read () )
            {
                Equivalence equivalence = new Equivalence ();

                equivalence.DonneesEquivalence.Constructeur = parConstructeur;
                // nLineNum is unboxed as short, so the column must come back as a 16-bit integer
                // or the cast throws.
                equivalence.DonneesEquivalence.NumeroLigne = (short) reader.GetValue ( 0 );

                if ( reader.GetValue ( 1 ) != DBNull.Value )
                {
                    equivalence.DonneesEquivalence.GammeDesign = (string) reader.GetValue ( 1 );
                }

                if ( reader.GetValue ( 2 ) != DBNull.Value )
                {
                    equivalence.DonneesEquivalence.Reference = (string) reader.GetValue ( 2 );
                }

                if ( reader.GetValue ( 3 ) != DBNull.Value )
                {
                    equivalence.DonneesEquivalence.Libelle = (string) reader.GetValue ( 3 );
                }
                if ( reader.GetValue ( 4 ) != DBNull.Value )
                {
                    string strPrix;
                    strPrix = (string) reader.GetValue ( 4 );
                    if ( this.cultureInfo != null )
                    {
                        strPrix = strPrix.Replace ( ".", cultureInfo.NumberFormat.NumberDecimalSeparator );
                        strPrix = strPrix.Replace ( ",", cultureInfo.NumberFormat.NumberDecimalSeparator );
                    }

                    equivalence.DonneesEquivalence.Prix = Convert.ToDouble ( strPrix, cultureInfo );
                }

                // Each built object is marked saved, so a later single-object Lire on it returns
                // at once without querying.
                equivalence.EtatSauvegarde ();

                // Rows whose reference reads as string.Empty are dropped; the object has still
                // been built and marked before this test.
                if ( equivalence.DonneesEquivalence.Reference != string.Empty )
                {
                    parListeEquivalence.Add ( equivalence );
                }
            }

            reader.Close ();
        }

        /// <summary>
        /// Like the provider overload, but restricted to one range. The range is copied from the
        /// argument rather than selected, since the WHERE clause fixes it.
        /// </summary>
        public void Lire ( ListeEquivalence parListeEquivalence, string parConstructeur, string parGammeDesignP )
        {
            #region Vérification des Paramètres

            if ( parConstructeur == string.Empty  || parGammeDesignP == string.Empty )
            {
                throw new EnregistrementNonTrouve( "parConstructeur et parGammeDesignP doivent être renseignés" );
            }

            #endregion

            string requete;
            requete = "SELECT nLineNum, szRef, szRefLabel, STRING( nSalesPrice ) "
                + "FROM Correspondence WHERE szProviderName = '" + EchapperChaine ( parConstructeur )
                + "' AND szGammeDesignP = '" + EchapperChaine ( parGammeDesignP ) + "'";

            iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader) baseEquivalence.ExecuteQuery ( requete, Database.returnType.DataReader );

            // Column indexes here are shifted by one compared with the provider overload because
            // szGammeDesignP is not selected.
            while ( reader.Read () )
            {
                Equivalence equivalence = new Equivalence ();

                equivalence.DonneesEquivalence.Constructeur = parConstructeur;
                equivalence.DonneesEquivalence.NumeroLigne = (short) reader.GetValue ( 0 );
                equivalence.DonneesEquivalence.GammeDesign = parGammeDesignP;

                if ( reader.GetValue ( 1 ) != DBNull.Value )
                {
                    equivalence.DonneesEquivalence.Reference = (string) reader.GetValue ( 1 );
                }

                if ( reader.GetValue ( 2 ) != DBNull.Value )
                {
                    equivalence.DonneesEquivalence.Libelle = (string) reader.GetValue ( 2 );
                }

                // Same price handling as the other overloads: separators unified to the culture's,
                // then parsed with that culture.
                if ( reader.GetValue ( 3 ) != DBNull.Value )
                {
                    string strPrix;
                    strPrix = (string) reader.GetValue ( 3 );
                    if ( this.cultureInfo != null )
                    {
                        strPrix = strPrix.Replace ( ".", cultureInfo.NumberFormat.NumberDecimalSeparator );
                        strPrix = strPrix.Replace ( ",", cultureInfo.NumberFormat.NumberDecimalSeparator );
                    }

                    equivalence.DonneesEquivalence.Prix = Convert.ToDouble ( strPrix, cultureInfo );
                }

                equivalence.EtatSauvegarde ();

                if ( equivalence.DonneesEquivalence.Reference != string.Empty )
                {
                    parListeEquivalence.Add ( equivalence );
                }
            }

            reader.Close ();
        }

        /// <summary>
        /// Reads one provider's line, either for a single range or, when parGammeDesignP is
        /// string.Empty, for every range of that line.
        /// </summary>
        public void Lire ( ListeEquivalence parListeEquivalence, short parNumeroLigne, string parConstructeur, string parGammeDesignP )
        {
            #region Vérification des Paramètres

            // Line numbers must be strictly positive here, unlike the zero-only test of the
            // single-object overload.
            if ( parConstructeur == string.Empty || parNumeroLigne <= 0 )
            {
                throw new EnregistrementNonTrouve( "parConstructeur et parNumeroLigne doivent être renseignés" );
            }

            #endregion

            string requete = string.Empty;
            // Only string.Empty drops the range filter; null keeps it and compares against an
            // empty literal.
            if ( parGammeDesignP != string.Empty )
            {
                requete = "SELECT szGammeDesignP, szRef, szRefLabel, STRING( nSalesPrice ) "
                    + "FROM Correspondence WHERE szProviderName = '" + EchapperChaine ( parConstructeur ) + "' AND nLineNum = " + parNumeroLigne
                    + " AND szGammeDesignP = '" + EchapperChaine ( parGammeDesignP ) + "'";
            }
            else
            {
                requete = "SELECT szGammeDesignP, szRef, szRefLabel, STRING( nSalesPrice ) "
                    + "FROM Correspondence WHERE szProviderName = '" + EchapperChaine ( parConstructeur ) + "' AND nLineNum = " + parNumeroLigne;
            }

            if ( requete != string.Empty )
            {
                iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader) baseEquivalence.ExecuteQuery ( requete, Database.returnType.DataReader );

                while ( reader.Read () )
                {
                    Equivalence equivalence = new Equivalence ();

                    equivalence.DonneesEquivalence.Constructeur = parConstructeur;
                    // The line number comes from the argument, matching the WHERE clause, so the
                    // query does not select nLineNum and no short cast is needed.
                    equivalence.DonneesEquivalence.NumeroLigne = parNumeroLigne;

                    if ( reader.GetValue ( 0 ) != DBNull.Value )
                    {
                        equivalence.DonneesEquivalence.GammeDesign = (string) reader.GetValue ( 0 );
                    }

                    if ( reader.GetValue ( 1 ) != DBNull.Value )
                    {
                        equivalence.DonneesEquivalence.Reference = (string) reader.GetValue ( 1 );
                    }

                    if ( reader.GetValue ( 2 ) != DBNull.Value )
                    {
                        equivalence.DonneesEquivalence.Libelle = (string) reader.GetValue ( 2 );
                    }

                    if ( reader.GetValue ( 3 ) != DBNull.Value )
                    {
                        string strPrix;
                        strPrix = (string) reader.GetValue ( 3 );
                        if ( this.cultureInfo != null )
                        {
                            strPrix = strPrix.Replace ( ".", cultureInfo.NumberFormat.NumberDecimalSeparator );
                            strPrix = strPrix.Replace ( ",", cultureInfo.NumberFormat.NumberDecimalSeparator );
                        }

                        equivalence.DonneesEquivalence.Prix = Convert.ToDouble ( strPrix, cultureInfo );
                    }

                    equivalence.EtatSauvegarde ();

                    // As in the other list overloads, rows without a reference are built and
                    // marked but not added.
                    if ( equivalence.DonneesEquivalence.Reference != string.Empty )
                    {
                        parListeEquivalence.Add ( equivalence );
                    }
                }

                reader.Close ();
            }
        }

        /// <summary>
        /// Appends each distinct provider name found in the table. Names are cast to string, so a
        /// NULL szProviderName would throw. Entries already in the list are not checked for
        /// duplicates.
        /// </summary>
        public void Lire ( ListeConstructeur parListeConstructeur )
        {
            string requete;
            requete = "SELECT DISTINCT szProviderName FROM Correspondence";

            iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader) baseEquivalence.ExecuteQuery ( requete, Database.returnType.DataReader );

            while ( reader.Read () )
            {
                parListeConstructeur.Add ( (string) reader.GetValue ( 0 ) );
            }

            reader.Close ();
        }

        /// <summary>
        /// Appends the distinct ranges of one provider; each szGammeDesignP must be non-NULL for
        /// the string cast to succeed.
        /// </summary>
        public void Lire ( ListeGammeDesignP parListeGammeDesignP, string parConstructeur )
        {
            #region Vérification des Paramètres

            if ( parConstructeur == string.Empty  )
            {
                throw new EnregistrementNonTrouve( "parConstructeur doit être renseigné" );
            }

            #endregion

            string requete;
            requete = "SELECT DISTINCT szGammeDesignP FROM Correspondence WHERE szProviderName = '" + EchapperChaine ( parConstructeur ) + "'";

            iAnywhere.Data.AsaClient.AsaDataReader reader = (iAnywhere.Data.AsaClient.AsaDataReader) baseEquivalence.ExecuteQuery ( requete, Database.returnType.DataReader );

            while ( reader.Read () )
            {
                parListeGammeDesignP.Add ( (string) reader.GetValue ( 0 ) );
            }

            reader.Close ();
        }

        #endregion

    }
}
