/*
 * Two single-bit values, PourCombinaison = 1 and PourPosteSimple = 2, that do not overlap, so both
 * can be set in one value.
 */
namespace LogCatalogue
{
	// -- TypeFonctionCombinaison -------------------------------------------------
	public enum TypeFonctionCombinaison
	{
		PourCombinaison	= (1 << 0)
		, PourPosteSimple	= (1 << 1)
	}
}
