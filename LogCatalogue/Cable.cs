using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de Cable.
	/// </summary>
	public class Cable:ObjetEnregistrable
	{
		//***Variables de classe
		private DCable donneesCable;

		//constructeur de la classe Cable

		public Cable () 
		{
			// Every cable starts with its own empty data record, so DonneeCable is not null unless
			// set so.
			this.donneesCable = new DCable();
		}

		//fonction d'accès aux attributs de la classe

		public DCable DonneeCable 
		{
			get{return this.donneesCable;}
			set{this.donneesCable=value;}
		}
	}
}
