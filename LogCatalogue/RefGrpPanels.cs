/*
 * Storable pairing of a DRefGrpPanels record with the RefGrp object it belongs to. The constructor
 * builds the record, while RefGrp starts null and must be attached by the caller, apart from the
 * record's IDRefGrp number.
 */
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de RefGrpPanels.
	/// </summary>
	public class RefGrpPanels : ObjetEnregistrable
	{
		private DRefGrpPanels donneesRefGrpPanels;
		
		#region RefGrp
		private RefGrp refGrp;
		#endregion

		#region Constructeurs
		public RefGrpPanels()
		{
			donneesRefGrpPanels = new DRefGrpPanels();
			refGrp=null;
		}
		#endregion
		
		#region Propriétés
		public DRefGrpPanels DonneesRefGrpPanels
		{
			get
			{
				return this.donneesRefGrpPanels;
			}
			set
			{
				this.donneesRefGrpPanels = value;
			}
		}
		#endregion
		
		#region RefGrp Propriétés
		public RefGrp RefGrp 
		{
			get
			{
				return this.refGrp;
			}
			set
			{
				this.refGrp = value;
			}
		}
		#endregion
	}
}
