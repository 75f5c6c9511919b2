/*
 * Maintains the BusBarLink table, whose rows join a busbar, a mechanical busbar and an optional
 * Icc busbar by their IDs. Reads fetch link rows by mechanical ID or by busbar ID and load each
 * linked object through its own AD class. Ecrire is the entry point for saving: Existe checks for
 * a row with the same busbar and mechanical pair, then the link is deleted, updated or inserted
 * depending on that result and on whether it is marked for deletion. Writes save the linked
 * objects first so their IDs can be copied into the link before the SQL is sent.
 */
using System;
using System.Data;
using System.Text;
using System.Globalization;

using LogBase ;
using LogASA; 
using LogCatalogue ;
using iAnywhere.Data.AsaClient; 

namespace LogADCatalogue
{
	/// <summary>
	/// Description résumée de AdLienBusBar.
	/// </summary>
	public class AdLienBusBar
	{
		//==============================================================================
		//***
		//***                        Attributs
		//***                        =========
		//==============================================================================
		/// <summary>La base de données où se trouve la donnée</summary>
		private LogASA.Database	m_baseCatalogue ;

		private System.Globalization.CultureInfo m_cultureInfo;

		public AdLienBusBar( Database parBaseCatalogue, System.Globalization.CultureInfo parCultureInfo )
		{
			m_baseCatalogue = parBaseCatalogue ;
			m_cultureInfo = parCultureInfo ;
		}

		public void Lire(ListeLienBusBar parListeLienBusBar, BusBarMec parBusBarMec )
		{
			// le id doit être connu
			if ( parBusBarMec.DonneesBusBarMec.IDMecanique == -1 )
			{
				throw new IDNonDefiniException("parBusBarMec.DonneesBusBarMec.IDMecanique == -1");
			}
			//requête de sélection
			string sRequete =  "SELECT idBusBar, idMecanique, idBusBarIcc FROM BusBarLink WHERE idMecanique = " 
				+ parBusBarMec.DonneesBusBarMec.IDMecanique.ToString();
			// Both public readers select the same three columns in the same order, because the
			// shared reader below reads them by position 0, 1 and 2.
			Lire(parListeLienBusBar, sRequete);

		}
		public void Lire(ListeLienBusBar parListeLienBusBar, BusBar parBusBar )
		{
			// le id doit être connu
			if ( parBusBar.DonneesBusBar.ID == -1 )
			{
				throw new IDNonDefiniException("parBusBar.DonneesBusBar.ID == -1");
			}
			//requête de sélection
			string sRequete =  "SELECT idBusBar, idMecanique, idBusBarIcc FROM BusBarLink WHERE idBusBar = " 
				+ parBusBar.DonneesBusBar.ID.ToString();
			Lire(parListeLienBusBar, sRequete);
		}

