/*
 * Holds one BehTerm record: its DBehTerm data plus optional links to a Behav and a BehGrp. Clone
 * gives the copy its own data object from DBehTerm.Clone, while both links point at the same Behav
 * and BehGrp instances as the source.
 */
#region "Using"
using LogBase;
#endregion

namespace LogCatalogue
{
    /// <summary>
    /// Description résumée de BehTerm.
    /// </summary>
    public class BehTerm : ObjetEnregistrable, System.ICloneable
    {
        #region Champs

        private DBehTerm donneesBehTerm;
        private Behav behav;
        private BehGrp behGrp;

        #endregion

        #region Constructeur/Destructeur

        /// <summary>
        /// 
        /// </summary>
        public BehTerm()
        {
            // The data starts as a fresh DBehTerm, so DonneesBehTerm is non-null until a caller
            // stores null; both links start null.
            donneesBehTerm = new DBehTerm();
            behav = null;
            behGrp = null;
        }

        #endregion

        #region Accesseurs

        /// <summary>
        /// 
        /// </summary>
        public DBehTerm DonneesBehTerm
        {
            get {return donneesBehTerm;}
            set { donneesBehTerm = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public BehGrp BehGrp
        {
            get {return behGrp;}
            set { behGrp = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public Behav Behav
        {
            get {return behav;}
            set { behav = value; }
        }

        #endregion

        #region Méthodes

        #region ICloneable

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            BehTerm l_Copie = new BehTerm();
            
            l_Copie.DonneesBehTerm = donneesBehTerm.Clone() as DBehTerm;

            // When a link is null the copy keeps the null set by its constructor, so these checks
            // leave the result unchanged. When a link is set, the same instance is shared, not
            // copied.
            if(behav != null)
            {
                l_Copie.Behav = behav;
            }

            if(behGrp != null)
            {
                l_Copie.BehGrp = behGrp;
            }
            
            return l_Copie;
        }

        #endregion

        #endregion
    }
}
