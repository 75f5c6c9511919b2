using System;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de BusBarIcc.
	/// </summary>
	public class BusBarIcc : ObjetEnregistrable, ICloneable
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

		#region Méthodes

		public object Clone()
		{
			//allocation du nouvel objet
			BusBarIcc lRetour = new BusBarIcc();
			//Recopie des données encapsulées
			lRetour.DonneesBusBarIcc = donneesBusBarIcc.Clone() as DBusBarIcc;
			return lRetour;
		}

		#endregion
	}
}
