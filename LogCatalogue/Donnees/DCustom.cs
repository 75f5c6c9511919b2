/*
 * Holds one key/value pair of strings, Cle and Valeur, both empty until set. Custom wraps an
 * instance of it.
 */
namespace LogCatalogue.Donnees
{
	/// <summary>
	/// Description r?sum?e de DCustom.
	/// </summary>
	public class DCustom
	{
		#region Attributs priv?s
		private string m_cle;
		private string m_valeur;
		#endregion
		public DCustom()
		{
			m_cle = string.Empty;
			m_valeur = string.Empty;
		}

		#region Propri?t?s
		public string Cle
		{
			get{return m_cle;}
			set{m_cle = value;}
		}

		public string Valeur
		{
			get{return m_valeur;}
			set{m_valeur = value;}
		}
		#endregion
	}
}
