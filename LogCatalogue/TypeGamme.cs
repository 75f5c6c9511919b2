/*
 * Flags enum stored in a ushort with bits 0 to 11 assigned, so every combination fits and the full
 * set is 4095. There is no zero member, so an empty set prints as 0.
 */
using System;

namespace LogCatalogue
{
	// -- TypeGamme -----------------------------------------------------------------
	[Flags]
	public enum TypeGamme : ushort
	{
		Plaque				= (1 << 0)
		, Griffe			= (1 << 1)
		, Support			= (1 << 2)
		, FinitionLongue	= (1 << 3)
		, Matiere			= (1 << 4)
		, DesignP			= (1 << 5)
		, FinitionCourte	= (1 << 6)
		, CompositionCouleur= (1 << 7)
		, WellavioUT			= (1 << 8)
		, Enjoliveur		= (1 << 9)
		, AutresProduitsWellavio = (1 << 10)
		, ChoixForme		= (1 << 11)
	}
}
