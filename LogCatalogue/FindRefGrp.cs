/*
 * Links a DFindRefGrp data record, created at construction, with a RefGrp and a SisterRef that
 * both start null, as a stored object derived from ObjetEnregistrable. The properties only hold
 * these objects, and callers must check the two links for null.
 */
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de FindRefGrp.
	/// </summary>
	public class FindRefGrp : ObjetEnregistrable
	{

		#region Attributs 

		private DFindRefGrp donneesFindRefGrp;
		private RefGrp refGrp;
		private SisterRef sisterRef;

		#endregion Attributs

		#region Constructeur

		public FindRefGrp()
		{
			donneesFindRefGrp = new DFindRefGrp();
			refGrp = null;
			sisterRef = null;
		}

		#endregion Constructeur

		#region Propriétés

		public DFindRefGrp DonneesFindRefGrp
		{
			set
			{
				donneesFindRefGrp = value;
			}
			get
			{
				return donneesFindRefGrp;
			}
		}
		public RefGrp RefGrp
		{
			set
			{
				refGrp = value;
			}
			get
			{
				return refGrp;
			}
		}
		public SisterRef SisterRef
		{
			set
			{
				sisterRef = value;
			}
			get
			{
				return sisterRef;
			}
		}
		#endregion Propriétés
	}
}
