/*
 * Storable wrapper around a DBusBarIcc data record, which is created with the object and can be
 * replaced through DonneesBusBarIcc; the wrapper adds no behaviour.
 */
using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de BusBarIcc.
	/// </summary>
	public class BusBarIcc : ObjetEnregistrable
	{
		#region Membres privés
		private DBusBarIcc	donneesBusBarIcc;
		#endregion

		#region Constructeur
		public BusBarIcc()
		{
			donneesBusBarIcc = new DBusBarIcc();
		}
		#endregion

		#region Accesseurs
		public DBusBarIcc DonneesBusBarIcc
		{
			get { return donneesBusBarIcc; }
			set { donneesBusBarIcc = value; }
		}
		#endregion
	}
}
