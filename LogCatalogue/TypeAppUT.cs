/*
 * Mounting-assembly kinds as single-bit values 1, 2 and 4, with NULL = 0 for none; the enum has no
 * Flags attribute.
 */
namespace LogCatalogue
{
	//	-- TypeAppUT ---------------------------------------------------------------
	public enum TypeAppUT
	{
		NULL						= 0
		, Montage_Poste_Simple			= (1 << 0)
		, Montage_Combinaison_1_Plus_1		= (1 << 1)
		, Montage_Combinaison_Superieur_1_Plus_1 = (1 << 2)
	}
}
