/*
 * Plain data link that pairs an id with an accessory id; both are shorts set to -1 by the
 * constructor until assigned through the properties.
 */
namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DLienFonctionRefAccessoireWellavio.
	/// </summary>
	public class DLienFonctionRefAccessoireWellavio
	{
		#region Membres

		private short m_id;
		private short m_idAccessoire;

		#endregion

		#region Constructeur

		public DLienFonctionRefAccessoireWellavio()
		{
			m_id = -1;
			m_idAccessoire = -1;
		}

		#endregion

		#region Accès / Mutation

		public short ID
		{
			get{return(m_id);}
			set{m_id = value;}
		}

		public short IDAccessoire
		{
			get{return(m_idAccessoire);}
			set{m_idAccessoire = value;}
		}

		#endregion
	}
}
