/*
 * Reference states, with NonDefini = -1 placed below the 0-based codes.
 */
namespace LogCatalogue
{
	//	-- TypeEtatReference -------------------------------------------------------
	public enum TypeEtatReference
	{
		NonDefini	= -1
		, Nouveau	= 0
		, Actif		= 1
		, Retire	= 2
	}
}
