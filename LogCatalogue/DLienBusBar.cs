/*
 * Plain record of three short ids, tying IDBusBar to IDMecanique and IDbusBarIcc. Each id starts
 * at -1, and the class offers no copy method.
 */
namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DLienBusBar.
	/// </summary>
	public class DLienBusBar
	{
		private short idBusBar;
		private short idMecanique;
		private short idBusBarIcc;

		public DLienBusBar()
		{
			idBusBar = -1;
			idMecanique = -1;
			idBusBarIcc = -1;
		}

		public short IDBusBar
		{
			get{return idBusBar;}
			set{idBusBar=value;}
		}

		public short IDMecanique
		{
			get{return idMecanique;}
			set{idMecanique=value;}
		}

		public short IDbusBarIcc
		{
			get{return idBusBarIcc;}
			set{idBusBarIcc=value;}
		}
	}
}
