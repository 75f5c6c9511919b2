using System;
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
	/// Résumé de ADBehFamAccess.
	/// </summary>
	public class ADBehFamAccess
	{
		/// <summary>
		/// Lexique : this.m_baseCatalogue ou objet.m_baseCatalogue = Adresse de la base de données BEHAVE (Connexion SQLAnywhere)
		/// Lexique : this.m_cultureInfo ou objet.m_cultureInfo= Utile pour le langage
		/// </summary>
		///
		private Database m_baseCatalogue;
		private CultureInfo m_cultureInfo;

		public ADBehFamAccess(Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			//Lexique : parBaseCatalogue = Adresse de la base de données BEHAVE (Connexion SQLAnywhere)
			//Lexique : parCultureInfo = Utile pour le langage
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		/// <summary>
		/// Appends one entry per family linked to the reference. The list is not cleared first, so
		/// repeated calls accumulate entries. Every entry points to parReference itself.
		/// </summary>
		public void Lire(ListeBehFamAccess parListeBehFamAccess, Reference parReference)
		{
			//Si id non Defini generation d'une erreur
			if(parReference.DonneesReference.IDReference == -1)
				throw new IDNonDefiniException("parReference.DonneesReference.IDReference = -1");

			// construction de famille Access de la référence

			ADBehFam adFam = new ADBehFam(m_baseCatalogue,m_cultureInfo);

			// Preparation de la requete
			string requete = "SELECT nIdBehFam" + " FROM BehFamAccess" + " WHERE nIdRef = " + parReference.DonneesReference.IDReference.ToString();

			// Préparation de l'appel
			AsaDataReader readerBehFamAcess = (AsaDataReader)this.m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);

			BehFamAccess behFamAccess = null;

			while (readerBehFamAcess.Read())
			{
				behFamAccess = new BehFamAccess();

				// id  du behaviour
				behFamAccess.DonneesBehFamAccess.IDBehFam = (short) readerBehFamAcess.GetValue(0);

				// Rows whose family id is -1 are still added, but without a loaded family.
				if(behFamAccess.DonneesBehFamAccess.IDBehFam != -1)
				{
					// lecture familles access
					behFamAccess.BehFam = new BehFam();
					behFamAccess.BehFam.DonneesBehFam.ID = behFamAccess.DonneesBehFamAccess.IDBehFam;
					adFam.Lire(behFamAccess.BehFam);
				}

				// Identifiant de la référence
				behFamAccess.DonneesBehFamAccess.IDReference = parReference.DonneesReference.IDReference;

				// la reference 
				behFamAccess.Reference = parReference;

				// listage de famille access
				parListeBehFamAccess.Add(behFamAccess);
			}

			// fermeture 
			readerBehFamAcess.Close();

		}

		/// <summary>
		/// Lists every reference linked to the family, the reverse of the overload above. Both
		/// flags are passed on to ADReference.Lire, so extended and characteristics reading are
		/// decided there.
		/// </summary>
		public void Lire(ListeBehFamAccess parListeBehFamAccess, BehFam parBehFam, bool parLectureEtendue, bool parLectureCaracteristiques)
		{

			//Si id non Defini generation d'une erreur
			if(parBehFam.DonneesBehFam.ID == -1)
				throw new IDNonDefiniException("parBehFam.DonneesBehFam.ID = -1");

			// construction de famille Access des sypporteurs

			ADReference adRef = new ADReference(m_baseCatalogue,m_cultureInfo);

			// Preparation de la requete
			string requete = "SELECT nIdRef" + " FROM BehFamAccess" + " WHERE nIdBehFam = " + parBehFam.DonneesBehFam.ID.ToString();

			// Préparation de l'appel
			AsaDataReader readerBehFamAcess = (AsaDataReader)this.m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);

			BehFamAccess behFamAccess = null;

			while (readerBehFamAcess.Read())
			{
				behFamAccess = new BehFamAccess();

				// id  du behaviour
				behFamAccess.DonneesBehFamAccess.IDBehFam = parBehFam.DonneesBehFam.ID;

				// le behaviourFam
				behFamAccess.BehFam = parBehFam;

				// identifiant de la reference
				behFamAccess.DonneesBehFamAccess.IDReference = (short) readerBehFamAcess.GetValue(0);

				if(behFamAccess.DonneesBehFamAccess.IDReference != -1)
				{
					// lecture de la reference client 
					behFamAccess.Reference = new Reference();
					behFamAccess.Reference.DonneesReference.IDReference = behFamAccess.DonneesBehFamAccess.IDReference;
					
					// After the read, the AccessoiresDivers bit is OR-ed into Type, so bits the
					// read already set are kept.
					adRef.Lire(behFamAccess.Reference,null, parLectureEtendue,parLectureCaracteristiques);

					// identifiant la reference
					behFamAccess.Reference.DonneesReference.Type = behFamAccess.Reference.DonneesReference.Type |Convert.ToInt32(TypeReference.AccessoiresDivers);
				}

				// listage de famille access
				parListeBehFamAccess.Add(behFamAccess);
			}

			// fermeture 
			readerBehFamAcess.Close();

		}

		/// <summary>
		/// Rebuilds parListeReference from scratch. It is cleared first, then only the references
		/// for which ADReference.Lire with parComportement returns true are added.
		/// </summary>
		public void GetReferences(ListeReference parListeReference, ListeBehFamAccess parListeBehFamAccess, string parComportement)
		{
			parListeReference.Clear();
			ADReference adRef = new ADReference(m_baseCatalogue,m_cultureInfo);

			foreach(BehFamAccess behFamAccess in parListeBehFamAccess)
			{
				if( adRef.Lire(behFamAccess.Reference,parComportement) )
				{
					parListeReference.Add(behFamAccess.Reference);
				}
			}
		}

	}
}
