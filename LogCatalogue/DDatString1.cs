/*
 * Stores one string value for a model and reference pair. Both ids start at -1 and the value
 * starts empty, and Clone copies all three fields, ids included.
 */
using System;

namespace LogCatalogue
{
    /// <summary>
    /// Description r้sum้e de DDatString1.
    /// </summary>
    public class DDatString1 : ICloneable
    {
        private short idModel;
        private short idReference;
        private string valeur;
        public DDatString1()
        {
            idModel = -1;
            idReference = -1;
            valeur = "";
        }

        public short IDModel
        {
            set
            {
                idModel = value;
            }
            get
            {
                return idModel;
            }
        }

        public short IDReference
        {
            set
            {
                idReference = value;
            }
            get
            {
                return idReference;
            }
        }

        public string Valeur
        {
            set
            {
                valeur = value;
            }
            get
            {
                return valeur;
            }
        }

        /// <summary>
        /// Uses the setters, which store values unchanged, so the copy equals the source field for
        /// field. A null Valeur stays null in the copy.
        /// </summary>
        public object Clone()
        {
            DDatString1 objCopie = new DDatString1();
            objCopie.IDModel = idModel;
            objCopie.IDReference = idReference;
            objCopie.Valeur = valeur;
            return objCopie;
        }
    }
}
