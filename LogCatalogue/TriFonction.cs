using System;
using System.Collections;


namespace LogCatalogue
{
	/// <summary>
	/// Description r้sum้e de TriFonction.
	/// </summary>
	public class TriFonction : IComparer
	{
		#region IComparer Membres

		int IComparer.Compare(object x, object y)
		{
			// y is compared to x, which reverses Fonction's own order.
			return ((Fonction) y).CompareTo((Fonction) x);
		}

		#endregion
	}
}
