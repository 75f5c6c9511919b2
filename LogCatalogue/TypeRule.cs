/*
 * Comparison operators coded 0 to 4, with InferieurOuEgal as the default value.
 */
namespace LogCatalogue
{
	// -- TypeRule ------------------------------------------------------------------
	public enum TypeRule
	{
		InferieurOuEgal		= 0
		, Inferieur			= 1
		, Egal				= 2
		, SuperieurOuEgal	= 3
		, Superieur			= 4
	}
}
