using System;
using System.Data;
using System.Globalization;
using LogASA;
using iAnywhere.Data.AsaClient;
using LogBase;
using LogPreference;
using LogCatalogue;

namespace LogCataloguePersistance {
	/// <summary>
	/// Glue entre un BehavFam et un BehavFamComp
	/// </summary>
	public static class ADBehFamCompPersistance {

		/// <summary>
		/// Acceder à un BehavFamComp en respectant l'intégrité référentielle
		/// </summary>
		/// <param name="idBehavFamComp">Id du behavFamComp</param>
		/// <param name="idBehav">Id du behavioral</param>
		/// <returns>Un behavFamComp</returns>
		public static BehFamComp GetBehavFamComp(short idBehavFamComp, short idBehav) {
			BehFamComp behavFamComp;

			// Same key scheme as the other caches: the family id is shifted by Const.KEY_SIZE and
			// the behaviour id is added. Keys stay distinct only while idBehav fits in KEY_SIZE
			// bits.
			int intIndex = Convert.ToInt32((idBehavFamComp << Const.KEY_SIZE) + idBehav);

			// Find-or-create is atomic under the lock. Returning from inside the block still
			// releases it.
			lock (m_behavFamCompTable.SyncRoot) {

				behavFamComp = m_behavFamCompTable[intIndex] as BehFamComp;

				if (behavFamComp == null) {
					behavFamComp = new BehFamComp();
					behavFamComp.DonneesBehFamComp.IDBehFam = idBehavFamComp;
					behavFamComp.DonneesBehFamComp.IDBehav = idBehav;
					m_behavFamCompTable.Add(intIndex, behavFamComp);
				}

				return behavFamComp;
			}

		}


		/// <summary>
		/// Lecture de la table BehFamComp
		/// </summary>
		/// <param name="parListeBehFamComp">Liste des BehavFamComp</param>
		/// <param name="parBehFamPro">Propriétaire de la liste</param>
		/// <param name="baseCatalogue">base de donnees</param>
		/// <param name="cultureInfo">culture</param>
		public static void Lire(ListeBehFamComp parListeBehFamComp, BehFam parBehFamPro, Database baseCatalogue, System.Globalization.CultureInfo cultureInfo) {
			// -1 marks an undefined family id. Reading without a stored family is refused.
			if (parBehFamPro.DonneesBehFam.ID == -1) {
				throw new IDNonDefiniException("parBehFamPro.DonneesBehFam.ID = -1");
			}

			//Requête qui permet d'obtenir tous les composants de la famille
			string
				requete = "SELECT nIdBehav, nQte FROM BehFamComp WHERE nIdBehFam = " + parBehFamPro.DonneesBehFam.ID;

			AsaDataReader rs = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);

			BehFamComp behFamComp;

			while (rs.Read()) {
				// The owner's id is used as IDBehFam, so each component instance is tied to this
				// family.
				behFamComp = GetBehavFamComp(parBehFamPro.DonneesBehFam.ID, (short)rs.GetValue(0));

				if (behFamComp.DonneesBehFamComp.IDBehFam != -1) {
					// This resolves the family through the shared cache. The result is the same
					// object as parBehFamPro only if the caller also got it from GetBehavFam.
					behFamComp.BehFam = ADBehFamPersistance.GetBehavFam(behFamComp.DonneesBehFamComp.IDBehFam);
					ADBehFamPersistance.Lire(behFamComp.BehFam, baseCatalogue);
				}

				if (behFamComp.DonneesBehFamComp.IDBehav != -1) {
					behFamComp.Behav = ADBehavPersistance.GetBehav(behFamComp.DonneesBehFamComp.IDBehav);
					ADBehavPersistance.Lire(behFamComp.Behav, baseCatalogue);
				}

				// When nQte is NULL, Quantite keeps whatever the cached instance already held.
				if (rs.GetValue(1) != DBNull.Value) {
					behFamComp.DonneesBehFamComp.Quantite = (short)rs.GetValue(1);
				}

				parListeBehFamComp.Add(behFamComp);

			}
			rs.Close();
		}

		/// <summary>
		/// Savoir si un behav donné est utilisé par une famille comportementale
		/// </summary>
		/// <param name="parBehav">Comportemental
		/// </param>
		/// <param name="baseCatalogue">base de donnees</param>
		/// <param name="cultureInfo">culture</param>
		/// <returns>Bool</returns>
		public static bool Utilise(Behav parBehav, Database baseCatalogue, System.Globalization.CultureInfo cultureInfo) {

			// The id is looked up again by name first, so a stale id on parBehav is overwritten
			// before counting.
			ADBehavPersistance.CompleterID(parBehav, baseCatalogue);

			if (parBehav.DonneesBehav.ID == -1) {
				return false;
			}

			string requete = "SELECT Count(*) FROM BehFamComp WHERE nIdBehav = " + parBehav.DonneesBehav.ID;

			AsaDataReader rs = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);

			// Count(*) is expected to come back boxed as int. Any other boxed type makes the cast
			// throw.
			if (rs.Read() && (int)rs.GetValue(0) > 0) {
				rs.Close();
				return true;
			}

			rs.Close();
			return false;
		}

		private static System.Collections.Hashtable m_behavFamCompTable = new System.Collections.Hashtable();
	}
}
