using System.Data;
using System.Globalization;

using LogCatalogue;
using LogBase;
using LogASA;

// Using Anywhere currency library
using iAnywhere.Data.AsaClient;

namespace LogADCatalogue
{
	/// <summary>
	/// Résumé de ADFindRefGrp.
	/// </summary>
	public class ADFindRefGrp
	{
		/// <summary>
		/// Lexique : this.m_baseCatalogue ou objet.m_baseCatalogue = Adresse de la base de données BEHAVE (Connexion SQLAnywhere)
		/// Lexique : this.m_cultureInfo ou objet.m_cultureInfo= Utile pour le langage
		/// </summary>
		///
		private Database m_baseCatalogue;
		private CultureInfo m_cultureInfo;

		public ADFindRefGrp(Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			//Lexique : parBaseCatalogue = Adresse de la base de données BEHAVE (Connexion SQLAnywhere)
			//Lexique : parCultureInfo = Utile pour le langage
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}


		/// <summary>
		/// Loads the FindRefGrp row for parRefGrp, then its SisterRef. A RefGrp ID of -1 throws. If
		/// parFindRefGrp is already saved, the method returns before RefGrp and SisterRef are
		/// assigned.
		/// </summary>
		public void Lire(FindRefGrp parFindRefGrp, RefGrp parRefGrp)
		{
			//Lexique : parFindRefGrq = Le FindrefGrq passé en entrée de la fonction
			//Lexique : parRefGrp = Le refgroupe passé en entrée de la fonction

			if(parRefGrp.DonneesRefGrp.ID == -1)
				throw new IDNonDefiniException("parRefGrp.DonneesRefGrp.ID = -1");

			//eco, les donnees sont deja sauvegarder donc inutile de les relire
			if(parFindRefGrp.IsEtatSauvegarde())
				return;

			//Construction de la requete generant la findrefgrq de la refgrp en entrée
			string requete = "SELECT nIdSisterRef , nNbRefsInGrp" +
				" FROM FindRefGrp" +
				" WHERE nIdRefGrp = " + parRefGrp.DonneesRefGrp.ID.ToString();

			// Execution sans controle des erreurs de la procedure
			AsaDataReader readerFindRefGrq = (AsaDataReader) this.m_baseCatalogue.ExecuteQuery(requete,Database.returnType.DataReader);

			// Only the first row is used. With no row, the fields keep their earlier values and
			// the object stays unsaved.
			if(readerFindRefGrq.Read())
			{
				parFindRefGrp.DonneesFindRefGrp.IDRefGrp = parRefGrp.DonneesRefGrp.ID;

				//lecture Id de la FindRefGrp
				parFindRefGrp.DonneesFindRefGrp.IdSisterRef = (short) readerFindRefGrq.GetValue(0);

				//lecture NbRefDansGroupe de la FindRefGrp
				parFindRefGrp.DonneesFindRefGrp.NbRefDansGroupe = (short) readerFindRefGrq.GetValue(1);

				parFindRefGrp.EtatSauvegarde();
			}

			// RefGrp is attached even when no row was found.
			parFindRefGrp.RefGrp = parRefGrp;

			//Si IdSisterRef utilisable construction de la sisterRef
			if (parFindRefGrp.DonneesFindRefGrp.IdSisterRef != -1)
			{
				// Reached only when IdSisterRef is not -1. With no row found, this depends on
				// whatever IdSisterRef already held.
				parFindRefGrp.SisterRef = new SisterRef();
				parFindRefGrp.SisterRef.DonneesSisterRef.ID = parFindRefGrp.DonneesFindRefGrp.IdSisterRef;
				ADSisterRef adSisterRef = new ADSisterRef(m_baseCatalogue,m_cultureInfo);
				// recupere les informations sur le sisterref
				adSisterRef.Lire(parFindRefGrp.SisterRef);
			}

			// The reader stays open while adSisterRef.Lire runs, so two queries are open on
			// m_baseCatalogue at once.
			readerFindRefGrq.Close();
		}


		/// <summary>
		/// The same lookup keyed the other way, by the sister reference. Here the RefGrp is read
		/// first, and parSisterRef is attached afterwards.
		/// </summary>
		public void Lire(FindRefGrp parFindRefGrp, SisterRef parSisterRef)
		{
			//Lexique : parFindRefGrq = Le FindrefGrq passé en entrée de la fontion
			//Lexique : parSisterRef = Le sisterRef passé en entrée de la fontion

			//Si id non Defini generation d'une erreur
			if(parSisterRef.DonneesSisterRef.ID == -1)
				throw new IDNonDefiniException("parSisterRef.DonneesSisterRef.ID = -1");

			//eco, les donnees sont deja sauvegarder donc inutile de les relire
			if(parFindRefGrp.IsEtatSauvegarde())
				return;

			//Construction de la requete generant la findrefgrq de la refgrp en entrée
			string requete = "SELECT nIdRefGrp , nNbRefsInGrp" +
				" FROM FindRefGrp" +
				" WHERE nIdSisterRef = " + parSisterRef.DonneesSisterRef.ID.ToString();

			// Execution sans controle des erreurs de la procedure
			AsaDataReader readerFindRefGrq = (AsaDataReader) this.m_baseCatalogue.ExecuteQuery(requete,Database.returnType.DataReader);

			if(readerFindRefGrq.Read())
			{
				parFindRefGrp.DonneesFindRefGrp.IdSisterRef = parSisterRef.DonneesSisterRef.ID;
				
				//lecture Id du RefGrp
				parFindRefGrp.DonneesFindRefGrp.IDRefGrp = (short) readerFindRefGrq.GetValue(0);

				//lecture NbRefDansGroupe de la FindRefGrp
				parFindRefGrp.DonneesFindRefGrp.NbRefDansGroupe = (short) readerFindRefGrq.GetValue(1);

				parFindRefGrp.EtatSauvegarde();
			}

			//Si IdSisterRef utilisable construction du refgrp
			if (parFindRefGrp.DonneesFindRefGrp.IDRefGrp != -1)
			{
				parFindRefGrp.RefGrp = new RefGrp();
				parFindRefGrp.RefGrp.DonneesRefGrp.ID = parFindRefGrp.DonneesFindRefGrp.IDRefGrp;
				ADRefGrp adRefGrp = new ADRefGrp(m_baseCatalogue,m_cultureInfo);
				// recupere les informations du refgrp
				adRefGrp.Lire(parFindRefGrp.RefGrp);
			}

			// Assigned even when no row was found or when IDRefGrp is -1.
			parFindRefGrp.SisterRef = parSisterRef;

			// Closed only after adRefGrp.Lire has run, so its query runs while this reader is
			// open.
			readerFindRefGrq.Close();
		}
	}
}
