/*
 * A plain data row for a category with ID, name, label and a short type, defaulting to -1 or
 * empty, plus a Clone.
 */
using LogBase;
using System;

namespace LogCatalogue
{
	#region DCategorie
	
	/// <summary>
	/// Description résumée de DCategorie.
	/// </summary>
	public class DCategorie : ICloneable
	{
		#region Variables
		private short	id;
		private string	nom;
		private string	libelle;
		private short	type;			
		#endregion
		#region Constructeur
		public DCategorie()
		{
			id = -1; 
			nom = "";
			libelle = "";
			type = -1;
		}
		#endregion
		#region Accesseurs
		public short ID
		{
			get	{ return id; }
			set { id = value; }
		}
		
		public string Nom
		{
			get	{ return nom; }
			set { nom = value; }
		}
		
		public string Libelle
		{
			get	{ return libelle; }
			set { libelle = value; }
		}

		public short Type
		{
			get	{ return type; }
			set { type = value; }
		}
		

		#endregion
		#region Méthodes

		/// <summary>
		/// Copies Libelle, Nom and Type only; the copy's ID stays at -1 from its constructor.
		/// </summary>
		public object Clone()
		{
			//allocation du nouvel objet
			DCategorie lRetour = new DCategorie();
			//Recopie des propriétées de l'objet qui clone
			lRetour.Libelle = libelle;
			lRetour.Nom = nom;
			lRetour.Type = type;
			return lRetour;
		}


		#endregion
	}

	#endregion
}
