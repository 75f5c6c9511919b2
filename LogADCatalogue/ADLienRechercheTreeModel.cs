/*
 * Collects the models linked to search tree nodes from LienRechercheTreeModel. For each node, link
 * rows are found by joining on the node's text, level and type rather than its ID, and each linked
 * model is loaded through ADModel. A link is added only when its model is not already in the list.
 * The single-node Lire wraps the node in a one-element list and reuses the list form.
 */
using System;
using LogASA;
using LogCatalogue;

namespace LogADCatalogue
{
	/// <summary>
	/// Logique métier des liens entre RechercheTree et Model.
	/// </summary>
	public class ADLienRechercheTreeModel
	{
		private Database m_baseCatalogue;
		private System.Globalization.CultureInfo m_cultureInfo;

		public ADLienRechercheTreeModel(Database parBaseCatalogue, System.Globalization.CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		public void Lire(LogCatalogue.ListeLienRechercheTreeModel parListe, LogCatalogue.ListeRechercheTree parListeRechercheTree)
		{
			// A null node list leaves the result untouched.
			if (parListeRechercheTree == null) return;

			ADModel adModele = new ADModel(m_baseCatalogue, m_cultureInfo);

			foreach(RechercheTree rechercheTree in parListeRechercheTree)
			{
				// Quotes in the node text are doubled so it stays inside the SQL literal.
				string texteRechercheTree = rechercheTree.DonneesRechercheTree.Texte.Replace("'", "''");
				// DISTINCT drops repeated model and order pairs, and rows are sorted by nOrder, so
				// within one node the lowest order comes first.
				string requete = "SELECT DISTINCT LienRechercheTreeModel.nIdModel, LienRechercheTreeModel.nOrder"
						+ " FROM LienRechercheTreeModel, RechercheTree "
						+ "WHERE RechercheTree.szValue = '"
						+ texteRechercheTree
						+ "' AND RechercheTree.nLevel = "
						+ rechercheTree.DonneesRechercheTree.Niveau.ToString()
						+ " AND RechercheTree.nType = "
						+ rechercheTree.DonneesRechercheTree.Type.ToString()
						+ " AND LienRechercheTreeModel.nIdRechercheTree = RechercheTree.nIdRechercheTree ORDER BY LienRechercheTreeModel.nOrder";

				iAnywhere.Data.AsaClient.AsaDataReader asaReader = (iAnywhere.Data.AsaClient.AsaDataReader)
					m_baseCatalogue.ExecuteQuery(requete, Database.returnType.DataReader);

				while (asaReader.Read())
				{
					LogCatalogue.LienRechercheTreeModel lienRechercheTreeModel = new LogCatalogue.LienRechercheTreeModel();
					lienRechercheTreeModel.DonneesLienRechercheTreeModel.IDModele = (short)asaReader.GetValue(0);
					if (lienRechercheTreeModel.DonneesLienRechercheTreeModel.IDModele != -1)
					{
						lienRechercheTreeModel.Modele = new Model();
						lienRechercheTreeModel.Modele.DonneesModel.ID = lienRechercheTreeModel.DonneesLienRechercheTreeModel.IDModele;
						adModele.Lire(lienRechercheTreeModel.Modele);
					}
					lienRechercheTreeModel.DonneesLienRechercheTreeModel.Ordre = (short)asaReader.GetValue(1);
					// The check is by model and spans all nodes, so a model linked to two nodes is
					// kept once, with the order from whichever node comes first in the input list.
					if (!parListe.Existe(lienRechercheTreeModel.Modele))
						parListe.Add(lienRechercheTreeModel);
				}
				asaReader.Close();
			}
		}

		public void Lire(LogCatalogue.ListeLienRechercheTreeModel parListe, LogCatalogue.RechercheTree parRechercheTree)
		{
			if (parRechercheTree == null) return;

			LogCatalogue.ListeRechercheTree liste = new ListeRechercheTree();
			liste.Add(parRechercheTree);
			Lire(parListe, liste);
		}
	}
}
