namespace LogCatalogue
{
	// -- TypeSpecialModele ---------------------------------------------------------
	public enum TypeSpecialModele
	{
		//	Format binaire
		Simple			= (1 << 8)
		, Couple			= (1 << 9)
		, Triplet			= (1 << 10)
		, Plage				= (1 << 11)
		, PlageAvecPos		= (1 << 12)
		, PlageAvecValeur	= (1 << 13)
		, Liste				= (1 << 14)
	}
}
