using System;
using System.Collections;

namespace LogProjet
{
  /// <summary>
  /// Liste des documents.
  /// </summary>
  public class ListeDocuments : ArrayList
  {
    #region constructeurs
    /// <summary>
    /// Constructeur simple de liste de documents.
    /// </summary>
    public ListeDocuments()
    {
    }
    #endregion

    #region méthodes
    /// <summary>
    /// Recherche un élément de la liste.
    /// </summary>
    /// <param name="parLibelle">Libellé associé au document à chercher.</param>
    /// <param name="parTypeDocument">Type du document à chercher.</param>
    /// <returns>Renvoie le document s'il existe.<br>
    /// Renvoie null s'il n'existe pas.</br></returns>
    public Document    Rechercher(String parLibelle, int parTypeDocument)
    {
      // foreach casts each item to Document. A non-Document item added through the ArrayList
      // methods throws InvalidCastException, and a null item fails on DonneesDocument.
      foreach(Document unDoc in this)
      {
        // String == compares by value and is case-sensitive. With duplicates, the first match in
        // list order is returned.
        if((unDoc.DonneesDocument.LibelleDocument == parLibelle)&&
          (unDoc.DonneesDocument.TypeDocument == parTypeDocument))
          return unDoc;
      }
      return null;
    }
    #endregion
  }
}
