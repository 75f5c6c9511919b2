/*
 * Groups a DFonction1Plus1 data record with up to three Fonction objects: two positions and a
 * plate. GetFontionFictive builds a Fonction that holds only the record's ID, and Copie builds a
 * copy through each part's own Copie method.
 */
namespace LogCatalogue
{
    /// <summary>
    /// Description résumée de Fonction1Plus1.
    /// </summary>
    public class Fonction1Plus1
    {
        #region Champs

        private DFonction1Plus1 donneesFonction1Plus1 ;
        private Fonction fonctionPos1 ;
        private Fonction fonctionPos2 ;
        private Fonction fonctionPlaque ;


        #endregion

        #region Constructeur/Destructeur

        /// <summary>
        /// 
        /// </summary>
        public Fonction1Plus1()
        {
            donneesFonction1Plus1 = new DFonction1Plus1() ;
            fonctionPos1 = null ;
            fonctionPos2 = null ;
            fonctionPlaque = null ;
        }


        #endregion

        #region Accesseurs

        /// <summary>
        /// 
        /// </summary>
        public DFonction1Plus1 DonneesFonction1Plus1
        {
            get {return donneesFonction1Plus1 ;}
            set {donneesFonction1Plus1 = value ;}
        }
        /// <summary>
        /// 
        /// </summary>
        public Fonction FonctionPos1
        {
            get {return fonctionPos1 ;}
            set {fonctionPos1 = value ;}
        }
        /// <summary>
        /// 
        /// </summary>
        public Fonction FonctionPos2
        {
            get {return fonctionPos2 ;}
            set {fonctionPos2 = value ;}
        }
        /// <summary>
        /// 
        /// </summary>
        public Fonction FonctionPlaque
        {
            get {return fonctionPlaque ;}
            set {fonctionPlaque = value ;}
        }


        #endregion
        #region Méthodes
        
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public Fonction GetFontionFictive()
        {
            // An ID of -1 means no id has been set, and the method then returns null. Otherwise
            // the new Fonction keeps default data except its ID; for example, record ID 7 gives a
            // Fonction whose DonneesFonction.ID is 7.
            if ( donneesFonction1Plus1.ID != -1 )
            {
                Fonction lFonction = new Fonction();
                lFonction.DonneesFonction.ID = donneesFonction1Plus1.ID;
                return lFonction;
            }
            return null;
        }
        #region ICopiable

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public object Copie()
        {
            // Each non-null Fonction is copied through its Copie, so the result shares no Fonction
            // with the source, and positions that are null stay null from the constructor. The
            // data is copied through DFonction1Plus1.Copie and cast with as, so a Copie returning
            // another type would leave null there.
            Fonction1Plus1 lFonction1Plus1 = new Fonction1Plus1();
            lFonction1Plus1.donneesFonction1Plus1 = donneesFonction1Plus1.Copie() as DFonction1Plus1;
            if ( fonctionPos1 != null )
            {
                lFonction1Plus1.FonctionPos1 = fonctionPos1.Copie() as Fonction;
            }
            if ( fonctionPos2 != null )
            {
                lFonction1Plus1.FonctionPos2 = fonctionPos2.Copie() as Fonction;
            }
            if ( fonctionPlaque != null )
            {
                lFonction1Plus1.FonctionPlaque = fonctionPlaque.Copie() as Fonction;
            }
            return lFonction1Plus1;
        }


        #endregion

        #endregion
    }
}
