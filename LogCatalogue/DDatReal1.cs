/*
 * A plain data row holding a float value keyed by an IDModel and an IDReference. Both keys are -1
 * until set, and a Clone copies all three fields.
 */
using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DDatReal1.
	/// </summary>
	public class DDatReal1 : ICloneable
	{
		#region Membres privés
		private short idModel;
		private short idReference;
		private float valeur;
		#endregion

		#region Constructeur
		public DDatReal1()
		{
			idModel = -1;
			idReference = -1;
			valeur = 0;
		}
		#endregion

		#region Accesseurs
		public short IDModel
		{
			get	{ return idModel; }
			set { idModel = value; }
		}

		public short IDReference
		{
			get	{ return idReference; }
			set { idReference = value; }
		}

		public float Valeur
		{
			get	{ return valeur; }
			set { valeur = value; }
		}

		#endregion

		#region Méthodes

		/// <summary>
		/// Unlike the clones that reset their ID, this one keeps both keys, so the copy carries the
		/// same IDModel and IDReference.
		/// </summary>
		public object Clone()
		{
			//allocation du nouvel objet
			DDatReal1 lRetour = new DDatReal1();
			//Recopie des propriétées de l'objet qui clone
			lRetour.IDModel = idModel;
			lRetour.IDReference = idReference;
			lRetour.Valeur = valeur;
			return lRetour;
		}
	}

	#endregion
}
