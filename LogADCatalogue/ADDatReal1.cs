/*
 * Reads float values from the DatReal_1 table per reference and model, and filters references on
 * the value of a named characteristic. The list Lire works like the string-table reader: it clears
 * the list, can add an optional IN filter on models, and loads each row's model. The single-value
 * Lire looks up a model by name through ADModel, calls the list Lire with that one model, and
 * returns the first row or null. The last Lire calls the single-value read once for each
 * reference, so each reference costs a model lookup plus a data query.
 */
using System;
using System.Data;
using LogASA;
using iAnywhere.Data.AsaClient;
using System.Globalization;

using LogCatalogue;

namespace LogADCatalogue
{
	public class ADDatReal1
	{
		private Database m_baseCatalogue;

		private CultureInfo m_cultureInfo;

		public ADDatReal1(Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}
		public void Lire(ListeDatReal1 parListeDatReal1, Reference parReference, ListeModel parListeModel)
		{
			parListeDatReal1.Clear();

			if (parReference.DonneesReference.IDReference == -1)
				throw new IDNonDefiniException("parReference.DonneesReference.IDReference = -1");

			ADModel adModel = new ADModel(m_baseCatalogue, m_cultureInfo);

			// The reference ID is numeric and goes into the SQL unquoted. Models 3 and 9 give "AND
			// nIdModel IN (3,9)". With no models, no filter is added.
			string requete = "SELECT nIdModel, fValue FROM DatReal_1 WHERE nIdRef = " + parReference.DonneesReference.IDReference.ToString();
            if (parListeModel != null && parListeModel.Count > 0)
            {
                requete += " AND nIdModel IN (";
                Model unModel = null;

                for (int i = 0; i < parListeModel.Count - 1; i++)
                {
                    unModel = parListeModel[i] as Model;
                    requete += unModel.DonneesModel.ID.ToString() + ",";
                }
                unModel = parListeModel[parListeModel.Count - 1] as Model;
                requete += unModel.DonneesModel.ID.ToString() + ")";
            }

            AsaDataReader dataReader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);
			while (dataReader.Read())
			{
				DatReal1 unDatReal1 = new DatReal1();
				unDatReal1.DonneesDatReal1.IDReference = parReference.DonneesReference.IDReference;
				// A model ID of -1 means no model: Modele stays unset.
				unDatReal1.DonneesDatReal1.IDModel = (short)dataReader.GetValue(0);
				if (unDatReal1.DonneesDatReal1.IDModel != -1)
				{
					unDatReal1.Modele = new Model();
					unDatReal1.Modele.DonneesModel.ID = unDatReal1.DonneesDatReal1.IDModel;
					adModel.Lire(unDatReal1.Modele);
				}
				if (dataReader.GetValue(1) != System.DBNull.Value)
					unDatReal1.DonneesDatReal1.Valeur = (float)dataReader.GetValue(1);
				unDatReal1.Reference = parReference;
				parListeDatReal1.Add(unDatReal1);
			}
			dataReader.Close();
		}
		/// <summary>
		/// Only the first matching row is returned, and null comes back when there is no row.
		/// </summary>
		public DatReal1 Lire(Reference parReference, string parCaracteristique)
		{
			ADModel adModel = new ADModel(m_baseCatalogue, m_cultureInfo);
			Model unModel = new Model();
			unModel.DonneesModel.Nom = parCaracteristique;
			adModel.Lire(unModel);
			ListeModel listeModel = new ListeModel();
			listeModel.Add(unModel);
			ListeDatReal1 listeDatReal1 = new ListeDatReal1();
			Lire(listeDatReal1, parReference, listeModel);
			if (listeDatReal1.Count > 0)
				return listeDatReal1[0] as DatReal1;
			else
				return null;
		}
		public void Lire(ListeDatReal1 parListeDatReal1, Model parModel)
		{
			parListeDatReal1.Clear();

			if (parModel.DonneesModel.ID == -1)
				throw new IDNonDefiniException("parModel.DonneesModel.ID = -1");

			// GROUP BY gives each distinct fValue once for the model. The items carry no
			// reference.
			string requete = "SELECT fValue FROM DatReal_1 WHERE nIdModel = " + parModel.DonneesModel.ID.ToString() + " GROUP BY fValue";
			AsaDataReader dataReader = (AsaDataReader)m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);
			while (dataReader.Read())
			{
				DatReal1 unDatReal1 = new DatReal1();
				if (dataReader.GetValue(0) != System.DBNull.Value)
					unDatReal1.DonneesDatReal1.Valeur = (float)dataReader.GetValue(0);
				unDatReal1.DonneesDatReal1.IDModel = parModel.DonneesModel.ID;
				unDatReal1.Modele = parModel;
				parListeDatReal1.Add(unDatReal1);
			}
			dataReader.Close();
		}
		/// <summary>
		/// egal set to true keeps the references whose value equals valeur, and false keeps those
		/// whose value differs. For example, with valeur 2.5 and egal false, a reference holding
		/// 3.0 is kept and one holding 2.5 is not. A reference with no row for the characteristic
		/// is never added. The test is an exact float comparison.
		/// </summary>
		public void Lire(ListeReference listeRefs, ListeReference listeRefRecherchee,
			float valeur, string caracteristique, bool egal)
		{
			ADReference adRef = new ADReference(m_baseCatalogue, m_cultureInfo);

			foreach (Reference unReference in listeRefs)
			{
				DatReal1 unDatReal1 = Lire(unReference, caracteristique);
				if (unDatReal1 != null)
				{
					if ((unDatReal1.DonneesDatReal1.Valeur == valeur && egal != false)
						|| (unDatReal1.DonneesDatReal1.Valeur != valeur && egal != true))
					{
						// Contains stops a reference from being added twice when the target list
						// already holds entries, for example from an earlier call.
						if (!listeRefRecherchee.Contains(unReference))
						{
							// A reference whose Libelle is empty is read in full through
							// ADReference before it is added.
							if (unReference.DonneesReference.Libelle == String.Empty)
							{
								adRef.Lire(unReference, null, false, false);
							}
							listeRefRecherchee.Add(unReference);
						}
					}
				}

			}
		}
	}
}
