using System;
using System.Collections;
using System.Data;
using System.Globalization;
using LogASA;
using iAnywhere.Data.AsaClient;
using LogBase;
using LogPreference;
using LogCatalogue;

namespace LogCataloguePersistance {
	/// <summary>
	/// Accès aux données de la table GammeUT
	/// </summary>
	public static class ADGammePersistance {

		/// <summary>
		/// Acceder à une gamme en respectant l'intégrité référentielle
		/// </summary>
		/// <param name="idGamme">Id de la gamme</param>
		/// <returns>Une gamme</returns>
		public static Gamme GetGamme(short idGamme) {
			// Returns the single cached Gamme for this id, creating an empty one holding only the
			// ID on first request, so every read of the same id fills and shares one instance.
			Gamme gamme;
			// The lock makes the lookup and the Add one step; two threads could otherwise both
			// miss and both Add the same key, and Hashtable.Add throws on a duplicate key.
			lock (m_gammesTable.SyncRoot) {
				// Keys are boxed shorts, and a boxed Int16 never equals a boxed Int32 of the same
				// value, so lookups must always pass a short.
				gamme = m_gammesTable[idGamme] as Gamme;
				if (gamme == null) {
					gamme = new Gamme();
					gamme.DonneesGamme.ID = idGamme;
					m_gammesTable.Add(idGamme, gamme);
				}
				return gamme;
			}
		}

		/// <summary>
		/// Lecture des gammes en database dont l'id type montage est égal à un type montage donné
		/// </summary>
		/// <param name="parTypeMontage">Un type montage</param>
		/// <param name="parLectureEtendue">si true lecture dans les tables liées</param>
		/// <param name="baseCatalogue">base de donnees</param>
		/// <param name="cultureInfo">culture</param>
		public static void Lire(TypeMontage parTypeMontage, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo) {
			// Only the list is emptied; the Gamme objects stay in the cache and are refilled by
			// the read below, in nOrder order.
			parTypeMontage.ListeGamme.Clear();

			//Requête qui permet d'obtenir toutes les gammes
			string
				requete = "SELECT nIdGamme, szGammeName, szGammeLabel, nIdMountType, szPictureGammeFileName, szDescGammeFileName, nType, nOrder FROM GammeUT " +
				"WHERE nIdMountType = " + parTypeMontage.DonneesTypeMontage.ID + " ORDER BY nOrder";

			// The other overloads do not clear parListe first, so calling them twice on the same
			// list adds every gamme again.
			Lire(parTypeMontage.ListeGamme, requete, parLectureEtendue, baseCatalogue, cultureInfo);
		}

		/// <summary>
		/// Lecture des gammes en database dont l'id type montage est égal à un type montage donné
		/// </summary>
		/// <param name="parListe">Liste de Gammes</param>
		/// <param name="parTypeMontage">Un type montage</param>
		/// <param name="baseCatalogue">base de donnees</param>
		/// <param name="cultureInfo">culture</param>
		public static void Lire(ListeGamme parListe, TypeMontage parTypeMontage, Database baseCatalogue, CultureInfo cultureInfo) {

			string requete;

			if (parTypeMontage != null) {
				//Requête qui permet d'obtenir toutes les gammes
				requete =
					"SELECT nIdGamme, szGammeName, szGammeLabel, nIdMountType, szPictureGammeFileName, szDescGammeFileName, nType, nOrder FROM GammeUT " +
					"WHERE nIdMountType = " + parTypeMontage.DonneesTypeMontage.ID + " ORDER BY nOrder";
			}
			else {
				//Requête qui permet d'obtenir toutes les gammes
				requete =
					"SELECT nIdGamme, szGammeName, szGammeLabel, nIdMountType, szPictureGammeFileName, szDescGammeFileName, nType, nOrder FROM GammeUT " +
					"ORDER BY nOrder";
			}

			Lire(parListe, requete, false, baseCatalogue, cultureInfo);
		}

		/// <summary>
		/// Lecture de toutes les gammes en database
		/// </summary>
		/// <param name="parListe">Liste de Gammes</param>
		/// <param name="baseCatalogue">base de donnees</param>
		/// <param name="cultureInfo">culture</param>
		public static void Lire(ListeGamme parListe, Database baseCatalogue, CultureInfo cultureInfo) {

			Lire(parListe, (TypeMontage)null, baseCatalogue, cultureInfo);
		}

