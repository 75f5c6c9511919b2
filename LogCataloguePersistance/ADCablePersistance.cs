/*
 * Builds a list of cable sections from Cable rows with CableStyle 3. The list holds one
 * SectionCable per distinct wire section, each recording the maximum current per cable material,
 * and SectionCable objects are cached by cable name.
 */
using System.Data;
using System.Collections;
using LogASA;
using iAnywhere.Data.AsaClient;
using LogCatalogue;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Description résumée de ADCablePersistance.
	/// </summary>
	public static class ADCablePersistance
	{
		static private Hashtable m_cableTable = new Hashtable();
		static public SectionCable GetCable(string cableName)
		{
			SectionCable cable;
			lock(m_cableTable.SyncRoot)
			{
				cable = m_cableTable[cableName] as SectionCable;
				if(cable == null)
				{
					cable = new SectionCable();
					m_cableTable.Add(cableName, cable);
				}
			}
			return cable;
		}

		static public void ObtenirSectionCable(ref ListeSectionCable listeCable, Database baseCatalogue)
		{
			// Rows come in ascending wire section, so the list is filled in that order.
			string	lSQLSelectBaseCatalogue = "SELECT CableMaterial, WireSection, IBCable, szCableName FROM Cable WHERE CableStyle = 3 ORDER BY WireSection";

			AsaDataReader AsaDataReaderBaseCatalogue = (AsaDataReader)
				baseCatalogue.ExecuteQuery(lSQLSelectBaseCatalogue,Database.returnType.DataReader);

			while(AsaDataReaderBaseCatalogue.Read())
			{
				SectionCable cable = GetCable((string) AsaDataReaderBaseCatalogue.GetValue(3));
				string cableMaterial = AsaDataReaderBaseCatalogue.GetString(0);
				// The section is written onto the cached object even when that object is not the
				// one added to the list.
				cable.DonneeSectionCable.WireSection =  (float)AsaDataReaderBaseCatalogue.GetValue(1);
				float ibCable = (float)AsaDataReaderBaseCatalogue.GetValue(2);
				// A row whose section is already in the list only adds its material to the
				// existing entry. For each material, the first current read is kept.
				SectionCable cableRes = listeCable.ObtenirSection(cable.DonneeSectionCable.WireSection);
				if(cableRes == null)
				{
					if(cable.DonneeSectionCable.IntensiteMax.IndexOfKey(cableMaterial) == -1)
					{
						cable.DonneeSectionCable.IntensiteMax.Add(cableMaterial, ibCable);
					}
					listeCable.Add(cable);
				}
				else
				{
					if(cableRes.DonneeSectionCable.IntensiteMax.IndexOfKey(cableMaterial) == -1)
					{
						cableRes.DonneeSectionCable.IntensiteMax.Add(cableMaterial, ibCable);
					}
				}
			}
			AsaDataReaderBaseCatalogue.Close();
		}

	}
}
