using System;
using System.Data;
using System.Globalization;
using LogASA;
using LogCatalogue;
using iAnywhere.Data.AsaClient;

namespace LogADCatalogue
{
	/// <summary>
	/// Description résumée de ADDatSmall1.
	/// </summary>
	public class ADDatSmall1
	{
		private Database m_baseCatalogue;
		private CultureInfo m_cultureInfo;

		public ADDatSmall1(Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}


		/// <summary>
		/// Renvoi le collectin de DatSmall1 associé à parReference, collection associée en retour à listeDatSmall1
		/// </summary>
		/// <param name="parListeDatSmall1"></param>
		/// <param name="parReference"></param>
        /// <param name="parListeModel"></param>
		public void Lire(ListeDatSmall1 parListeDatSmall1, Reference parReference, ListeModel parListeModel)
		{
			// Cleared first, so an unset reference ID returns an empty list.
			parListeDatSmall1.Clear();

			// Unlike the model overload and the other AD classes, an unset reference ID returns
			// quietly here instead of throwing.
			if (parReference.DonneesReference.IDReference == -1)
				return;

			ADModel adModel = new ADModel(m_baseCatalogue, m_cultureInfo);
			
            // The IN filter is added only for a non-empty model list. Models 4 and 9 give " AND
            // nIdModel IN (4,9)". The last ID is appended outside the loop so no trailing comma is
            // left.
            string laRequete = "SELECT nIdModel, nValue FROM DatSmall_1 WHERE nIdRef = " 
				+ parReference.DonneesReference.IDReference.ToString();

            // si parListeModel est renseignée on filtre avec les modeles
            if (parListeModel != null && parListeModel.Count > 0)
            {
                laRequete += " AND nIdModel IN (";
                Model leModel = null;

                for (int i = 0; i < parListeModel.Count - 1; ++i)
                {
                    leModel = parListeModel[i] as Model;
                    laRequete += leModel.DonneesModel.ID.ToString() + ",";
                }
                leModel = parListeModel[parListeModel.Count - 1] as Model;
                laRequete += leModel.DonneesModel.ID.ToString() + ")";
            }

            AsaDataReader dr = (AsaDataReader)m_baseCatalogue.ExecuteQuery(laRequete,
                Database.returnType.DataReader);

            while (dr.Read())
            {
                DatSmall1 leDatSmall1 = new DatSmall1();

                leDatSmall1.DonneesDatSmall1.IDReference = parReference.DonneesReference.IDReference;

                // nIdModel must come back as a non-null Int16, or the unboxing cast throws.
                leDatSmall1.DonneesDatSmall1.IDModel = (short)dr.GetValue(0);
                // -1 means the row has no model, so Modele stays unset.
                if (leDatSmall1.DonneesDatSmall1.IDModel != -1)
                {
                    leDatSmall1.Modele = new Model();
                    leDatSmall1.Modele.DonneesModel.ID = leDatSmall1.DonneesDatSmall1.IDModel;
                    adModel.Lire(leDatSmall1.Modele);
                }

                // gestion des valeurs nulles dans la base
                if (!(dr.GetValue(1) == DBNull.Value))
                {
                    // nValue must be a boxed Int16 when present. NULL leaves Valeur at its
                    // default.
                    leDatSmall1.DonneesDatSmall1.Valeur = (short)dr.GetValue(1);
                }

                // All items share the Reference instance that was passed in.
                leDatSmall1.Reference = parReference;
                parListeDatSmall1.Add(leDatSmall1);
            }
            dr.Close();
        }

		/// <summary>
		/// Looks up the model by name, then reads the reference filtered to it. Returns the first
		/// item read, or null.
		/// </summary>
		public DatSmall1 Lire(Reference parReference, String parCaracteristique)
		{
			ADModel adModel = new ADModel(m_baseCatalogue, m_cultureInfo);
			Model model = new Model();
			model.DonneesModel.Nom = parCaracteristique;
			adModel.Lire(model);

			ListeModel listeModel = new ListeModel();
			listeModel.Add(model);
			
			ListeDatSmall1 listeDatSmall1 = new ListeDatSmall1();
			Lire(listeDatSmall1, parReference, listeModel);

			if (listeDatSmall1.Count > 0)
			{
				return listeDatSmall1[0] as DatSmall1;
			}
			return null;
		}

