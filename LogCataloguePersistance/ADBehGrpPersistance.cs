using System;
using System.Globalization;
using LogASA;
using iAnywhere.Data.AsaClient;
using System.Data;
using LogBase;
using LogPreference;
using LogCatalogue;
using System.Text;

namespace LogCataloguePersistance {
	/// <summary>
	/// Accès aux données de la table BehGrp
	/// </summary>
	public static class ADBehGrpPersistance {

		/// <summary>
		/// Acceder à une behavGrp en respectant l'intégrité référentielle
		/// </summary>
		/// <param name="idBehavGrp">Id du behavGrp</param>
		/// <returns>Un behavGrp</returns>
		public static BehGrp GetBehavGrp(short idBehavGrp) {
			// Returns one shared instance per id, so every caller that asks for the same id sees
			// the same object and its saved state. Keys are boxed shorts, so a lookup must use a
			// short; an int with the same value would not match.
			BehGrp behaviorGroup;
			// Acquisition du verrou posé sur la hashtable des BehGrps
			lock (m_behavGrpTable.SyncRoot) {

				behaviorGroup = m_behavGrpTable[idBehavGrp] as BehGrp;
				// Au cas où le BehGrp n'a pas encore été référencé... on le crée
				if (behaviorGroup == null) {
					// A newly created group has only its ID set; its name and label stay empty
					// until Lire fills them.
					behaviorGroup = new BehGrp();
					behaviorGroup.DonneesBehGrp.ID = idBehavGrp;
					m_behavGrpTable.Add(idBehavGrp, behaviorGroup);
				}

				return behaviorGroup;
			}
		}


		/// <summary>
		/// Lecture d'un BehavGrp 
		/// </summary>
		/// <param name="parBehGrp">BehavGrp à lire</param>
		/// <param name="baseCatalogue">base de donnees</param>
		/// <param name="cultureInfo">culture</param>
		public static void Lire(BehGrp parBehGrp, Database baseCatalogue, System.Globalization.CultureInfo cultureInfo) {
			Lire(parBehGrp, false, baseCatalogue, cultureInfo);
		}

		/// <summary>
		/// Lecture d'un BehavGrp 
		/// </summary>
		/// <param name="parBehGrp">BehavGrp à lire</param>
		/// <param name="parLectureEtendue">si true lecture dans les tables liées</param>
		/// <param name="baseCatalogue">base de donnees</param>
		/// <param name="cultureInfo">culture</param>
		public static void Lire(BehGrp parBehGrp, bool parLectureEtendue, Database baseCatalogue, System.Globalization.CultureInfo cultureInfo) {
			// An ID of -1 means the group has not been resolved against the table.
			if (parBehGrp.DonneesBehGrp.ID == -1) {
				throw new IDNonDefiniException("parBehGrp.DonneesBehGrp.ID = -1");
			}

			// Dans le cas d'une lecture alors que le BehGrp est deja à jour: ne rien faire
			if (parBehGrp.IsEtatSauvegarde()) return;

			//Requête qui permet d'obtenir le behavGrp
			string requete = "SELECT szBehGrpName, szBehGrpLabel FROM BehGrp " +
				" WHERE nIdBehGrp = " + parBehGrp.DonneesBehGrp.ID;

			// Because an already-saved group returns early, an extended read after a plain read
			// does not load the terms. When no row matches, the group is left unchanged and not
			// marked saved, so a later Lire queries again.
			AsaDataReader rs = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);

			// S'il existe le behavGrp, on le lit
			if (rs.Read()) {
				// Name and label are cast directly, so a NULL in either column makes the cast
				// fail.
				parBehGrp.DonneesBehGrp.Nom = (string)rs.GetValue(0);
				parBehGrp.DonneesBehGrp.Libelle = (string)rs.GetValue(1);

				if (parLectureEtendue) {
					ADBehTermPersistance.Lire(parBehGrp.ListeBehTerm, parBehGrp, baseCatalogue, cultureInfo);
				}
				// The group is marked saved only after its terms are loaded, so a failure there
				// leaves it unsaved.
				parBehGrp.EtatSauvegarde();
			}

