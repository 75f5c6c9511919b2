using System;

namespace LogProjet
{
	/// <summary>
	/// Classe des données d'un chantier
	/// </summary>
	public class DChantier
	{
		#region propriétés
		/// <summary>
		/// Nom du chantier
		/// </summary>
		protected string nomChantier;

		/// <summary>
		/// Numéro d'affaire
		/// </summary>
		protected string numAffaire;

		/// <summary>
		/// Adresse N° 1 du chantier
		/// </summary>
		protected string adresse1Chantier;

		/// <summary>
		/// Adresse N° 2 du chantier
		/// </summary>
		protected string adresse2Chantier;

		/// <summary>
		/// Code postal du chantier
		/// </summary>
		protected string codePostalChantier;

		/// <summary>
		/// Ville du Chantier
		/// </summary>
		protected string villeChantier;

		/// <summary>
		/// Pays du chantier
		/// </summary>
		protected string paysChantier;


		/// <summary>
		/// Nom du client
		/// </summary>
		protected string nomClient;

		/// <summary>
		/// Adresse N° 1 du client
		/// </summary>
		protected string adresse1Client;

		/// <summary>
		/// Adresse N° 2 du client
		/// </summary>
		protected string adresse2Client;

		/// <summary>
		/// Code postal du client
		/// </summary>
		protected string codePostalClient;

		/// <summary>
		/// Ville du client
		/// </summary>
		protected string villeClient;

		/// <summary>
		/// Pays du client
		/// </summary>
		protected string paysClient;

		/// <summary>
		/// Téléphone du client
		/// </summary>
		protected string telClient;

		/// <summary>
		/// Téléphone portable du client
		/// </summary>
		protected string portableClient;

		/// <summary>
		/// Fax du client
		/// </summary>
		protected string faxClient;

		/// <summary>
		/// Email du client
		/// </summary>
		protected string eMailClient;


		/// <summary>
		/// Nom du site (N° 1) de livraison
		/// </summary>
		protected string adresse1Livraison;

		/// <summary>
		/// Nom du site (N° 2) de livraison
		/// </summary>
		protected string adresse2Livraison;

		/// <summary>
		/// Code postal du lieu de livraison
		/// </summary>
		protected string codePostalLivraison;
		
		/// <summary>
		/// Ville du lieu de livraison
		/// </summary>
		protected string villeLivraison;

		/// <summary>
		/// Pays du lieu de livraison
		/// </summary>
		protected string paysLivraison;

		/// <summary>
		/// Date prévue de livraison
		/// </summary>
		protected string datePrevLivraison;

		/// <summary>
		/// Date prévue de la réalisation des travaux
		/// </summary>
		protected string datePrevRealisation;


		/// <summary>
		/// Numéro de la facture
		/// </summary>
		protected string numFacture;


    /// <summary>
    /// Type du chantier
    /// </summary>
    protected string typeChantier;

		/// <summary>
		/// Type de bâtiment
		/// </summary>
		protected string typeBatiment;

		/// <summary>
		/// Description du chantier
		/// </summary>
		protected string descriptionChantier;
    #endregion

		#region constructeurs
		/// <summary>
		/// Constructeur par défaut d'une classe de données.
		/// </summary>
		public DChantier() : base()
		{
			// Every field starts as an empty string rather than null, so a fresh instance can be
			// compared or concatenated without null checks. The setters do not keep this rule, so
			// a null assigned later stays null.
			nomChantier = "";numAffaire = "";		
			adresse1Chantier = "";adresse2Chantier = "";codePostalChantier = "";villeChantier = "";paysChantier = "";
			nomClient = "";
			adresse1Client = "";adresse2Client = "";codePostalClient = "";villeClient = "";paysClient = "";
			telClient = "";portableClient = "";faxClient = "";eMailClient = "";
			adresse1Livraison = "";adresse2Livraison = "";codePostalLivraison = "";villeLivraison = "";paysLivraison = "";
			// The planned dates are kept as plain strings. No format is checked and no parsing is
			// done here.
			datePrevLivraison = "";datePrevRealisation = "";numFacture = "";
      typeChantier = "";
			typeBatiment = "";descriptionChantier = "";
		}
		#endregion

		#region Method d'accès aux données
		/// <summary>
		/// Every property below is a plain pass-through to its field. The setters accept any value,
		/// including null and empty strings, and do no trimming or validation.
		/// </summary>
		public string NomChantier
		{
			get
			{
				return this.nomChantier;
			}
			set
			{
				this.nomChantier = value;
			}
			}

		public string NomClient
		{
			get
			{
				return this.nomClient;
			}
			set
			{
				this.nomClient = value;
			}
		}

		public string NumAffaire 
		{
			get
			{
				return this.numAffaire;
			}
			set
			{
				this.numAffaire = value;
			}
		}

		public string Adresse1Chantier
		{
			get
			{
				return this.adresse1Chantier;
			}
			set
			{
				this.adresse1Chantier = value;
			}
		}

		public string Adresse2Chantier
		{
			get
			{
				return this.adresse2Chantier;
			}
			set
			{
				this.adresse2Chantier = value;
			}
		}

		public string CodePostalChantier
		{
			get
			{
				return this.codePostalChantier;
			}
			set
			{
				this.codePostalChantier = value;
			}
		}
		public string VilleChantier
		{
			get
			{
				return this.villeChantier;
			}
			set
			{
				this.villeChantier = value;
			}
		}
		public string PaysChantier
		{
			get
			{
				return this.paysChantier;
			}
			set
			{
				this.paysChantier = value;
			}
		}
		
