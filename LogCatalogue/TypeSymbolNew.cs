/*
 * Two members with the implicit values 0 and 1.
 */
namespace LogCatalogue
{
	//	-- TypeSymbolNew -----------------------------------------------------------
	public enum TypeSymbolNew
	{
		Type1,
		Type2
	}
}
