/*
 * ReferenceGF links a Reference to a GroupeFonctionnel and carries the link's own DReferenceGF
 * data, including a TypeReference of its own. The principal and secondary tests read that link
 * type, while every other Est... test asks the linked Reference and answers false when none is
 * linked. The sort key combines the link type, the reference's type and its code, and Copie
 * duplicates the data while still pointing at the same Reference.
 */
#region "using"
using System;
using LogBase;
#endregion

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de ReferenceGF.
	/// </summary>
	public class ReferenceGF : ObjetClassable
	{
        #region Champs

        private DReferenceGF lesDReferenceGF;
        private Reference laReference;
        private GroupeFonctionnel leGroupeFonctionnel;
        /// <summary>
        /// Both constructors leave this false: the second one does not assign it, so it keeps the
        /// field default of false.
        /// </summary>
        private bool sauvegarderReference;

        #endregion

        #region Constructeur/Destructeur

        /// <summary>
        /// 
        /// </summary>
        public ReferenceGF()
        {
            lesDReferenceGF = new DReferenceGF();
            laReference = null;
            leGroupeFonctionnel = null;
            sauvegarderReference = false;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="uneRef"></param>
        /// <param name="unGF"></param>
        public ReferenceGF(Reference uneRef, GroupeFonctionnel unGF)
        {
            // Takes both ends as given, including null, and does not set sauvegarderReference,
            // which stays false.
            lesDReferenceGF = new DReferenceGF();
            laReference = uneRef;
            leGroupeFonctionnel = unGF;
        }


        #endregion

        #region Accesseurs

        /// <summary>
        /// 
        /// </summary>
        public DReferenceGF LesDReferenceGF
        {
            get { return lesDReferenceGF; }
            set { lesDReferenceGF = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public Reference LaReference
        {
            get { return laReference; }
            set { laReference = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public GroupeFonctionnel LeGroupeFonctionnel
        {
            get { return leGroupeFonctionnel; }
            set { leGroupeFonctionnel = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public TypeReference Type
        {
            // This is the link's type from DReferenceGF, separate from laReference.Type; the casts
            // to and from int have no range check.
            get { return (TypeReference)lesDReferenceGF.Type ; }
            set { lesDReferenceGF.Type = (int)value; }
        }

        /// <summary>
        /// Détermine si la Reference doit être ajouté a la BD ou bien si elle est déjà présente.
        /// </summary>
        public bool SauvegarderReference
        {
            get {return sauvegarderReference == true;}
            set {sauvegarderReference = value;}
        }
        

        #endregion
        #region Méthodes
        
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool EstPrincipale()
        {
            // Principal and secondary come from the link's own Type bits, so one Reference linked
            // through two ReferenceGF objects can be principal in one and secondary in the other.
            return Convert.ToBoolean(Type & TypeReference.Principale);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool EstSecondaire()
        {
            return Convert.ToBoolean(Type & TypeReference.Secondaire);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool EstMecanisme()
        {
            // The remaining tests delegate to the Reference and return false when no Reference is
            // linked, so they do not throw on a null link.
            return ( laReference != null ) && laReference.EstMecanisme();
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool EstEnjoliveur()
        {
            return ( laReference != null ) && laReference.EstEnjoliveur();
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool EstPlaque()
        {
            return ( laReference != null ) && laReference.EstPlaque();
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool EstSupport()
        {
            return ( laReference != null ) && laReference.EstSupport();
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool EstAutreMateriel()
        {
            return ( laReference != null ) && laReference.EstAutreMateriel();
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool EstGriffe()
        {
            return ( laReference != null ) && laReference.EstGriffe();
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool EstOriginePreference()
        {
            return ( laReference != null ) && laReference.EstOriginePreference();
        }
        
        /// <summary>
        /// Méthode organisant le tri des éléments dans les ListView
        /// liées par liaisons paramétriques:
        /// Sous forme d'info-bulle
        /// </summary>
        /// <returns></returns>
        public override string GetCleTri()
        {
            // The key is the link type name, followed by the Reference's type name and code when a
            // Reference is set. For example, link type Principale, reference type Mecanisme and
            // code 123 give "PrincipaleMecanisme123".
            string CleDeTri = Type.ToString();

            if ( laReference != null )
            {
                CleDeTri += laReference.Type.ToString() + laReference.DonneesReference.Reference;
            }

            return CleDeTri;
        }

        #region ICopiable

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public object Copie()
        {
            // The data is copied through DReferenceGF.Copie and the Reference is shared. The group
            // link is not carried over, and SauvegarderReference comes back false from the default
            // constructor.
            ReferenceGF lReferenceGF = new ReferenceGF();
            lReferenceGF.LesDReferenceGF = lesDReferenceGF.Copie() as DReferenceGF;
            lReferenceGF.LaReference = laReference;

            return lReferenceGF;
        }

        #endregion

        #endregion
    }
}
