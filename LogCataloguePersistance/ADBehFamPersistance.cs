/*
 * Keeps one shared BehFam object per id and fills it from the BehFam table of the catalogue
 * database. GetBehavFam hands out the cached instance, creating it with only its ID set. Lire
 * loads the name, label and main id into it once, and CompleterID sets the ID by looking up the
 * name.
 */
using System;
using System.Data;
using System.Collections;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogCatalogue;


namespace LogCataloguePersistance
{
	/// <summary>
	/// Description résumée de ADBehavFam.
	/// </summary>
	public static class ADBehFamPersistance
	{
		#region fields

		// Container for the lazy loaded properties
		private static Hashtable m_behavFamTable = new Hashtable();
		#endregion fields

		#region Static methods

		// get BehavFam instance
		public static BehFam GetBehavFam(short idBehavFam)
		{
			BehFam behavFam;

			// The lock makes the lookup and the insert one step, so two threads asking for the
			// same new id get the same instance and neither fails on a duplicate key in Add.
			lock (m_behavFamTable.SyncRoot) 
			{  // thread safe programming

				behavFam = m_behavFamTable[idBehavFam] as BehFam;

				if (behavFam == null)
				{					
					behavFam = new BehFam();
					behavFam.DonneesBehFam.ID = idBehavFam;
					m_behavFamTable.Add(idBehavFam, behavFam);
				}
			}

			return behavFam;
		}
		#endregion Static methods



		public static void Lire(BehFam parBehFam, Database baseCatalogue)
		{
			if (parBehFam.DonneesBehFam.ID == -1)
			{
				throw (new IDNonDefiniException("parBehFam.DonneesBehFam.ID = -1"));
			}
			// Once a successful read has marked the object saved, later calls return without
			// querying again.
			if (parBehFam.IsEtatSauvegarde())
			{
				return;
			}
			string szRequete = "SELECT szBehFamName, szBehFamLabel, nIdBehMain "
				+ "FROM BehFam WHERE nIdBehFam = " + parBehFam.DonneesBehFam.ID;
			AsaDataReader odbcReader = (AsaDataReader)baseCatalogue.ExecuteQuery ( szRequete, Database.returnType.DataReader );
			// If no row matches, the object stays unsaved and unchanged, so the next call queries
			// again.
			if (odbcReader.Read())
			{
				parBehFam.DonneesBehFam.Nom = (string)odbcReader.GetValue(0);
				parBehFam.DonneesBehFam.Libelle = (string)odbcReader.GetValue(1);
				// A NULL nIdBehMain leaves IDBehMain at whatever value it already held.
				if (odbcReader.GetValue(2) != DBNull.Value)
				{
					parBehFam.DonneesBehFam.IDBehMain = (short)odbcReader.GetValue(2);
				}
				parBehFam.EtatSauvegarde();
			}
			odbcReader.Close();
		}


		public static void CompleterID(BehFam parBehFam, Database baseCatalogue)
		{
			// Quotes in the name are doubled for the SQL literal, and a null name is searched as
			// an empty string.
			string szRequete = "SELECT nIdBehFam "
				+ "FROM BehFam WHERE szBehFamName = '" + (parBehFam.DonneesBehFam.Nom ?? string.Empty).Replace("'", "''") + "'";
			AsaDataReader odbcReader = (AsaDataReader)baseCatalogue.ExecuteQuery ( szRequete, Database.returnType.DataReader );

			if (odbcReader.Read())
			{
				parBehFam.DonneesBehFam.ID = (short)odbcReader.GetValue(0);
			}
			else
			{
				// -1 marks a name that was not found; Lire throws on this value.
				parBehFam.DonneesBehFam.ID = -1;
			}
			odbcReader.Close();
		}




	}
}
