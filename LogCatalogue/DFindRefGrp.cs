/*
 * Plain holder for a reference-group lookup: the IDRefGrp and IdSisterRef identifiers, both -1
 * until set, and NbRefDansGroupe, a count that starts at 0.
 */
namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DFindRefGrp.
	/// </summary>
	public class DFindRefGrp
	{
		private short idRefGrp;
		private short idSisterRef;
		private short nbRefDansGroupe;

		public DFindRefGrp()
		{
			idRefGrp = -1;
			idSisterRef = -1;
			nbRefDansGroupe = 0;
		}

		#region Propriétés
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

		public short IdSisterRef
		{
			get
			{
				return this.idSisterRef;
			}
			set
			{
				this.idSisterRef = value;
			}
		}

		public short NbRefDansGroupe
		{
			get
			{
				return this.nbRefDansGroupe;
			}
			set
			{
				this.nbRefDansGroupe = value;
			}
		}
		#endregion
		
	}
}
