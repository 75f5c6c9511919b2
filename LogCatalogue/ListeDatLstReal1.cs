using System.Collections ;

namespace LogCatalogue
{
	public class ListeDatLstReal1 :  ArrayList
	{

		public ListeDatLstReal1()
			: base()
		{				
		}

		#region Rechercher(short parIDModel)
		/// <summary>
		/// Fonction pour rechercher un élement dans la liste grâce à son ID.
		/// </summary>
		/// <param name="parIDModel">l'ID du modèle qu'on cherche</param>
		/// <returns></returns>
		public DatLstReal1 Rechercher(short parIDModel)
		{
			// Linear scan that returns the first match on IDModel, or null if none. An element
			// that is not a DatLstReal1 throws InvalidCastException.
			foreach(DatLstReal1 datLstReal1 in this)
			{
				if(datLstReal1.DonneesDatLstReal1.IDModel==parIDModel)
				{
					return datLstReal1;
				}
			}

			return null ;
		}
		#endregion

	}
}
