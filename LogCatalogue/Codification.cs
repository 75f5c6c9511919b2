/*
 * Codification pairs a DCodification record with an optional default PictoStructure object, which
 * starts null and is set apart from the record's IDPictoDefaut number. ListePictoStructure is an
 * untyped ArrayList for PictoStructure items.
 */
using System.Collections;

namespace LogCatalogue
{
#region  Section Codification

	#region class Codification
	public class Codification
	{
        #region Variables membres
        private DCodification m_donneesCodification;
        /// <summary>
        /// Null until a caller assigns it; nothing here keeps it in step with
        /// DonneesCodification.IDPictoDefaut.
        /// </summary>
        private PictoStructure m_pictoDefaut;
        #endregion

        #region Constructeurs
        public Codification()
        {
            m_donneesCodification = new DCodification();
            m_pictoDefaut = null;
        }
        #endregion


		#region Propriétés
		public DCodification DonneesCodification
		{
			get 
			{
				return m_donneesCodification;
			}
		
			set 
			{
				m_donneesCodification = value;
			}
		}

        public PictoStructure PictoDefaut
        {
            get
            {
                return m_pictoDefaut;
            }
            set
            {
                m_pictoDefaut = value;
            }
        }
		#endregion Propriétés
	}
	#endregion class Codification
	
	#region class ListePictoStructure
	public class ListePictoStructure : ArrayList
	{
		public ListePictoStructure()
			: base()
		{

		}
	}
	#endregion class ListePictoStructure

#endregion  Section Codification
}
