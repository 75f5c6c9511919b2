/*
 * Plain record with int ids idMateriel and idGF, a short reference id, a quantity and a type. The
 * quantity starts at 1 and the type at 0, while all three ids start at -1.
 */
using System;

namespace LogCatalogue
{
  /// <summary>
	/// Description résumée de DMateriel.
	/// </summary>
	public class DMateriel
	{
		protected int idMateriel;
		protected int idGF;
		protected short idReference;
		protected int quantite;
		protected int type;
		
		public DMateriel()
		{
			idMateriel = -1;
			idReference = -1;
			idGF = -1;
			quantite = 1;
      type = 0;
    }

		public int IdMateriel
		{
			get{return idMateriel;}
			set{idMateriel=value;}
		}

    public int IdGF
    {
      get{return idGF;}
      set{idGF=value;}
    }

		public short IdReference
		{
			get{return idReference;}
			set{idReference=value;}
		}
		public int Quantite
		{
			get{return quantite;}
			set{quantite=value;}
		}
    public int Type
    {
      get{return type;}
      set{type=value;}
    }

    /// <summary>
    /// Being virtual, Copie may be overridden by derived records. This version keeps the reference
    /// id, the quantity and the type, and sets idMateriel to -1.
    /// </summary>
    public virtual object Copie()
    {
      DMateriel ldMateriel = new DMateriel();
      ldMateriel.idMateriel = -1;
      ldMateriel.idReference = this.IdReference;
      ldMateriel.quantite = this.Quantite;
      ldMateriel.type = this.Type;
      
      return ldMateriel;
    }
	}
}
