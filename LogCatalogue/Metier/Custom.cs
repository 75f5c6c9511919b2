/*
 * Wraps one DCustom key/value pair in an ObjetEnregistrable, exposed through a property that has
 * the same name as the DCustom type.
 */
using LogBase;
using LogCatalogue.Donnees;

namespace LogCatalogue.Metier
{
	/// <summary>
	/// Liste des custom client.
	/// </summary>
	public class Custom : ObjetEnregistrable
	{
		#region Attributs privés

		DCustom m_donneesCustom;

		#endregion
		public Custom()
		{
			m_donneesCustom = new DCustom();
		}
		
		#region Propriétés
		public DCustom DCustom
		{
			get{return m_donneesCustom;}
			set{m_donneesCustom = value;}
		}
		#endregion

	}
}
