/*
 * Resolves database IDs for the finishes and colours of a GammeFinition. Each non-null member is
 * passed to CompleterID on ADFinitionPersistance or ADCouleurPersistance.
 */
using System.Globalization;
using LogASA;
using LogCatalogue;

namespace LogCataloguePersistance
{
	public static class ADGammeFinitionPersistance
	{
		public static void CompleterID(GammeFinition parGammeFinition, Database baseCatalogue, CultureInfo cultureInfo)
		{
			// Null members are skipped, so a range with only some finishes or colours set still
			// gets the others completed. The two finish members go to the finish lookup and the
			// four colour members go to the colour lookup.
			if(parGammeFinition.Finition != null)
				ADFinitionPersistance.CompleterID(parGammeFinition.Finition, baseCatalogue, cultureInfo);
			if(parGammeFinition.FinitionWellavio != null)
				ADFinitionPersistance.CompleterID(parGammeFinition.FinitionWellavio, baseCatalogue, cultureInfo);
			if(parGammeFinition.CouleurPlaque != null)
				ADCouleurPersistance.CompleterID(parGammeFinition.CouleurPlaque, baseCatalogue, cultureInfo);
			if(parGammeFinition.CouleurInsert != null)
				ADCouleurPersistance.CompleterID(parGammeFinition.CouleurInsert, baseCatalogue, cultureInfo);
			if(parGammeFinition.CouleurEnjoliveur != null)
				ADCouleurPersistance.CompleterID(parGammeFinition.CouleurEnjoliveur, baseCatalogue, cultureInfo);
			if(parGammeFinition.CouleurEnjoliveurWellavio != null)
				ADCouleurPersistance.CompleterID(parGammeFinition.CouleurEnjoliveurWellavio, baseCatalogue, cultureInfo);
		}
	
	}

}
