/*
 * Holds the link between IDFonction and IDGamme, with three file names, a description and two
 * short codes. Copie builds a new link that keeps the file names, the description and the codes
 * but sets both ids to -1, so the copy is not tied to the source pair. Clone simply returns
 * Copie's result.
 */
using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DLienGammeFonction.
	/// </summary>
	public class DLienGammeFonction: ICloneable
	{
		private short idFonction;
		private short idGamme;
		private string fichierNotice;
		private string fichierSchema;
		private string fichierImage;	   //  Fiche Menu
		private string descriptif;
		private short	nFonctionCombinaison;
		private short	nTypeFormeMecanisme;


		public DLienGammeFonction()
		{
			// The ids start at -1, the strings at empty and the two codes at 0, so no string
			// property returns null on a new link.
			idFonction = -1;
			idGamme = -1;
			fichierNotice = "";
			fichierSchema = "";
			this.fichierImage  = "";
			this.descriptif = "";
			this.nFonctionCombinaison = 0;
			this.nTypeFormeMecanisme = 0;

		}

		public short IDFonction
		{
			get{return idFonction;}
			set{idFonction = value;}
		}

		public short IDGamme
		{
			get{return idGamme;}
			set{idGamme = value;}
		}

		public short FonctionCombinaison
		{
			get{return nFonctionCombinaison;}
			set{nFonctionCombinaison = value;}
		}

		public short TypeFormeMecanisme
		{
			get{return nTypeFormeMecanisme;}
			set{nTypeFormeMecanisme = value;}
		}

		public string FichierNotice
		{
			get{return fichierNotice;}
			set{fichierNotice = value;}
		}

		public string FichierSchema
		{
			get{return fichierSchema;}
			set{fichierSchema = value;}
		}

		public string FichierImage  //  Fiche Menu
		{
			get {return fichierImage;}
			set {fichierImage = value;}
		}

		public string Descriptif
		{
			get {return descriptif;}
			set {descriptif = value;}
		}

		public object Copie()
		{
			DLienGammeFonction dretour = new DLienGammeFonction();

			dretour.IDGamme = -1;
			dretour.IDFonction = -1;
			dretour.FichierNotice = fichierNotice;
			dretour.FichierSchema  = fichierSchema ;
			dretour.FichierImage  = fichierImage ;
			dretour.Descriptif  = descriptif ;
			dretour.FonctionCombinaison = nFonctionCombinaison;
			dretour.TypeFormeMecanisme = nTypeFormeMecanisme;
			return dretour;
		}

		public object Clone ()
		{
			// Clone and Copie always give the same result, so any change to the copy rules belongs
			// in Copie.
			return this.Copie ();
    }
	}
}
