/*
 * Colour-target kinds numbered 1 to 5; no member has the value 0, the enum's default.
 */
namespace LogCatalogue
{
	//	-- TypeCouleur ---------------------------------------------------------------
	public enum TypeCouleur
    {
		Enjoliveur		= 1
		, Plaque		= 2
		, Wellavio			= 3
        , Insert		= 4
        , EnjoliveurMetal = 5
	}
}
