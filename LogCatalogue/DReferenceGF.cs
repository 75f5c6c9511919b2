using System;

namespace LogCatalogue
{
	/// <summary>
	/// Données d'une référence dans un groupe fonctionnel : un matériel (référence, quantité, type).
	/// </summary>
	public class DReferenceGF : DMateriel
	{
		public DReferenceGF()
		{
		}

		/// <summary>
		/// Reference, quantity and type are kept. idMateriel is reset to -1 so the copy counts as a
		/// new materiel.
		/// </summary>
		public override object Copie()
		{
			DReferenceGF ldReferenceGF = new DReferenceGF();
			ldReferenceGF.idMateriel = -1;
			ldReferenceGF.idReference = this.IdReference;
			ldReferenceGF.quantite = this.Quantite;
			ldReferenceGF.type = this.Type;

			return ldReferenceGF;
		}
	}
}
