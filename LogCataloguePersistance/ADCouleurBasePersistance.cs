/*
 * Reads base colour rows from the catalogue and keeps one shared CouleurBase object per ID in a
 * static cache, so each read of the same ID updates and returns the same instance. The list
 * overload loads the whole table and the single overload loads one ID. CompleterID resolves an ID
 * from a colour name.
 */
using System;
using System.Collections;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogCatalogue;

namespace LogCataloguePersistance
{

	public static class ADCouleurBasePersistance
	{

		private static Hashtable m_couleurBaseTable = new Hashtable();
		
		public static CouleurBase GetCouleurBase(Int16 idCouleurBase)
		{
			CouleurBase faisceau;

			// The lookup and the insert share one lock, so concurrent callers get one instance per
			// ID.
			lock(m_couleurBaseTable.SyncRoot)
			{
				faisceau = m_couleurBaseTable[idCouleurBase] as CouleurBase;

				if(faisceau == null)
				{
					faisceau = new CouleurBase();
					faisceau.DonneesCouleurBase.ID = idCouleurBase;

					m_couleurBaseTable.Add(idCouleurBase, faisceau);
				}
			}

			return faisceau;
		}

		/// <summary>
		/// Appends to parListe without clearing it, so calling this twice on the same list adds
		/// each colour twice.
		/// </summary>
		public static void Lire(ListeCouleurBase parListe, Database baseCatalogue)
		{
			string requete = "SELECT nIdCouleurBase, szCouleurBaseName, szCouleurBaseLabel " + 
							 "FROM CouleurBase";

			AsaDataReader dataReader = (AsaDataReader) baseCatalogue.ExecuteQuery(requete);
			while(dataReader.Read())
			{
				CouleurBase couleurBase = GetCouleurBase ((Int16) dataReader.GetValue(0));

				couleurBase.DonneesCouleurBase.Nom		= (String) dataReader.GetValue(1);
				couleurBase.DonneesCouleurBase.Libelle	= (String) dataReader.GetValue(2);
				
				parListe.Add(couleurBase);
			}
			dataReader.Close();
		}

		public static CouleurBase Lire(Int16 parIDCouleurBase, Database baseCatalogue)
		{
			// -1 marks an unset ID, and the method returns null without querying.
			if (parIDCouleurBase == -1)
				return null;

			string requete = "SELECT nIdCouleurBase, szCouleurBaseName, szCouleurBaseLabel " + 
							 "FROM CouleurBase " +
							 "WHERE nIdCouleurBase = " + parIDCouleurBase;

			AsaDataReader dataReader = (AsaDataReader) baseCatalogue.ExecuteQuery(requete);

			if(dataReader.Read())
			{
				CouleurBase couleurBase = GetCouleurBase ((Int16) dataReader.GetValue(0));

				couleurBase.DonneesCouleurBase.Nom		= (String) dataReader.GetValue(1);
				couleurBase.DonneesCouleurBase.Libelle	= (String) dataReader.GetValue(2);

				dataReader.Close();

				return couleurBase;
			}

			dataReader.Close();
			return null;
		}

		public static void CompleterID(CouleurBase parCouleurBase, Database baseCatalogue)
		{
			string nom = parCouleurBase.DonneesCouleurBase.Nom;
			// Quotes are doubled, so a name such as d'or becomes the SQL literal 'd''or'. A null
			// name concatenates as an empty literal.
			if (nom != null)
				nom = nom.Replace("'", "''");

			string requete = "SELECT nIdCouleurBase " + 
							 "FROM CouleurBase " +
							 "WHERE szCouleurBaseName = '" + nom + "'";

			AsaDataReader dataReader = (AsaDataReader) baseCatalogue.ExecuteQuery(requete);

			// The ID is set to -1 when no row has this name, which is the same marker the
			// single-ID Lire treats as unset.
			if(dataReader.Read())
				parCouleurBase.DonneesCouleurBase.ID = (Int16) dataReader.GetValue(0);
			else
				parCouleurBase.DonneesCouleurBase.ID = -1;

			dataReader.Close();
		}
	}

}
