using System;
using LogCommun;

namespace LogProjet
{
  /// <summary>
  /// Projet contient les données d'un projet.
  /// </summary>
  public class Projet
  {
    #region propriétés
    /// <summary>
    /// Etat du projet.
    /// </summary>
		protected bool modifie;

    /// <summary>
    /// Format associé au fichier projet.
    /// </summary>
    protected TexteLibre format;

    /// <summary>
    /// Version associé au fichier projet.
    /// </summary>
    protected TexteLibre version;

    /// <summary>
    /// Tarif associé au fichier projet.
    /// </summary>
    protected TexteLibre tarif;

    /// <summary>
    /// Liste des documents du projet.
    /// </summary>
    protected ListeDocuments   laListeDesDocuments;
    #endregion

    #region constructeurs
    /// <summary>
    /// Constructeur par défaut de la classe Projet.
    /// </summary>
    public Projet()
    {
			// A new project starts unmodified. Nothing in this class ever sets modifie to true, so
			// callers must set Modifie themselves.
			modifie = false;
			// Each TexteLibre gets a fixed Nom label. Format starts with the value "Projet", while
			// Version and Tarif start empty.
			format = new TexteLibre();
			format.DonneesTexteLibre.Nom = "Format";
			format.DonneesTexteLibre.Valeur = "Projet";
			version = new TexteLibre();
			version.DonneesTexteLibre.Nom = "Version";
			version.DonneesTexteLibre.Valeur = "";
			tarif = new TexteLibre();
			tarif.DonneesTexteLibre.Nom = "Tarif";
			tarif.DonneesTexteLibre.Valeur = "";
      // The list starts empty, so Rechercher on a new project returns null.
      laListeDesDocuments = new ListeDocuments();
    }
    #endregion
		
    #region méthodes d'accès aux données
		public TexteLibre Format
		{
			get
			{
				return format;
			}
			set
			{
				format = value;
			}			
		}

		public TexteLibre Version
		{
			get
			{
				return version;
			}
			set
			{
				version = value;
			}			
		}

		public TexteLibre Tarif
		{
			get
			{
				return tarif;
			}
			set
			{
				tarif = value;
			}			
		}

    public ListeDocuments LaListeDesDocuments
    {
      get
      {
        return this.laListeDesDocuments;
      }
      set
      {
        this.laListeDesDocuments = value;
      }
    }

   
		/// <summary>
		///  True quand le projet a été modifié.
		/// </summary>
		public bool Modifie 
		{
			get
			{
				return this.modifie;
			}
			set
			{
				this.modifie = value;
			}
		}
    #endregion

    #region methodes
    /// <summary>
    /// Fait une copie du dossier passé en paramètre fichier par fichier.
    /// Les dossiers sont créés.
    /// Virtual permet de surcharger la méthode.
    /// </summary>
    /// <param name="parDossierSrc">Nom du dossier source.</param>
    /// <param name="parDossierDest">Nom du dossier destination.</param>
    /// <param name="parNomSrc">Nom du projet source.</param>
    /// <param name="parNomDest">Nom du projet destination.</param>
    public virtual void Copier(String parDossierSrc,
      String parDossierDest, String parNomSrc, String parNomDest)
    {
    }

    /// <summary>
    /// Renomme un dossier.
    /// Virtual permet de surcharger la méthode.
    /// </summary>
    /// <param name="parDossierSrc">Nom du dossier source.</param>
    /// <param name="parDossierDest">Nom du dossier destination.</param>
    /// <param name="parNomSrc">Nom du projet source.</param>
    /// <param name="parNomDest">Nom du projet destination.</param>
    public virtual void Renommer(String parDossierSrc,
      String parDossierDest, String parNomSrc, String parNomDest)
    {
    }

    /// <summary>
    /// Supprime le dossier passé en paramètre.
    /// Virtual permet de surcharger la méthode.
    /// </summary>
    /// <param name="parDossier">Chemin contenant le projet.</param>
    /// <param name="parNom">Nom du projet à supprimer.</param>
    /// <param name="parFichier">False : on supprime un répertoire sinon un fichier.</param>
    public virtual void Supprimer(String parDossier, String parNom, bool parFichier)
    {
    }

    /// <summary>
    /// Supprime le dossier, les documents et Decompresse le dossier compresse.
    /// Virtual permet de surcharger la méthode.
    /// </summary>
    /// <param name="parDossierSrc">Nom du dossier source.</param>
    /// <param name="parNom">Nom du projet.</param>
    public virtual void Decompresser(String parDossierSrc, String parNom)
    {
    }
		
		/// <summary>
		/// Vérif que le projet est bien un projet supporté.
		/// Virtual permet de surcharger la méthode.
		/// </summary>
    /// <param name="parNom">Nom du projet.</param>
    public virtual bool IsFichierProjetValide(String parNom)
    {
			// The base class accepts every name. Subclasses override this to reject unsupported
			// project files.
			return true;
    }
		
		/// <summary>
		/// Copie le projet
		/// </summary>
		/// <returns>Copie du projet</returns>
		public virtual object Copie()
		{
			// The new Projet builds its own TexteLibre objects and an empty document list. Only
			// the Valeur strings are copied over, so the copy has Nom labels from the constructor,
			// modifie false, and no documents.
			Projet theObj = new Projet();

			// Writing into the copy's own TexteLibre objects, instead of assigning this instance's
			// objects, keeps the original and the copy from sharing them. A null Format, Version
			// or Tarif set through the setters makes these lines throw.
			theObj.Format.DonneesTexteLibre.Valeur = this.format.DonneesTexteLibre.Valeur;
			theObj.Version.DonneesTexteLibre.Valeur = this.version.DonneesTexteLibre.Valeur;
			theObj.Tarif.DonneesTexteLibre.Valeur = this.tarif.DonneesTexteLibre.Valeur;

      return theObj;
		}
    #endregion
  }
}
