/*
 * Holds the plain fields of a BehFam record: an ID, a name, a label and an IDBehMain link. IDs
 * start at -1 and strings start empty.
 */
using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DBehFam.
	/// </summary>
	public class DBehFam : ICloneable
	{
		#region Attributs privés
        private short id;
        private String nom;
		private String libelle;
		private short idBehMain;
		#endregion

		public DBehFam()
		{
            id = -1;
            nom = "";
			libelle = "";
			idBehMain = -1;
		}

		#region Propriétés
		public short ID
		{
            get{return id;}
            set{id = value;}
		}

        public String Nom
        {
            get{return nom;}
            set{nom = value;}
        }

		public String Libelle
		{
			get{return libelle;}
			set{libelle = value;}
		}

		public short IDBehMain
		{
			get{return idBehMain;}
			set{
				idBehMain = value;
				}
		}
		#endregion

		#region Public
		/// <summary>
		/// Copies the name, label and IDBehMain link but sets ID to -1, so the copy carries the
		/// unset ID value. The strings are shared, which is harmless because .NET strings are
		/// immutable.
		/// </summary>
		public object Clone()
		{
			DBehFam donnees = new DBehFam();

            donnees.ID = -1;
			donnees.IDBehMain = idBehMain;
			donnees.Libelle = libelle;
            donnees.Nom = nom;

			return donnees;
		}
		#endregion
	}
}