		/// <summary>
		/// Runs the given query and appends one LienBusBar per row without clearing the list first,
		/// so repeated calls accumulate links in the same list.
		/// </summary>
		protected void Lire(ListeLienBusBar parListeLienBusBar, string parRequete)
		{
		
			ADBusBar adBusbar = new ADBusBar( m_baseCatalogue, m_cultureInfo);
			ADBusBarMec adBusBarMec = new ADBusBarMec( m_baseCatalogue, m_cultureInfo);
			ADBusBarIcc adBusbarIcc = new ADBusBarIcc( m_baseCatalogue, m_cultureInfo);
			AsaDataReader dataReader = (AsaDataReader)m_baseCatalogue.ExecuteQuery (parRequete, Database.returnType.DataReader);
			
			while (dataReader.Read ( ))
			{
				//initialisation
				LienBusBar lienBusBar = new LienBusBar();
				
				// IDs are converted to 16-bit values, and -1 in a column means no object of that
				// kind is linked, so nothing is loaded for it.
				lienBusBar.DonneesLienBusbar.IDBusBar = Convert.ToInt16( dataReader.GetValue(0) );
				if ( lienBusBar.DonneesLienBusbar.IDBusBar !=  -1 )
				{
					//busbar mérca
					lienBusBar.Busbar = new BusBar();
					lienBusBar.Busbar.DonneesBusBar.ID = lienBusBar.DonneesLienBusbar.IDBusBar; 
					adBusbar.Lire(lienBusBar.Busbar);
				}

				lienBusBar.DonneesLienBusbar.IDMecanique = Convert.ToInt16( dataReader.GetValue(1) );
				if ( lienBusBar.DonneesLienBusbar.IDMecanique !=  -1 )
				{
					//busbar spécifique cabine
					lienBusBar.BusBarMec = new BusBarMec();
					lienBusBar.BusBarMec.DonneesBusBarMec.IDMecanique = lienBusBar.DonneesLienBusbar.IDMecanique; 
					adBusBarMec.Lire(lienBusBar.BusBarMec);
				}
				// idBusBarIcc may be NULL; in that case IDbusBarIcc keeps its default value and no
				// BusBarIcc is attached.
				if (  dataReader.GetValue(2) != System.DBNull.Value )
				{
					lienBusBar.DonneesLienBusbar.IDbusBarIcc = Convert.ToInt16( dataReader.GetValue(2) );
					if ( lienBusBar.DonneesLienBusbar.IDbusBarIcc !=  -1 )
					{
						//busbar iCC
						lienBusBar.BusbarIcc = new BusBarIcc();
						lienBusBar.BusbarIcc.DonneesBusBarIcc.IDBusBarIcc = lienBusBar.DonneesLienBusbar.IDbusBarIcc;
						adBusbarIcc.Lire(lienBusBar.BusbarIcc);
					}
				}
				parListeLienBusBar.Add( lienBusBar );
			}
			dataReader.Close ( );
		}

		/// <summary>
		/// Each attached object resolves its own ID through its AD class, and that ID is copied
		/// into the link data; a null object leaves the matching link ID unchanged.
		/// </summary>
		public void CompleterID(LienBusBar parLienBusBar )
		{
			if ( parLienBusBar.Busbar != null )
			{
				ADBusBar adBusbar = new ADBusBar( m_baseCatalogue, m_cultureInfo);
				adBusbar.CompleterID( parLienBusBar.Busbar );
				parLienBusBar.DonneesLienBusbar.IDBusBar = parLienBusBar.Busbar.DonneesBusBar.ID; 
			}

			if ( parLienBusBar.BusBarMec != null )
			{
				ADBusBarMec adBusbarMec = new ADBusBarMec( m_baseCatalogue, m_cultureInfo);
				adBusbarMec.CompleterID( parLienBusBar.BusBarMec );
				parLienBusBar.DonneesLienBusbar.IDMecanique = parLienBusBar.BusBarMec.DonneesBusBarMec.IDMecanique; 
			}
			
			if ( parLienBusBar.BusbarIcc != null )
			{
				ADBusBarIcc adBusbarIcc = new ADBusBarIcc( m_baseCatalogue, m_cultureInfo);
				adBusbarIcc.CompleterID( parLienBusBar.BusbarIcc );
				parLienBusBar.DonneesLienBusbar.IDbusBarIcc = parLienBusBar.BusbarIcc.DonneesBusBarIcc.IDBusBarIcc; 
			}
		}
		/// <summary>
		/// Existence depends only on the busbar and mechanical IDs, which are resolved on copies so
		/// the caller's objects are not passed to CompleterID here.
		/// </summary>
		public bool Existe( LienBusBar parLienBusBar)
		{	//////////////// BUSBAR
			BusBar busbar = new BusBar();
			ADBusBar adBusbar;
			if ( parLienBusBar.Busbar != null )
			{
				busbar = (BusBar) parLienBusBar.Busbar.Clone();
				
				adBusbar = new ADBusBar( m_baseCatalogue, m_cultureInfo);
				adBusbar.CompleterID( busbar ); 
			}


			//////////////// BUSBAR MEC
			BusBarMec busbarMec = new BusBarMec();
			ADBusBarMec adBusbarMec;
			if ( parLienBusBar.BusBarMec != null )
			{
				busbarMec = (BusBarMec) parLienBusBar.BusBarMec.Clone();
				// These two IDs and two references are set on the clone explicitly after Clone, so
				// CompleterID on the copy sees the same values as the original.
				busbarMec.DonneesBusBarMec.IDRefMecanique = parLienBusBar.BusBarMec.DonneesBusBarMec.IDRefMecanique;
				busbarMec.DonneesBusBarMec.IDRefSupportInt = parLienBusBar.BusBarMec.DonneesBusBarMec.IDRefSupportInt;
				busbarMec.ReferenceMecanique = parLienBusBar.BusBarMec.ReferenceMecanique;
				busbarMec.ReferenceSupportIcc = parLienBusBar.BusBarMec.ReferenceSupportIcc;

				adBusbarMec = new ADBusBarMec( m_baseCatalogue, m_cultureInfo);
				adBusbarMec.CompleterID( busbarMec );
			}
			// When either object is null, the ID of the freshly built empty object is what goes
			// into the query. The Icc busbar is not part of the match.
			string sRequete = "SELECT count(*) FROM busBarLink WHERE idBusBar = " + 
				busbar.DonneesBusBar.ID.ToString() + " AND idMecanique = " + busbarMec.DonneesBusBarMec.IDMecanique.ToString() ;
			object oRes=null;
			AsaDataReader dataReader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(sRequete, Database.returnType.DataReader);
			if ( dataReader.Read( ) )
			{
				oRes = dataReader.GetValue(0);
				dataReader.Close();
				// A count of 0 returns false and any other count, for example 2, returns true; a
				// reader with no row also returns false.
				if ( Convert.ToInt32(oRes) == 0 )
				{
					dataReader.Close();
					return false;
				
				}
				else
				{
					dataReader.Close();
					return true;
					
				}
			}
			dataReader.Close();
			return false;
		}

