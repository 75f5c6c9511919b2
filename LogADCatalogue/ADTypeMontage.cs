using System;
using System.Globalization;

using iAnywhere.Data.AsaClient;

using LogASA;
using LogCatalogue;
using LogCatalogue.Metier;

namespace LogADCatalogue
{
	/// <summary>
	/// Description résumée de ADTypeMontage.
	/// </summary>
	public class ADTypeMontage
	{
        #region Methode

        /// <summary>
        /// Shared instance used through getInstance. It is created on the first call and reused on
        /// every later call.
        /// </summary>
        static ADTypeMontage _ADTypeMontage;

        public static ADTypeMontage getInstance()
        {
            if (_ADTypeMontage == null)
            {
                _ADTypeMontage = new ADTypeMontage();
            }
            return _ADTypeMontage;
        }

        /// <summary>
        /// Constructeur de classe
        /// </summary>
        public ADTypeMontage()
        {
            // The list is static, so each call to this constructor replaces the list cached by
            // earlier instances, including the one held by getInstance. The constructor that takes
            // a Database does not touch it.
            _ListeDTypeMontage = new ListeDTypeMontage();
        }

        /// <summary>
        /// Lit un type de montage dans la base de donnee
        /// en fonction de son identifiant
        /// </summary>
        /// <param name="parIdTypeMontage"></param>
        /// <param name="parBaseCatalogue"></param>
        /// <param name="parCultureInfo"></param>
        /// <returns></returns>
        public DTypeMontage Lire(short parIdTypeMontage,
            Database parBaseCatalogue,
            CultureInfo parCultureInfo)
        {
            string requete = "SELECT nIdMountType, szMountTypeName, szMountTypeLabel, nOrder "
                + "FROM MountTypeUT WHERE nIdMountType = "
                + parIdTypeMontage;

            // The row is merged into the shared list rather than returned directly, so the result
            // is looked up afterwards. Entries read by earlier calls stay in the list.
            ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);

            return _ListeDTypeMontage.Find(parIdTypeMontage);
        }

        public DTypeMontage Lire(string parNomTypeMontage,
            Database parBaseCatalogue,
            CultureInfo parCultureInfo)
        {
            // Single quotes are doubled to keep the name inside the SQL literal, for example a'b
            // is sent as 'a''b'. A null name queries the empty name, but Find still receives null.
            string requete = "SELECT nIdMountType, szMountTypeName, szMountTypeLabel, nOrder "
                + "FROM MountTypeUT WHERE szMountTypeName = '"
                + (parNomTypeMontage ?? "").Replace("'", "''") + "'";

            ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);

