/*
 * Record for a material: identifier, range identifier, name, label, image and description file
 * names, a type code and an order value. Text fields start as String.Empty, identifiers at -1 and
 * the numbers at 0.
 */
using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DMatiere.
	/// </summary>
	public class DMatiere : ICloneable
	{
		private short id;
		private short idGamme;
		private string nom;
		private string libelle;
		private string fichierImage;
		private string fichierDescriptif;
		private short type;
		private short ordre;

		#region Constructeurs
		public DMatiere()
		{
			id = -1;
			idGamme= -1;
			nom = string.Empty;
			libelle = string.Empty;
			fichierImage = string.Empty;
			fichierDescriptif = string.Empty;
			type = 0;
			ordre = 0;
		}
		#endregion
	
		#region Propriétés 
		public short ID
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}

		public short IDGamme 
		{
			get
			{
				return this.idGamme;
			}
			set
			{
				this.idGamme = value;
			}
		}
		
		public string Nom 
		{
			get
			{
				return this.nom;
			}
			set
			{
				this.nom = value;
			}
		}

		public string Libelle
		{
			get
			{
				return this.libelle;
			}
			set
			{
				this.libelle = value;
			}
		}

		public string FichierImage
		{
			get
			{
				return this.fichierImage;
			}
			set
			{
				this.fichierImage = value;
			}
		}

		public string FichierDescriptif
		{
			get
			{
				return this.fichierDescriptif;
			}
			set
			{
				this.fichierDescriptif = value;
			}
		}

		public short Type
		{
			get
			{
				return this.type;
			}
			set
			{
				this.type = value;
			}
		}

		public short Ordre
		{
			get
			{
				return this.ordre;
			}
			set
			{
				this.ordre = value;
			}
		}
		#endregion
		#region << METHODES >>
		/// <summary>
		/// The clone keeps every descriptive field but resets both ID and IDGamme to -1. For
		/// example, a material with ID 12 in range 3 clones to one with ID -1 and IDGamme -1. It
		/// has no identity or range until a caller assigns them.
		/// </summary>
		public object Clone()
		{
			DMatiere unClone = new DMatiere();
			unClone.ID = -1;
			unClone.IDGamme = -1;
			unClone.Nom = this.nom;
			unClone.Libelle= this.libelle;
			unClone.FichierImage= this.fichierImage;
			unClone.FichierDescriptif = this.fichierDescriptif;
			unClone.Type= this.type;
			unClone.Ordre= this.ordre;
			return unClone;
		}
		#endregion
	}
}
