/*
 * Wraps a DDatLstSmall1 data record together with links to its Model and Reference, as a stored
 * object derived from ObjetEnregistrable. Clone gives the copy its own cloned data record but
 * shares the same Model and Reference instances. EstDedans tests whether a string is one of the
 * semicolon-separated items in the record's Autre.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DatLstSmall1.
	/// </summary>
    public class DatLstSmall1 : ObjetEnregistrable, ICloneable
    {
        #region Attributs

        private DDatLstSmall1 donneesDatLstSmall1;
        private Model modele;
        private Reference reference;

        #endregion Attributs

        #region Constructeur

        public DatLstSmall1()
        {
            // Creates the data record up front so DonneesDatLstSmall1 is not null on a new object;
            // Modele and Reference start null.
            donneesDatLstSmall1 = new DDatLstSmall1();
        }
        #endregion Constructeur

        #region Propriétés

        public DDatLstSmall1 DonneesDatLstSmall1
        {
            set { this.donneesDatLstSmall1 = value; }
            get { return this.donneesDatLstSmall1; }
        }

        public Model Modele
        {
            set { this.modele = value; }
            get { return this.modele; }
        }

        public Reference Reference
        {
            set { this.reference = value; }
            get { return this.reference; }
        }
        #endregion Propriétés

        /// <summary>
        /// The null checks only skip assigning null, which the new object already holds, so a null
        /// link stays null in the copy. Changes made through a shared Model or Reference are seen
        /// by both objects.
        /// </summary>
        public object Clone()
        {
            DatLstSmall1 objCopie = new DatLstSmall1();
            objCopie.DonneesDatLstSmall1 = this.donneesDatLstSmall1.Clone() as DDatLstSmall1;
            if (this.Modele != null)
            {
                objCopie.Modele = this.modele;
            }
            if (this.Reference != null)
            {
                objCopie.Reference = this.reference;
            }
            return objCopie;
        }

        /// <summary>
        /// Indique si la valeur cherchée fait partie des valeurs "Autre" séparées par des points-virgules.
        /// </summary>
        public bool EstDedans(string valeurCherchee)
        {
            // Compares whole items exactly and case-sensitively, and keeps scanning after a match.
            // Example: with Autre "A;B;C", "B" gives true, while "b" and "A;B" give false. An
            // empty Autre splits into one empty item, so searching for an empty string then
            // returns true.
            bool estTrouvee = false;
            string[] lesValeurs = this.donneesDatLstSmall1.Autre.Split(new char[] { ';' });
            foreach (string uneValeur in lesValeurs)
            {
                if (valeurCherchee == uneValeur)
                {
                    estTrouvee = true;
                }
            }
            return estTrouvee;
        }
    }
}