            return _ListeDTypeMontage.Find(parNomTypeMontage);
        }

        public ListeDTypeMontage Lire(Database parBaseCatalogue, CultureInfo parCultureInfo)
        {

            string requete = "SELECT nIdMountType, szMountTypeName, szMountTypeLabel, nOrder "
                + "FROM MountTypeUT ORDER BY nOrder";
            // Only this overload clears the list, so afterwards it holds exactly the table rows in
            // nOrder order. The single-item overloads only add or update entries.
            _ListeDTypeMontage.Clear();
            ExecuterRequete(requete, parBaseCatalogue, parCultureInfo);

            return _ListeDTypeMontage;
        }

        private void ExecuterRequete(string parRequete, Database parBaseCatalogue, CultureInfo parCultureInfo)
        {
            AsaDataReader enreg = (AsaDataReader)parBaseCatalogue.ExecuteQuery(parRequete,
                Database.returnType.DataReader);

            while (enreg.Read())
            {
                // Rows are matched on the name, not the ID. An existing entry with the same name
                // is updated in place, so objects already holding it see the new values.
                DTypeMontage dTM = _ListeDTypeMontage.Find((string)enreg.GetValue(1));
                if (dTM == null)
                {
                    dTM = new DTypeMontage();
                    _ListeDTypeMontage.Add(dTM);
                }
                // These unboxing casts need ID and nOrder to come back as short and the text
                // columns to be non-null. A DBNull or another numeric type throws
                // InvalidCastException.
                dTM.ID = (short)(enreg.GetValue(0));
                dTM.Nom = (string)enreg.GetValue(1);
                dTM.Libelle = (string)enreg.GetValue(2);
                dTM.Ordre = (short)(enreg.GetValue(3));
            }
            enreg.Close();
        }
        static LogCatalogue.Metier.ListeDTypeMontage _ListeDTypeMontage;
        #endregion
		/// <summary>
		/// Connexion à la base de données
		/// </summary>
		Database m_baseCatalogue;
		/// <summary>
		/// Culture des chaînes de caractères lues en base
		/// </summary>
		CultureInfo m_cultureInfo;
		/// <summary>
		/// Constructeur.
		/// </summary>
		public ADTypeMontage( Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		/// <summary>
		/// Renseigne la liste des montages définis en base.
		/// </summary>
		/// <param name="parListe">La liste à renseigner.<par>
        /// <param name="parLectureEtendue">true pour lire également les Gammes associées
		/// aux montages.<param>
        public void Lire(ListeTypeMontage parListe, bool parLectureEtendue)
		{
			// Requête sur la table MountTypeUT
			string page="SELECT nIdMountType, szMountTypeName, szMountTypeLabel, nOrder FROM MountTypeUT ORDER BY nOrder" ;
			// Each row is appended as a new TypeMontage. The list is not cleared, so calling this
			// twice with the same list adds every row twice.
			AsaDataReader enreg = (AsaDataReader) m_baseCatalogue.ExecuteQuery(page,Database.returnType.DataReader);
			while (enreg.Read())  
			{
                TypeMontage tM = new TypeMontage();
                tM.DonneesTypeMontage.ID = (short)(enreg.GetValue(0));
                tM.DonneesTypeMontage.Nom = (string)(enreg.GetValue(1));
                tM.DonneesTypeMontage.Libelle = (string)(enreg.GetValue(2));
                tM.DonneesTypeMontage.Ordre = (short)(enreg.GetValue(3));
				if (parLectureEtendue)
				{
					// Runs while the reader is still open, so the Gamme queries go to the same
					// database during the loop.
					ADGamme adGam = new ADGamme(m_baseCatalogue, m_cultureInfo);
					adGam.Lire(tM,parLectureEtendue);
				}
                parListe.Add(tM);
			}
			enreg.Close();
		}
        public void Lire(ListeTypeMontage parListe)
        {
            Lire(parListe, false);
        }
        public TypeMontage Lire(short parIDTypeMontage)
        {
            return Lire(parIDTypeMontage, false);
        }
		/// <summary>
		/// Renvoie le TypeMontage associé à son identifiant en mode d'ouverture Normal.
		/// </summary>
		/// <param name="parIDTypeMontage">L'identifiant du TypeMontage.<par>
		/// <param name="parLectureEtendue">true pour lire également les données associées au 
		/// TypeMontage.<param>
		/// <returns>Le TypeMontage.</returns>
		public TypeMontage Lire(short parIDTypeMontage, bool parLectureEtendue)
		{
			// -1 is the "no identifier" value, the same one CompleterID stores when a name is not
			// found. It returns null without querying.
			if (parIDTypeMontage == -1)
			{
				return null;
			}
			// Requête sur la table MountTypeUT
			string page="SELECT nIdMountType, szMountTypeName, szMountTypeLabel, nOrder FROM MountTypeUT WHERE nIdMountType = " + parIDTypeMontage;
			return Lire(page, parLectureEtendue);
		}

	/// <summary>
	/// Renvoie le TypeMontage lu par la requête en mode d'ouverture Normal.
	/// 
	/// Note: la méthode n'est pas publique car elle ne doit aps être appellée
	/// en dehors de cette classe ( appel par les autres méthodes de la classe).
	/// </summary>
	/// <param name="parRequete">la requête de lecture du TypeMontage.<par>
	/// <param name="parLectureEtendue">true pour lire également les données associées au 
	/// TypeMontage.<param>
	/// <returns>Le TypeMontage.</returns>
	protected TypeMontage Lire(string parRequete, bool parLectureEtendue)
			{
					AsaDataReader enreg = (AsaDataReader) m_baseCatalogue.ExecuteQuery(parRequete,Database.returnType.DataReader);
					// Only the first row is used. Null is returned when the query matches nothing.
					if (enreg.Read()) 
					{
                        TypeMontage tM = new TypeMontage();
                        tM.DonneesTypeMontage.ID = (short)(enreg.GetValue(0));
                        tM.DonneesTypeMontage.Nom = (string)(enreg.GetValue(1));
                        tM.DonneesTypeMontage.Libelle = (string)(enreg.GetValue(2));
                        tM.DonneesTypeMontage.Ordre = (short)(enreg.GetValue(3));
						if (parLectureEtendue)
						{
							ADGamme adGam = new ADGamme(m_baseCatalogue, m_cultureInfo);
							adGam.Lire(tM,parLectureEtendue);
						}
						enreg.Close();
						return tM;
					}
					enreg.Close();
					return null;
			}
		
		/// <summary>
		/// Completes the DTypeMontage identifier from its name in the database
		/// (works in normal mode only).
		/// </summary>
		/// <param name="parTypeMontage">The TypeMontage to be completed.</param>
		public void CompleterID(TypeMontage parTypeMontage)
		{
			// Requête sur la table MountTypeUT
            string requete = "SELECT nIdMountType FROM MountTypeUT WHERE szMountTypeName = '" + (parTypeMontage.DonneesTypeMontage.Nom ?? "").Replace("'", "''") + "'";
			AsaDataReader enreg = (AsaDataReader) m_baseCatalogue.ExecuteQuery(requete,Database.returnType.DataReader);
			if (enreg.Read()) 
			{
                parTypeMontage.DonneesTypeMontage.ID = (short)(enreg.GetValue(0));
			}
			else
			{
                // Not found is reported through the -1 identifier rather than an exception.
                parTypeMontage.DonneesTypeMontage.ID = -1;
			}
			enreg.Close();
		}

	}
}
