/*
 * Pictogram kinds with Indefini = 0 and every other member on its own bit, from 1 through 1 << 10.
 * Because the enum has no Flags attribute, ToString on a combined value prints a number rather
 * than member names.
 */
namespace LogCatalogue
{
	// -- TypePictoStructure -------------------------------------------------------
	public enum TypePictoStructure
	{
		Indefini							= 0
		, Subdivision						= (1 << 0)
		, Piece								= (1 << 1)
		, TableauDistribution				= (1 << 2)
		, FonctionWellavioDivers				= (1 << 3)
		, FonctionWellavioMATor				= (1 << 4)
		, FonctionWellavioVariation			= (1 << 5)
		, FonctionWellavioMontee				= (1 << 6)
		, FonctionWellavioDescente				= (1 << 7)
		, FonctionWellavioVoletRoulant			= (1 << 8)
		, FonctionWellavioStore				= (1 << 9)
		, FonctionWellavioChauffage			= (1 << 10)
	}
}
