/*
 * Pairs a DDatLstString1 data object with the Model and Reference it belongs to, inside an
 * ObjetEnregistrable. The constructor creates empty data and leaves both links null. Clone copies
 * the data through DDatLstString1.Clone but shares the Model and Reference objects with the
 * original.
 */
using System;
using LogBase;

namespace LogCatalogue
{
    /// <summary>
    /// Description résumée de DatLstString1.
    /// </summary>
    public class DatLstString1 : ObjetEnregistrable, ICloneable
    {
        #region Attributs privées
        private LogCatalogue.DDatLstString1 donneesDatLstString1;

        private Model modele;
        private Reference reference;
        #endregion

        public DatLstString1()
        {
            donneesDatLstString1 = new DDatLstString1();
        }

        #region Propriétés public
        public DDatLstString1 DonneesDatLstString1
        {
            get
            {
                return donneesDatLstString1;
            }
            set
            {
                donneesDatLstString1 = value;
            }
        }

        public LogCatalogue.Model Modele
        {
            get { return modele; }
            set { modele = value; }
        }

        public LogCatalogue.Reference Reference
        {
            get { return reference; }
            set { reference = value; }
        }
        #endregion

        #region Public
        public object Clone()
        {
            DatLstString1 datLstString1 = new DatLstString1();

            datLstString1.DonneesDatLstString1 = donneesDatLstString1.Clone() as DDatLstString1;

            // When a link is set, the clone receives the same instance, not a copy. Edits made
            // through either object's Modele or Reference are therefore seen by both.
            if (Modele != null)
	        {
                datLstString1.Modele = modele;
	        }

            if (Reference != null)
            {
                datLstString1.Reference = reference;
	        }

            return datLstString1;
        }
        #endregion
    }
}
