/*
 * Holds one busbar record as plain short fields: bar height, width, bars per pole, eight paired
 * Icc and distance values, and a label. Every property reads and writes its field directly with no
 * checks, so any short value is kept as given, negatives included. Clone copies every value except
 * the id, which it resets to -1, so a cloned record never carries the source's id. A new record
 * and a clone therefore look the same apart from their measurements and label.
 */
using System;

namespace LogCatalogue
{
    /// <summary>
    /// Description r้sum้e de DBusBarIcc.
    /// </summary>
    public class DBusBarIcc : ICloneable
    {
        /// <summary>
        /// Starts at -1 in a new object and in every clone; any other value comes only from outside
        /// through IDBusBarIcc.
        /// </summary>
        private short idBusBarIcc;
        /// <summary>
        /// HeightBar, WidthBar and BarByPole start at 0 and are copied unchanged by Clone, unlike
        /// the id.
        /// </summary>
        private short heightBar;
        private short widthBar;
        private short barByPole;
        /// <summary>
        /// Icc1 to Icc8 and DistIcc1 to DistIcc8 form eight pairs, each held in its own field.
        /// Clone copies them pair by pair, so adding a pair means adding a field, a property and a
        /// Clone line together.
        /// </summary>
        private short icc1;
        private short distIcc1;
        private short icc2;
        private short distIcc2;
        private short icc3;
        private short distIcc3;
        private short icc4;
        private short distIcc4;
        private short icc5;
        private short distIcc5;
        private short icc6;
        private short distIcc6;
        private short icc7;
        private short distIcc7;
        private short icc8;
        private short distIcc8;
        /// <summary>
        /// Starts as an empty string rather than null. The setter accepts null, and Clone then
        /// copies that null. For any other label, Clone copies the same string reference, which is
        /// harmless because strings are immutable.
        /// </summary>
        private string busBarIccLabel;

        /// <summary>
        /// Sets the id to -1, every numeric field to 0 and the label to empty, so a fresh record
        /// has no id and all-zero measurements.
        /// </summary>
        public DBusBarIcc()
        {
            idBusBarIcc = -1;
            heightBar = 0;
            widthBar = 0;
            barByPole = 0;
            icc1 = 0;
            distIcc1 = 0;
            icc2 = 0;
            distIcc2 = 0;
            icc3 = 0;
            distIcc3 = 0;
            icc4 = 0;
            distIcc4 = 0;
            icc5 = 0;
            distIcc5 = 0;
            icc6 = 0;
            distIcc6 = 0;
            icc7 = 0;
            distIcc7 = 0;
            icc8 = 0;
            distIcc8 = 0;
            busBarIccLabel = "";
        }

        /// <summary>
        /// Plain accessor with no range check. -1 is the value that the constructor and Clone both
        /// give.
        /// </summary>
        public short IDBusBarIcc
        {
            set
            {
                idBusBarIcc = value;
            }
            get
            {
                return idBusBarIcc;
            }
        }

        public short HeightBar
        {
            set
            {
                heightBar = value;
            }
            get
            {
                return heightBar;
            }
        }

        public short WidthBar
        {
            set
            {
                widthBar = value;
            }
            get
            {
                return widthBar;
            }
        }

        public short BarByPole
        {
            set
            {
                barByPole = value;
            }
            get
            {
                return barByPole;
            }
        }

        public short Icc1
        {
            set
            {
                icc1 = value;
            }
            get
            {
                return icc1;
            }
        }

        public short DistIcc1
        {
            set
            {
                distIcc1 = value;
            }
            get
            {
                return distIcc1;
            }
        }

        public short Icc2
        {
            set
            {
                icc2 = value;
            }
            get
            {
                return icc2;
            }
        }

        public short DistIcc2
        {
            set
            {
                distIcc2 = value;
            }
            get
            {
                return distIcc2;
            }
        }

        public short Icc3
        {
            set
            {
                icc3 = value;
            }
            get
            {
                return icc3;
            }
        }

        public short DistIcc3
        {
            set
            {
                distIcc3 = value;
            }
            get
            {
                return distIcc3;
            }
        }

        public short Icc4
        {
            set
            {
                icc4 = value;
            }
            get
            {
                return icc4;
            }
        }

        public short DistIcc4
        {
            set
            {
                distIcc4 = value;
            }
            get
            {
                return distIcc4;
            }
        }

        public short Icc5
        {
            set
            {
                icc5 = value;
            }
            get
            {
                return icc5;
            }
        }

        public short DistIcc5
        {
            set
            {
                distIcc5 = value;
            }
            get
            {
                return distIcc5;
            }
        }

        public short Icc6
        {
            set
            {
                icc6 = value;
            }
            get
            {
                return icc6;
            }
        }

        public short DistIcc6
        {
            set
            {
                distIcc6 = value;
            }
            get
            {
                return distIcc6;
            }
        }

        public short Icc7
        {
            set
            {
                icc7 = value;
            }
            get
            {
                return icc7;
            }
        }

        public short DistIcc7
        {
            set
            {
                distIcc7 = value;
            }
            get
            {
                return distIcc7;
            }
        }

        public short Icc8
        {
            set
            {
                icc8 = value;
            }
            get
            {
                return icc8;
            }
        }

        public short DistIcc8
        {
            set
            {
                distIcc8 = value;
            }
            get
            {
                return distIcc8;
            }
        }

        /// <summary>
        /// Stores whatever string is given, null included.
        /// </summary>
        public string BusBarIccLabel
        {
            set
            {
                busBarIccLabel = value;
            }
            get
            {
                return busBarIccLabel;
            }
        }

        /// <summary>
        /// Builds the copy from a fresh object and then assigns its private fields directly,
        /// without going through the setters. The id is set to -1, the same value the constructor
        /// gives, and all other fields, the label included, take the source values. Example:
        /// cloning a record with id 7, HeightBar 10 and Icc1 25 gives a record with id -1,
        /// HeightBar 10 and Icc1 25.
        /// </summary>
        public object Clone()
        {
            DBusBarIcc objCopie = new DBusBarIcc();
            objCopie.idBusBarIcc = -1;
            objCopie.heightBar = this.heightBar;
            objCopie.widthBar = this.widthBar;
            objCopie.barByPole = this.barByPole;
            objCopie.icc1 = this.icc1;
            objCopie.distIcc1 = this.distIcc1;
            objCopie.icc2 = this.icc2;
            objCopie.distIcc2 = this.distIcc2;
            objCopie.icc3 = this.icc3;
            objCopie.distIcc3 = this.distIcc3;
            objCopie.icc4 = this.icc4;
            objCopie.distIcc4 = this.distIcc4;
            objCopie.icc5 = this.icc5;
            objCopie.distIcc5 = this.distIcc5;
            objCopie.icc6 = this.icc6;
            objCopie.distIcc6 = this.distIcc6;
            objCopie.icc7 = this.icc7;
            objCopie.distIcc7 = this.distIcc7;
            objCopie.icc8 = this.icc8;
            objCopie.distIcc8 = this.distIcc8;
            objCopie.busBarIccLabel = this.busBarIccLabel;
            return objCopie;
        }
    }
}
