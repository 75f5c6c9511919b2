  
/*
 * Tracks the in-memory save state of objects. Each object starts as Nouveau with an undefined
 * source. The Etat setters change the state, the IsEtat tests read it, and IsASupprimer and
 * IsValide group the deletion states. ObjetClassable adds an overridable sort key.
 */
namespace LogBase
{
  public enum TypeSource 
  {
    Indefini=0,
    Catalogue=1,
    Projet=2,
  }   
  /// <summary>
  /// Members after Indefini take the values 1 to 5 in declaration order, so reordering them changes
  /// their numbers.
  /// </summary>
  public enum TypeEtatMemoire
  {
    Indefini = 0,
    Nouveau,
    Sauvegarde,
    ASupprimer,
    ASupprimerTemporairement,
    Supprime,
  }
  public class ObjetEnregistrable
  {
    //
    // Identifiant non defini (les couches d'acces aux donnees testent les ids contre -1)
    //
    public const short IdNonDefini = -1;
    //
    // Donnees membres protegees :
    //
    protected TypeEtatMemoire etatMemoire;
    protected TypeSource source;

    public ObjetEnregistrable()
    {
      // New objects start as Nouveau, not as the enum default Indefini.
      etatMemoire = TypeEtatMemoire.Nouveau;
      source = TypeSource.Indefini;
    }
    //
    // Gestion des proprietes
    //
    public virtual TypeEtatMemoire EtatMemoire { get {return etatMemoire;} set {etatMemoire = value;} }
    public virtual TypeSource Source { get {return source;} set {source = value;} }
    //
    // Methodes publiques
    //
    public virtual void EtatIndefini() {EtatMemoire = TypeEtatMemoire.Indefini;}
    public virtual void EtatNouveau() {EtatMemoire = TypeEtatMemoire.Nouveau;}
    public virtual void EtatSauvegarde() {EtatMemoire = TypeEtatMemoire.Sauvegarde;}
    public virtual void EtatASupprimer() {EtatMemoire = TypeEtatMemoire.ASupprimer;}
    public virtual void EtatASupprimerTemporairement() {EtatMemoire = TypeEtatMemoire.ASupprimerTemporairement;}
    public virtual void EtatSupprime() {EtatMemoire = TypeEtatMemoire.Supprime;}

    public virtual bool IsEtatIndefini() {return etatMemoire == TypeEtatMemoire.Indefini;}
    public virtual bool IsEtatNouveau() {return etatMemoire == TypeEtatMemoire.Nouveau;}
    public virtual bool IsEtatSauvegarde() {return etatMemoire == TypeEtatMemoire.Sauvegarde;}
    public virtual bool IsEtatASupprimerTemporairement() {return etatMemoire == TypeEtatMemoire.ASupprimerTemporairement;}
    public virtual bool IsEtatASupprimer() {return etatMemoire == TypeEtatMemoire.ASupprimer;}
    public virtual bool IsEtatSupprime() {return etatMemoire == TypeEtatMemoire.Supprime;}

    /// <summary>
    /// True for both pending-deletion states, but not for Supprime.
    /// </summary>
    public virtual bool IsASupprimer() {return (IsEtatASupprimer() || IsEtatASupprimerTemporairement());}

    /// <summary>
    /// Only Indefini, Nouveau and Sauvegarde count as valid.
    /// </summary>
    public virtual bool IsValide() {return (!IsEtatASupprimer() && !IsEtatASupprimerTemporairement() && !IsEtatSupprime());}
  }
  public class ObjetClassable : ObjetEnregistrable
  {
    public ObjetClassable()
    {
    }
    /// <summary>
    /// Returns an empty key here, and subclasses override it to supply their own.
    /// </summary>
    public virtual string GetCleTri() {return "";}
  }
}
