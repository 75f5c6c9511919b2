namespace WinLauncher.Config.Metier
{
	using LogCommun;

	/// <summary>
	/// Objet metier identifiant de maniere unique un launcher.
	/// </summary>
	public class ConfigLauncher
	{
		#region Attributs

		/// <summary>
		/// Each field is a TexteLibre whose Nom is set once in the constructor. Nom is the entry's
		/// name, so it is kept apart from the field's own name.
		/// </summary>
		private TexteLibre cheminRegistre;
		private TexteLibre dossierPatch;
		private TexteLibre fichierVersion;
		private TexteLibre fichierPatch;
		private TexteLibre ligneCommandeApplicationPrincipale;
		private TexteLibre applicationPrincipaleSansExtension;
		private TexteLibre titreLauncher;
		private TexteLibre fichierIconeLauncher;
		private TexteLibre dateDerniereProcedureMiseAJour;
		private TexteLibre fichierConfigAppliPrincipale;
		private TexteLibre dateDerniereOuvertureLauncher;
		private TexteLibre frequenceMAJ;
		private TexteLibre dateProchainTarif;
		private TexteLibre cheminCulture;
		#endregion

		#region Constructeur

		/// <summary>
		/// Initialisation du bloc launcher.
		/// </summary>
		public ConfigLauncher()
		{
			// Every entry is created here so that no property returns null on a fresh instance.
			// Only Nom is given a value; everything else keeps the TexteLibre defaults.
			this.cheminRegistre = new TexteLibre();
			this.cheminRegistre.DonneesTexteLibre.Nom = "CheminRegistre";

			this.dossierPatch = new TexteLibre();
			this.dossierPatch.DonneesTexteLibre.Nom = "DossierPatch";

			this.fichierVersion = new TexteLibre();
			this.fichierVersion.DonneesTexteLibre.Nom = "FichierVersion";

			this.fichierPatch = new TexteLibre();
			this.fichierPatch.DonneesTexteLibre.Nom = "FichierPatch";

			this.applicationPrincipaleSansExtension = new TexteLibre();
			this.applicationPrincipaleSansExtension.DonneesTexteLibre.Nom = "ApplicationPrincipaleSansExtension";

			this.ligneCommandeApplicationPrincipale = new TexteLibre();
			this.ligneCommandeApplicationPrincipale.DonneesTexteLibre.Nom = "LigneCommandeApplicationPrincipale";

			this.titreLauncher = new TexteLibre();
			this.titreLauncher.DonneesTexteLibre.Nom = "TitreLauncher";

			this.fichierIconeLauncher = new TexteLibre();
			this.fichierIconeLauncher.DonneesTexteLibre.Nom = "FichierIconeLauncher";

			this.dateDerniereProcedureMiseAJour = new TexteLibre();
			this.dateDerniereProcedureMiseAJour.DonneesTexteLibre.Nom = "DateDerniereProcedureMiseAJour";

			this.fichierConfigAppliPrincipale = new TexteLibre();
			this.fichierConfigAppliPrincipale.DonneesTexteLibre.Nom = "FichierConfigAppliPrincipale";

			this.frequenceMAJ = new TexteLibre();
			this.frequenceMAJ.DonneesTexteLibre.Nom = "FrequenceMAJ";

			this.dateDerniereOuvertureLauncher = new TexteLibre();
			this.dateDerniereOuvertureLauncher.DonneesTexteLibre.Nom = "DateDerniereOuvertureLauncher";
			
			// The stored name is "DateProchaineMAJTarif", not "DateProchainTarif". Renaming the
			// field or property leaves it unchanged. Editing this string changes which entry this
			// one is matched to.
			this.dateProchainTarif = new TexteLibre();
			this.dateProchainTarif.DonneesTexteLibre.Nom = "DateProchaineMAJTarif";

			// Setting Nom here does not tie it to the field. If a setter later replaces the
			// instance, the replacement keeps its own Nom and this name is not applied again.
			this.cheminCulture = new TexteLibre();
			this.cheminCulture.DonneesTexteLibre.Nom = "CheminCulture";

		}

		#endregion

		#region Accesseurs

		/// <summary>
		/// Accesseur de l'emplacement du dossier registre.
		/// </summary>
		public TexteLibre CheminRegistre
		{
			get { return this.cheminRegistre; }
			// The setters store the given instance as it is, including null. A later getter then
			// returns null instead of the named entry built in the constructor.
			set { this.cheminRegistre = value; }
		}

		/// <summary>
		/// Accesseur de chemin du dossier de patch.
		/// </summary>
		public TexteLibre DossierPatch
		{
			get { return this.dossierPatch; }
			set { this.dossierPatch = value; }
		}

		/// <summary>
		/// Accesseur du fichier de version.
		/// </summary>
		public TexteLibre FichierVersion
		{
			get { return this.fichierVersion; }
			set { this.fichierVersion = value; }
		}
		/// <summary>
		/// Accesseur du fichier patch.
		/// </summary>
		public TexteLibre FichierPatch
		{
			get { return this.fichierPatch; }
			set { this.fichierPatch = value; }
		}

		/// <summary>
		/// Accesseur de l'application principale sans extension.
		/// </summary>
		public TexteLibre ApplicationPrincipaleSansExtension
		{
			get { return this.applicationPrincipaleSansExtension; }
			set { this.applicationPrincipaleSansExtension = value; }
		}
		/// <summary>
		/// Accesseur de la ligne de commande de lancement de l'application principale.
		/// </summary>
		public TexteLibre LigneCommandeApplicationPrincipale
		{
			get { return this.ligneCommandeApplicationPrincipale; }
			set { this.ligneCommandeApplicationPrincipale = value; }
		}

		/// <summary>
		/// Accesseur du titre de la fenetre du launcher
		/// </summary>
		public TexteLibre TitreLauncher
		{
			get { return this.titreLauncher; }
			set { this.titreLauncher = value; }
		}

		/// <summary>
		/// Accesseur de l'icone de la fenetre du launcher.
		/// </summary>
		public TexteLibre FichierIconeLauncher
		{
			get { return this.fichierIconeLauncher; }
			set { this.fichierIconeLauncher = value; }
		}

		/// <summary>
		/// Accesseur basé sur le choix de la derniere mise a jour
		/// </summary>
		public TexteLibre DateDerniereProcedureMiseAJour
		{
			get { return this.dateDerniereProcedureMiseAJour; }
			set { this.dateDerniereProcedureMiseAJour = value; }
		}

		/// <summary>
		/// Accesseur du fichier de configuration de l'application principale.
		/// </summary>
		public TexteLibre FichierConfigAppliPrincipale
		{
			get { return this.fichierConfigAppliPrincipale; }
			set { this.fichierConfigAppliPrincipale = value; }
		}

		/// <summary>
		/// Accesseur de la frequence des mises a jour paramétrées
		/// </summary>
		public TexteLibre FrequenceMAJ
		{
			get { return this.frequenceMAJ; }
			set { this.frequenceMAJ = value; }
		}
		/// <summary>
		/// Accesseur de la date de derniere ouverture du launcher
		/// </summary>
		public TexteLibre DateDerniereOuvertureLauncher
		{
			get { return this.dateDerniereOuvertureLauncher; }
			set { this.dateDerniereOuvertureLauncher = value; }
		}

        /// <summary>
        /// Accesseur de la date de Tarif
        /// </summary>
        public TexteLibre DateProchainTarif
        {
            get { return this.dateProchainTarif; }
            set { this.dateProchainTarif = value; }
        }

        /// <summary>
        /// Accesseur du chemin ou se trouve les données de culture si
        /// spécifiées au niveau de l'application principale
        /// </summary>
        public TexteLibre CheminCulture
        {
            get { return this.cheminCulture; }
            set { this.cheminCulture = value; }
        }
		#endregion
	}
}
