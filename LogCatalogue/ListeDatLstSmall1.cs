/*
 * ArrayList of DatLstSmall1 items, with a lookup by model id.
 */
namespace LogCatalogue
{
    /// <summary>
    /// Liste de DatLstSmall1.
    /// </summary>
    public class ListeDatLstSmall1 : System.Collections.ArrayList
    {
        #region constructeur de la classe

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public ListeDatLstSmall1() :base() {}
        #endregion

        /// <summary>
        /// Scans the list in order and returns the first item whose data IDModel equals the
        /// argument, or null if none matches. Every item must be a DatLstSmall1, or the loop's cast
        /// throws.
        /// </summary>
        public DatLstSmall1 Rechercher(short parIDModel)
        {
            foreach (DatLstSmall1 lDatLstSmall1 in this)
            {
                if ( lDatLstSmall1.DonneesDatLstSmall1.IDModel == parIDModel )
                    return lDatLstSmall1;
            }

            return null;
        }
    }
}
