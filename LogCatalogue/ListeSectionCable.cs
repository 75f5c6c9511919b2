using System.Collections;
using System.Collections.Specialized;

namespace LogCatalogue
{
	/// <summary>
	/// Description r閟um閑 de ListeSectionCable.
	/// </summary>
	public class ListeSectionCable : System.Collections.ArrayList
	{
		/// <summary>
		/// Constructeur
		/// </summary>
		public ListeSectionCable()
		{
		}

		/// <summary>
		/// Obtenir une section à partir de sa valeur
		/// </summary>
		public SectionCable ObtenirSection(float section)
		{
			// The match is exact equality on the value, so a section that differs by rounding is
			// not found and null comes back. The first match wins.
			foreach (SectionCable monSectionCable in this)
				if (monSectionCable.DonneeSectionCable.WireSection == section)
					return monSectionCable;

			return null;
		}

		/// <summary>
		/// Renvoyer la liste des sections sous forme de collection de string
		/// </summary>
		public StringCollection ToStringCollection()
		{
			StringCollection maListeString = new StringCollection();

			// ToString formats with the current culture, so the decimal separator follows it.
			foreach (SectionCable monSectionCable in this)
				maListeString.Add(monSectionCable.DonneeSectionCable.WireSection.ToString());
			
			return maListeString;
		}
	}
}
