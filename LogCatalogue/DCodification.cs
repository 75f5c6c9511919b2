/*
 * Plain record behind Codification: identifier, code, name, label, picto type and the identifier
 * of a default picto, all settable with no checks.
 */
using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DCodification.
	/// </summary>
	public class DCodification
	{
        #region Variables membres
        private short m_id;
        private short m_code;
        private string m_nom;
        private string m_libelle;
        private short m_typePicto;
        /// <summary>
        /// Holds only the picto identifier; the matching PictoStructure object lives on
        /// Codification.PictoDefaut.
        /// </summary>
        private short m_idPictoDefaut;
        #endregion

        #region Constructeurs
        /// <summary>
        /// Identifiers start at -1 and the numeric codes at 0. Text fields start as empty strings,
        /// not null, so a fresh record can be read without null checks.
        /// </summary>
        public DCodification()
        {
            m_id = -1;
            m_code = 0;
            m_nom = "";
            m_libelle = "";
            m_typePicto = 0;
            m_idPictoDefaut = -1;
        }
        #endregion

        #region Propriétés
        public short ID
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public short Code
        {
            get { return m_code; }
            set { m_code = value; }
        }

        public String Nom
        {
            get { return m_nom; }
            set { m_nom = value; }
        }

        public string Libelle
        {
            get { return m_libelle; }
            set { m_libelle = value; }
        }

        public short TypePicto
        {
            get { return m_typePicto; }
            set { m_typePicto = value; }
        }

        public short IDPictoDefaut
        {
            get { return m_idPictoDefaut; }
            set { m_idPictoDefaut = value; }
        }

		#endregion
	}
}
