/*
 * Finish kinds numbered 1 to 3 as plain sequential codes, not bits.
 */
namespace LogCatalogue
{
	public enum TypeFinition
	{
		Classique			= 1
        , Wellavio				= 2
        , Invisible			= 3
    }
}
