using System;
using System.Collections;
using System.Globalization;
using iAnywhere.Data.AsaClient;
using LogASA;
using LogBase;
using LogCatalogue;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Gestion de la persistance de <c>BehTerm</c> (branche dans une liste chaînée).
	/// </summary>
	public static class ADBehTermPersistance
	{
		/// <summary>
		/// Hashtable d'initialisation des structures (BehTerm)
		/// </summary>
		static private System.Collections.Hashtable m_behavTermTable = new System.Collections.Hashtable();

		/// <summary>
		/// Récupérer une instance de BehavTerm.
		/// </summary>
		/// <remarks>
		/// Cette méthode permet de récupérer une instance de branche initialisée ou/et enregistrée dans la liste des branches référencées. S'il n'existe pas encore de référence, une référence est créée puis renvoyée.
		/// </remarks>
		/// <param name="idBehavTerm">Identifiant du groupe de Behavior ("behav" terminal) auquel est lié la branche à récupérer.</param>
		/// <param name="nOrder">Ordre de tri du behavior ("behav" terminal).</param>
		/// <returns>
		/// Une référence vers une branche (BehavTerm) créée ou déjà existante.
		/// </returns>
		static public BehTerm GetBehavTerm( short idBehavTerm, short nOrder )
		{
			BehTerm myBehavTerm = null;

			// The group id goes in the high bits and the order in the low KEY_SIZE bits, so keys
			// stay distinct only while the order is non-negative and fits in KEY_SIZE bits. For
			// example, if KEY_SIZE were 16, group 3 with order 2 would give 3*65536+2 = 196610.
			// The short is promoted to int before the shift.
			int nUnic	= Convert.ToInt32( ( ( idBehavTerm << Const.KEY_SIZE ) + nOrder ) );

			// Evite une exception lors d'un accès concurrent sur la réservation
			lock( m_behavTermTable.SyncRoot )
			{
				myBehavTerm = ( m_behavTermTable[ nUnic ] as BehTerm );

				// Si la branche n'existe pas, on la crée
				if( myBehavTerm == null )
				{
					myBehavTerm = new BehTerm();

					// The id parameter is stored as the group id of the term; together with the
					// order it forms the term's identity.
					myBehavTerm.DonneesBehTerm.IDBehGrp	= idBehavTerm;
					myBehavTerm.DonneesBehTerm.Ordre	= nOrder;

					m_behavTermTable.Add( nUnic, myBehavTerm );
				}
			}

			return myBehavTerm;
		}

		/// <summary>
		/// Lire la Behavior Term pour un BehGrp pass en param
		/// </summary>
		/// <param name="parListeBehTerm">In-Out (ListeBehTerm)</param>
		/// <param name="parBehGrp">Par-Val</param>
		/// <param name="baseCatalogue">Par-Val</param>
		/// <param name="cultureInfo"></param>
		/// <exception cref="IDNonDefiniException">Exception levée lorsque :
		/// <list type="bullet">
		///		<item><description><paramref name="parBehGrp.DonneesBehGrp.ID"/> = -1</description></item>
		///	</list>
		///	</exception>
		static public void Lire( ListeBehTerm parListeBehTerm, BehGrp parBehGrp, Database baseCatalogue, CultureInfo cultureInfo )
		{
			string szRequete;

			BehTerm myBehavTerm;

			// The group must already have a resolved ID, since terms are selected by group ID.
			if( parBehGrp.DonneesBehGrp.ID == -1 )
			{
				throw new IDNonDefiniException( "parBehGrp.DonneesBehGrp.ID = -1" );
			}

			szRequete	= "SELECT nOrder, szTerminal, nIdBehav, nUsage " +
						  "FROM BehTerm " +
						  "WHERE nIdBehGrp = " + parBehGrp.DonneesBehGrp.ID.ToString();

			// Creation du reader d'aprs la requete demandee.
			AsaDataReader asaReader	= (AsaDataReader) baseCatalogue.ExecuteQuery( szRequete, Database.returnType.DataReader );

			// On lit le resultat.
			while( asaReader.Read() )
			{
				// Terms come from the shared cache, so reading the same group again updates the
				// same instances rather than creating new ones.
				myBehavTerm = GetBehavTerm( parBehGrp.DonneesBehGrp.ID, (short) asaReader.GetValue(0) );

				// Lecture du BehGrp lie (s'il est defini).
				if( myBehavTerm.DonneesBehTerm.IDBehGrp != -1 )
				{
					// This nested read is not extended, so it cannot recurse back into loading
					// terms; once the group is marked saved, further calls return at once.
					myBehavTerm.BehGrp = ADBehGrpPersistance.GetBehavGrp( myBehavTerm.DonneesBehTerm.IDBehGrp );
					ADBehGrpPersistance.Lire( myBehavTerm.BehGrp, baseCatalogue, cultureInfo );
				}
						
				// Terminal
				if( asaReader.GetValue(1) != System.DBNull.Value )
				{
					// A NULL terminal leaves the value the cached instance already held.
					myBehavTerm.DonneesBehTerm.Terminal		= (string) asaReader.GetValue(1);
				}

				// Recuperation de l'id du behav terminal
				myBehavTerm.DonneesBehTerm.IDBehav = (short) asaReader.GetValue(2);
				// An IDBehav of -1 means the term has no linked behav.
				if( myBehavTerm.DonneesBehTerm.IDBehav != -1 )
				{
					myBehavTerm.Behav = ADBehavPersistance.GetBehav( myBehavTerm.DonneesBehTerm.IDBehav );
					ADBehavPersistance.Lire( myBehavTerm.Behav, baseCatalogue );
				}

				// Usage
				myBehavTerm.DonneesBehTerm.Usage	= (short) asaReader.GetValue(3);

				parListeBehTerm.Add( myBehavTerm );
			}

			// On ferme le reader.
			asaReader.Close();
		}
			
		/// <summary>
		/// Creation BehTerm : 
		/// </summary>
		/// <param name="parBehTerm">Par-Ref (BehTerm)</param>
		/// <param name="parEcritureEtendue">Par-Val</param>
		/// <param name="baseCatalogue">Par-Val</param>
		/// <param name="cultureInfo">Par-Val</param>
		static public void Creer( BehTerm parBehTerm, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			// Formatage des behav & in Behav (s'il y en a un).
			if( parEcritureEtendue == true && parBehTerm.Behav != null )
			{
				// The behav is written first so that its ID, whether found or newly allocated, is
				// copied into IDBehav before the INSERT.
				ADBehavPersistance.Ecrire( parBehTerm.Behav, baseCatalogue );
				parBehTerm.DonneesBehTerm.IDBehav = parBehTerm.Behav.DonneesBehav.ID;
			}

			// Formatage du behav groupe & terminal.
			ADBehGrpPersistance.CompleterID( parBehTerm.BehGrp, baseCatalogue );
			// The group ID is resolved by name, so the group row must already exist.
			parBehTerm.DonneesBehTerm.IDBehGrp = parBehTerm.BehGrp.DonneesBehGrp.ID;

			// Formatage de BehTerm.
			System.Text.StringBuilder myRequest = new System.Text.StringBuilder( "INSERT INTO BehTerm (nIdBehGrp, nOrder, szTerminal, nIdBehav, nUsage) VALUES (", 300 );
			myRequest.Append( parBehTerm.DonneesBehTerm.IDBehGrp );
			myRequest.Append( ", " );
			myRequest.Append( parBehTerm.DonneesBehTerm.Ordre );
			myRequest.Append( ", '" );
			// A null terminal is stored as an empty string, so reading it back gives an empty
			// string rather than null.
			myRequest.Append( ( parBehTerm.DonneesBehTerm.Terminal ?? string.Empty ).Replace( "'", "''" ) );
			myRequest.Append( "', " );
			myRequest.Append( parBehTerm.DonneesBehTerm.IDBehav );
			myRequest.Append( ", " );
			myRequest.Append( parBehTerm.DonneesBehTerm.Usage );
			myRequest.Append( ")" );

			baseCatalogue.Insert( myRequest.ToString() );

			parBehTerm.EtatSauvegarde();
		}

		/// <summary>
		/// Modification BehTerm : 
		/// </summary>
		/// <param name="parBehTerm">Par-Ref (BehTerm)</param>
		/// <param name="parEcritureEtendue">Par-Val</param>
		/// <param name="baseCatalogue">Par-Val</param>
		/// <param name="cultureInfo">Par-Val</param>
		static public void Modifier( BehTerm parBehTerm, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			// The row is located by group ID and order, so neither of them can be changed through
			// this update.
			if( parBehTerm.DonneesBehTerm.IDBehGrp == -1 )
			{
				throw new IDNonDefiniException( "parBehTerm.DonneesBehTerm.IDBehGrp == -1" );
			}

			// Formatage des behav & in Behav (s'il y en a un).
			if( parEcritureEtendue == true && parBehTerm.Behav != null )
			{
				ADBehavPersistance.Ecrire( parBehTerm.Behav, baseCatalogue );
				parBehTerm.DonneesBehTerm.IDBehav = parBehTerm.Behav.DonneesBehav.ID;
			}

			// formatage BehTerm.
			System.Text.StringBuilder myRequest = new System.Text.StringBuilder( "UPDATE BehTerm SET szTerminal = '" );
			myRequest.Append( ( parBehTerm.DonneesBehTerm.Terminal ?? string.Empty ).Replace( "'", "''" ) );
			myRequest.Append( "', nIdBehav = " );
			myRequest.Append( parBehTerm.DonneesBehTerm.IDBehav );
			myRequest.Append( ", nUsage = " );
			myRequest.Append( parBehTerm.DonneesBehTerm.Usage );
			myRequest.Append( " WHERE nIdBehGrp = " );
			myRequest.Append( parBehTerm.DonneesBehTerm.IDBehGrp );
			myRequest.Append( " AND nOrder = " );
			myRequest.Append( parBehTerm.DonneesBehTerm.Ordre );

			baseCatalogue.Update( myRequest.ToString() );

			parBehTerm.EtatSauvegarde();
		}

		/// <summary>
		/// Suppression BehTerm
		/// </summary>
		/// <param name="parBehTerm"></param>
		/// <param name="baseCatalogue"></param>
		static public void Supprimer( BehTerm parBehTerm, Database baseCatalogue )
		{
			if( parBehTerm.DonneesBehTerm.IDBehGrp == -1 )
			{
				throw new IDNonDefiniException( "parBehTerm.DonneesBehTerm.IDBehGrp == -1" );
			}

			// The group ID and the order together identify one row.
			string szRequete = "DELETE FROM BehTerm WHERE nIdBehGrp = " + parBehTerm.DonneesBehTerm.IDBehGrp +
							   " AND nOrder = " + parBehTerm.DonneesBehTerm.Ordre;

			baseCatalogue.Delete( szRequete );

			parBehTerm.EtatSupprime();
		}

		/// <summary>
		/// Ecriture par parBehTerm de : BehTerm
		/// </summary>
		/// <param name="parBehTerm">Par-Ref (BehTerm)</param>
		/// <param name="parEcritureEtendue">Par-Val</param>
		/// <param name="baseCatalogue">Par-Val</param>
		/// <param name="cultureInfo">Par-Val</param>
		static public void Ecrire( BehTerm parBehTerm, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo )
		{
			// A true result means a row with this group and order already exists in the table.
			bool bIsNewRecord = CompleterID( parBehTerm, baseCatalogue, cultureInfo );

			// The group has to be written before its terms; otherwise its name is not found and
			// this throws.
			if( parBehTerm.DonneesBehTerm.IDBehGrp == -1 )
			{
				throw new IDNonDefiniException( "parBehTerm.DonneesBehTerm.IDBehGrp == -1" );
			}

			if( bIsNewRecord )
			{
				if( parBehTerm.IsEtatASupprimer() )
				{
					Supprimer( parBehTerm, baseCatalogue );
				}
				else
				{
					Modifier( parBehTerm, parEcritureEtendue, baseCatalogue, cultureInfo );
				}
			}
			else if( !parBehTerm.IsEtatASupprimer() )
			{
				// A term with no row is created only when it is not marked for deletion.
				Creer( parBehTerm, parEcritureEtendue, baseCatalogue, cultureInfo );
			}
		}

		/// <summary>
		/// Returns true when at least one BehTerm row refers to the behav. The behav's ID is first
		/// re-read by name, which overwrites the ID it held.
		/// </summary>
		static public bool Utilise( Behav parBehav, Database baseCatalogue, CultureInfo cultureInfo )
		{
			// Recuperation de l'id de parBehav.
			ADBehavPersistance.CompleterID( parBehav, baseCatalogue );

			// S'il n'a pas d'id, il n'est pas utilise.
			if( parBehav.DonneesBehav.ID == -1 )
			{
				// A behav with no row by that name cannot be referenced.
				return false;
			}

			// Requete effectuee.
			string szRequete = "SELECT Count(*) FROM BehTerm WHERE nIdBehav = " + parBehav.DonneesBehav.ID;

			AsaDataReader asaReader	= (AsaDataReader) baseCatalogue.ExecuteQuery( szRequete, Database.returnType.DataReader );

			if( asaReader.Read() )
			{
				// The cast requires Count(*) to come back boxed as an int.
				if( (int) asaReader.GetValue( 0 ) > 0 )
				{
					asaReader.Close();
					return true;
				}
			}

			asaReader.Close();
			return false;
		}

		/// <summary>
		/// Determine si un BehTerm est actuellement enregistre dans la base de donnees.
		/// </summary>
		/// <param name="parBehTerm">BehTerm a completer</param>
		/// <param name="baseCatalogue">Base de donnees de l'application catalog</param>
		/// <param name="cultureInfo">Par-Val</param>
		/// <returns>True si le BehTerm est deja enregistre en base, false sinon</returns>
		static public bool CompleterID( BehTerm parBehTerm, Database baseCatalogue, CultureInfo cultureInfo )
		{
			// Recuperation de l'id.
			ADBehGrpPersistance.CompleterID( parBehTerm.BehGrp, baseCatalogue );
			// IDBehGrp is always overwritten from the group's name lookup, so BehGrp must be set
			// before calling this.
			parBehTerm.DonneesBehTerm.IDBehGrp = parBehTerm.BehGrp.DonneesBehGrp.ID;

			// On verifie sa presence en base via l'ordre et le groupe.
			// Construction de la requete.
			string szRequete = "SELECT Count(*) " +
							   "FROM BehTerm " +
							   "WHERE nOrder = " + parBehTerm.DonneesBehTerm.Ordre + 
							   " AND nIdBehGrp = " + parBehTerm.DonneesBehTerm.IDBehGrp;

			AsaDataReader asaReader	= (AsaDataReader) baseCatalogue.ExecuteQuery( szRequete, Database.returnType.DataReader );

			// On recupere la premiere ligne lue (s'il y en a une).
			if( asaReader.Read() )
			{
				if( (int) asaReader.GetValue( 0 ) > 0 )
				{
					asaReader.Close();
					return true;
				}
			}

			asaReader.Close();
			return false;
		}
	}
}
