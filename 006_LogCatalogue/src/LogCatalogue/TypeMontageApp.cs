namespace LogCatalogue
{
	//	-- TypeMontageApp ----------------------------------------------------------
	public enum TypeMontageApp
	{
		Encastre		= 1
		, Apparent_Bas	= 2
		, Apparent_Haut = 3
	}
}