		/// <summary>
		/// The linked objects are written before the INSERT so that their IDs, copied back into the
		/// link data, are known when the VALUES list is built.
		/// </summary>
		protected void Creer( LienBusBar parLienBusBar )
		{
			/////////////////// Busbar 
			ADBusBar adBusbar;
			if ( parLienBusBar.Busbar != null )
			{
				adBusbar = new ADBusBar( m_baseCatalogue, m_cultureInfo);
				adBusbar.Ecrire(parLienBusBar.Busbar, false);
				parLienBusBar.DonneesLienBusbar.IDBusBar = parLienBusBar.Busbar.DonneesBusBar.ID; 
			}
			/////////////////// BusbarMec
			ADBusBarMec adBusbarMec;
			if ( parLienBusBar.BusBarMec != null )
			{
				adBusbarMec = new ADBusBarMec( m_baseCatalogue, m_cultureInfo);
				adBusbarMec.Ecrire(parLienBusBar.BusBarMec, false);
				parLienBusBar.DonneesLienBusbar.IDMecanique = parLienBusBar.BusBarMec.DonneesBusBarMec.IDMecanique; 
			}
			/////////////////// BusbarIcc
			ADBusBarIcc adBusbarIcc;
			if ( parLienBusBar.BusbarIcc != null )
			{
				adBusbarIcc = new ADBusBarIcc( m_baseCatalogue, m_cultureInfo);
				adBusbarIcc.Ecrire(parLienBusBar.BusbarIcc, false);
				parLienBusBar.DonneesLienBusbar.IDbusBarIcc = parLienBusBar.BusbarIcc.DonneesBusBarIcc.IDBusBarIcc; 
			}
			//requête
			StringBuilder sRequete = new StringBuilder("INSERT INTO BusBarLink (idBusBar, idMecanique, idBusBarIcc) VALUES (" );
			// Values are appended in the same order as the column list, for example IDs 4, 12 and
			// 9 give "VALUES (4, 12, 9)".
			sRequete.Append( parLienBusBar.DonneesLienBusbar.IDBusBar);
			sRequete.Append(", ");
			sRequete.Append( parLienBusBar.DonneesLienBusbar.IDMecanique);
			sRequete.Append(", ");
			sRequete.Append( parLienBusBar.DonneesLienBusbar.IDbusBarIcc);
			sRequete.Append(")");
			// envoi de la donnée
			m_baseCatalogue.Insert ( sRequete.ToString());

			//initialisation de l'état de sauvegarde de l'objet source
			parLienBusBar.EtatSauvegarde();
		
		}

