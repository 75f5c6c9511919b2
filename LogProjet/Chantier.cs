namespace LogProjet
{
	/// <summary>
	/// Classe chantier
	/// </summary>
	public class Chantier
	{
		#region propriétés
		/// <summary>
		/// Données du chantier.
		/// </summary>
		protected DChantier donneesChantier;
		#endregion

		#region constructeurs
		/// <summary>
		/// Constructeur par défaut d'un chantier. 
		/// </summary>
		public Chantier()
				: base()
		{
			// Starts with an empty DChantier so DonneesChantier is non-null right after
			// construction. The setter does not check for null.
			donneesChantier = new DChantier();
		}
		#endregion

		#region méthodes d'accès aux données
		public DChantier DonneesChantier 
		{
			get
			{
				return this.donneesChantier;
			}
			set
			{
				this.donneesChantier = value;
			}
		}
		#endregion

		#region méthodes
		/// <summary>
		/// Copie un chantier
		/// </summary>
		/// <returns>Copie du chantier</returns>
		public virtual object Copie()
		{
			Chantier theObj = new Chantier();

			// The copy gets its own DChantier, so later edits to it do not reach this chantier.
			theObj.DonneesChantier = this.donneesChantier.Copie() as DChantier;

      return theObj;
		}
		#endregion
	}
}
