/*
 * Device-composition kinds as six single bits with values 1 to 32. No member has the value 0, so
 * the default value matches none of them.
 */
namespace LogCatalogue
{
	//	-- TypeTypeAppareilUT ------------------------------------------------------
	public enum TypeTypeAppareilUT
	{
		Complet						 = (1 << 0)
		, Mecanisme_Plus_Set_Recouvrement	= (1 << 1)
		, Mecanisme_Plus_Enjoliveur		= (1 << 2)
		, Ligne_Tete					= (1 << 3)
		, Plaque_Plus_Support			= (1 << 4)
		, Mecanisme_Plus_Ligne_Tete		= (1 << 5)
	}
}
