using System;
using System.Globalization;
using iAnywhere.Data.AsaClient;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Persistance de la classe FindRefGrp.
	/// </summary>
	public static class ADFindRefGrpPersistance
	{
		/// <summary>
		/// Permet de lire les informations d'un findRefGrp en connaissant un identifiant de ref group.
		/// </summary>
		/// <param name="parFindRefGrp">Le findRefGroup à lire</param>
		/// <param name="parRefGrp">Le reference group qui l'ID du findRefGrp à chercher</param>
		/// <param name="baseCatalogue">La base de données du catalogue</param>
		/// <param name="cultureInfo">Le nom de la langue pour lire les données</param>
		public static void Lire(LogCatalogue.FindRefGrp parFindRefGrp, LogCatalogue.RefGrp parRefGrp,
			LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			if (parRefGrp.DonneesRefGrp.ID == -1)
			{
				throw new LogCatalogue.IDNonDefiniException("parRefGrp.DonneesRefGrp.ID = -1");
			}

			if (parFindRefGrp.IsEtatSauvegarde())
			{
				return;
			}

			// Reads the group's row in FindRefGrp. If no row is found, the fields and the saved
			// state stay as they were.
			String requete = "SELECT nIdSisterRef, nNbRefsInGrp " +
				"FROM FindRefGrp " +
				"WHERE nIdRefGrp = " +
				parRefGrp.DonneesRefGrp.ID.ToString();

			AsaDataReader dataReader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, LogASA.Database.returnType.DataReader);

			if (dataReader.Read())
			{
				parFindRefGrp.DonneesFindRefGrp.IDRefGrp = parRefGrp.DonneesRefGrp.ID;
				parFindRefGrp.DonneesFindRefGrp.IdSisterRef = (short)dataReader.GetValue(0);
				parFindRefGrp.DonneesFindRefGrp.NbRefDansGroupe = (short)dataReader.GetValue(1);

				parFindRefGrp.EtatSauvegarde();
			}
			
			dataReader.Close();

			// The RefGrp link is set even when no row was found. It is not set when the early
			// return above is taken.
			parFindRefGrp.RefGrp = parRefGrp;
			
			// -1 means there is no sister reference. Only a real ID triggers the nested read.
			if (parFindRefGrp.DonneesFindRefGrp.IdSisterRef != -1)
			{
				parFindRefGrp.SisterRef = ADSisterRefPersistance.GetSisterRef(parFindRefGrp.DonneesFindRefGrp.IdSisterRef);
				// The ID is assigned again here so that the sister reference holds it before Lire,
				// which checks it.
				parFindRefGrp.SisterRef.DonneesSisterRef.ID = parFindRefGrp.DonneesFindRefGrp.IdSisterRef;
				ADSisterRefPersistance.Lire(parFindRefGrp.SisterRef, baseCatalogue);
			}
		}

		/// <summary>
		/// Permet de lire les informations d'un findRefGrp en connaissant un identifiant de sisterRef.
		/// </summary>
		/// <param name="parFindRefGrp">Le findRefGroup à lire</param>
		/// <param name="parSisterRef">Le sisterRef qui l'ID du findRefGrp à chercher</param>
		/// <param name="baseCatalogue">La base de données du catalogue</param>
		/// <param name="cultureInfo">Le nom de la langue pour lire les données</param>
		public static void Lire(LogCatalogue.FindRefGrp parFindRefGrp, LogCatalogue.SisterRef parSisterRef,
			LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			if (parSisterRef.DonneesSisterRef.ID == -1)
			{
				throw new LogCatalogue.IDNonDefiniException("parSisterRef.DonneesSisterRef.ID = -1");
			}

			if (parFindRefGrp.IsEtatSauvegarde())
			{
				return;
			}

			String requete = "SELECT nIdRefGrp, nNbRefsInGrp " +
				"FROM FindRefGrp " +
				"WHERE nIdSisterRef = " +
				parSisterRef.DonneesSisterRef.ID.ToString();

			AsaDataReader dataReader = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, LogASA.Database.returnType.DataReader);

			if (dataReader.Read())
			{
				parFindRefGrp.DonneesFindRefGrp.IdSisterRef = parSisterRef.DonneesSisterRef.ID;
				parFindRefGrp.DonneesFindRefGrp.IDRefGrp  = (short)dataReader.GetValue(0);
				parFindRefGrp.DonneesFindRefGrp.NbRefDansGroupe = (short)dataReader.GetValue(1);

				parFindRefGrp.EtatSauvegarde();
			}
			
			dataReader.Close();

			// The RefGrp is loaded only when the row gave a real group ID, or when an earlier
			// value is still not -1.
			if (parFindRefGrp.DonneesFindRefGrp.IDRefGrp != -1)
			{
				parFindRefGrp.RefGrp = ADRefGrpPersistance.GetRefGrp(parFindRefGrp.DonneesFindRefGrp.IDRefGrp);
				ADRefGrpPersistance.Lire(parFindRefGrp.RefGrp, baseCatalogue);
			}

			parFindRefGrp.SisterRef = parSisterRef;
		}
	}
}
