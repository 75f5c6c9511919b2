/*
 * Holds one group record: ID and TypeMontage both start at -1, and Nom and NomVignette both start
 * empty. Each is a plain property with no checks, and unlike most data records here the class has
 * no Clone.
 */
namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DRefGrp.
	/// </summary>
	public class DRefGrp 
	{
		private short		id;				
		private string		nom;			
		private short		typeMontage;    
		private string		nomVignette;	

		public DRefGrp()
		{
			id = -1;                
			nom = "";               
			typeMontage = -1;
			nomVignette = "";    
		}

		public short ID
		{ 
			set 
			{
				id = value;
			}
			get 
			{
				return id;
			}
		}

		public string Nom
		{ 
			set 
			{
				nom = value;
			}
			get 
			{
				return nom;
			}
		}

		public short TypeMontage
		{ 
			set 
			{
				typeMontage = value;
			}
			get 
			{
				return typeMontage;
			}
		}

		public string NomVignette
		{ 
			set 
			{
				nomVignette = value;
			}
			get 
			{
				return nomVignette;
			}
		}
	}
}