			rs.Close();
		}

		/// <summary>
		/// Création d'un BehGrp 
		/// </summary>
		/// <param name="parBehGrp">BehGrp à créer</param>
		/// <param name="parEcritureEtendue">si true ecriture dans les tables liées</param>
		/// <param name="baseCatalogue">base de donnees</param>
		/// <param name="cultureInfo">culture</param>
		public static void Creer(BehGrp parBehGrp, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo) {

			// The ID must be allocated before the INSERT is built. An empty table gives 0;
			// otherwise the ID is MAX+1, so ids 0, 1 and 5 give 6 and gaps are not reused.
			ObtenirNouvelID(parBehGrp, baseCatalogue);

			StringBuilder testInsert = new StringBuilder(
				"INSERT INTO BehGrp (nIdBehGrp, szBehGrpName, szBehGrpLabel) " +
				"VALUES (", 300);

			testInsert.Append(parBehGrp.DonneesBehGrp.ID);
			testInsert.Append(", '");
			testInsert.Append((parBehGrp.DonneesBehGrp.Nom ?? "").Replace("'", "''"));
			testInsert.Append("', '");
			// Unlike the name, the label is not null-coalesced, so it must be set before writing.
			testInsert.Append(parBehGrp.DonneesBehGrp.Libelle.Replace("'", "''"));
			testInsert.Append("')");

			// The group row has to exist before its terms are written, because each term finds its
			// group ID by looking up the group name and throws if none is found.
			baseCatalogue.Insert(testInsert.ToString());


			//Pour chaque behavTerm de la liste de behavTerm
			if (parEcritureEtendue && parBehGrp.ListeBehTerm.Count > 0) {
				foreach (BehTerm behTerm in parBehGrp.ListeBehTerm) {
					ADBehTermPersistance.Ecrire(behTerm, parEcritureEtendue, baseCatalogue, cultureInfo);
				}
			}

			parBehGrp.EtatSauvegarde();
		}

		/// <summary>
		/// Modification d'un BehGrp 
		/// </summary>
		/// <param name="parBehGrp">BehGrp à modifier</param>
		/// <param name="parEcritureEtendue">si true ecriture dans les tables liées</param>
		/// <param name="baseCatalogue">base de donnees</param>
		/// <param name="cultureInfo">culture</param>
		public static void Modifier(BehGrp parBehGrp, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo) {
			if (parBehGrp.DonneesBehGrp.ID == -1) {
				throw new IDNonDefiniException("parBehGrp.DonneesBehGrp.ID = -1");
			}


			StringBuilder testInsert = new StringBuilder(
				"UPDATE BehGrp SET szBehGrpName = '"
				);

			testInsert.Append((parBehGrp.DonneesBehGrp.Nom ?? "").Replace("'", "''"));
			testInsert.Append("', szBehGrpLabel = '");
			testInsert.Append(parBehGrp.DonneesBehGrp.Libelle.Replace("'", "''"));
			testInsert.Append("' WHERE nIdBehGrp = ");
			testInsert.Append(parBehGrp.DonneesBehGrp.ID);

			baseCatalogue.Update(testInsert.ToString());



			//Pour chaque behavTerm de la liste de behavTerm
			if (parEcritureEtendue && parBehGrp.ListeBehTerm.Count > 0) {
				foreach (BehTerm behTerm in parBehGrp.ListeBehTerm) {
					ADBehTermPersistance.Ecrire(behTerm, parEcritureEtendue, baseCatalogue, cultureInfo);
				}
			}

			parBehGrp.EtatSauvegarde();
		}

