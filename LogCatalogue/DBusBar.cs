/*
 * Plain record of a bus bar's settings: mostly short values, plus a picture file name in vignette.
 * Every short field starts at -1 and vignette starts as an empty string. Clone builds a fresh
 * record that carries over every setting except the id, which it sets to -1, so the copy never
 * shares the original's id.
 */
using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DBusBar.
	/// </summary>
	public class DBusBar : ICloneable
	{
		private short idBusBar;
		private short systeme;
		private short montageBarres;
		private short hauteurBarres;
		private short largeurBarres;
		private short nbPole;
		private short entraxe;
		private short nbBarresParPole;
		private short intensite;
		private String vignette;
		private short encloseUsed;
		private short type;

		public DBusBar ()
		{
			// Each short starts at -1 here, sizes and counts included, so code reading a fresh
			// record sees -1 rather than 0 for any value not yet set.
			idBusBar = -1;
			systeme = -1;
			montageBarres = -1;
			hauteurBarres = -1;
			largeurBarres = -1;
			nbPole = -1;
			entraxe = -1;
			nbBarresParPole = -1;
			intensite = -1;
			vignette = "";
			encloseUsed = -1;
			type = -1;
		}

		public short ID
		{
			get{return idBusBar;}
			set{idBusBar=value;}
		}

		public short Systeme
		{
			get{return systeme;}
			set{systeme=value;}
		}

		public short MontageBarres
		{
			get{return montageBarres;}
			set{montageBarres=value;}
		}

		public short HauteurBarres
		{
			get{return hauteurBarres;}
			set{hauteurBarres=value;}
		}

		public short LargeurBarres
		{
			get{return largeurBarres;}
			set{largeurBarres=value;}
		}

		public short NbPole
		{
			get{return nbPole;}
			set{nbPole=value;}
		}

		public short Entraxe
		{
			get{return entraxe;}
			set{entraxe=value;}
		}

		public short NbBarresParPole
		{
			get{return nbBarresParPole;}
			set{nbBarresParPole=value;}
		}

		public short Intensite
		{
			get{return intensite;}
			set{intensite=value;}
		}

		public string Vignette
		{
			get{return vignette;}
			set{vignette=value;}
		}

		public short EncloseUsed
		{
			get{return encloseUsed;}
			set{encloseUsed=value;}
		}

		public short Type
		{
			get{return type;}
			set{type=value;}
		}
	
		public object Clone() 
		{
			DBusBar laDBusBar = new DBusBar();
			// The constructor has already set -1, so this line only restates the id reset;
			// removing it would not change the result.
			laDBusBar.idBusBar = -1;
			laDBusBar.systeme = this.Systeme;
			laDBusBar.montageBarres = this.MontageBarres;
			laDBusBar.hauteurBarres = this.HauteurBarres;
			laDBusBar.largeurBarres = this.LargeurBarres;
			laDBusBar.nbPole = this.NbPole;
			laDBusBar.entraxe = this.Entraxe;
			laDBusBar.nbBarresParPole = this.nbBarresParPole;
			laDBusBar.intensite = this.Intensite;
			// Strings are immutable, so sharing the vignette reference behaves the same as copying
			// it.
			laDBusBar.vignette = this.vignette;
			laDBusBar.encloseUsed = this.encloseUsed;
			laDBusBar.type = this.Type;

			return laDBusBar;
		}
	}
}
