/*
 * Associates a RechercheTree node with a Model and carries a DLienRechercheTreeModel record for
 * the link's own data. ListeLienRechercheTreeModel.Existe calls Equals on each entry's Modele, so
 * entries in that list need a non-null Modele.
 */
namespace LogCatalogue
{
	/// <summary>
	/// Description r閟um閑 de LienRechercheTreeModel.
	/// </summary>
	public class LienRechercheTreeModel
	{		
		// donn閑s
		private DLienRechercheTreeModel donneesLienRechercheTreeModel;

		// liens
		private RechercheTree rechercheTree;
		private Model modele;

		public LienRechercheTreeModel()
		{
			this.donneesLienRechercheTreeModel  = new DLienRechercheTreeModel();
			// Both links start null and are set afterwards through the properties.
			this.rechercheTree					= null;
			this.modele							= null;
		}

		/// <summary>
		/// DonneesLienRechercheTreeModel
		/// </summary>
		public DLienRechercheTreeModel DonneesLienRechercheTreeModel
		{
			get
			{
				return this.donneesLienRechercheTreeModel;
			}
			set
			{
				this.donneesLienRechercheTreeModel = value;
			}
		}

		/// <summary>
		/// RechercheTree
		/// </summary>
		public RechercheTree RechercheTree
		{
			get
			{
				return this.rechercheTree;
			}
			set
			{
				this.rechercheTree = value;
			}
		}

		/// <summary>
		/// Modele
		/// </summary>
		public Model Modele
		{
			get
			{
				return this.modele;
			}
			set
			{
				this.modele = value;
			}
		}
	}
}
