/*
 * Wraps one DSectionCable record, which is created on construction, so the property never starts
 * out null.
 */
namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de SectionCable.
	/// </summary>
	public class SectionCable
	{
		private DSectionCable donneeSectionCable;

		public SectionCable()
		{
			this.donneeSectionCable = new DSectionCable();
		}

		public DSectionCable DonneeSectionCable
		{
			get{return donneeSectionCable;}
			set{donneeSectionCable=value;}
		}
	}
}
