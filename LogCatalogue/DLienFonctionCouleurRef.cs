namespace LogCatalogue
{
	/// <summary>
	/// association des couleurs et fonctions  avec les références.
	/// la référence principale est forcément remplie (=> une référence)
	/// la référence de substitution peut être vide (=> plusieurs réferences)
	/// Un chois de type rosette peut être spécifié
	/// </summary>
	public class DLienFonctionCouleurRef
	{
		#region Variables
		private short id;
		private short idGamme;
		private short idFonction;
		private short idReferencePrincipale;
		private short idCouleurBase;
		private short idDesignPl;
		private short nIdLienTypeAppMontageGamme;
		private short nTypeChoixRosette;
		#endregion
		#region Constructeur
		public DLienFonctionCouleurRef()
		{
			// Every id starts at -1, the unset marker, and TypeChoixRosette starts at 0. A row
			// still showing -1 in IDReferencePrincipale does not meet the summary's rule that the
			// main reference is always filled.
			id = -1;
			idGamme = -1;
			idFonction = -1;
			idReferencePrincipale = -1;
			idCouleurBase = -1;
			idDesignPl = -1;
			nIdLienTypeAppMontageGamme = -1;
			nTypeChoixRosette = 0;

		}
		#endregion
		#region Accesseurs
		public short ID
		{
			get	{ return id;  }
			set { id = value; }
		}
		
		public short IDGamme
		{
			get	{ return idGamme;  }
			set { idGamme = value; }
		}
		
		public short IDFonction
		{
			get	{ return idFonction;  }
			set { idFonction = value; }
		}
		
		/// <summary>
		/// Required by the summary; the substitute side may be empty, this one may not.
		/// </summary>
		public short IDReferencePrincipale
		{
			get	{ return idReferencePrincipale;  }
			set { idReferencePrincipale = value; }
		}
		
		public short IDCouleurBase
		{
			get	{ return idCouleurBase;  }
			set { idCouleurBase = value; }
		}
		
		public short IDDesignPl
		{
			get	{ return idDesignPl;  }
			set { idDesignPl = value; }
		}

		public short IdLienTypeAppMontageGamme
		{
			get	{ return nIdLienTypeAppMontageGamme;  }
			set { nIdLienTypeAppMontageGamme = value; }
		}

		public short TypeChoixRosette
		{
			get	{ return nTypeChoixRosette;  }
			set { nTypeChoixRosette = value; }
		}

		
		#endregion
	}
}
