/*
 * Wraps a DRefGrp record, created at construction, as a stored object derived from
 * ObjetEnregistrable; the property can replace the record with any value, null included.
 */
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de RefGrp.
	/// </summary>
	public class RefGrp : ObjetEnregistrable
	{

		#region Attributs 

		private DRefGrp donneesRefGrp;

		#endregion Attributs

		#region Constructeur

		public RefGrp()
		{
			donneesRefGrp = new DRefGrp();
		}
		#endregion Constructeur

		#region Propriétés

		public DRefGrp DonneesRefGrp
		{
			set
			{
				donneesRefGrp = value;
			}
			get
			{
				return donneesRefGrp;
			}
		}

		#endregion Propriétés
	}
}
