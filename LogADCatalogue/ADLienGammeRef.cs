/*
 * Loads the gamme links of one reference from LienGammeRefUT, appending one LienGammeRef per row
 * to the caller's list. Each link gets the reference's ID, the gamme ID from the row, the gamme
 * object read through ADGamme and the reference itself.
 */
using System;
using LogASA;
using System.Globalization;
using iAnywhere.Data.AsaClient;
using LogCatalogue;
using LogADCatalogue;
using System.Data;


namespace LogADCatalogue 
{
	/// <summary>
	/// Description résumée de ADLiaisonGammeRef.
	/// </summary>
	public class ADLienGammeRef
	{
		#region Attributs

		private LogASA.Database m_baseCatalogue;
		private CultureInfo m_cultureInfo;

		#endregion

		#region Constructeur de l'objet

		public ADLienGammeRef(LogASA.Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		#endregion

		#region Méthode(s)

		public void Lire(ListeLienGammeRef parListe, Reference parReference)
		{
			// A null reference leaves the list unchanged.
			if(parReference == null)
			{
				return;
			}
			ADGamme adGamme = new ADGamme(m_baseCatalogue, m_cultureInfo);

			string Requete="SELECT nIdGamme"
				+" FROM LienGammeRefUT"
				+" WHERE nIdRef = "+parReference.DonneesReference.IDReference.ToString();
			AsaDataReader ldr;
			ldr=(AsaDataReader)m_baseCatalogue.ExecuteQuery(Requete, Database.returnType.DataReader);
			while(ldr.Read())
			{
				LienGammeRef lienGammeRef = new LienGammeRef();
				lienGammeRef.DonneesLienGammeRef.IDReference = parReference.DonneesReference.IDReference;
				lienGammeRef.DonneesLienGammeRef.IDGamme = (System.Int16)ldr.GetValue(0);
				// A gamme ID of -1 leaves Gamme unset instead of querying ADGamme.
				if(lienGammeRef.DonneesLienGammeRef.IDGamme != -1)
				{
					lienGammeRef.Gamme = adGamme.Lire(lienGammeRef.DonneesLienGammeRef.IDGamme);
				}
				lienGammeRef.Reference = parReference;
				parListe.Add(lienGammeRef);
			}
			ldr.Close();
		}

		#endregion
	}
}
