/*
 * Mechanism shapes as four single bits with values 1, 2, 4 and 8; no member has the value 0.
 */
namespace LogCatalogue
{
	//	-- TypeFormeMecanisme ------------------------------------------------------
	public enum TypeFormeMecanisme
	{
		RosetteDiametre43	= (1 << 0)
		, RosetteDiametre58	= (1 << 1)
		, ApparentBas		= (1 << 2)
		, ApparentHaut		= (1 << 3)
	}
}
