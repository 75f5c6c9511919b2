namespace LogCatalogue
{
	/// <summary>
	/// Les association couleurs/fonctions avec les accessoires.
	/// accessoire idem principaux (voir DLienFonctionCouleurRef) mais sans 
	/// forcément de différence de désignation des plaques (couleur métal ou design)
	/// => moins de champs.
	/// </summary>
	public class LienFonctionCouleurAccessoire
	{
		private DLienFonctionCouleurAccessoire	donneesLienFonctionCouleurAccessoire;
		private Reference						accessoire;
		
		/// <summary>
		/// The data starts with both ids at -1 and no accessory. Nothing here keeps Accessoire in
		/// step with IDAccessoire.
		/// </summary>
		public LienFonctionCouleurAccessoire()
		{
			donneesLienFonctionCouleurAccessoire = new DLienFonctionCouleurAccessoire();
			accessoire = null;
		}

		#region Accesseurs
		public DLienFonctionCouleurAccessoire DonneesLienFonctionCouleurAccessoire
		{
			get { return donneesLienFonctionCouleurAccessoire; }
			set { donneesLienFonctionCouleurAccessoire = value; }
		}
	
		public Reference Accessoire
		{
			get { return accessoire; }
			set { accessoire = value; }
		}

		#endregion
	}
}
