/*
 * Mounting codes 0 to 3 as plain values, with NULL = 0 as the default.
 */
namespace LogCatalogue
{
	//	-- TypeMontageApp ----------------------------------------------------------
	public enum TypeMontageApp
	{
		NULL			= 0
		, Encastre		= 1
		, Apparent_Bas	= 2
		, Apparent_Haut = 3
	}
}
