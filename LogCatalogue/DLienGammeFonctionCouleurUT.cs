/*
 * Data record linking a function id to a gamme id and a colour id, with three picture file names.
 * Clone builds a new record from the current values but leaves the function id at -1, so the copy
 * carries no function id until one is set.
 */
using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DLienGammeFonctionCouleurUT.
	/// </summary>
	public class DLienGammeFonctionCouleurUT : ICloneable
	{
		#region Champs

		private short m_nIdFonction ;
		private short m_nIdGamme ;
		private short m_nIdCouleur ;
		private string m_SzPictureFonctGamCoulFileName1 ;
		private string m_SzPictureFonctGamCoulFileName2 ;
		private string m_SzPictureFonctGamCoulFileName3 ;

		#endregion

		#region Constructeur/Destructeur

		/// <summary>
		/// 
		/// </summary>
		public DLienGammeFonctionCouleurUT()
		{
			// Defaults are -1 for the function, 0 for gamme and colour, and empty strings for the
			// three file names, so the getters return non-null text on a fresh record.
			m_nIdFonction = -1 ;
			m_nIdGamme = 0  ;
			m_nIdCouleur = 0  ;
			m_SzPictureFonctGamCoulFileName1 = "";
			m_SzPictureFonctGamCoulFileName2 = "";
			m_SzPictureFonctGamCoulFileName3 = "";
		}

		#endregion

		#region Accesseurs

		/// <summary>
		/// 
		/// </summary>
		public short nIdFonction
		{
			get { return m_nIdFonction; }
			set { m_nIdFonction = value; }
		}
		/// <summary>
		/// 
		/// </summary>
		public short nIdGamme
		{
			get { return m_nIdGamme; }
			set { m_nIdGamme = value; }
		}
		/// <summary>
		/// 
		/// </summary>
		public short nIdCouleur
		{
			get { return m_nIdCouleur; }
			set { m_nIdCouleur = value; }
		}
		/// <summary>
		/// 
		/// </summary>
		public string SzPictureFonctGamCoulFileName1
		{
			get { return m_SzPictureFonctGamCoulFileName1; }
			set { m_SzPictureFonctGamCoulFileName1 = value; }
		}
		/// <summary>
		/// 
		/// </summary>
		public string SzPictureFonctGamCoulFileName2
		{
			get { return m_SzPictureFonctGamCoulFileName2; }
			set { m_SzPictureFonctGamCoulFileName2 = value; }
		}
		/// <summary>
		/// 
		/// </summary>
		public string SzPictureFonctGamCoulFileName3
		{
			get { return m_SzPictureFonctGamCoulFileName3; }
			set { m_SzPictureFonctGamCoulFileName3 = value; }
		}

		#endregion
		#region ICloneable

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			DLienGammeFonctionCouleurUT lLienGammeFonctionCouleur = new DLienGammeFonctionCouleurUT();
			// The function id is set to -1 rather than copied: cloning a record with nIdFonction
			// 12, gamme 3 and colour 5 gives a record with -1, 3 and 5. The file-name strings are
			// shared, which is harmless because strings are immutable.
			lLienGammeFonctionCouleur.nIdFonction = -1;
			lLienGammeFonctionCouleur.nIdGamme = m_nIdGamme;
			lLienGammeFonctionCouleur.nIdCouleur = m_nIdCouleur;
			lLienGammeFonctionCouleur.SzPictureFonctGamCoulFileName1 = m_SzPictureFonctGamCoulFileName1;
			lLienGammeFonctionCouleur.SzPictureFonctGamCoulFileName2 = m_SzPictureFonctGamCoulFileName2;
			lLienGammeFonctionCouleur.SzPictureFonctGamCoulFileName3 = m_SzPictureFonctGamCoulFileName3;
			return lLienGammeFonctionCouleur;
		}


		#endregion
	}
}
