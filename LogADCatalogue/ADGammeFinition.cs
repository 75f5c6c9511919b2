/*
 * Fills in database IDs for the finishes and colours that hang off a GammeFinition. Each member
 * that is not null is handed to ADFinition.CompleterID or ADCouleur.CompleterID, and null members
 * are skipped.
 */
using LogASA;
using iAnywhere.Data.AsaClient;
using System.Globalization;

using LogCatalogue;

namespace LogADCatalogue
{
	public class ADGammeFinition
	{
		private Database m_baseCatalogue;

		private CultureInfo m_cultureInfo;

		public ADGammeFinition(LogASA.Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}
		public void CompleterID(GammeFinition parGammeFinition)
		{
			if (parGammeFinition.Finition != null)
			{
				// A fresh accessor is made for each member. Every accessor shares this instance's
				// database and culture.
				ADFinition adFinition = new ADFinition(m_baseCatalogue, m_cultureInfo);
				adFinition.CompleterID(parGammeFinition.Finition);
			}
			if (parGammeFinition.FinitionWellavio != null)
			{
				ADFinition adFinition = new ADFinition(m_baseCatalogue, m_cultureInfo);
				adFinition.CompleterID(parGammeFinition.FinitionWellavio);
			}
			if (parGammeFinition.CouleurPlaque != null)
			{
				ADCouleur adCouleur = new ADCouleur(m_baseCatalogue, m_cultureInfo);
				adCouleur.CompleterID(parGammeFinition.CouleurPlaque);
			}
			if (parGammeFinition.CouleurInsert != null)
			{
				ADCouleur adCouleur = new ADCouleur(m_baseCatalogue, m_cultureInfo);
				adCouleur.CompleterID(parGammeFinition.CouleurInsert);
			}
			if (parGammeFinition.CouleurEnjoliveur != null)
			{
				ADCouleur adCouleur = new ADCouleur(m_baseCatalogue, m_cultureInfo);
				adCouleur.CompleterID(parGammeFinition.CouleurEnjoliveur);
			}
			if (parGammeFinition.CouleurEnjoliveurWellavio != null)
			{
				ADCouleur adCouleur = new ADCouleur(m_baseCatalogue, m_cultureInfo);
				adCouleur.CompleterID(parGammeFinition.CouleurEnjoliveurWellavio);
			}
		}
	}
}
