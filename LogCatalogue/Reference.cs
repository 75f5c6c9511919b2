/*
 * Reference wraps a DReference data record and ties it to a Catalogue, a BehGrp, a BehFam, a
 * Famille, a Categorie, a symbol link, twelve detail lists and two display values. Most of its
 * logic reads DReference: Type, Unite and RefType cast stored numbers to enums, the Est... methods
 * test bits of Type, and Etat decodes two bits of RefType into a publication state. Identity
 * depends on the type: AutreMateriel and the two Wellavio types compare and hash by label, and the
 * rest compare by reference code and then by catalogue. Clone shares every linked object and list
 * with the source, while Copie copies only the data, and only for the AutreMateriel and Wellavio
 * types.
 */
using System;
using System.ComponentModel;

using LogBase;
using LogCatalogue.Metier;

namespace LogCatalogue
{
    /// <summary>
    /// Description résumée de Reference.
    /// </summary>
    public class Reference : ObjetClassable, IComparable, ICloneable
    {
        #region Champs

        private DReference donneesReference;

        private Catalogue leCatalogue;
        private BehGrp behGrp;
        private BehFam behFamPro;

        private Famille famille;

        // Détail du Reference:
        private ListeLienGammeRef listeLienGammeRef;
        private ListeBehTerm listeBehTerm;
        private ListeBehFamComp listeBehFamComp;
        private ListeBehFamAccess listeBehFamAccess;
        private ListeDatSmall1 listeDatSmall1;
        private ListeDatLstSmall1 listeDatLstSmall1;
        private ListeDatLong1 listeDatLong1;
        private ListeDatString1 listeDatString1;
        private ListeDatLstString1 listeDatLstString1;
        private ListeDatReal1 listeDatReal1;
        private ListeDatLstReal1 listeDatLstReal1;
        private ListeTechDoc listeTechDoc;
        private Categorie categorie;       // Uniquement pour les "Autres Matériels".
        private LienSymbolNewRef lienSymbolNewRef;

        // Visualisation :
        private double quantitePoste;
        private bool lectureEtendue;

        #endregion

        #region Constructeur/Destructeur

        /// <summary>
        /// 
        /// </summary>
        public Reference()
        {            
            // A new Reference has non-null empty detail lists but null links (catalogue, BehGrp,
            // BehFamPro, Famille, Categorie, LienSymbolNewRef), so code that reads those links
            // must check for null.
            donneesReference = new DReference();
            // Catalogue.
            leCatalogue = null;
            behGrp = null;
            behFamPro = null;
            // Sert car un autre matériel ne peut appartenir qu'à une famille ET un univers.
            famille = null;
            // Info détails.
            listeLienGammeRef = new ListeLienGammeRef();
            listeBehTerm = new ListeBehTerm();
            listeBehFamComp = new ListeBehFamComp();
            listeBehFamAccess = new ListeBehFamAccess();
            listeDatSmall1 = new ListeDatSmall1();
            listeDatLstSmall1 = new ListeDatLstSmall1();
            listeDatLong1 = new ListeDatLong1();
            listeDatString1 = new ListeDatString1();
            listeDatLstString1 = new ListeDatLstString1();
            listeDatReal1 = new ListeDatReal1();
            listeDatLstReal1 = new ListeDatLstReal1();
            listeTechDoc = new ListeTechDoc();
            categorie = null;
            lienSymbolNewRef = null;
            
            // Visualisation :
            quantitePoste = 0;
            lectureEtendue = false;
        }

        #endregion

        #region Accesseurs

