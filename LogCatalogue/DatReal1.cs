/*
 * A saveable wrapper that pairs a DDatReal1 data row with the Model and Reference it belongs to.
 * Clone copies the data row but shares the two linked objects.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DatReal1.
	/// </summary>
	public class DatReal1 : ObjetEnregistrable, ICloneable
	{
		#region Membres Privés
		/// <summary>
		/// Only the data row is created by the constructor; modele and reference stay null until
		/// assigned.
		/// </summary>
		private DDatReal1 donneesDatReal1;
		private Model modele;
		private Reference reference;

		#endregion

		#region Constructeur
		public DatReal1()
		{
			donneesDatReal1 = new DDatReal1();
		}
		#endregion

		#region Accesseurs
		public DDatReal1 DonneesDatReal1
		{
			get { return donneesDatReal1; }
			set { donneesDatReal1 = value; }
		}

		public Model Modele
		{
			get { return modele; }
			set { modele = value; }
		}

		public Reference Reference
		{
			get { return reference; }
			set { reference = value; }
		}
		#endregion

		#region Méthodes

		public object Clone()
		{
			//allocation du nouvel objet
			DatReal1 lRetour = new DatReal1();
			//Recopie des données encapsulées
			lRetour.DonneesDatReal1 = donneesDatReal1.Clone() as DDatReal1;
			//Recopie des objets encapsulés
			if(Modele != null)
			{
				// The same Model instance is assigned, not a copy, and the Reference below is
				// shared in the same way.
				lRetour.Modele = modele;
			}
			if(this.Reference != null)
			{
				lRetour.Reference = reference;
			}

			return lRetour;
		}
		#endregion
	}
}
