/*
 * Function codes for catalogue items, stored as plain integers rather than bits. The values 0 to
 * 15 are general and product-family kinds, 40 and 50 are PlaquePosteSimple and
 * PlaqueCombinaison_1plus1, and 111 to 144 are the flush combinations. The gaps between these
 * groups have no members.
 */
using System;

namespace LogCatalogue
{
	// -- TypeFonction --------------------------------------------------------------
	public enum TypeFonction
	{
		/// <summary>
		/// Each flush combination code puts the two numbers of its name after a leading 1, so _2x3
		/// is 100 + 2 × 10 + 3 = 123; both numbers run from 1 to 4. These are not bit values, so
		/// OR-ing two codes does not give a meaningful member.
		/// </summary>
		Standard		= 0
		, DemiPoste		= 1
		, Double		= 2
		, WellavioUT		= 3
		, Plaque		= 4
		, Goulotte		= 5
		, Griffe		= 6
		, SansCouleur	= 7
		, Reserve8		= 8
		, Reserve9		= 9
		, WellavioSysteme	= 10

		//NON pour listArticle.... mais vue catalogueWellavio
		, WellavioAmbiance	= 11
		, WellavioTableau	= 12

		, WellavioAmbianceModulaire			= 13
		, WellavioAmbianceModulaireAvecOptimisation	= 14
		, WellavioSystemeNonModulaire			= 15

		//	-- Plaque -----------------------------------------
		, PlaquePosteSimple	= 40

		//	-- Combinaison ------------------------------------
		, PlaqueCombinaison_1plus1	= 50

		//	-- Combinaisons encastrees ------------------------
		
		// 1xn
		, PlaqueCombinaisonEncastree_1x1	= 111
		, PlaqueCombinaisonEncastree_1x2	= 112
		, PlaqueCombinaisonEncastree_1x3	= 113
		, PlaqueCombinaisonEncastree_1x4	= 114

		// 2xn
		, PlaqueCombinaisonEncastree_2x1	= 121
		, PlaqueCombinaisonEncastree_2x2	= 122
		, PlaqueCombinaisonEncastree_2x3	= 123
		, PlaqueCombinaisonEncastree_2x4	= 124

		// 3xn
		, PlaqueCombinaisonEncastree_3x1	= 131
		, PlaqueCombinaisonEncastree_3x2	= 132
		, PlaqueCombinaisonEncastree_3x3	= 133
		, PlaqueCombinaisonEncastree_3x4	= 134

		// 4xn
		, PlaqueCombinaisonEncastree_4x1	= 141
		, PlaqueCombinaisonEncastree_4x2	= 142
		, PlaqueCombinaisonEncastree_4x3	= 143
		, PlaqueCombinaisonEncastree_4x4	= 144
	}
}
