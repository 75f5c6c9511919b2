using System.Data;
using System.Globalization;
using System.Xml.XPath;

using LogBase;
using LogCatalogue;
using LogASA;

// Using Anywhere currency library
using iAnywhere.Data.AsaClient;

namespace LogADCatalogue
{
	/// <summary>
	/// Résumé de ADRefGrpPanels.
	/// </summary>
	public class ADRefGrpPanels
	{
		/// <summary>
		/// Lexique : this.m_baseCatalogue ou objet.m_baseCatalogue = Adresse de la base de données BEHAVE (Connexion SQLAnywhere)
		/// Lexique : this.m_cultureInfo ou objet.m_cultureInfo= Utile pour le langage
		/// </summary>
		///
		private Database m_baseCatalogue;
		private CultureInfo m_cultureInfo;

		public ADRefGrpPanels(Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			//Lexique : parBaseCatalogue = Adresse de la base de données BEHAVE (Connexion SQLAnywhere)
			//Lexique : parCultureInfo = Utile pour le langage
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		/// <summary>
		/// Appends one RefGrpPanels per RefGrpPanels row of the group to parListeRefGrpPanels. The
		/// list is not cleared first, so calling twice adds the rows twice. Throws
		/// IDNonDefiniException when the group ID is -1. There is no ORDER BY, so the rows come in
		/// whatever order the database returns; use Ordre to sort.
		/// </summary>
		public void Lire(ListeRefGrpPanels parListeRefGrpPanels,RefGrp parRefGrp)
		{
			//Lexique : parListeRefGrpPanels = Liste de refGrpPanels en entrée Sortie
			//Lexique : parRefGrp = le Refgroupe laquel on veut la liste des RefGrpPanels

			//Si id non Defini generation d'une erreur
			if(parRefGrp.DonneesRefGrp.ID == -1)
				throw new IDNonDefiniException("parRefGrp.DonneesRefGrp.ID = -1");
			
			//Construction de la requete generant la liste des vignettes du refgrp en entrée
			string requete = "SELECT szPanelName ,nOrder" +
							 " FROM RefGrpPanels" +
							 " WHERE nIdRefGrp = " + parRefGrp.DonneesRefGrp.ID.ToString();

			// Execution sans controle des erreurs de la procedure
			AsaDataReader readerRefGrpPanels = (AsaDataReader) this.m_baseCatalogue.ExecuteQuery(requete,Database.returnType.DataReader);

			RefGrpPanels refGrpPanels;

			while (readerRefGrpPanels.Read())
			{
				// A new instance per row, so every list entry is a distinct object linked back to
				// the same parRefGrp.
				refGrpPanels = new RefGrpPanels();

				// recuperation Id du RefGrp
				refGrpPanels.DonneesRefGrpPanels.IDRefGrp = parRefGrp.DonneesRefGrp.ID;

				// enregistrement refGrop
				refGrpPanels.RefGrp = parRefGrp;

				// nom de la vignette
				refGrpPanels.DonneesRefGrpPanels.NomVignette = (string) readerRefGrpPanels.GetValue(0);

				// Ordre is read only for a non-empty panel name; an entry with an empty name keeps
				// the default Ordre.
				if(refGrpPanels.DonneesRefGrpPanels.NomVignette != "")
				{
					// ordre de la vignette
					refGrpPanels.DonneesRefGrpPanels.Ordre = (short) readerRefGrpPanels.GetValue(1);
				}

				// Ajout du refGrpPanels lu à la liste des refGrpPanels de l'utilisateur
				parListeRefGrpPanels.Add(refGrpPanels);
			}
			readerRefGrpPanels.Close();
		}
	}
}