		/// <summary>
		/// Lit une requete sur une table de Gamme
		/// </summary>
		/// <param name="parListe">Liste des gammes</param>
		/// <param name="parRequete">Requête à exécuter</param>
		/// <param name="parLectureEtendue">si true lecture dans les tables liées</param>
		/// <param name="baseCatalogue">base de donnees</param>
		/// <param name="cultureInfo">culture</param>
		public static void Lire(ListeGamme parListe, string parRequete, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo) {
			Gamme gamme;

			AsaDataReader rs = (AsaDataReader)baseCatalogue.ExecuteQuery(parRequete, Database.returnType.DataReader);
			while (rs.Read()) {
				// The cached instance is overwritten field by field on every read, so all holders
				// of this Gamme see the new values.
				gamme = GetGamme((short)rs.GetValue(0));

				// Columns 1, 2, 3, 4, 6 and 7 are cast without a DBNull check, so a NULL in any of
				// them throws InvalidCastException.
				gamme.DonneesGamme.Nom = (string)rs.GetValue(1);
				gamme.DonneesGamme.Libelle = (string)rs.GetValue(2);
				gamme.DonneesGamme.IDTypeMontage = (short)rs.GetValue(3);
				gamme.DonneesGamme.FichierImage = (string)rs.GetValue(4);

				// On NULL the previous FichierDescriptif of the cached instance is kept, not
				// cleared.
				if (rs.GetValue(5) != DBNull.Value) {
					gamme.DonneesGamme.FichierDescriptif = (string)rs.GetValue(5);
				}

				gamme.DonneesGamme.Type = (short)rs.GetValue(6);
				gamme.DonneesGamme.Ordre = (short)rs.GetValue(7);

				// The two modes fill different parts: the simple read sets only TypeMontage, while
				// the extended read loads the linked tables and leaves TypeMontage untouched.
				if (!parLectureEtendue) {
					gamme.TypeMontage = ADTypeMontagePersistance.Lire(gamme.DonneesGamme.IDTypeMontage, baseCatalogue, cultureInfo);
				}
				else {
					// These nested reads run while rs is still open on the same database.
					ADMatierePersistance.Lire(gamme, parLectureEtendue, baseCatalogue, cultureInfo);
					ADDesignPPersistance.Lire(gamme, parLectureEtendue, baseCatalogue, cultureInfo);
					ADCouleurPersistance.Lire(gamme, parLectureEtendue, baseCatalogue, cultureInfo);
					ADFinitionPersistance.Lire(gamme.ListeFinitionCourte, gamme.DonneesGamme.ID, 64, parLectureEtendue, baseCatalogue, cultureInfo);				//Finition de la gamme
					ADFinitionPersistance.Lire(gamme.ListeFinitionInvisible, gamme.DonneesGamme.ID, 3, parLectureEtendue, baseCatalogue, cultureInfo);			//Finition invisible de la gamme
				}

				parListe.Add(gamme);
			}
			rs.Close();
		}
		/// <summary>
		/// Lecture d'une requete permettant d'obtenir les informations d'une gamme
		/// </summary>
		/// <param name="parIDGamme">id de la gamme à lire (-1 si gamme null)</param>
		/// <param name="parLectureEtendue">si true lecture dans les tables liées</param>
		/// <param name="baseCatalogue">base de donnees</param>
		/// <param name="cultureInfo">culture</param>
		/// <returns>une Gamme</returns>
		public static Gamme Lire(short parIDGamme, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo) {
			// -1 means no gamme; null is returned without running any query.
			if (parIDGamme == -1) {
				return null;
			}

			//Requête qui permet d'obtenir la gamme
			string
				requete = "SELECT nIdGamme, szGammeName, szGammeLabel, nIdMountType, szPictureGammeFileName, szDescGammeFileName, nType, nOrder FROM GammeUT WHERE nIdGamme = " + parIDGamme;

			return Lire(requete, parLectureEtendue, baseCatalogue, cultureInfo);
		}

		/// <summary>
		/// Simple read: loads the mount type, not the linked tables.
		/// </summary>
		public static Gamme Lire(short parIDGamme, Database baseCatalogue, CultureInfo cultureInfo) {
			return Lire(parIDGamme, false, baseCatalogue, cultureInfo);
		}

