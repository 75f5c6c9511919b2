/*
 * Stores one list-type value entry: three short values, a model id, a reference id and a free
 * Autre string. Clone copies every field through the public setters, ids included, so unlike the
 * busbar records a clone keeps its model and reference ids. DatLstSmall1 wraps this record and
 * reads Autre in EstDedans.
 */
using System;

namespace LogCatalogue
{
    /// <summary>
    /// Description r้sum้e de DDatLstSmall1.
    /// </summary>
    public class DDatLstSmall1 : ICloneable
    {
        private short idModel;
        private short idReference;
        private short valeur1;
        private short valeur2;
        private short valeur3;
        private string autre;
        /// <summary>
        /// Both ids start at -1, the three values at 0 and Autre as empty. EstDedans splits Autre
        /// on semicolons, so an empty Autre yields one empty item.
        /// </summary>
        public DDatLstSmall1()
        {
            idModel = -1;
            idReference = -1;
            valeur1 = 0;
            valeur2 = 0;
            valeur3 = 0;
            autre = "";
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

        public short Valeur1
        {
            set
            {
                valeur1 = value;
            }
            get
            {
                return valeur1;
            }
        }

        public short Valeur2
        {
            set
            {
                valeur2 = value;
            }
            get
            {
                return valeur2;
            }
        }

        public short Valeur3
        {
            set
            {
                valeur3 = value;
            }
            get
            {
                return valeur3;
            }
        }

        // PAra FT 5434 
        public string Autre
        {
            set
            {
                autre = value;
            }
            get
            {
                return autre;
            }
        }

        /// <summary>
        /// Goes through the properties, which store values unchanged, so the result equals a
        /// field-by-field copy. Example: IDModel 4, IDReference 9, Valeur1 2 and Autre "1;3" clone
        /// to 4, 9, 2 and "1;3".
        /// </summary>
        public object Clone()
        {
            DDatLstSmall1 objCopie = new DDatLstSmall1();
            objCopie.IDModel = idModel;
            objCopie.IDReference = idReference;
            objCopie.Valeur1 = valeur1;
            objCopie.Valeur2 = valeur2;
            objCopie.Valeur3 = valeur3;
            // PAra FT 5434 
            objCopie.Autre = autre;
            return objCopie;
        }

    }
}
