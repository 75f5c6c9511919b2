namespace LogADCatalogue
{
	/// <summary>
	///		 Classe ADLienFonctionCouleurAccessoire
	/// </summary>
	public class ADLienFonctionCouleurAccessoire
	{
		#region Attributs
		/// <summary>
		/// Référence sur la base du catalogue
		/// </summary>
		private LogASA.Database m_baseCatalogue;

		/// <summary>
		/// System.Globalization.CultureInfo
		/// </summary>
		private System.Globalization.CultureInfo m_cultureInfo;

		#endregion

		public ADLienFonctionCouleurAccessoire(LogASA.Database parBaseCatalogue, System.Globalization.CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo   = parCultureInfo;
		}

		/// <summary>
		/// Méthode Lire
		/// </summary>
		/// <param name="parListe">Liste à remplir</param>
		/// <param name="parID">ID sur lequel on recherche</param>
		public void Lire(LogCatalogue.ListeLienFonctionCouleurAccessoire parListe, System.Int16 parID)
		{
            string lstrRequete;
            LogCatalogue.LienFonctionCouleurAccessoire lLienFonctionCouleurAccessoire;
            //récupération des id des accessoires
            lstrRequete = "SELECT IdAccessoire FROM LienFonctionCouleurAccessoireUT WHERE ID = " + parID.ToString();

            //Ouverture du lecteur de résultat
            System.Data.IDataReader lDataReader = (System.Data.IDataReader)m_baseCatalogue.ExecuteQuery(lstrRequete);

            //Utilitaire accès données
            ADReference lADReference = new ADReference(m_baseCatalogue, m_cultureInfo);

            while (lDataReader.Read())
            {
                lLienFonctionCouleurAccessoire = new LogCatalogue.LienFonctionCouleurAccessoire();
                lLienFonctionCouleurAccessoire.DonneesLienFonctionCouleurAccessoire.ID = parID;
                lLienFonctionCouleurAccessoire.DonneesLienFonctionCouleurAccessoire.IDAccessoire = (short)lDataReader.GetValue(0);
                lLienFonctionCouleurAccessoire.Accessoire = new LogCatalogue.Reference();
                lLienFonctionCouleurAccessoire.Accessoire.DonneesReference.IDReference = lLienFonctionCouleurAccessoire.DonneesLienFonctionCouleurAccessoire.IDAccessoire;
                lADReference.Lire(lLienFonctionCouleurAccessoire.Accessoire, null, true, true);
                //Flag la réfrence comme étant un accessoire
                lLienFonctionCouleurAccessoire.Accessoire.DonneesReference.Type |= System.Convert.ToInt32(LogCatalogue.TypeReference.AccessoiresDivers);
                parListe.Add(lLienFonctionCouleurAccessoire);
            }
            lDataReader.Close();

        }

    }
}
