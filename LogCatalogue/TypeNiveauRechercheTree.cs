/*
 * Search levels numbered 1 to 3; there is no member for 0, the default.
 */
namespace LogCatalogue
{
	// -- TypeNiveauRechercheTree --------------------------------------------------
	public enum TypeNiveauRechercheTree
	{
		FamilleProduit				= 1
		, SerieProduit				= 2
		, FonctionProduit			= 3
	}
}
