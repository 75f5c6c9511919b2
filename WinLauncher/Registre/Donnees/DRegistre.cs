namespace WinLauncher.Registre.Donnees
{
	/// <summary>
	/// Enregistement registre sous forme de données.
	/// </summary>
	public class DRegistre
	{
		#region Attributs

		/// <summary>
		/// The paths start as empty strings, not null. This holds only until a setter stores null.
		/// </summary>
		private string dossierPrincipal;
		private string dossierImageReference;
		private string dossierDocumentTechnique;

		/// <summary>
		/// The four numbers together give a version in major.minor.build.data order, for example
		/// 2.1.0.5. A new instance reads as 0.0.0.0.
		/// </summary>
		private int versionMajeur;
		private int versionMineur;
		private int versionBuild;
		private int versionData;

		#endregion

		#region Constructeurs

		/// <summary>
		/// Initialise l'enregistrement du registre.
		/// </summary>
		public DRegistre()
		{
			this.dossierPrincipal = "";
			this.dossierImageReference = "";
			this.dossierDocumentTechnique = "";

			this.versionMajeur = 0;
			this.versionMineur = 0;
			this.versionBuild = 0;
			this.versionData = 0;
		}

		#endregion

		#region Accesseurs

		/// <summary>
		///  Propriété de chemin d'accès au Dossier Principal 
		/// </summary>
		public string DossierPrincipal
		{
			// The setters do no checking, so null, empty and negative values are stored as given.
			get { return this.dossierPrincipal; }
			set { this.dossierPrincipal = value; }
		}

		/// <summary>
		///  Propriété de chemin d'accès au Dossier des Images de Reference 
		/// </summary>
		public string DossierImageReference
		{
			get { return this.dossierImageReference; }
			set { this.dossierImageReference = value; }
		}
	
		/// <summary>
		///  Propriété de chemin d'accès au Dossier des documents techniques 
		/// </summary>
		public string DossierDocumentTechnique
		{
			get { return this.dossierDocumentTechnique; }
			set { this.dossierDocumentTechnique = value; }
		}

		/// <summary>
		/// Propriété renvoyant le numéro de version majeur.
		/// </summary>
		public int VersionMajeur
		{
			get {return this.versionMajeur;}
			set {this.versionMajeur = value;}
		}

		/// <summary>
		/// Propriété renvoyant le numéro de version mineur.
		/// </summary>
		public int VersionMineur
		{
			get {return this.versionMineur;}
			set {this.versionMineur = value;}
		}
	
		/// <summary>
		/// Propriété renvoyant le numéro de version de build.
		/// </summary>
		public int VersionBuild
		{
			get {return this.versionBuild;}
			set {this.versionBuild = value;}
		}
	
		/// <summary>
		/// Propriété renvoyant le numéro de version des données.
		/// </summary>
		public int VersionData
		{
			get {return this.versionData;}
			set {this.versionData = value;}
		}

		#endregion
	
	}
}
