using System;


namespace LogEquivalence.Exceptions
{
    /// <summary>
    /// exception d'enregistrement non trouve
    /// </summary>
    public class EnregistrementNonTrouve : Exception
    {

        /// <summary>
        /// constructeur
        /// </summary>
        /// <param name="parMessage">
        /// message en erreur 
        /// </param>
        public EnregistrementNonTrouve(string parMessage)
            : base(parMessage)
        {

        }

    }

}
