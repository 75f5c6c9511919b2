/*
 * Reads the links between a function and its principal references from LienFonctionRefWellavio.
 * getnbMaxFc returns the maximum stored for one reference and function pair. Lire builds the link
 * objects of a function, loads each principal reference through ADReference, and keeps only the
 * links whose reference loads without an exception.
 */
using System;
using LogASA;
using LogCatalogue;


namespace LogADCatalogue
{
    public class ADLienFonctionRefWellavio
    {
        private Database m_baseCatalogue;
        private System.Globalization.CultureInfo m_cultureInfo;

        public ADLienFonctionRefWellavio(Database parBaseCatalogue, System.Globalization.CultureInfo parCultureInfo)
        {
            m_baseCatalogue = parBaseCatalogue;
            m_cultureInfo = parCultureInfo;
        }

        public int getnbMaxFc(int idRef, int idFc)
        {
            // Stays 0 when no row matches; when several rows match, the last one read wins.
            int resu = 0;
            string requete = "SELECT nNbMaxfonctionRef FROM LienFonctionRefWellavio WHERE nIdRefPrincipale = "
                + idRef.ToString()
                + " AND nIdFonction = "
                + idFc.ToString();
            iAnywhere.Data.AsaClient.AsaDataReader asaReader = (iAnywhere.Data.AsaClient.AsaDataReader)
                        m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);
            while (asaReader.Read())
            {
                resu=((short)asaReader.GetValue(0));
            }
            asaReader.Close();
            return resu;
        }
        public void Lire(LogCatalogue.ListeLienFonctionRefWellavio parListe, LogCatalogue.Fonction parFonction)
        {
            // A null function leaves the list untouched.
            if (parFonction == null) return;

            ADReference adReference = new ADReference(m_baseCatalogue, m_cultureInfo);

            string requete;

            requete = "SELECT nId, nIdRefPrincipale, nNbMaxfonctionRef, nType FROM LienFonctionRefWellavio WHERE nIdFonction = "
                + parFonction.DonneesFonction.ID.ToString();
            iAnywhere.Data.AsaClient.AsaDataReader asaReader = (iAnywhere.Data.AsaClient.AsaDataReader)
                m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);

            while (asaReader.Read())
            {
                LogCatalogue.LienFonctionRefWellavio lienFonctionRefWellavio = new LogCatalogue.LienFonctionRefWellavio();
                lienFonctionRefWellavio.DonneesLienFonctionRefWellavio.ID = (short)asaReader.GetValue(0);
                lienFonctionRefWellavio.DonneesLienFonctionRefWellavio.IDFonction = parFonction.DonneesFonction.ID;
                lienFonctionRefWellavio.DonneesLienFonctionRefWellavio.IDReferencePrincipale = (short)asaReader.GetValue(1);
                lienFonctionRefWellavio.DonneesLienFonctionRefWellavio.NbMaxFonctionParRef = (short)asaReader.GetValue(2);
                lienFonctionRefWellavio.DonneesLienFonctionRefWellavio.Type = (short)asaReader.GetValue(3);
                lienFonctionRefWellavio.Fonction = parFonction;

                // The reference starts with only its ID and is then filled by ADReference.Lire,
                // with a null model list and both flags true.
                lienFonctionRefWellavio.ReferencePrincipale = new Reference();
                lienFonctionRefWellavio.ReferencePrincipale.DonneesReference.IDReference = lienFonctionRefWellavio.DonneesLienFonctionRefWellavio.IDReferencePrincipale;
                try
                {
                    adReference.Lire(lienFonctionRefWellavio.ReferencePrincipale, (LogCatalogue.ListeModel)null, true, true);
                    // The Principale flag is OR-ed into the loaded type bits, so bits already read
                    // from the database are kept.
                    lienFonctionRefWellavio.ReferencePrincipale.DonneesReference.Type = lienFonctionRefWellavio.ReferencePrincipale.DonneesReference.Type | Convert.ToInt32(TypeReference.Principale);
                    parListe.Add(lienFonctionRefWellavio);
                }
                catch
                {
                    // Any exception while loading, flagging or adding drops only this link and
                    // moves on to the next row, without reporting the failure.
                    continue;
                }
            }
            asaReader.Close();
        }
    }
}
