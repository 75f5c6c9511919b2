/*
 * Holds the values of one equivalence record: a line number, a constructor, a design range, a
 * reference, a label and a price. Each value sits behind a plain get/set property with no checks.
 * The constructor sets every string to empty and both numbers to zero, so a new instance returns
 * no null until a caller assigns one.
 */
using System.Xml.XPath;

using LogBase;

using LogEquivalence.Donnees;

namespace LogEquivalence.Donnees
{
    /// <summary>
    /// contenant de donnees pour l'entite equivalence
    /// </summary>
    public class DEquivalence
    {
        #region variables privees
        private short    numeroLigne;
        private string    constructeur; 
        private string    gammeDesign; 
        private string   reference;
        private string    libelle;
        private double    prix;
        #endregion

        public DEquivalence()
        {
            // initialisation
            this.numeroLigne =0;
            this.constructeur = string.Empty;
            this.gammeDesign = string.Empty;
            this.reference = string.Empty;
            this.libelle = string.Empty;
            this.prix =0;
        }

        #region proprietes

        /// <summary>
        /// Being a short, the line number can only hold values up to 32767.
        /// </summary>
        public short NumeroLigne
        {
            get { return numeroLigne; }
            set { numeroLigne = value; }
        }

        public string Constructeur
        {
            get { return constructeur; }
            set { constructeur= value; }
        }

        public string GammeDesign
        {
            get { return gammeDesign; }
            set { gammeDesign = value; }
        }

        public string Reference
        {
            get { return reference; }
            set { reference = value; }
        }

        public string Libelle
        {
            get { return libelle; }
            set { libelle = value; }
        }

        /// <summary>
        /// The price is a double, so amounts such as 0.1 are stored as binary approximations.
        /// </summary>
        public double Prix
        {
            get { return prix; }
            set { prix = value; }
        }
        #endregion

 

    }

}
