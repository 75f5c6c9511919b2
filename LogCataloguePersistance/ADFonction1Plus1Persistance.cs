using System;
using System.Collections;
using System.Globalization;
using iAnywhere.Data.AsaClient;

using LogASA;
using LogCatalogue;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Couche d'accès aux données pour la sauvegarde des données dans la S.G.B.D.
	/// </summary>
	public static class ADFonction1Plus1Persistance
	{
		/// <summary>
		/// Table du monitoring
		/// </summary>
		static private Hashtable	m_fonction1Plus1Table = new Hashtable();

		/// <summary>
		/// Permet de retrouver une Fonction1Plus1. 
		/// Si la Fonction1Plus1 n'existe pas, on la crée
		/// </summary>
		public static Fonction1Plus1 GetFonction1Plus1(Int16 idFonction1Plus1)
		{
			Fonction1Plus1 fonction1Plus1;
			// One shared Fonction1Plus1 per ID. The lock keeps concurrent callers from adding the
			// same key twice.
			lock (m_fonction1Plus1Table.SyncRoot)
			{
				// On cherche la Fonction1Plus1 dans la table
				fonction1Plus1 = m_fonction1Plus1Table[idFonction1Plus1] as Fonction1Plus1;

				// Si on ne trouve pas la Fonction1Plus1, on la crée
				if (fonction1Plus1 == null)
				{
					fonction1Plus1 = new Fonction1Plus1();
					fonction1Plus1.DonneesFonction1Plus1.ID = idFonction1Plus1;
					// on ajoute la Fonction1Plus1 dans la table
					m_fonction1Plus1Table.Add(idFonction1Plus1, fonction1Plus1);
				}
			}

			return fonction1Plus1;
		}

		/// <summary>
		/// Permet d'avoir une Fonction1Plus1 à partir des composantes d'une Fonction1Plus1
		/// <param name="parFonctionPos1">Fonction 1</param>
		/// <param name="parFonctionPos2">Fonction 2</param>
		/// <param name="parFonctionPlaque">Fonction de la plaque</param>
		/// <param name="baseCatalogue">Base à utiliser pour lire l'objet</param>
		/// </summary>
		public static Fonction1Plus1 Lire(Fonction parFonctionPos1, Fonction parFonctionPos2, Fonction parFonctionPlaque, Database baseCatalogue)
		{
			if ((parFonctionPos1 == null && parFonctionPos2 == null) || parFonctionPlaque == null)
			{
				return null;
			}

			Int16	idFonctionPos1 = -1;
			if (parFonctionPos1 != null)
			{
				idFonctionPos1 = parFonctionPos1.DonneesFonction.ID;
			}

			Int16	idFonctionPos2 = -1;
			if (parFonctionPos2 != null)
			{
				idFonctionPos2 = parFonctionPos2.DonneesFonction.ID;
			}

			// A missing position is searched as -1. This means a combination with one position
			// only matches if its other column stores -1.
			if ((idFonctionPos1 == -1 && idFonctionPos2 == -1) || parFonctionPlaque.DonneesFonction.ID == -1)
			{	// Une des propriétés de Fonction1Plus1 n'est pas renseignée
				return null;
			}

			string			stringSQL = "SELECT nIdFonction1Plus1UT FROM Fonction1Plus1UT WHERE "
										+ "nIdFonctionPos1 = " + idFonctionPos1.ToString() + " AND nIdFonctionPos2 = " + idFonctionPos2.ToString() + " AND " 
										+ "nIdFonctionPlaque = " + parFonctionPlaque.DonneesFonction.ID.ToString();
			AsaDataReader	reader = (AsaDataReader)baseCatalogue.ExecuteQuery(stringSQL, Database.returnType.DataReader);

			if (reader.Read())
			{
                // The cached instance is returned, and its three links are overwritten with the
                // objects passed in.
                Fonction1Plus1		fonction1Plus1 = GetFonction1Plus1((Int16)reader.GetValue(0));

				fonction1Plus1.FonctionPos1 = parFonctionPos1;
				fonction1Plus1.FonctionPos2 = parFonctionPos2;
				fonction1Plus1.FonctionPlaque = parFonctionPlaque;

				reader.Close();
				return fonction1Plus1;
			}

			reader.Close();
			return null;
		}

		/// <summary>
		/// Permet de lire une Fonction1Plus1
		/// </summary>
		/// <param name="parFonctionFictive">Fonction2Plus1 Fictive</param>
		/// <param name="baseCatalogue">Base à utiliser pour lire l'objet</param>
		/// <param name="cultureInfo"></param>
		/// <returns>Null si aucune Fonction1Plus1 correspondante n'est trouvée</returns>
		public static Fonction1Plus1 Lire(Fonction parFonctionFictive, Database baseCatalogue, CultureInfo cultureInfo)
		{
			if (parFonctionFictive == null)
			{
				return null;
			}
            Int16 parIDFonction = parFonctionFictive.DonneesFonction.ID;
            if (parIDFonction == -1)
            {
                return null;
            }

            string			stringSQL = "SELECT nIdFonctionPos1, nIdFonctionPos2, nIdFonctionPlaque FROM Fonction1Plus1UT WHERE nIdFonction1Plus1UT = " + parIDFonction.ToString();
			
			AsaDataReader	reader = (AsaDataReader)baseCatalogue.ExecuteQuery(stringSQL, Database.returnType.DataReader);

			if (reader.Read())
			{
                Fonction1Plus1 fonction1Plus1 = GetFonction1Plus1(parIDFonction);

                // Each component goes through ADFonctionPersistance.Lire, which returns null for
                // -1 or an unknown ID. Any of the three links can therefore end up null.
                fonction1Plus1.FonctionPos1 = ADFonctionPersistance.Lire((Int16)reader.GetValue(0), baseCatalogue, cultureInfo);
                fonction1Plus1.FonctionPos2 = ADFonctionPersistance.Lire((Int16)reader.GetValue(1), baseCatalogue, cultureInfo);
                fonction1Plus1.FonctionPlaque = ADFonctionPersistance.Lire((Int16)reader.GetValue(2), baseCatalogue, cultureInfo);

				reader.Close();
                return fonction1Plus1;
			}

			reader.Close();
			return null;
		}
	}
}
