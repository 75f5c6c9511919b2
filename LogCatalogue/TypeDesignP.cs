/*
 * Two single-bit values, 1 and 2, with no zero member.
 */
namespace LogCatalogue
{
	// -- TypeDesignP ---------------------------------------------------------------
	public enum TypeDesignP
	{
		SansInsert	= (1 << 0)
		, AvecInsert= (1 << 1)
	}
}
