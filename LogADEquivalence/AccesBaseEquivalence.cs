/*
 * Builds and holds the LogASA Database used for equivalence access, either around an existing
 * AsaConnection or from engine and database names, and opens or closes its connection on request.
 * The culture it receives is stored in a static field, so all instances share the value set by the
 * most recent constructor or setter.
 */
using LogASA;
using LogEquivalence.Metier;
using iAnywhere.Data.AsaClient;
using System.Globalization;

namespace LogADEquivalence
{
    /// <summary>
    /// 	Layer chargée de l'accés à la base
    /// </summary>
    public class AccesBaseEquivalence
    {

        #region Constructeur

        public AccesBaseEquivalence ( AsaConnection parAsaConnection, CultureInfo parCultureInfo )
        {
            this.baseEquivalence = new Database ( (AsaConnection) parAsaConnection );
            cultureInfo = parCultureInfo;
        }

        /// <summary>
        /// Uses the class's built-in user and password constants instead of caller-supplied
        /// credentials.
        /// </summary>
        public AccesBaseEquivalence ( string parEngineName, string parDatabaseName, CultureInfo parCultureInfo )
        {
            this.baseEquivalence = new Database ( parEngineName, parDatabaseName, utilisateur, password );
            cultureInfo = parCultureInfo;
        }

        public AccesBaseEquivalence(string parEngineName, string parDatabaseName, string parUserID, string parPassword, CultureInfo parCultureInfo)
        {
            this.baseEquivalence = new LogASA.Database(parEngineName, parDatabaseName, parUserID, parPassword);
            cultureInfo = parCultureInfo;
        }

        #endregion

        #region Variables privées

        private const string password = "<password>";
        private const string utilisateur = "<user>";
        private const string nomDuMoteur = "Braroren";
        private Database baseEquivalence;
        /// <summary>
        /// Static even though instance constructors and the instance property assign it, so
        /// instances overwrite each other's value.
        /// </summary>
        internal static CultureInfo cultureInfo;

        #endregion

        #region Propriétés

        public Database BaseEquivalence
        {
            get { return baseEquivalence; }
            set { baseEquivalence = value; }
        }

        public CultureInfo CultureInfo
        {
            get { return cultureInfo; }
            set { cultureInfo = value; }
        }

        #endregion

        #region Méthodes publiques

        /// <summary>
        /// Open and close are pass-throughs to whichever Database the constructor built or the
        /// property last set.
        /// </summary>
        public void OuvrirConnexion ()
        {
            baseEquivalence.OpenConnection ();
        }

        public void FermerConnexion ()
        {
            baseEquivalence.CloseConnection ();
        }

        #endregion

    }
}
