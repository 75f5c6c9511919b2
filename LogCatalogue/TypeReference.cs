/*
 * Flags enum of reference kinds held in an int. Its members use bits 0 to 16 plus bits 17, 27, 28
 * and 29. Bits 18 to 26 have no named member, and bits 30 and 31 are unused. A value may carry
 * several kinds at once, so test a kind with & rather than ==.
 */
using System;

namespace LogCatalogue
{
	// -- TypeReference -------------------------------------------------------------
	[Flags]
	public enum TypeReference
	{
		/// <summary>
		/// NonDefini is 0, so HasFlag(NonDefini) is true for every value; compare it with ==
		/// instead.
		/// </summary>
		NonDefini				= 0
		, Principale				= (1 << 0)
		, Secondaire				= (1 << 1)
		, AutreMateriel				= (1 << 2)
		, Mecanisme					= (1 << 3)
		, Enjoliveur				= (1 << 4)
		, Plaque					= (1 << 5)
		, Support					= (1 << 6)
		, Preference				= (1 << 7)
		, Griffe					= (1 << 8)
		, AccessoiresDivers			= (1 << 9)
		, AutreMaterielKit			= (1 << 10)
		
		//	-- Armoire UT ------------------------
		, AccArmoireDivers		   = (1 << 11)
		, AccArmoireFermeture	   = (1 << 12)
		, AccArmoireSocle		   = (1 << 13)
		, AccArmoireGoulotte	   = (1 << 14)

        //	-- Wellavio -----------------------------
        , WellavioEnAmbiance = (1 << 15)
		, WellavioEnTableau	  = (1 << 16)

		//	-- XML -------------------------------
		, Il_reste_de_la_place_debut			 = (1 << 17)
		, Il_reste_de_la_place_fin			     = (1 << 27)
		, TypeProduitPosteSimple				 = (1 << 28)
		, TypeProduitCombinaison     			 = (1 << 29)
	}
}
