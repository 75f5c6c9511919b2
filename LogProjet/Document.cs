using LogBase;

namespace LogProjet
{
		/// <summary>
		/// Document contient les données et le fichier d'un document.
		/// </summary>
		public class Document : ObjetEnregistrable
  {
    #region méthodes
	
    #region propriétés
    /// <summary>
		/// Données du document.
    /// </summary>
    protected DDocument donneesDocument;
    #endregion
    
		/// <summary>
		/// Constructeur du document.
		/// Constructeur par défaut.
		/// </summary>
    public Document()
      : base()
    {
      // The data starts as an empty DDocument so DonneesDocument is non-null after construction.
      // ListeDocuments.Rechercher dereferences it without a check.
      donneesDocument = new DDocument();
    }
    #endregion

		#region propriétés d'accès aux données
		public DDocument DonneesDocument
    {
      get
      {
        return donneesDocument;
      }
      set
      {
        this.donneesDocument = value;
      }
    }
    #endregion
  }

}
