/*
 * Link record joining a mounting entry to a range, carrying a picture file name; all three ids
 * start at -1 and the file name empty.
 */
using System;

namespace LogCatalogue
{
	// Données du lien entre un montage et une gamme (table LienMontageAppGammeUT).
	public class DLienMontageAppGammeUT : System.ICloneable
	{
		private short							m_nIdLienMontageAppGamme;
		private short							m_nIdMontageApp;
		private short							m_nIdGamme;
		private string							m_szPictureMontageFileName;

		public DLienMontageAppGammeUT()
		{
			m_nIdLienMontageAppGamme	= -1;
			m_nIdMontageApp				= -1;
			m_nIdGamme					= -1;
			m_szPictureMontageFileName	= "";
		}

		public short nIdLienMontageAppGamme 
		{	
			get { return m_nIdLienMontageAppGamme;			} 
			set { m_nIdLienMontageAppGamme = value;			} 
		}
		public short nIdMontageApp
		{	
			get { return m_nIdMontageApp;					} 
			set { m_nIdMontageApp = value;					} 
		}
		public short nIdGamme
		{	
			get { return m_nIdGamme;						} 
			set { m_nIdGamme = value;						} 
		}
		public string szPictureMontageFileName	
		{	
			get { return m_szPictureMontageFileName;		} 
			set { m_szPictureMontageFileName = value;		} 
		}
 
		public object Clone() 
		{
			DLienMontageAppGammeUT zClone = new DLienMontageAppGammeUT();

			// Clone resets all three ids, the link's own id and both ends, to -1 and keeps only
			// the picture file name, so the caller has to set the mounting and range ids again on
			// the copy.
			zClone.nIdLienMontageAppGamme		= -1;
			zClone.nIdMontageApp				= -1;
			zClone.nIdGamme						= -1;
			zClone.szPictureMontageFileName		= m_szPictureMontageFileName;

			return zClone;
		}
	}
}