        /// <summary>
        /// 
        /// </summary>
        public DReference DonneesReference
        {
            get {return donneesReference; }
            set {donneesReference = value;}
        }
        /// <summary>
        /// 
        /// </summary>
        public TypeReference Type
        {
            // Type is stored as an int in DReference and cast to TypeReference with no range
            // check. A value that combines several flags keeps all of them, and the Est... methods
            // test those bits one by one.
            get {return (TypeReference)donneesReference.Type; }
            // Convert.ToInt32 on the enum throws OverflowException if its value does not fit an
            // int.
            set {donneesReference.Type = Convert.ToInt32(value); }
        }
        /// <summary>
        /// 
        /// </summary>
        public Catalogue Catalogue
        {
            get {return leCatalogue; }
            set {leCatalogue = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public BehGrp BehGrp
        {
            get {return behGrp; }
            set {behGrp = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public BehFam BehFamPro
        {
            get {return behFamPro; }
            set {behFamPro = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public ListeLienGammeRef ListeLienGammeRef
        {
            get {return listeLienGammeRef; }
            set {listeLienGammeRef = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public ListeBehTerm ListeBehTerm
        {
            get {return listeBehTerm; }
            set {listeBehTerm = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public ListeBehFamComp ListeBehFamComp
        {
            get {return listeBehFamComp; }
            set {listeBehFamComp = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public ListeBehFamAccess ListeBehFamAccess
        {
            get {return listeBehFamAccess; }
            set {listeBehFamAccess = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public ListeDatSmall1 ListeDatSmall1
        {
            get {return listeDatSmall1; }
            set {listeDatSmall1 = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public ListeDatLstSmall1 ListeDatLstSmall1
        {
            get {return listeDatLstSmall1; }
            set {listeDatLstSmall1 = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public ListeDatLong1 ListeDatLong1
        {
            get {return listeDatLong1; }
            set {listeDatLong1 = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public ListeDatString1 ListeDatString1
        {
            get {return listeDatString1; }
            set {listeDatString1 = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public ListeDatLstString1 ListeDatLstString1
        {
            get {return listeDatLstString1; }
            set {listeDatLstString1 = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public ListeDatReal1 ListeDatReal1
        {
            get {return listeDatReal1; }
            set {listeDatReal1 = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public ListeDatLstReal1 ListeDatLstReal1
        {
            get {return listeDatLstReal1; }
            set {listeDatLstReal1 = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public ListeTechDoc ListeTechDoc
        {
            get {return listeTechDoc; }
            set {listeTechDoc = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public LienSymbolNewRef LienSymbolNewRef
        {
            get {return lienSymbolNewRef; }
            set {lienSymbolNewRef = value; }
        }

        /// <summary>
        /// Quantité du poste.
        /// </summary>
        public double QuantitePoste 
        {
            get {return quantitePoste;}
            set {quantitePoste = value;}
        }
        /// <summary>
        /// 
        /// </summary>
        public bool LectureEtendue
        {
            // Comparing with true adds nothing; the getter returns the stored flag as it is.
            get {return lectureEtendue == true;}
            set {lectureEtendue = value;}
        }
        /// <summary>
        /// Uniquement pour les "autres Matériels" car ces Reference n'ont pas le même principe de liaison que les autres.
        /// </summary>
        public Categorie Categorie
        {
            get {return categorie; }
            set {categorie = value;}
        }
        /// <summary>
        /// Uniquement pour les "autres Matériels" car ils ne peuvent absolument pas appartenir qu 'à des univers.
        /// </summary>
        public Famille Famille
        {
            get {return famille; }
            set {famille = value;}
        }


        #region Accès aux données

        /// <summary>
        /// Unité de la Reference.
        /// </summary>
        public TypeUnite Unite
        {
            // Unite and RefType convert between their enums and the stored short. The (short) cast
            // in the setters drops the high bits if an enum value does not fit a short in an
            // unchecked context.
            get {return (TypeUnite)donneesReference.Unite; }
            set {donneesReference.Unite = (short)value; }
        }
        /// <summary>
        /// Masque binaire informant sur l'état, le type et la publication de la Reference.
        /// </summary>
        public TypeMasqueEtat RefType
        {
            get {return (TypeMasqueEtat)donneesReference.RefType; }
            set {donneesReference.RefType = (short)value;}
        }
        /// <summary>
        /// Accesseur en lecture seule qui calcul le code EAN à partir du CodeFabriquant et du CodeProduit.
        /// </summary>
        public string EAN
        {
            // Joins the manufacturer code and the product code in that order. Nothing here checks
            // the lengths or the check digit, which CalculEAN13Chiffres computes separately.
            get {return donneesReference.CodeFabriquant + donneesReference.CodeProduit;}
        }
        /// <summary>
        /// Détermine l'état de publication de la Reference.
        /// </summary>
        public TypeEtatReference Etat
        {
            get
            {
                // Both bits set is tested first because each single-bit branch below would also
                // match that case. B2 and B3 together give Retire, B2 alone gives Nouveau, B3
                // alone gives Actif and neither gives NonDefini; other bits of RefType are
                // ignored.
                if(Convert.ToBoolean(RefType & TypeMasqueEtat.B2) &&
                    Convert.ToBoolean(RefType & TypeMasqueEtat.B3))
                {
                    return TypeEtatReference.Retire;
                }
                else if(Convert.ToBoolean(RefType & TypeMasqueEtat.B2))
                {
                    return TypeEtatReference.Nouveau;
                }
                else if(Convert.ToBoolean(RefType & TypeMasqueEtat.B3))
                {
                    return TypeEtatReference.Actif;
                }
                else
                {
                    return TypeEtatReference.NonDefini;
                }
            }
        }

        #endregion

        #endregion
        #region Méthodes

        /// <summary>
        /// Surcharge de la méthode ToString.
        /// </summary>
        /// <returns>String représentant la véritable instance de l'objet</returns>
        public override string ToString()
        {
            return donneesReference.Libelle;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool EstPrincipale()
        {
            // Each Est... test ANDs Type with one flag and is true when any bit of that flag is
            // set, so one reference can satisfy several of these tests at once.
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
            return Convert.ToBoolean(Type & TypeReference.Mecanisme);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool EstEnjoliveur()
        {
            return Convert.ToBoolean(Type & TypeReference.Enjoliveur);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool EstPlaque()
        {
            return Convert.ToBoolean(Type & TypeReference.Plaque);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool EstSupport()
        {
            return Convert.ToBoolean(Type & TypeReference.Support);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool EstGriffe()
        {
            return Convert.ToBoolean(Type & TypeReference.Griffe);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool EstAutreMateriel()
        {
            // Any of three flags counts here. isAutreMateriel below tests the same three values by
            // exact equality, so a Type that combines AutreMateriel with another flag passes this
            // test but not that one.
            return Convert.ToBoolean(Type & TypeReference.AutreMateriel) ||
                        Convert.ToBoolean(Type & TypeReference.WellavioEnAmbiance) ||
                        Convert.ToBoolean(Type & TypeReference.WellavioEnTableau);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool EstOriginePreference()
        {
            return Convert.ToBoolean(Type & TypeReference.Preference);
        }

        /// <summary>
        /// Méthode organisant le tri des Reference:
        /// Utilisée pour l'affichage des GF dans les produits
        /// </summary>
        /// <returns></returns>
        public override string GetCleTri()
        {
            // The sort key is the category name followed by the reference code; for example,
            // category "Abc" and code "123" give "Abc123". Without a category, the fixed prefix
            // puts all such references under one key, and its leading ZZ places them after names
            // that begin with earlier letters in an alphabetic comparison.
            string CleDeTri = "";
           
            if (categorie != null)
            {
                CleDeTri = categorie.DonneesCategorie.Nom + donneesReference.Reference;
            }
            else
            {
                CleDeTri = "ZZCategorieAutreMateriel" + donneesReference.Reference;
            }
            return CleDeTri;
        }

        /// <summary>
        /// Retourne une copie réelle de l'objet.
        /// </summary>
        /// <returns>Copie de l'objet.</returns>
        public object Copie()
        {
            // Copie seulement pour les "Autres Materiels":
            if(Convert.ToBoolean(Type & TypeReference.AutreMateriel) ||
                Convert.ToBoolean(Type & TypeReference.WellavioEnAmbiance) ||
                Convert.ToBoolean(Type & TypeReference.WellavioEnTableau))
            {
                // Only the data record is copied, through DReference.Copie, and links, lists and
                // display values keep the constructor defaults. For any other type the method
                // returns null, so callers must test the result.
                Reference lReference = new Reference();
                lReference.DonneesReference = donneesReference.Copie() as DReference;                
                return lReference;
            }
            
            return null;
        }

        /// <summary>
        /// Cette méthode calcul la clef de contrôle pour un code Produit de 12 chiffres.
        /// </summary>
        /// <param name="code">code format 12 chiffres.</param>
        /// <returns>clef de contrôle.</returns>
        public int CalculEAN13Chiffres(string code)
        {
            // Weights alternate between 3 and 1, starting from the rightmost digit (4 - 3 = 1, 4 -
            // 1 = 3), and the check digit is what brings the weighted sum up to a multiple of 10.
            // For "123456789012" the sum is 92, and 10 - 2 gives 8. A sum ending in 0 would give
            // 10, which becomes 0, and an empty string also returns 0. Each character is read as
            // its digit value through code[i] - '0', so the input must hold digits only.
            int total = 0;
            int coefficient = 3;
            for(int i = code.Length-1; i >= 0; i--)
            {
                total += (code[i] - '0') * coefficient;
                coefficient = 4 - coefficient;
            }
            total = 10 - (total % 10);
            if(total == 10)
            {
                total = 0;
            }
            return total;
        }


        /// <summary>
        /// Indique si le matériel est un autre matériel d'Ambiance, Tableau ou un autre matériel
        /// </summary>
        /// <param name="type">Le type du matériel</param>
        /// <returns>Une valeur booléenne indiquant si le matériel est un autre matériel sinon false</returns>
        private bool isAutreMateriel(int type)
        {
            // Matches the stored type by exact value against the three types, unlike the bit tests
            // of EstAutreMateriel.
            switch (type)
            {
                case (int)TypeReference.AutreMateriel:
                case (int)TypeReference.WellavioEnAmbiance:
                case (int)TypeReference.WellavioEnTableau:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="unObjet"></param>
        /// <returns></returns>
        public int CompareTo(object unObjet)
        {
            Reference laReference = unObjet as Reference;

            // Only this object's type chooses the branch, and the argument's type is not checked.
            // The argument must be a non-null Reference, or the member access throws
            // NullReferenceException.
            if(isAutreMateriel(donneesReference.Type))
            {
                return donneesReference.Libelle.CompareTo(laReference.DonneesReference.Libelle);
            }
            else
            {
                // Equal codes fall back to comparing catalogues. With no catalogue on this side
                // the method reaches the final return 0, so two references with the same code and
                // a null catalogue here count as equal. Different codes are ordered by the code's
                // own CompareTo.
                if(donneesReference.Reference == laReference.DonneesReference.Reference)
                {
                    if(leCatalogue != null)
                    {
                        // The order between two references with the same code is whatever
                        // Catalogue.CompareTo returns for the argument's catalogue, which may be
                        // null.
                        return leCatalogue.CompareTo(laReference.Catalogue);
                    }
                }
                else
                {
                    return donneesReference.Reference.CompareTo(laReference.DonneesReference.Reference);
                }
            }
            return 0;
        }
        /// <summary>
        /// /
        /// </summary>
        /// <param name="unObjet"></param>
        /// <returns></returns>
        public override bool Equals(object unObjet)
        {
            // Equality means CompareTo returns 0, so it follows the same type-dependent rule and
            // throws on a null or non-Reference argument.
            return this.CompareTo(unObjet) == 0;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode ()
        {
            // Hashes the same field that the comparison uses for each kind, so references that
            // compare equal share a hash. References that differ only by catalogue also share a
            // hash, which hashing allows.
            if(isAutreMateriel(donneesReference.Type))
            {
                return donneesReference.Libelle.GetHashCode();
            }
            return donneesReference.Reference.GetHashCode();
        }

        #region ICloneable

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The copy gets its own data from DReference.Clone, but every link and list below is
            // the same instance as in the source, so adding to a list of the copy also changes the
            // original. When a source list is null, the copy keeps the new empty list from its
            // constructor instead of null.
            Reference l_Copie = new Reference();

            l_Copie.DonneesReference = donneesReference.Clone() as DReference;

            if(leCatalogue != null)
            {
                l_Copie.Catalogue = leCatalogue;
            }
            if(behGrp != null)
            {
                l_Copie.BehGrp = behGrp;
            }                                           
            if(behFamPro != null)
            {
                l_Copie.BehFamPro = behFamPro;
            }
            if(listeLienGammeRef != null)
            {
                l_Copie.ListeLienGammeRef = listeLienGammeRef;
            }
            if(listeBehTerm != null)
            {
                l_Copie.ListeBehTerm = listeBehTerm;
            }
            if(listeBehFamComp != null)
            {
                l_Copie.ListeBehFamComp = listeBehFamComp;
            }
            if(listeBehFamAccess != null)
            {
                l_Copie.ListeBehFamAccess = listeBehFamAccess;
            }
            if(listeDatSmall1 != null)
            {
                l_Copie.ListeDatSmall1 = listeDatSmall1;
            }
            if(listeDatLstSmall1 != null)
            {
                l_Copie.ListeDatLstSmall1 = listeDatLstSmall1;
            }
            if(listeDatLong1 != null)
            {
                l_Copie.ListeDatLong1 = listeDatLong1;
            }
            if(listeDatString1 != null)
            {
                l_Copie.ListeDatString1 = listeDatString1;
            }
            if(listeDatLstString1 != null)
            {
                l_Copie.ListeDatLstString1 = listeDatLstString1;
            }
            if(listeDatReal1 != null)
            {
                l_Copie.ListeDatReal1 = listeDatReal1;
            }
            if(listeDatLstReal1 != null)
            {
                l_Copie.ListeDatLstReal1 = listeDatLstReal1;
            }
            if(listeTechDoc != null)
            {
                l_Copie.ListeTechDoc = listeTechDoc;
            }
            if(categorie != null)
            {
                l_Copie.Categorie = categorie;
            }
            if(lienSymbolNewRef != null)
            {
                l_Copie.LienSymbolNewRef = lienSymbolNewRef;
            }
            if(famille != null)
            {
                l_Copie.Famille = famille;
            }
            
            // The two display values are copied by value.
            l_Copie.QuantitePoste = quantitePoste;
            l_Copie.LectureEtendue = lectureEtendue;
            return l_Copie;
        }

        #endregion

        #endregion
    }
}
