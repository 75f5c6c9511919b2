/*
 * A plain data row for a Gamme, holding its own ID, an IDTypeMontage link, name, label, image and
 * description file names, type and order. Clone produces an unsaved copy: the descriptive fields
 * are copied while both IDs go back to -1.
 */
using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DGamme.
	/// </summary>
	public class DGamme : ICloneable
	{
		#region Variables
		private short id;
		private short idTypeMontage;
		private string nom;
		private string libelle;
		private string fichierImage;
		private string fichierDescriptif;
		private short type;
		private short ordre;
		#endregion
		#region Constructeur
		public DGamme()
		{
			// -1 marks an ID that is not set yet, and the text fields start as String.Empty rather
			// than null.
			id					= -1;
			idTypeMontage		= -1;
			nom					= String.Empty;
			libelle				= String.Empty;
			fichierImage		= String.Empty;
			fichierDescriptif	= String.Empty;
			type				= 0;
			ordre				= 0;
		}

		#endregion
		#region Accesseurs
		public short ID
		{
			get	{ return id; }
			set { id = value; }
		}
		
		public short IDTypeMontage
		{
			get	{ return idTypeMontage; }
			set { idTypeMontage = value; }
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
		
		public string FichierImage
		{
			get	{ return fichierImage; }
			set { fichierImage = value; }
		}
		
		public string FichierDescriptif
		{
			get	{ return fichierDescriptif; }
			set { fichierDescriptif = value; }
		}
		
		public short Type
		{
			get	{ return type; }
			set { type = value; }
		}
		
		public short Ordre
		{
			get	{ return ordre; }
			set { ordre = value; }
		}
		
		#endregion
		#region Méthodes

		public object Clone()
		{
			//allocation du nouvel objet
			DGamme lRetour = new DGamme();
			//Recopie des propriétées de l'objet qui clone
			lRetour.ID = -1; //car il faut générer un nouvel id pour la gamme clonée
			// The IDTypeMontage link is dropped as well, so the caller must set it again before
			// the copy refers to any type.
			lRetour.IDTypeMontage = -1;
			lRetour.Nom = nom;
			lRetour.Libelle = libelle;
			lRetour.FichierImage = fichierImage;
			lRetour.FichierDescriptif = fichierDescriptif;
			lRetour.Type = type;
			lRetour.Ordre = ordre;
			return lRetour;
		}
		#endregion
	}
}
