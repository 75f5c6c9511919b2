using System;
using System.Collections;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogBase;
using LogCatalogue;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Gestion de la persistance de <c>SisterRef</c> (branche dans une liste chaînée).
	/// </summary>
	public static class ADSisterRefPersistance
	{
		/// <summary>
		/// Hashtable d'initialisation des structures (SisterRef)
		/// </summary>
		static private System.Collections.Hashtable m_sisterRefTable = new System.Collections.Hashtable();

		/// <summary>
		/// Récupérer une instance de SisterRef.
		/// </summary>
		/// <remarks>
		/// Cette méthode permet de récupérer une instance de branche initialisée ou/et enregistrée dans la liste des branches référencées. S'il n'existe pas encore de référence, une référence est créée puis renvoyée.
		/// </remarks>
		/// <param name="idSisterRef">Identifiant de la sisterref.</param>
		/// <returns>
		/// Une référence vers une branche (SisterRef) créée ou déjà existante.
		/// </returns>
		static public SisterRef GetSisterRef( short idSisterRef )
		{
			// Only one SisterRef instance exists per id, and every caller gets that same instance.
			// The lookup and the Add share one lock, so two threads asking for a new id cannot
			// both Add it. Hashtable.Add would throw on the duplicate key.
			SisterRef mySisterRef = null;

			// Evite une exception lors d'un accès concurrent sur la réservation
			lock( m_sisterRefTable.SyncRoot )
			{
				// Keys are boxed shorts. A lookup with an int of the same value would not match,
				// because Int16.Equals rejects a boxed Int32.
				mySisterRef = ( m_sisterRefTable[ idSisterRef ] as SisterRef );

				// Si la branche n'existe pas, on la crée
				if( mySisterRef == null )
				{
					mySisterRef = new SisterRef();

					// The id is set before the Add, so a cached instance always carries its own
					// key.
					mySisterRef.DonneesSisterRef.ID = idSisterRef;

					m_sisterRefTable.Add( idSisterRef, mySisterRef );
				}
			}

			return mySisterRef;
		}

		/// <summary>
		/// Lire la SisterRef d'aprs l'ID
		/// </summary>
		/// <param name="parSisterRef"></param>
		/// <param name="baseCatalogue"></param>
		/// <exception cref="IDNonDefiniException">Exception levée lorsque :
		/// <list type="bullet">
		///		<item><description><paramref name="parSisterRef.DonneesSisterRef.ID"/> = -1</description></item>
		///	</list>
		///	</exception>
		static public void Lire( SisterRef parSisterRef, Database baseCatalogue )
		{
			// -1 means the id has not been assigned yet.
			if( parSisterRef.DonneesSisterRef.ID == -1 )
			{
				throw new IDNonDefiniException( "parSisterRef.DonneesSisterRef.ID = -1" );
			}

			// Dj lue ?
			if( parSisterRef.IsEtatSauvegarde() )
			{
				// In the saved state the fields are taken as loaded, and no query is sent. If no
				// row is found, the state stays unchanged and the next call queries again.
				return ;
			}

			// Requete effectuee.
			string szRequete	= "SELECT szSisterRefName, szSisterRefLabel " +
								  "FROM SisterRef " +
								  "WHERE nIdSisterRef = " + parSisterRef.DonneesSisterRef.ID;

			// Creation du reader d'aprs la requete demandee.
			AsaDataReader asaReader	= (AsaDataReader) baseCatalogue.ExecuteQuery( szRequete, Database.returnType.DataReader );

			// On recupere la premiere ligne lue (s'il y en a une).
			if( asaReader.Read() )
			{
				// Both columns must be non-null, because casting a DBNull to string throws
				// InvalidCastException.
				parSisterRef.DonneesSisterRef.Nom		= (string)		asaReader.GetValue(0);
				parSisterRef.DonneesSisterRef.Libelle	= (string)		asaReader.GetValue(1);

				// Etat
				parSisterRef.EtatSauvegarde();
			}

			// On ferme le reader.
			asaReader.Close();

		}

	}
}
