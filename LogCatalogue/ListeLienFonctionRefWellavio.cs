/*
 * ArrayList of link items. Copie returns a new list holding each item's own Copie result, in the
 * same order, instead of the same item objects.
 */
using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de ListeLienFonctionRefWellavio.
	/// </summary>
	public class ListeLienFonctionRefWellavio:ArrayList
	{
		public ListeLienFonctionRefWellavio()
		{}
		public ListeLienFonctionRefWellavio Copie()
		{
			ListeLienFonctionRefWellavio copie = new ListeLienFonctionRefWellavio();
			ListeLienFonctionRefWellavio liste = this;

			foreach(LienFonctionRefWellavio l in liste)
			{
				copie.Add(l.Copie() as LienFonctionRefWellavio);
			}
			return copie;
		}
	}
}