		/// <summary>
		/// Lecture d'une requete permettant d'obtenir les informations d'une gamme
		/// </summary>
		/// <param name="parRequete">Requête à exécuter</param>
		/// <param name="parLectureEtendue">si true lecture dans les tables liées</param>
		/// <param name="baseCatalogue">base de donnees</param>
		/// <param name="cultureInfo">culture</param>
		/// <returns>une Gamme</returns>
		public static Gamme Lire(string parRequete, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo) {

			AsaDataReader rs = (AsaDataReader)baseCatalogue.ExecuteQuery(parRequete, Database.returnType.DataReader);

			// Only the first row is used; any further rows are ignored.
			if (rs.Read()) {
				Gamme gamme = GetGamme((short)rs.GetValue(0));

				gamme.DonneesGamme.Nom = (string)rs.GetValue(1);
				gamme.DonneesGamme.Libelle = (string)rs.GetValue(2);
				gamme.DonneesGamme.IDTypeMontage = (short)rs.GetValue(3);
				gamme.DonneesGamme.FichierImage = (string)rs.GetValue(4);
				if (rs.GetValue(5) != DBNull.Value) {
					gamme.DonneesGamme.FichierDescriptif = (string)rs.GetValue(5);
				}
				gamme.DonneesGamme.Type = (short)rs.GetValue(6);
				gamme.DonneesGamme.Ordre = (short)rs.GetValue(7);

				// The reader is closed before the related reads, so the nested queries run with no
				// reader open from this one.
				rs.Close();

				if (!parLectureEtendue) {
					gamme.TypeMontage = ADTypeMontagePersistance.Lire(gamme.DonneesGamme.IDTypeMontage, baseCatalogue, cultureInfo);
				}
				else {
					ADMatierePersistance.Lire(gamme, parLectureEtendue, baseCatalogue, cultureInfo);
					ADDesignPPersistance.Lire(gamme, parLectureEtendue, baseCatalogue, cultureInfo);
					ADCouleurPersistance.Lire(gamme, parLectureEtendue, baseCatalogue, cultureInfo);
					ADFinitionPersistance.Lire(gamme.ListeFinitionCourte, gamme.DonneesGamme.ID, 64, parLectureEtendue, baseCatalogue, cultureInfo);				//Finition de la gamme
					ADFinitionPersistance.Lire(gamme.ListeFinitionInvisible, gamme.DonneesGamme.ID, 3, parLectureEtendue, baseCatalogue, cultureInfo);			//Finition invisible de la gamme
				}

				return gamme;
			}
			else {
				rs.Close();
				return null;
			}
		}

		/// <summary>
		/// Suppression de la database d'un GammeUT
		/// </summary>
		/// <param name="parGamme">Gamme à supprimer</param>
		/// <param name="baseCatalogue">base de donnees</param>
		/// <param name="cultureInfo">culture</param>
		public static void Supprimer(Gamme parGamme, Database baseCatalogue, CultureInfo cultureInfo) {
			// Nothing is deleted unless the gamme is marked for deletion.
			if (parGamme.IsASupprimer()) {
				// The ID is looked up again from name and mount type before deleting; when no row
				// matches, the ID becomes -1 and the DELETE targets nIdGamme = -1.
				CompleterID(parGamme, baseCatalogue, cultureInfo);

				//Delete
				string
					requete = "DELETE FROM GammeUT WHERE nIdGamme = " + parGamme.DonneesGamme.ID;

				baseCatalogue.Delete(requete);
			}
		}

		/// <summary>
		/// Permet de compléter l'ID de la gamme et du type montage 
		/// </summary>
		/// <param name="parGamme">Gamme</param>
		/// <param name="baseCatalogue">base de donnees</param>
		/// <param name="cultureInfo">culture</param>
		public static void CompleterID(Gamme parGamme, Database baseCatalogue, CultureInfo cultureInfo) {

			// The mount type ID is completed first because the lookup below filters on it; with no
			// TypeMontage the current IDTypeMontage is used as is.
			if (parGamme.TypeMontage != null) {
				ADTypeMontagePersistance.CompleterID(parGamme.TypeMontage, baseCatalogue);
				parGamme.DonneesGamme.IDTypeMontage = parGamme.TypeMontage.DonneesTypeMontage.ID;
			}

			//Détermine l'id de la gamme dans la table GammeUT
			string
				requete = "SELECT nIdGamme FROM GammeUT WHERE szGammeName = '" + (parGamme.DonneesGamme.Nom ?? "").Replace("'", "''") + "'" +
				" AND nIdMountType = " + parGamme.DonneesGamme.IDTypeMontage;

			AsaDataReader readerID = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);

			if (readerID.Read()) {
				// With several matches, the first row returned wins.
				parGamme.DonneesGamme.ID = (short)readerID.GetValue(0);
			}
			else {
				// -1 signals that no row matches, the same value Lire treats as no gamme.
				parGamme.DonneesGamme.ID = -1;
			}
			readerID.Close();
		}

		/// <summary>
		/// Cache of Gamme instances keyed by boxed short ID, shared by all threads and guarded by
		/// its SyncRoot.
		/// </summary>
		private static Hashtable m_gammesTable = new Hashtable();
	}
}
