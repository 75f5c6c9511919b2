/*
 * Wraps a DDatSmall1 data record with links to its Model and Reference, as a stored object derived
 * from ObjetEnregistrable, and can clone itself.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DatSmall1.
	/// </summary>
    public class DatSmall1 : ObjetEnregistrable, ICloneable
    {
        #region Attributs

        private DDatSmall1 donneesDatSmall1;
        private Model modele;
        private Reference reference;

        #endregion Attributs

        #region Constructeur

        public DatSmall1()
        {
            // Creates the data record up front so DonneesDatSmall1 is not null on a new object;
            // the links start null.
            donneesDatSmall1 = new DDatSmall1();
        }
        #endregion Constructeur

        #region Propriétés

        public DDatSmall1 DonneesDatSmall1
        {
            set { this.donneesDatSmall1 = value; }
            get { return this.donneesDatSmall1; }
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
        /// The copy gets the data record's own Clone result, cast back with as, while Modele and
        /// Reference are shared with the source rather than cloned. When the source's links are
        /// null, the copy keeps the null from its constructor.
        /// </summary>
        public object Clone()
        {
            DatSmall1 objCopie = new DatSmall1();
            objCopie.DonneesDatSmall1 = this.donneesDatSmall1.Clone() as DDatSmall1;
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
    }
}
