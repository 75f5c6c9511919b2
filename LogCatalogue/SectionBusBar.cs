/*
 * Wraps a DSectionBusBar record created at construction, and uses that record's ToString as its
 * own display text. CompareTo returns 0 for any argument. The class does not implement
 * IComparable, so CompareTo is reached only by direct calls.
 */
namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de SectionBusBar.
	/// </summary>
	public class SectionBusBar
	{

		#region Attributs

		private DSectionBusBar donneesSectionBusBar;
		
		#endregion Attributs

		#region Constructeur

		public SectionBusBar()
		{
			donneesSectionBusBar = new DSectionBusBar();
		}
		#endregion Constructeur


		#region Propriétés

		public DSectionBusBar DonneesSectionBusBar
		{
			set 
			{
				donneesSectionBusBar = value;
			}
			get 
			{
				return donneesSectionBusBar;
			}
		}

		#endregion Propriétés

		#region Méthodes

		public override string ToString()
		{
			return donneesSectionBusBar.ToString();
		}

		public int CompareTo(object obj)
		{
			return 0;
		}
		#endregion Méthodes

	}
}
