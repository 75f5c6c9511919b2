/*
 * Units: Piece is 0, and Metre, Paire and Jeu take 1, 2 and 3 implicitly.
 */
namespace LogCatalogue
{
	//	-- TypeUnite ---------------------------------------------------------------
	public enum TypeUnite
	{
		Piece = 0
		, Metre
		, Paire
		,Jeu
	}
}
