/*
 * Holds one busbar mechanical record: mounting codes, a position, a bar length, the two strings
 * LargeurEnv and ProfEnv, and three id fields. The properties pass values straight through with no
 * checks. Clone copies the descriptive values but resets all three ids to -1, so the copy carries
 * none of the source's ids.
 */
using System;

namespace LogCatalogue
{
    /// <summary>
    /// Description r้sum้e de DBusBarMec.
    /// </summary>
    public class DBusBarMec : ICloneable
    {
        private short idMecanique;
        private short busBarMounting;
        /// <summary>
        /// Exposed through the property Position, not under the field's own name.
        /// </summary>
        private short nPosition;
        private short mounting;
        private short idRefMecanique;
        private short idRefSupportInt;
        private short longueurBar;
        /// <summary>
        /// LargeurEnv and ProfEnv are kept as strings that start empty, while the other measures
        /// are shorts.
        /// </summary>
        private string largeurEnv;
        private string profEnv;
        /// <summary>
        /// All three ids start at -1, and the numeric codes and the length start at 0.
        /// </summary>
        public DBusBarMec()
        {
            idMecanique = -1;
            busBarMounting = 0;
            nPosition = 0;
            mounting = 0;
            idRefMecanique = -1;
            idRefSupportInt = -1;
            longueurBar = 0;
            largeurEnv = "";
            profEnv = "";
        }

        public short IDMecanique
        {
            set
            {
                idMecanique = value;
            }
            get
            {
                return idMecanique;
            }
        }

        public short BusBarMounting
        {
            set
            {
                busBarMounting = value;
            }
            get
            {
                return busBarMounting;
            }
        }

        public short Position
        {
            set
            {
                nPosition = value;
            }
            get
            {
                return nPosition;
            }
        }

        public short Mounting
        {
            set
            {
                mounting = value;
            }
            get
            {
                return mounting;
            }
        }

        public short IDRefMecanique
        {
            set
            {
                idRefMecanique = value;
            }
            get
            {
                return idRefMecanique;
            }
        }

        public short IDRefSupportInt
        {
            set
            {
                idRefSupportInt = value;
            }
            get
            {
                return idRefSupportInt;
            }
        }

        public short LongueurBar
        {
            set
            {
                longueurBar = value;
            }
            get
            {
                return longueurBar;
            }
        }

        public string LargeurEnv
        {
            set
            {
                largeurEnv = value;
            }
            get
            {
                return largeurEnv;
            }
        }

        public string ProfEnv
        {
            set
            {
                profEnv = value;
            }
            get
            {
                return profEnv;
            }
        }
        /// <summary>
        /// IDMecanique, IDRefMecanique and IDRefSupportInt are set to -1 rather than copied.
        /// BusBarMounting, Position, Mounting, LongueurBar and the two strings come from the
        /// source. Example: a record with ids 3, 12 and 15 and length 400 clones to ids -1, -1 and
        /// -1 with length 400.
        /// </summary>
        public object Clone()
        {
            DBusBarMec objCopie = new DBusBarMec();
            objCopie.idMecanique = -1;
            objCopie.busBarMounting = this.busBarMounting;
            objCopie.nPosition = this.nPosition;
            objCopie.mounting = this.mounting;
            objCopie.idRefMecanique = -1;
            objCopie.idRefSupportInt = -1;
            objCopie.longueurBar = this.longueurBar;
            objCopie.largeurEnv = this.largeurEnv;
            objCopie.profEnv = this.profEnv;

            return objCopie;
        }
    }
}
