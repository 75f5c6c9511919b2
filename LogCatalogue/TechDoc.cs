/*
 * A saveable technical document wrapping a DTechDoc data object that the constructor creates.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// notice technique
	/// </summary>
	public class TechDoc : ObjetEnregistrable, ICloneable
	{
		#region Membres privés
		private DTechDoc	donneesTechDoc;
		#endregion

		#region Constructeur
		public TechDoc()
		{
			donneesTechDoc = new DTechDoc();
		}
		#endregion

		#region Accesseurs
		public DTechDoc DonneesTechDoc
		{
			get { return donneesTechDoc; }
			set { donneesTechDoc = value; }
		}
		#endregion

		#region Méthodes

		/// <summary>
		/// The copy gets its own DTechDoc from DTechDoc.Clone rather than sharing the original data
		/// object.
		/// </summary>
		public object Clone()
		{
			//allocation du nouvel objet
			TechDoc lRetour = new TechDoc();
			//Recopie des données encapsulées
			lRetour.DonneesTechDoc = donneesTechDoc.Clone() as DTechDoc;
			return lRetour;
		}
		#endregion
	}
}
