using System;
using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description r้sum้e de TriFiltre.
	/// </summary>
	public class TriFiltre : IComparer
	{
		#region IComparer Membres

		int IComparer.Compare(object x, object y)
		{
			// The arguments are swapped, so a sort runs in descending CompareTo order.
			return ((Filtre) y).CompareTo((Filtre) x);
		}

		#endregion
	}
}
