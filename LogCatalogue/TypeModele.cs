/*
 * Value-type codes as single bits 0 to 7. They stay below 1 << 8, where TypeSpecialModele's values
 * begin, so the two sets of bits do not overlap.
 */
using System;

namespace LogCatalogue
{
	// -- TypeModele ----------------------------------------------------------------
	public enum TypeModele
	{
		Long		= (1 << 0)
		, Float		= (1 << 1)
		, Binaire	= (1 << 2)
		, Booleen	= (1 << 3)
		, Rectangle	= (1 << 4)
		, Chaine	= (1 << 5)
		, DateTime	= (1 << 6)
		, Short		= (1 << 7)
	}
}
