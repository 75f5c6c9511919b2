/*
 * Compares the GetCleTri key of y's reference against x's, in that reversed order, so a sort with
 * this comparer yields descending keys.
 */
using System;
using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de TriReferenceNomenclatureBis.
	/// </summary>
	public class TriReferenceNomenclatureBis : IComparer
	{
		int IComparer.Compare(object x, object y)
		{
			return ((ReferenceNomenclature) y).Reference.GetCleTri().CompareTo(((ReferenceNomenclature) x).Reference.GetCleTri());
		}
	}
}
