using System;
using System.Collections;
using System.Globalization;

using iAnywhere.Data.AsaClient;

using LogBase;
using LogPreference;
using LogCatalogue;
using LogASA;


namespace LogCataloguePersistance
{
	/// <summary>
	/// Description résumée de ADLienRechercheTreeModelPersistance.
	/// Classe d'accès physique permettant de remplir/mettre à jour des instances de la classe LienRechercheTreeModel.
	/// Cette classe peut contenir des données persistantes (en base) mais aussi en mémoire.
	/// </summary>
	public static class ADLienRechercheTreeModelPersistance
	{
		/// <summary>
		/// Table contenant les instances de la classe LienRechercheTreeModel.
		/// Elle permet de tester si une instance a déjà été instanciée.
		/// </summary>
		private static Hashtable m_lienRechercheTreeModelTable = new Hashtable();
		

		/// <summary>
		/// Méthode principale de recupération d'un objet de type LienRechercheTreeModel
		/// </summary>
		/// <param name="idRechercheTree">Numéro supérieur du lien</param>
		/// <param name="idModel">Numéro inférieur du lien</param>
		/// <returns>le lien créé s'il n'existait pas dans la table de hashage, sinon l'instance d'origine</returns>
		public static LienRechercheTreeModel GetLienModelTreeRecherche(Int16 idRechercheTree, Int16 idModel )
		{
			LienRechercheTreeModel lLienCatalogueModel;
			int                    lIntegerValue;
			
			// Both ids go into one int key: idRechercheTree is shifted left by Const.KEY_SIZE bits
			// and idModel is added. Two pairs get distinct keys only while idModel is non-negative
			// and fits in KEY_SIZE bits.
			lIntegerValue = System.Convert.ToInt32((idRechercheTree << Const.KEY_SIZE) + idModel);

			// Lookup and Add run under one lock, so two threads asking for the same pair get one
			// instance. Hashtable.Add would throw on a duplicate key if both threads added it.
			lock (m_lienRechercheTreeModelTable.SyncRoot)
			{
				lLienCatalogueModel = (LienRechercheTreeModel) m_lienRechercheTreeModelTable[ lIntegerValue ];
				if (lLienCatalogueModel == null)
				{
					lLienCatalogueModel = new LienRechercheTreeModel();
					lLienCatalogueModel.DonneesLienRechercheTreeModel.IDModele = idModel;
					lLienCatalogueModel.DonneesLienRechercheTreeModel.IDRechercheTree = idRechercheTree;
					m_lienRechercheTreeModelTable.Add(lIntegerValue, lLienCatalogueModel);
				}
			}
			return lLienCatalogueModel;
		}


		/// <summary>
		/// Lire une liste de liens Modèle-RechercheTree à partir d'une liste de fonctions arborescentes
		/// </summary>
		/// <param name="parListe"></param>
		/// <param name="parListeRechercheTree"></param>
		public static void Lire( ListeLienRechercheTreeModel parListe, ListeRechercheTree parListeRechercheTree, Database baseCatalogue, CultureInfo cultureInfo )
		{
            // A null tree list adds nothing to parListe.
            if (parListeRechercheTree == null)
            {
                return;    
            }
            
            String lTexte, lRequeteSQL;
			AsaDataReader lReader;
			LienRechercheTreeModel lLienRechercheTreeModel;
			
			foreach ( RechercheTree lRechercheTree in parListeRechercheTree )
			{
				lTexte = lRechercheTree.DonneesRechercheTree.Texte.Replace("'", "''");
				lRequeteSQL = "SELECT DISTINCT LienRechercheTreeModel.nIdModel, LienRechercheTreeModel.nOrder, LienRechercheTreeModel.nIdRechercheTree "
                    + "FROM LienRechercheTreeModel, RechercheTree "
                    + "WHERE RechercheTree.szValue = '"
                    + lTexte
                    + "' AND RechercheTree.nLevel = " + lRechercheTree.DonneesRechercheTree.Niveau 
                    + " AND RechercheTree.nType = " + lRechercheTree.DonneesRechercheTree.Type
                    + " AND LienRechercheTreeModel.nIdRechercheTree = RechercheTree.nIdRechercheTree "
                    + "ORDER BY LienRechercheTreeModel.nOrder";

				lReader = ( AsaDataReader ) baseCatalogue.ExecuteQuery( lRequeteSQL, Database.returnType.DataReader );
			
				while( lReader.Read() )
				{
					// Column 2 is nIdRechercheTree and column 0 is nIdModel. The unboxing casts
					// need both columns to come back as Int16.
					lLienRechercheTreeModel = GetLienModelTreeRecherche( (Int16) lReader.GetValue( 2 ), (Int16) lReader.GetValue( 0 ) );
					if( lLienRechercheTreeModel.DonneesLienRechercheTreeModel.IDModele != ObjetEnregistrable.IdNonDefini )
					{
						lLienRechercheTreeModel.Modele = ADModelPersistance.GetModelByID( lLienRechercheTreeModel.DonneesLienRechercheTreeModel.IDModele );
						ADModelPersistance.Lire( lLienRechercheTreeModel.Modele, baseCatalogue);
					}
					
					// The instance is shared, so Ordre takes whatever the last row read for this
					// pair held.
					lLienRechercheTreeModel.DonneesLienRechercheTreeModel.Ordre = (short) lReader.GetValue( 1 );

					// The list is deduplicated by model: a model already reached through another
					// tree is not added a second time.
					if( !parListe.Existe( lLienRechercheTreeModel.Modele ) )
					{
						parListe.Add(lLienRechercheTreeModel);
					}
				}
				lReader.Close();
			}
		}


		/// <summary>
		/// Lire une liste de liens Modèle-RechercheTree à partir d'une fonction arborescente
		/// </summary>
		/// <param name="parListe"></param>
		/// <param name="parRechercheTree"></param>
		public static void Lire( ListeLienRechercheTreeModel parListe, RechercheTree parRechercheTree, Database baseCatalogue, CultureInfo cultureInfo )
		{
			if( parRechercheTree == null )
			{
				return;
			}
			ListeRechercheTree lListeRechercheTree = new ListeRechercheTree();
			lListeRechercheTree.Add( parRechercheTree );
			Lire( parListe, lListeRechercheTree, baseCatalogue, cultureInfo );
		}
	}
}
