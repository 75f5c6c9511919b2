/*
 * Reads the links between a function, a range, a base colour and an optional design, and turns
 * each matching row into a LienFonctionCouleurRef. Each link gets its main reference and, where
 * present, its mounting link type loaded.
 */
using System;
using LogCatalogue;

namespace LogADCatalogue
{
	/// <summary>
	/// Description résumée de ADLienFonctionCouleurRef.
	/// </summary>
	public class ADLienFonctionCouleurRef
	{
		private LogASA.Database m_baseCatalogue;
		private System.Globalization.CultureInfo m_cultureInfo;

		public ADLienFonctionCouleurRef(LogASA.Database parBaseCatalogue, System.Globalization.CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		public void Lire(ListeLienFonctionCouleurRef parListe, Fonction parFonction, Gamme parGamme, CouleurBase parCouleurBase , DesignP parDesignPl)
		{
			// All three are required even though functions of type SansCouleur do not filter on
			// the base colour; if any is null the list is left unchanged.
			if(parFonction == null || parGamme == null || parCouleurBase == null)
				return;

			ADReference adReference = new ADReference(m_baseCatalogue, m_cultureInfo);
			ADLienTypeAppMontageGammeUT adLienTypeAppMontageGammeUT = new ADLienTypeAppMontageGammeUT(m_baseCatalogue, m_cultureInfo);

			string strRequete = string.Empty ;
			// The base-colour condition is added only for functions that use colour. A missing
			// design is matched as IdDesignPl = -1, not as "any design".
			if (parFonction.Type != TypeFonction.SansCouleur)
			{
				if ( parDesignPl != null )
				{
					strRequete = " SELECT ID, IdRefPrincipale, nIdLienTypeAppMontageGamme, nTypeChoixRosette FROM LienFonctionCouleurRefUT WHERE IdFonction = " + parFonction.DonneesFonction.ID.ToString() + " AND IdGamme = " + parGamme.DonneesGamme.ID.ToString() + " AND IdCouleurBase = " + parCouleurBase.DonneesCouleurBase.ID.ToString() + " AND IdDesignPl = " + parDesignPl.DonneesDesignP.ID.ToString();
				}
				else
				{
					strRequete = " SELECT ID, IdRefPrincipale, nIdLienTypeAppMontageGamme, nTypeChoixRosette FROM LienFonctionCouleurRefUT WHERE IdFonction = " + parFonction.DonneesFonction.ID.ToString() + " AND IdGamme = " + parGamme.DonneesGamme.ID.ToString() + " AND IdCouleurBase = " + parCouleurBase.DonneesCouleurBase.ID.ToString() + " AND IdDesignPl = -1";
				}
			}
			else
			{
				if ( parDesignPl != null )
				{
					strRequete = " SELECT ID, IdRefPrincipale, nIdLienTypeAppMontageGamme, nTypeChoixRosette FROM LienFonctionCouleurRefUT WHERE IdFonction = " + parFonction.DonneesFonction.ID.ToString() + " AND IdGamme = " + parGamme.DonneesGamme.ID.ToString() + " AND IdDesignPl = " + parDesignPl.DonneesDesignP.ID.ToString();
				}
				else
				{
					strRequete = " SELECT ID, IdRefPrincipale, nIdLienTypeAppMontageGamme, nTypeChoixRosette FROM LienFonctionCouleurRefUT WHERE IdFonction = " + parFonction.DonneesFonction.ID.ToString() + " AND IdGamme = " + parGamme.DonneesGamme.ID.ToString() + " AND IdDesignPl = -1";
				}
		
			}
			iAnywhere.Data.AsaClient.AsaDataReader dataReader = (iAnywhere.Data.AsaClient.AsaDataReader) m_baseCatalogue.ExecuteQuery(strRequete, LogASA.Database.returnType.DataReader);
			while(dataReader.Read())
			{
				LienFonctionCouleurRef donneesLien = new LienFonctionCouleurRef();
				donneesLien.DonneesLienFonctionCouleurRef.ID = (short)dataReader.GetValue(0);
				donneesLien.DonneesLienFonctionCouleurRef.IDFonction = parFonction.DonneesFonction.ID;
				donneesLien.DonneesLienFonctionCouleurRef.IDGamme = parGamme.DonneesGamme.ID;
				donneesLien.Fonction = parFonction;
				donneesLien.Gamme = parGamme;
				// The base colour ID is recorded even for SansCouleur functions, where it played
				// no part in the query.
				donneesLien.DonneesLienFonctionCouleurRef.IDCouleurBase = parCouleurBase.DonneesCouleurBase.ID;
				if ( parDesignPl != null )
				{
					donneesLien.DonneesLienFonctionCouleurRef.IDDesignPl = parDesignPl.DonneesDesignP.ID;
				}
				donneesLien.DonneesLienFonctionCouleurRef.IDReferencePrincipale = (short)dataReader.GetValue(1);
				donneesLien.ReferencePrincipale = new Reference();
				donneesLien.ReferencePrincipale.DonneesReference.IDReference = donneesLien.DonneesLienFonctionCouleurRef.IDReferencePrincipale;
				// A link is added to the list only if its main reference reads without an
				// exception; the exception is swallowed and the row is dropped.
				try
				{
					adReference.Lire(donneesLien.ReferencePrincipale, null, true , true);
					// The Principale flag is OR-ed into the reference's existing type bits,
					// keeping the other bits.
					donneesLien.ReferencePrincipale.DonneesReference.Type = donneesLien.ReferencePrincipale.DonneesReference.Type | Convert.ToInt32(TypeReference.Principale);
					parListe.Add(donneesLien);
				}
				catch
				{
				}

				// This runs after the Add on the same object, so links already in the list still
				// receive the mounting link and rosette choice. Dropped links are filled too but
				// never kept.
				if(dataReader.GetValue(2) != DBNull.Value)
				{
					donneesLien.DonneesLienFonctionCouleurRef.IdLienTypeAppMontageGamme = (short)dataReader.GetValue(2);
					if (donneesLien.DonneesLienFonctionCouleurRef.IdLienTypeAppMontageGamme != -1)
					{
						donneesLien.LienTypeAppMontageGammeUT = adLienTypeAppMontageGammeUT.Lire(donneesLien.DonneesLienFonctionCouleurRef.IdLienTypeAppMontageGamme,true);
					}
				}
				if(dataReader.GetValue(3) != DBNull.Value)
				{
					donneesLien.DonneesLienFonctionCouleurRef.TypeChoixRosette = (short)dataReader.GetValue(3);
				}
			}
			dataReader.Close();	
		}
	}
}
