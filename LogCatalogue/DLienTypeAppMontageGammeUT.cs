/*
 * Plain record of three short ids and a picture file name. Clone returns a new record that keeps
 * only the file name; all three ids are reset to -1, so a clone shares no id with its source.
 */
using System;

namespace LogCatalogue
{
	// Description résumée de DLienTypeAppMontageGammeUT.
	public class DLienTypeAppMontageGammeUT : System.ICloneable
	{
		private short							m_nIdLienTypeAppMontageGamme;
		private short							m_nIdLienMontageAppGamme;
		private short							m_nIdTypeAppareil;
		private string							m_szPictureTypeAppFileName;

		public DLienTypeAppMontageGammeUT()
		{
			// The ids start at -1 and the file name starts as an empty string rather than null.
			m_nIdLienTypeAppMontageGamme= -1;
			m_nIdLienMontageAppGamme	= -1;
			m_nIdTypeAppareil			= -1;
			m_szPictureTypeAppFileName	= "";
		}

		public short nIdLienTypeAppMontageGamme 
		{	
			get { return m_nIdLienTypeAppMontageGamme;		} 
			set { m_nIdLienTypeAppMontageGamme = value;		} 
		}
		public short nIdLienMontageAppGamme	
		{	
			get { return m_nIdLienMontageAppGamme;			} 
			set { m_nIdLienMontageAppGamme = value;			} 
		}
		public short nIdTypeAppareil
		{	
			get { return m_nIdTypeAppareil;					} 
			set { m_nIdTypeAppareil = value;				} 
		}
		public string szPictureTypeAppFileName	
		{	
			get { return m_szPictureTypeAppFileName;		} 
			set { m_szPictureTypeAppFileName = value;		} 
		}
 
		public object Clone() 
		{
			DLienTypeAppMontageGammeUT zClone = new DLienTypeAppMontageGammeUT();

			// These three assignments repeat the constructor's defaults; only the file name line
			// carries data over.
			zClone.nIdLienTypeAppMontageGamme	= -1;
			zClone.nIdLienMontageAppGamme		= -1;
			zClone.nIdTypeAppareil				= -1;
			zClone.szPictureTypeAppFileName		= m_szPictureTypeAppFileName;

			return zClone;
		}
	}
}
