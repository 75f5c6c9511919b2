/*
 * Links a RechercheTree to a Reference and carries the link's own DLienRechercheTreeRef data. The
 * three parts are plain get/set properties, with no checks or logic between them.
 */
namespace LogCatalogue
{
    /// <summary>
    /// Description résumée de LienRechercheTreeRef.
    /// </summary>
    public class LienRechercheTreeRef
    {
        #region Champs

        private DLienRechercheTreeRef donneesLienRechercheTreeRef;

        private RechercheTree rechercheTree;
        private Reference reference;

        #endregion

        #region Constructeur/Destructeur

        /// <summary>
        /// 
        /// </summary>
        public LienRechercheTreeRef()
        {
            donneesLienRechercheTreeRef = new DLienRechercheTreeRef();

            // Only the data record is created here; both ends of the link stay null until
            // assigned, so callers must check them before following the link.
            rechercheTree = null;
            reference = null;
        }

        #endregion

        #region Accesseur

        /// <summary>
        /// 
        /// </summary>
        public DLienRechercheTreeRef DonneesLienRechercheTreeRef
        {
            get { return donneesLienRechercheTreeRef; }
            set { donneesLienRechercheTreeRef = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public RechercheTree RechercheTree
        {
            get { return rechercheTree; }
            set { rechercheTree = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public Reference Reference
        {
            get { return reference; }
            set { reference = value; }
        }

        #endregion
    }
}
