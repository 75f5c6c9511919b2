/*
 * Single-bit values SansWellavio = 1 and AvecWellavio = 2, with no zero member.
 */
namespace LogCatalogue
{
	//	-- TypeMatiere -------------------------------------------------------------
	public enum TypeMatiere
	{
		SansWellavio	= (1 << 0)
		, AvecWellavio	= (1 << 1)
	}
}