		public string Adresse1Client
		{
			get
			{
				return this.adresse1Client;
			}
			set
			{
				this.adresse1Client = value;
			}
		}

		public string Adresse2Client
		{
			get
			{
				return this.adresse2Client;
			}
			set
			{
				this.adresse2Client = value;
			}
		}

		public string CodePostalClient
		{
			get
			{
				return this.codePostalClient;
			}
			set
			{
				this.codePostalClient = value;
			}
		}
		public string VilleClient
		{
			get
			{
				return this.villeClient;
			}
			set
			{
				this.villeClient = value;
			}
		}
		public string PaysClient
		{
			get
			{
				return this.paysClient;
			}
			set
			{
				this.paysClient = value;
			}
		}
		public string TelClient
		{
			get
			{
				return this.telClient;
			}
			set
			{
				this.telClient = value;
			}
		}
		public string PortableClient
		{
			get
			{
				return this.portableClient;
			}
			set
			{
				this.portableClient = value;
			}
		}
		public string FaxClient
		{
			get
			{
				return this.faxClient;
			}
			set
			{
				this.faxClient = value;
			}
		}
		public string EMailClient
		{
			get
			{
				return this.eMailClient;
			}
			set
			{
				this.eMailClient = value;
			}
		}
		
		public string Adresse1Livraison
		{
			get
			{
				return this.adresse1Livraison;
			}
			set
			{
				this.adresse1Livraison = value;
			}
		}

		public string Adresse2Livraison
		{
			get
			{
				return this.adresse2Livraison;
			}
			set
			{
				this.adresse2Livraison = value;
			}
		}

		public string CodePostalLivraison
		{
			get
			{
				return this.codePostalLivraison;
			}
			set
			{
				this.codePostalLivraison = value;
			}
		}
		public string VilleLivraison
		{
			get
			{
				return this.villeLivraison;
			}
			set
			{
				this.villeLivraison = value;
			}
		}
		public string PaysLivraison
		{
			get
			{
				return this.paysLivraison;
			}
			set
			{
				this.paysLivraison = value;
			}
		}

		public string DatePrevLivraison
		{
			get
			{
				return this.datePrevLivraison;
			}
			set
			{
				this.datePrevLivraison = value;
			}
		}

		public string DatePrevRealisation
		{
			get
			{
				return this.datePrevRealisation;
			}
			set
			{
				this.datePrevRealisation = value;
			}
		}

		public string NumFacture
		{
			get
			{
				return this.numFacture;
			}
			set
			{
				this.numFacture = value;
			}
		}

    public string TypeChantier
    {
      get
      {
        return this.typeChantier;
      }
      set
      {
        this.typeChantier = value;
      }
    }

    public string TypeBatiment
		{
			get
			{
				return this.typeBatiment;
			}
			set
			{
				this.typeBatiment = value;
			}
		}

		public string DescriptionChantier
		{
			get
			{
				return this.descriptionChantier;
			}
			set
			{
				this.descriptionChantier = value;
			}
    }
		#endregion
	
		#region méthodes
		/// <summary>
		/// Copie de l'objet
		/// </summary>
		/// <returns>Copie de l'objet</returns>
		public virtual object Copie()
		{
			// Builds a new instance and copies every field through its setter. Strings are
			// immutable, so sharing the references still gives an independent copy. A field added
			// to the class must also be added here, or the copy keeps the constructor's empty
			// string for it. The result is always a plain DChantier, even when called on a
			// subclass that does not override this method.
			DChantier theObj = new DChantier();

			// The assignments follow the alphabetical order of the property names, not the order
			// the fields are declared in. Order does not matter, because each setter only stores
			// its value. When checking that nothing is missing, count 28 fields.
			theObj.Adresse1Chantier = this.adresse1Chantier;
			theObj.Adresse1Client = this.adresse1Client;
			theObj.Adresse1Livraison = this.adresse1Livraison;
			theObj.Adresse2Chantier = this.adresse2Chantier;
			theObj.Adresse2Client = this.adresse2Client;
			theObj.Adresse2Livraison = this.adresse2Livraison;
			theObj.CodePostalChantier = this.codePostalChantier;
			theObj.CodePostalClient = this.codePostalClient;
			theObj.CodePostalLivraison = this.codePostalLivraison;
			theObj.DatePrevLivraison = this.datePrevLivraison;
			theObj.DatePrevRealisation = this.datePrevRealisation;
			theObj.DescriptionChantier = this.descriptionChantier;
			theObj.EMailClient = this.eMailClient;
			theObj.FaxClient = this.faxClient;
			theObj.NomChantier = this.nomChantier;
			theObj.NomClient = this.nomClient;
			theObj.NumAffaire = this.numAffaire;
      theObj.NumFacture = this.numFacture;
			theObj.PaysChantier = this.paysChantier;
			theObj.PaysClient = this.paysClient;
			theObj.PaysLivraison = this.paysLivraison;
			theObj.PortableClient = this.portableClient;
			theObj.TelClient = this.telClient;
			theObj.TypeBatiment = this.typeBatiment;
			theObj.TypeChantier = this.typeChantier;
			theObj.VilleChantier = this.villeChantier;
			theObj.VilleClient = this.villeClient;
			theObj.VilleLivraison = this.villeLivraison;      
      return theObj;
		}
		#endregion
	}
}
