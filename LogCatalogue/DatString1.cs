/*
 * Pairs a DDatString1 data object with the Model and Reference it belongs to, inside an
 * ObjetEnregistrable. The constructor creates empty data and leaves both links null. Clone copies
 * the data through DDatString1.Clone but shares the Model and Reference objects with the original.
 */
using System;
using LogBase;

namespace LogCatalogue
{
    /// <summary>
    /// Description résumée de DatString1.
    /// </summary>
    public class DatString1 : ObjetEnregistrable, ICloneable
    {
        #region Attributs privées
        private LogCatalogue.DDatString1 donneesDatString1;

        private Model modele;
        private Reference reference;
        #endregion

        public DatString1()
        {
            donneesDatString1 = new DDatString1();
        }

        #region Propriétés public
        public DDatString1 DonneesDatString1
        {
            get
            {
                return donneesDatString1;
            }
            set
            {
                donneesDatString1 = value;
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
            DatString1 datString1 = new DatString1();

            datString1.DonneesDatString1 = donneesDatString1.Clone() as DDatString1;

            // The clone gets the same Model and Reference instances, not copies, so changes to
            // those objects are visible from both.
            if (Modele != null)
	        {
                datString1.Modele = modele;
	        }

            if (Reference != null)
            {
                datString1.Reference = reference;
	        }

            return datString1;
        }
        #endregion
    }
}