		/// <summary>
		/// Suppression d'un BehGrp 
		/// </summary>
		/// <param name="parBehGrp">BehGrp à modifier</param>
		/// <param name="parEcritureEtendue">si true ecriture dans les tables liées</param>
		/// <param name="baseCatalogue">base de donnees</param>
		public static void Supprimer(BehGrp parBehGrp, bool parEcritureEtendue, Database baseCatalogue) {
			if (parBehGrp.DonneesBehGrp.ID == -1) {
				throw new IDNonDefiniException("parBehGrp.DonneesBehGrp.ID = -1");
			}

			// Only the BehGrp row is deleted here; BehTerm rows that refer to it are not touched
			// by this method.
			string testInsert = "DELETE FROM BehGrp WHERE nIdBehGrp = " + parBehGrp.DonneesBehGrp.ID;

			baseCatalogue.Delete(testInsert);

			parBehGrp.EtatSupprime();
		}

		/// <summary>
		/// Ecriture d'un BehGrp 
		/// </summary>
		/// <param name="parBehGrp">BehGrp à modifier</param>
		/// <param name="parEcritureEtendue">si true ecriture dans les tables liées</param>
		/// <param name="baseCatalogue">base de donnees</param>
		/// <param name="cultureInfo">culture</param>
		public static void Ecrire(BehGrp parBehGrp, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo) {
			// The ID is always re-read by name, overwriting whatever ID the object held, so the
			// name is what identifies a group. A group that is not found and is marked for
			// deletion is neither created nor deleted.
			CompleterID(parBehGrp, baseCatalogue);

			if (parBehGrp.DonneesBehGrp.ID != -1) { 
				// Modification ou suppression
				if (parBehGrp.IsEtatASupprimer()) {
					Supprimer(parBehGrp, parEcritureEtendue, baseCatalogue);
				}
				else {
					Modifier(parBehGrp, parEcritureEtendue, baseCatalogue, cultureInfo);
				}
			}
			else if (!parBehGrp.IsEtatASupprimer()) {
				Creer(parBehGrp, parEcritureEtendue, baseCatalogue, cultureInfo);
			}

		}


		/// <summary>
		/// Permet de compléter l'ID de la behavGrp 
		/// </summary>
		/// <param name="parBehGrp">BehavGrp</param>
		/// <param name="baseCatalogue">base de donnees</param>
		public static void CompleterID(BehGrp parBehGrp, Database baseCatalogue) {

			//Détermine l'id du behavGrp dans la table BehGrp
			string requete = "SELECT nIdBehGrp FROM BehGrp WHERE szBehGrpName = '"
								+ (parBehGrp.DonneesBehGrp.Nom ?? "").Replace("'", "''") + "'";

			AsaDataReader readerID = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);


			//Si on est arrivé à trouver
			if (readerID.Read()) {
				// The unboxing cast requires the column to come back as a short. If several rows
				// share the name, the first row read wins.
				parBehGrp.DonneesBehGrp.ID = (short)readerID.GetValue(0);
			}
			else {
				parBehGrp.DonneesBehGrp.ID = -1;
			}
			readerID.Close();
		}

		/// <summary>
		/// IDs are shorts, so this scheme cannot go past 32767.
		/// </summary>
		public static void ObtenirNouvelID(BehGrp parBehGrp, Database baseCatalogue) {

			string requete = "SELECT Count(*) FROM BehGrp";

			AsaDataReader readerID = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);

			//Si on n'a aucun behavGrp
			if (readerID.Read()) {
				int nbCount = (int)readerID.GetValue(0);

				if (nbCount == 0) {
					parBehGrp.DonneesBehGrp.ID = 0;
					// The reader is closed here because this path returns before the shared Close
					// below.
					readerID.Close();
					return;
				}
			}

			readerID.Close();

			short iBehGrpMaxID = -1;

			//Sinon obténir le max 
			requete = "SELECT MAX(nIdBehGrp) FROM BehGrp";

			readerID = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);

			//Si on est arrivé à trouver
			if (readerID.Read()) {
				iBehGrpMaxID = (short)readerID.GetValue(0);
				iBehGrpMaxID++;
				parBehGrp.DonneesBehGrp.ID = iBehGrpMaxID;
			}
			readerID.Close();
		}

		/// <summary>
		/// Entries are only ever added to this cache in this class, never removed.
		/// </summary>
		private static System.Collections.Hashtable m_behavGrpTable = new System.Collections.Hashtable();
	}
}
