/*
 * Keeps a list of ReferenceNomenclature entries, each pairing one reference with a summed
 * quantity. Ajouter takes a material as either a direct reference or a GF whose ReferenceGF lines
 * get expanded: it raises the quantity on matching entries and adds new entries for references not
 * yet listed. PrixTotal sums quantity times price over every entry.
 */
using System;
using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de ListeReferenceNomenclature.
	/// </summary>
	public class ListeReferenceNomenclature : ArrayList
	{
		public ListeReferenceNomenclature()
		{
		}

		/// <summary>
		/// Passes each item through the single-item Ajouter, so quantities accumulate across the
		/// whole list.
		/// </summary>
		public void Ajouter(ListeMateriel parListeMateriel)
		{
			foreach(Materiel leMateriel in parListeMateriel)
			{
				this.Ajouter(leMateriel);
			}
		}

		public void Ajouter(Materiel parMateriel)
		{
			// A null material is ignored, and so is a material with neither a Reference nor a
			// GroupeFonctionnel.
			if(parMateriel != null)
			{
				ArrayList liste = RechercherListe(parMateriel);
				if(liste.Count > 0)
				{	
					// For a direct reference, only the first matching entry gets the quantity. For
					// example, an entry at 3 plus a material of quantity 2 gives 5.
					if	(parMateriel.Reference != null)
					{	
						ReferenceNomenclature laReferenceNomenclature = liste[0] as ReferenceNomenclature;	
						laReferenceNomenclature.Quantite += parMateriel.DonneesMateriel.Quantite;
						return;
					}
					else
					if	(parMateriel.GroupeFonctionnel != null)
					{
						// For a GF, each matching entry gains material quantity times line
						// quantity, once for each GF line that names its reference. For example, a
						// GF taken 2 times with a line of 4 adds 8.
						foreach(ReferenceNomenclature uneReferenceNomenclature in liste)
						{
							foreach(ReferenceGF uneReferenceGF in parMateriel.GroupeFonctionnel.LaListeReferencesGF)
							{
								if(uneReferenceGF.LaReference != null)
								if(uneReferenceNomenclature.Reference.Equals(uneReferenceGF.LaReference))
								{
									uneReferenceNomenclature.Quantite += parMateriel.DonneesMateriel.Quantite * uneReferenceGF.LesDReferenceGF.Quantite;
								}
							}
						}
						// A second pass adds a new entry for each GF line whose reference was not
						// among the found entries, with quantity equal to material quantity times
						// line quantity.
						foreach(ReferenceGF uneReferenceGF in parMateriel.GroupeFonctionnel.LaListeReferencesGF)
						{
							if(uneReferenceGF.LaReference != null)
							{
								bool trouve = false;
								foreach(ReferenceNomenclature uneReferenceNomenclature in liste)
								{
									if(uneReferenceNomenclature.Reference.Equals(uneReferenceGF.LaReference))
										trouve = true;
								}
								if(!trouve)
								{
									ReferenceNomenclature laReferenceNomenclature = new ReferenceNomenclature();
									laReferenceNomenclature.Reference = uneReferenceGF.LaReference;
									laReferenceNomenclature.Quantite = parMateriel.DonneesMateriel.Quantite * uneReferenceGF.LesDReferenceGF.Quantite;
									this.Add(laReferenceNomenclature);
								}
							}
						}
					}
				} else
				{
					if	(parMateriel.Reference != null)
					{	
						ReferenceNomenclature laReferenceNomenclature = new ReferenceNomenclature();
						laReferenceNomenclature.Reference = parMateriel.Reference;
						laReferenceNomenclature.Quantite = parMateriel.DonneesMateriel.Quantite;
						this.Add(laReferenceNomenclature);
						return;
					}
					else
					if	(parMateriel.GroupeFonctionnel != null)
					{
						// With no match at all, each GF line with a known reference gets its own
						// new entry; lines whose LaReference is null are skipped.
						foreach(ReferenceGF uneReferenceGF in parMateriel.GroupeFonctionnel.LaListeReferencesGF)
						{
							if(uneReferenceGF.LaReference != null)
							{
								ReferenceNomenclature laReferenceNomenclature = new ReferenceNomenclature();
								laReferenceNomenclature.Reference = uneReferenceGF.LaReference;
								laReferenceNomenclature.Quantite = parMateriel.DonneesMateriel.Quantite * uneReferenceGF.LesDReferenceGF.Quantite;
								this.Add(laReferenceNomenclature);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the first entry, in list order, that matches the material's reference or any
		/// reference in its GF. Returns null when nothing matches or the material is null.
		/// </summary>
		public ReferenceNomenclature Rechercher(Materiel parMateriel)
		{
			if(parMateriel != null)
			{
				foreach(ReferenceNomenclature uneReferenceNomenclature in this)
				{
					if(parMateriel.Reference != null)
					{
						if(uneReferenceNomenclature.Reference.Equals(parMateriel.Reference))
							return (uneReferenceNomenclature);

					}
					else
					if(parMateriel.GroupeFonctionnel != null)
					{
						foreach(ReferenceGF uneReferenceGF in parMateriel.GroupeFonctionnel.LaListeReferencesGF)
						{
							if(uneReferenceGF.LaReference != null)
							if(uneReferenceNomenclature.Reference.Equals(uneReferenceGF.LaReference))
							{
								return (uneReferenceNomenclature);
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Collects every entry tied to the material, and an entry appears once per GF line that
		/// matches it. Returns null only for a null material; otherwise it returns a list, which
		/// may be empty.
		/// </summary>
		private ArrayList RechercherListe(Materiel parMateriel)
		{
			ArrayList retour = null;
			if(parMateriel != null)
			{
				retour = new ArrayList();
				foreach(ReferenceNomenclature uneReferenceNomenclature in this)
				{
					// si materiel = reference
					if(parMateriel.Reference != null)
					{	// si la Reference nomenclature == la Reference materiel
						if(uneReferenceNomenclature.Reference.Equals(parMateriel.Reference))
						{
							retour.Add(uneReferenceNomenclature);
						}	
					}	// sinon s'il s'agit d'un GF
					else
					if(parMateriel.GroupeFonctionnel != null)
					{
						// pour chaque ReferenceGF du Gf
						foreach(ReferenceGF uneReferenceGF in parMateriel.GroupeFonctionnel.LaListeReferencesGF)
						{
							// s'il est possible de récupérer la référence (sinon => référence non cataloguée)
							if(uneReferenceGF.LaReference != null)
							{	// si la Reference nomenclature == la Reference materiel
								if(uneReferenceNomenclature.Reference.Equals(uneReferenceGF.LaReference))
								{
									retour.Add(uneReferenceNomenclature);
								}
							}
						}
					}
				}
			}
			return retour;
		}

		public double PrixTotal()
		{
			double total = 0;
			// Each entry adds its quantity times its reference's Prix. For example, 3 at 2.5 and 2
			// at 10 give 27.5, and an empty list gives 0.
			foreach(ReferenceNomenclature uneReferenceNomenclature in this)
			{
				total += uneReferenceNomenclature.Quantite*uneReferenceNomenclature.Reference.DonneesReference.Prix;
			}
			return total;
		}

	}
}
