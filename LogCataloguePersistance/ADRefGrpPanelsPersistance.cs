using System.Collections;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogBase;
using LogCatalogue;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Gestion de la persistance de <c>RefGrpPanels</c> (branche dans une liste chaînée).
	/// </summary>
	public static class ADRefGrpPanelsPersistance
	{
		/// <summary>
		/// Hashtable d'initialisation des structures (RefGrpPanels)
		/// </summary>
		static private System.Collections.Hashtable m_refGrpsPanelsTable = new System.Collections.Hashtable();

		static private string unic = string.Empty;

		/// <summary>
		/// Récupérer une instance de RefGrpPanels.
		/// </summary>
		/// <remarks>
		/// Cette méthode permet de récupérer une instance de branche initialisée ou/et enregistrée dans la liste des branches référencées. S'il n'existe pas encore de référence, une référence est créée puis renvoyée.
		/// </remarks>
		/// <param name="idRefGrpPanels">Identifiant du groupe de referential ("Referential" panel) auquel est lié la branche à récupérer.</param>
		/// <param name="nOrder">Ordre de tri du referential ("Referential" panel).</param>
		/// <returns>
		/// Une référence vers une branche (RefGrpPanels) créée ou déjà existante.
		/// </returns>
		static public RefGrpPanels GetRefGrpPanels( short idRefGrpPanels, short nOrder )
		{
			RefGrpPanels myRefGrpPanels = null;

			// Evite une exception lors d'un accès concurrent sur la réservation
			lock( m_refGrpsPanelsTable.SyncRoot )
			{
				unic =  idRefGrpPanels.ToString() + "_" + nOrder.ToString();

				myRefGrpPanels = ( m_refGrpsPanelsTable[ unic ] as RefGrpPanels );

				// Si la branche n'existe pas, on la crée
				if( myRefGrpPanels == null )
				{
					myRefGrpPanels = new RefGrpPanels();

					myRefGrpPanels.DonneesRefGrpPanels.IDRefGrp = idRefGrpPanels;
					myRefGrpPanels.DonneesRefGrpPanels.Ordre	= nOrder;

					m_refGrpsPanelsTable.Add( unic, myRefGrpPanels );
				}
			}

			return myRefGrpPanels;
		}

		/// <summary>
		/// Lire la RefGrpPanels pour un RefGrp pass en param
		/// </summary>
		/// <param name="parListeRefGrpPanels">In-Out (ListeRefGrpPanels)</param>
		/// <param name="parRefGrp">Par-Ref (RefGrp)</param>
		/// <param name="baseCatalogue">Par-Ref (Database)</param>
		static public void Lire( ListeRefGrpPanels parListeRefGrpPanels, RefGrp parRefGrp, Database baseCatalogue )
		{
			string szRequete;

			RefGrpPanels myRefGrpPanels;

			if( parRefGrp.DonneesRefGrp.ID == -1 )
			{
				throw new IDNonDefiniException( "parRefGrp.DonneesRefGrp.ID = -1" );
			}

			szRequete	= "SELECT szPanelName, nOrder " + 
						  "FROM RefGrpPanels " +
						  "WHERE nIdRefGrp = " + parRefGrp.DonneesRefGrp.ID.ToString();

			// Creation du reader d'aprs la requete demandee.
			AsaDataReader asaReader	= (AsaDataReader) baseCatalogue.ExecuteQuery( szRequete, Database.returnType.DataReader );

			// On lit le resultat.
			while( asaReader.Read() )
			{
				myRefGrpPanels = GetRefGrpPanels( parRefGrp.DonneesRefGrp.ID, (short) asaReader.GetValue( 1 ) );
				myRefGrpPanels.RefGrp								= parRefGrp;
				myRefGrpPanels.DonneesRefGrpPanels.NomVignette		= (string) asaReader.GetValue( 0 );

				parListeRefGrpPanels.Add( myRefGrpPanels );
			}

			// On ferme le reader.
			asaReader.Close();

		}
	}
}
