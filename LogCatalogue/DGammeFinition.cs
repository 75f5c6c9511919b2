/*
 * Holds one finish configuration: an int id, two finish ids, four colour ids and a ChoixForme
 * flag. Every id starts at -1 and the flag starts at true. Clone keeps only the flag: every id in
 * the copy is -1, so a clone is an unset configuration that remembers only the ChoixForme choice.
 * The properties store values unchanged.
 */
using System;

namespace LogCatalogue
{
    /// <summary>
    /// Description résumée de DGammeFinition.
    /// </summary>
    public class DGammeFinition : ICloneable
    {
        /// <summary>
        /// The only int field; every other id here is a short.
        /// </summary>
        private int id;
        private short idFinition;
        private short idFinitionWellavio;
        private short idCouleurPlaque;
        // couleur standard
        private short idCouleurEnjoliveur;
        // couleur standard
        private short idCouleurEnjoliveurWellavio;
        // couleur standard 
        private short idCouleurInsert;
        // couleur standard
        private bool m_bChoixForme;
        /// <summary>
        /// The -1 values mark each id as unset. ChoixForme is the only field that starts with
        /// something other than -1.
        /// </summary>
        public DGammeFinition()
        {
            id = -1;
            idFinitionWellavio = -1;
            idFinition = -1;
            idCouleurPlaque = -1;
            idCouleurEnjoliveur = -1;
            idCouleurEnjoliveurWellavio = -1;
            idCouleurInsert = -1;
            // par défaut = OK
            m_bChoixForme = true;
        }

        public int ID
        {
            set
            {
                id = value;
            }
            get
            {
                return id;
            }
        }

        public short IDFinition
        {
            set
            {
                idFinition = value;
            }
            get
            {
                return idFinition;
            }
        }

        public short IDFinitionWellavio
        {
            set
            {
                idFinitionWellavio = value;
            }
            get
            {
                return idFinitionWellavio;
            }
        }

        public short IDCouleurPlaque
        {
            set
            {
                idCouleurPlaque = value;
            }
            get
            {
                return idCouleurPlaque;
            }
        }

        public short IDCouleurEnjoliveur
        {
            set
            {
                idCouleurEnjoliveur = value;
            }
            get
            {
                return idCouleurEnjoliveur;
            }
        }

        public short IDCouleurEnjoliveurWellavio
        {
            set
            {
                idCouleurEnjoliveurWellavio = value;
            }
            get
            {
                return idCouleurEnjoliveurWellavio;
            }
        }

        public short IDCouleurInsert
        {
            set
            {
                idCouleurInsert = value;
            }
            get
            {
                return idCouleurInsert;
            }
        }

        public bool ChoixForme
        {
            // par défaut = OK
            set
            {
                m_bChoixForme = value;
            }
            get
            {
                return m_bChoixForme;
            }
        }

        /// <summary>
        /// Creates a new object, whose constructor already sets every id to -1, sets them to -1
        /// again through the setters, and copies m_bChoixForme straight from the field. Example: a
        /// source with ID 12, IDFinition 3 and ChoixForme false clones to all ids -1 and ChoixForme
        /// false.
        /// </summary>
        public object Clone()
        {
            DGammeFinition objCopie = new DGammeFinition();
            objCopie.ID = -1;
            objCopie.IDFinition = -1;
            objCopie.IDFinitionWellavio = -1;
            objCopie.IDCouleurPlaque = -1;
            objCopie.IDCouleurEnjoliveur = -1;
            objCopie.IDCouleurEnjoliveurWellavio = -1;
            objCopie.IDCouleurInsert = -1;
            objCopie.m_bChoixForme = this.m_bChoixForme;
            return objCopie;
        }
    }
}
