/*
 * Record for one panel of a reference group: IDRefGrp, an order value and a NomVignette string.
 * Unlike most records here, ordre defaults to -1 rather than 0.
 */
namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DRefGrpPanels.
	/// </summary>
	public class DRefGrpPanels
	{
		private short idRefGrp;
		private short ordre;
		private string nomVignette;

		public DRefGrpPanels()
		{
			idRefGrp = -1;
			ordre = -1;
			nomVignette = "";
		}

		public short IDRefGrp
		{
			get
			{
				return this.idRefGrp;
			}
			set
			{
				this.idRefGrp = value;
			}
		}

		public short Ordre
		{
			get
			{
				return this.ordre;
			}
			set
			{
				this.ordre = value;
			}
		}

		public string NomVignette
		{
			get
			{
				return this.nomVignette;
			}
			set
			{
				this.nomVignette = value;
			}
		}


	}
}
