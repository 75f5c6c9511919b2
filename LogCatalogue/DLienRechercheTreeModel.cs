using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Problématique: on recherche à l'utilisateur des résultats classsés 
	/// par  parcours objet. Le résultat de la recherche ne fonctionne pas comme ça.
	/// Il faut interposer un objet entre la recherche et l'afficheur de résultat
	/// => l'arbre de résultat.
	/// Cet objet joue le rôle de traducteur de recherche: il sert à construire 
	/// l'arbre de résultat a partir de la table de résultat de la recherche.
	/// DLienRechercheTreeModel => ordre du niveau du noeud dans l'arbre pour un 
	/// résultat de recherche donné 
	/// </summary>
	public class DLienRechercheTreeModel
	{
		#region Variables
		/// <summary>
		/// One row of the search-to-tree translation: which model sits at which tree level (Ordre)
		/// for a given search tree. -1 ids mean unset; Ordre starts at 0.
		/// </summary>
		private short	idRechercheTree;
		private short	idModele;
		private short	ordre;			
		#endregion
		#region Constructeur
		public DLienRechercheTreeModel()
		{
			idRechercheTree = -1;
			idModele = -1;
			ordre = 0;
		}
		#endregion
		#region Accesseurs
		public short IDRechercheTree
		{
			get	{ return idRechercheTree; }
			set { idRechercheTree = value; }
		}
		
		public short IDModele
		{
			get	{ return idModele; }
			set { idModele = value; }
		}
		
		public short Ordre
		{
			get	{ return ordre; }
			set { ordre = value; }
		}
		
		#endregion
	}
}
