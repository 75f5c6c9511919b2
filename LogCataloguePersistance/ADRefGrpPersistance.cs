/*
 * Loads RefGrp records from the RefGrp table into instances that are shared through a static cache
 * with one instance per id. Lire fills an instance that is passed in, and skips the query when
 * that instance is already in the saved state. An instance is marked saved only after its row is
 * found, so a missing row leaves the state unchanged and a later call queries again.
 */
using System;
using System.Data;
using System.Collections;
using iAnywhere.Data.AsaClient;

using LogBase;
using LogCatalogue;
using LogPreference;
using LogASA;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Description résumée de ADRefGrpPersistance.
	/// </summary>
	public static class ADRefGrpPersistance
	{
		#region Attributs d'instances (dynamiques) -----------------------------

		/// <summary>
		/// Cache of RefGrp instances keyed by their short id, shared by all threads and only
		/// touched under its SyncRoot lock.
		/// </summary>
		static Hashtable m_refGrpsTable = new Hashtable();

		#endregion
		#region Méthodes d'instances (dynamiques) -----------------------------

		/// <summary>
		/// Returns the cached group for the id, or creates one with only its ID set and the rest
		/// left for Lire to fill.
		/// </summary>
		public static RefGrp GetRefGrp( short idRefGrp )
		{
			lock ( m_refGrpsTable.SyncRoot )
			{
				RefGrp refGrp = m_refGrpsTable[ idRefGrp ] as RefGrp;

				if ( refGrp == null )
				{
					refGrp = new RefGrp();
					refGrp.DonneesRefGrp.ID = idRefGrp;
					m_refGrpsTable.Add( idRefGrp, refGrp );
				}

				return refGrp;
			}
		}

		public static void Lire( RefGrp parRefGrp, Database baseCatalogue )
		{
			if ( parRefGrp.DonneesRefGrp.ID == -1 )
				throw new IDNonDefiniException( "parRefGrp.DonneesRefGrp.ID = -1");

			// A group already in the saved state is treated as loaded, and no query is sent.
			if ( parRefGrp.IsEtatSauvegarde() )
				return;

			string requete = "SELECT szRefGrpName, nMountType, szPanelName FROM RefGrp" +
				" WHERE nIdRefGrp = " + parRefGrp.DonneesRefGrp.ID.ToString();

			AsaDataReader reader = (AsaDataReader)baseCatalogue.ExecuteQuery( requete, Database.returnType.DataReader );
			if ( reader.Read() )
			{
				parRefGrp.DonneesRefGrp.Nom = (string)reader.GetValue( 0 );
				parRefGrp.DonneesRefGrp.TypeMontage = (short)reader.GetValue( 1 );

				if ( reader.GetValue( 2 ) != DBNull.Value )
					parRefGrp.DonneesRefGrp.NomVignette = (string)reader.GetValue( 2 );

				parRefGrp.EtatSauvegarde();
			}
			reader.Close();
		}

		#endregion
	}
}