        /// <summary>
        /// Renvoi le collectin de DatSmall1 associé à parModel, collection associée en retour à listeDatSmall1
        /// </summary>
        /// <param name="parListeDatSmall1"></param>
        /// <param name="parModel"></param>
		public void Lire(ListeDatSmall1 parListeDatSmall1, Model parModel)
		{
            // Cleared before the ID check, so the list is empty when the exception is thrown.
            parListeDatSmall1.Clear();

			if (parModel.DonneesModel.ID == -1)
			{
				throw (new IDNonDefiniException("parModel.DonneesModel.ID = -1"));
			}

			// GROUP BY collapses the rows to one per distinct nValue, so the items carry no
			// reference.
			string laRequete = "SELECT nValue FROM DatSmall_1 WHERE nIdModel = " 
				+ parModel.DonneesModel.ID.ToString() + " GROUP BY nValue";

			AsaDataReader dr = (AsaDataReader)m_baseCatalogue.ExecuteQuery(laRequete,
				Database.returnType.DataReader);
			while(dr.Read())
			{
				// On créé un nouveau DatSmall1, pour chaque nouvelle valeur
				DatSmall1 leDatSmall1 = new DatSmall1();
				// gestion des valeurs nulles dans la base
				if (!(dr.GetValue(0) == DBNull.Value))
				{
					leDatSmall1.DonneesDatSmall1.Valeur = (short)dr.GetValue(0);
				}

				leDatSmall1.DonneesDatSmall1.IDModel = parModel.DonneesModel.ID;
				leDatSmall1.Modele = parModel;
				parListeDatSmall1.Add(leDatSmall1);
			}
			dr.Close();
		}


        /// <summary>
        /// Renvoi le collection de DatSmall1 associé à parModel en renseignant la référence, collection associée en retour à listeDatSmall1
        /// </summary>
        /// <param name="parListeDatSmall1"></param>
        /// <param name="parModel"></param>
        public void LireAvecReference(ListeDatSmall1 parListeDatSmall1, Model parModel)
        {
            parListeDatSmall1.Clear();

            if (parModel.DonneesModel.ID == -1)
            {
                throw (new IDNonDefiniException("parModel.DonneesModel.ID = -1"));
            }

            // No GROUP BY here, so one item is produced per row, and repeated values across
            // references are kept.
            string laRequete = "SELECT nValue, nIdRef FROM DatSmall_1 WHERE nIdModel = "
                + parModel.DonneesModel.ID.ToString();

            AsaDataReader dr = (AsaDataReader)m_baseCatalogue.ExecuteQuery(laRequete,
                Database.returnType.DataReader);
            while (dr.Read())
            {
                // On créé un nouveau DatSmall1, pour chaque nouvelle valeur
                DatSmall1 leDatSmall1 = new DatSmall1();
                // gestion des valeurs nulles dans la base
                if (!(dr.GetValue(0) == DBNull.Value))
                {
                    leDatSmall1.DonneesDatSmall1.Valeur = (short)dr.GetValue(0);
                }

                leDatSmall1.DonneesDatSmall1.IDModel = parModel.DonneesModel.ID;
                leDatSmall1.Modele = parModel;
                // Each item gets a fresh Reference holding only the ID. Its other data is not
                // loaded.
                leDatSmall1.Reference = new Reference();
                // nIdRef is unboxed as Int16 without a DBNull check, so the column must be
                // non-null and of that type.
                leDatSmall1.Reference.DonneesReference.IDReference = (short)dr.GetValue(1);
                parListeDatSmall1.Add(leDatSmall1);
            }
            dr.Close();
        }

        /// <summary>
        /// Ajoute à listeRefRecherchee les références de listeRefs dont la valeur de la caractéristique
        /// est égale (ou différente si egal est faux) à valeur
        /// </summary>
        /// <param name="listeRefs"></param>
        /// <param name="listeRefRecherchee"></param>
        /// <param name="valeur"></param>
        /// <param name="caracteristique"></param>
        /// <param name="egal"></param>
        public void Lire(ListeReference listeRefs, ListeReference listeRefRecherchee, short valeur, String caracteristique, bool egal)
        {
            // References with no row for the characteristic are never added, whichever value egal
            // has.
            ADReference adReference = new ADReference(m_baseCatalogue, m_cultureInfo);

            foreach (Reference laReference in listeRefs)
            {
                DatSmall1 leDatSmall1 = Lire(laReference, caracteristique);

                if (leDatSmall1 != null)
                {
                    if ((leDatSmall1.DonneesDatSmall1.Valeur == valeur && egal) || (leDatSmall1.DonneesDatSmall1.Valeur != valeur && !egal))
                    {
                        // Contains keeps a reference from being added twice when the method is
                        // called again on the same target list.
                        if (!listeRefRecherchee.Contains(laReference))
                        {
                            if (laReference.DonneesReference.Libelle == String.Empty)
                            {
                                // The cast fixes which ADReference.Lire overload receives the
                                // null. An empty Libelle means the reference is loaded before it
                                // is added.
                                adReference.Lire(laReference, (ListeModel)null, false, false);
                            }
                            listeRefRecherchee.Add(laReference);
                        }
                    }
                }
            }
        }
    }
}
