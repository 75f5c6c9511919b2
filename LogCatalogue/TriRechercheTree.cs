/*
 * Sorts RechercheTree objects by calling y.CompareTo(x), which reverses their own order. Both
 * arguments are cast, so any other type throws InvalidCastException.
 */
using System;
using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description r้sum้e de TriRechercheTree.
	/// </summary>
	public class TriRechercheTree : IComparer
	{
		#region IComparer Membres

		int IComparer.Compare(object x, object y)
		{
            return ((RechercheTree)y).CompareTo((RechercheTree)x);
        }
		#endregion
	}
}
