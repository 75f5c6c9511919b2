/*
 * Wraps a DCartoucheFusible record in a storable object. The constructor supplies an empty record,
 * so the data property is non-null until a caller assigns null.
 */
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de CartoucheFusible.
	/// </summary>
	public class CartoucheFusible : ObjetEnregistrable
	{
		private DCartoucheFusible donneesCartoucheFusible;

		#region Constructeurs
		public CartoucheFusible()
		{
			donneesCartoucheFusible = new DCartoucheFusible();
		}
		#endregion
		
		#region Propriétés
		public DCartoucheFusible DonneesCartoucheFusible
		{
			get
			{
				return this.donneesCartoucheFusible;
			}
			set
			{
				this.donneesCartoucheFusible = value;
			}
		}
		#endregion
	}
}
