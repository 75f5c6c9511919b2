using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DCouleur.
	/// </summary>
	public class DCouleur : System.ICloneable
	{
		private Int16 id;
		private Int16 idGamme;
		private Int16 idMatiere;
		private Int16 idDesignP;
		private Int16 idCouleurWellavioDefaut;
		private Int16 idCouleurBase;
		private string fichierImage;
		private Int16 type;
		private Int16 ordre;
				
		/// <summary>
		/// Every id field starts at -1, FichierImage starts empty, and Type and Ordre start at 0.
		/// </summary>
		public DCouleur()
		{
			id = -1;
            idGamme = -1;
            idMatiere = -1;
            idDesignP = -1;
            idCouleurWellavioDefaut = -1;
            idCouleurBase = -1;
            fichierImage = "";
            type = 0;
            ordre = 0;
		}

		/// <summary>
		/// Id de la couleur
		/// </summary>
		public Int16 ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
		
		/// <summary>
		/// Id de la gamme
		/// </summary>
		public Int16 IDGamme
		{
			get
			{
				return idGamme;
			}
			set
			{
				idGamme = value;
			}
		}

		/// <summary>
		/// Id matière
		/// </summary>
		public Int16 IDMatiere
		{
			get
			{
				return idMatiere;
			}
			set
			{
				idMatiere = value;
			}
		}

		/// <summary>
		/// Id design
		/// </summary>
		public Int16 IDDesignP
		{
			get
			{
				return idDesignP;
			}
			set
			{
				idDesignP = value;
			}
		}

		/// <summary>
		/// Id de la couleur de base
		/// </summary>
		public Int16 IDCouleurBase
		{
			get
			{
				return idCouleurBase;
			}
			set
			{
				idCouleurBase = value;
			}
		}

		/// <summary>
		/// Image de la couleur
		/// </summary>
		public string FichierImage
		{
			get
			{
				return fichierImage;
			}
			set 
			{
				fichierImage = value;
			}
		}
		
		/// <summary>
		/// Attribut du type d'une couleur
		/// </summary>
		public Int16 Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}
		
		/// <summary>
		/// Id de la couleur Wellavio par défaut
		/// </summary>
		public Int16 IDCouleurWellavioDefaut
		{
			get
			{
				return idCouleurWellavioDefaut;
			}
			set
			{
				idCouleurWellavioDefaut = value;
			}
		}
		
		/// <summary>
		/// Ordre de la couleur
		/// </summary>
        public Int16 Ordre
		{
			get
			{
				return ordre;
			}
			set
			{
				ordre = value;
			}
		}

		/// <summary>
		/// Obtenir une copie interne de l'objet
		/// </summary>
		public object Clone()
		{
			// The clone never carries an id over: ID and every ID field stay -1. Only
			// FichierImage, Type and Ordre come from this object, so the copy holds no gamme,
			// matière, design, base or default colour id.
			DCouleur dc = new DCouleur();
			
			// These assignments repeat the constructor's defaults. While the constructor keeps -1,
			// dropping them changes nothing.
			dc.ID = -1;
			dc.IDGamme = -1;
            dc.IDMatiere = -1;
            dc.IDDesignP = -1;
            dc.IDCouleurWellavioDefaut = -1;
            dc.IDCouleurBase = -1;
            dc.FichierImage = fichierImage;
            dc.Type = type;
            dc.Ordre = ordre;

			return dc;
		}
	}
}
