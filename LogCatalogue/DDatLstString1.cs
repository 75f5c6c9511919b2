/*
 * Stores one list-type entry whose three values are strings, together with a model id, a reference
 * id and an Autre string. Its layout and cloning follow DDatLstSmall1, with string values in place
 * of shorts. Each property stores its value unchanged.
 */
using System;

namespace LogCatalogue
{
    /// <summary>
    /// Description résumée de DDatLstString1.
    /// </summary>
    public class DDatLstString1 : ICloneable
    {
        private short idModel;
        private short idReference;
        private string valeur1;
        private string valeur2;
        private string valeur3;
        /// <summary>
        /// Set and read like the three values; Clone copies it with them.
        /// </summary>
        private string autre;

        /// <summary>
        /// Both ids start at -1. All four strings start as empty rather than null, so a new record
        /// can be read without null checks.
        /// </summary>
        public DDatLstString1()
        {
            idModel = -1;
            idReference = -1;
            valeur1 = "";
            valeur2 = "";
            valeur3 = "";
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

        public string Valeur1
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

        public string Valeur2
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

        public string Valeur3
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
        /// Copies both ids as they are and passes the four string references through the setters.
        /// Strings are immutable, so a later change to a string on either object replaces that
        /// object's reference and leaves the other untouched. Example: a source with IDModel 2 and
        /// Valeur2 "X" clones to IDModel 2 and Valeur2 "X".
        /// </summary>
        public object Clone()
        {
            DDatLstString1 objCopie = new DDatLstString1();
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
