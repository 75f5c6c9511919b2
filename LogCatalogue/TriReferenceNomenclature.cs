/*
 * Compares y's reference against x's, so a list sorted with this comparer comes out in descending
 * reference order.
 */
using System;
using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de TriReferenceNomenclature.
	/// </summary>
	public class TriReferenceNomenclature : IComparer
	{
		int IComparer.Compare(object x, object y)
		{
			return ((ReferenceNomenclature) y).Reference.CompareTo(((ReferenceNomenclature) x).Reference);
		}
	}
}
