/*
 * Wraps a bus bar's data record together with an optional link list. A new instance starts with
 * empty data and no links.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	public class BusBar : ObjetEnregistrable, ICloneable
	{
		private DBusBar donneesBusBar;
		private ListeLienBusBar listeLienBusBar;

		public BusBar()
		{
			donneesBusBar = new DBusBar();
			listeLienBusBar = null;
		}

		public DBusBar DonneesBusBar
		{
			get{return donneesBusBar; }
			set{donneesBusBar = value;}
		}

		public ListeLienBusBar ListeLienBusBar
		{
			get{return listeLienBusBar; }
			set{listeLienBusBar = value;}
		}

		public object Clone() {
			BusBar laBusBar = new BusBar();
			// The clone gets a copy of the data record only, and its link list stays null.
			laBusBar.DonneesBusBar = this.donneesBusBar.Clone() as DBusBar;
			return laBusBar;
		}
	}
}
