/*
 * Filter kinds as single bits 1, 2 and 4, so distinct kinds can be OR'ed without overlap.
 */
namespace LogCatalogue
{
	//	-- TypeFiltre --------------------------------------------------------------
	public enum TypeFiltre
	{
		Tree				= (1 << 0)
		, NomCommercial		= (1 << 1)
		, Vision			= (1 << 2)
	}
}
