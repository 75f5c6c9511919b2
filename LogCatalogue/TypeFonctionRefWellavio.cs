/*
 * Two single-bit values, FonctionSimple = 1 and FonctionMultiple = 2, with no zero member.
 */
namespace LogCatalogue
{
	// -- TypeFonctionRefWellavio ----------------------------------------------------
	public	enum TypeFonctionRefWellavio
	{
		FonctionSimple	= (1 << 0)
		, FonctionMultiple = (1 << 1)
	}
}
