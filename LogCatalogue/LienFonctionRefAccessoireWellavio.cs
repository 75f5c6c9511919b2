/*
 * Pairs a DLienFonctionRefAccessoireWellavio data record, created at construction, with the
 * Reference held in Accessoire, which starts null. It is a plain holder with no cloning and,
 * unlike most link types here, it does not derive from ObjetEnregistrable.
 */
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description r้sum้e de LienFonctionRefAccessoireWellavio.
	/// </summary>
	public class LienFonctionRefAccessoireWellavio
	{
		#region Attributs
		
		private DLienFonctionRefAccessoireWellavio m_donneesLienFonctionRefAccessoireWellavio;

		private Reference m_accessoire;

		#endregion Attributs

		#region Constructeur

		public LienFonctionRefAccessoireWellavio()
		{
			m_donneesLienFonctionRefAccessoireWellavio = new DLienFonctionRefAccessoireWellavio();
			m_accessoire = null;

		}

		#endregion Constructeur

		#region Propriétés

		public DLienFonctionRefAccessoireWellavio DonneesLienFonctionRefAccessoireWellavio
		{
			set
			{
				m_donneesLienFonctionRefAccessoireWellavio = value;
			}
			get
			{
				return m_donneesLienFonctionRefAccessoireWellavio;
			}
		}

		public Reference Accessoire
		{
			set
			{
				m_accessoire = value;
			}
			get
			{
				return m_accessoire;
			}
		}

		#endregion Propriétés
	}
}