		/// <summary>
		/// Only the Icc busbar is written and only idBusBarIcc is updated; the busbar and
		/// mechanical IDs identify the row and cannot be changed through this method.
		/// </summary>
		protected void Modifier(LienBusBar parLienBusBar)
		{
			/////////////////// BusbarIcc
			ADBusBarIcc adBusbarIcc;
			if ( parLienBusBar.BusbarIcc != null )
			{
				adBusbarIcc = new ADBusBarIcc( m_baseCatalogue, m_cultureInfo);
				adBusbarIcc.Ecrire(parLienBusBar.BusbarIcc, false);
				parLienBusBar.DonneesLienBusbar.IDbusBarIcc = parLienBusBar.BusbarIcc.DonneesBusBarIcc.IDBusBarIcc; 
			}
			//requête
			StringBuilder sRequete = new StringBuilder("UPDATE BusBarLink SET idBusBarIcc = "   );
			sRequete.Append(parLienBusBar.DonneesLienBusbar.IDbusBarIcc);
			sRequete.Append(" WHERE idBusBar = ");
			sRequete.Append(parLienBusBar.DonneesLienBusbar.IDBusBar);
			sRequete.Append(" AND idMecanique = ");
			sRequete.Append(parLienBusBar.DonneesLienBusbar.IDMecanique);
			
			// envoi de la donnée
			m_baseCatalogue.Update ( sRequete.ToString());
			
			//initialisation de l'état de sauvegarde de l'objet source
			parLienBusBar.EtatSauvegarde();

		}



		/// <summary>
		/// The row is matched on the busbar and mechanical pair, and the object is then marked as
		/// deleted rather than saved.
		/// </summary>
		protected void Supprimer(LienBusBar parLienBusBar)
		{
			
			string sRequete =  "DELETE FROM BusBarLink WHERE idBusBar = " + parLienBusBar.DonneesLienBusbar.IDBusBar.ToString()
					+ " AND idMecanique = " + parLienBusBar.DonneesLienBusbar.IDMecanique.ToString() ;
			m_baseCatalogue.Delete ( sRequete);

			//initialisation de l'état de sauvegarde de l'objet source
			parLienBusBar.EtatSupprime();

		}

		/// <summary>
		/// Links are removed first; with extended writing the mechanical, busbar and Icc tables are
		/// also emptied, each without cascading further.
		/// </summary>
		public void SupprimerTout( bool parEcritureEtendue )
		{
			string sRequete =  "DELETE FROM BusBarLink"  ;
			m_baseCatalogue.Delete ( sRequete);
			if ( parEcritureEtendue )
			{
				ADBusBarMec adBusbarMec = new ADBusBarMec( m_baseCatalogue, m_cultureInfo);
				adBusbarMec.SupprimerTout( false );
				
				ADBusBar adBusbar = new ADBusBar( m_baseCatalogue, m_cultureInfo);
				adBusbar.SupprimerTout( false ); 
				
				ADBusBarIcc adBusbarIcc = new ADBusBarIcc( m_baseCatalogue, m_cultureInfo);
				adBusbarIcc.SupprimerTout( false );
			}
		}


		public void Ecrire(LienBusBar parLienBusBar)
		{
			if ( Existe( parLienBusBar ) )
			{
				// IDs are completed before deleting or updating because both SQL statements use
				// the link's stored IDs in their WHERE clause.
				CompleterID( parLienBusBar );

				if ( parLienBusBar.IsEtatASupprimer() )
				{
					Supprimer(parLienBusBar);
				}
				else
				{
					Modifier(parLienBusBar);
				}
			}
			else if ( !parLienBusBar.IsEtatASupprimer() )
			{
				// A link that is not in the table is inserted unless it is marked for deletion, in
				// which case nothing is written.
				Creer(parLienBusBar);
			}
		}

	}
}
