using System;
using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Comparateur pour les références de listes de nomenclature
	/// </summary>
	public class TriReferenceNomenclatureOrdreAlphabetique : IComparer
	{
		public int Compare (Object obj1, Object obj2)
		{
			// Ignores case under the current culture; both arguments must be non-null
			// ReferenceNomenclature objects.
			return  new CaseInsensitiveComparer().Compare( (obj1 as ReferenceNomenclature).Reference.DonneesReference.Reference, (obj2 as ReferenceNomenclature).Reference.DonneesReference.Reference );
		}
	}
}
