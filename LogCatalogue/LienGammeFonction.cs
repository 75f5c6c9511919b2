/*
 * Links a Gamme and a Fonction through a DLienGammeFonction data record. It exposes two of that
 * record's short fields as the TypeFonctionCombinaison and TypeFormeMecanisme enums. Copie copies
 * the data record but shares the Gamme and Fonction instances, and Clone simply returns Copie.
 */
using System;
using LogBase;


namespace LogCatalogue
{
	/// <summary>
	/// Description r้sum้e de LienGammeFonction.
	/// </summary>
	public class LienGammeFonction: ObjetEnregistrable, ICloneable
	{
		#region Attributs 

		private DLienGammeFonction donneesLienGammeFonction;
		private Fonction fonction;
		private Gamme gamme;

		#endregion Attributs

		#region Constructeur

		public LienGammeFonction()
		{
			donneesLienGammeFonction= new DLienGammeFonction();
			fonction = null;
			gamme = null;
		}

		#endregion Constructeur

		#region Propriétés

		public DLienGammeFonction DonneesLienGammeFonction
		{
			set
			{
				donneesLienGammeFonction = value;
			}
			get
			{
				return donneesLienGammeFonction;
			}
		}
		public Fonction Fonction
		{
			set { this.fonction = value; }
			get { return this.fonction; }
		}

		public Gamme Gamme
		{
			set { this.gamme = value; }
			get { return this.gamme; }
		}

		/// <summary>
		/// Casting a short to the enum still succeeds for codes outside its defined members and
		/// yields an undefined enum value, so this getter does not fail on unknown codes.
		/// </summary>
		public TypeFonctionCombinaison FonctionCombinaison
		{
			set
			{
				donneesLienGammeFonction.FonctionCombinaison = Convert.ToInt16(value);
			}
			get
			{
				return (TypeFonctionCombinaison) donneesLienGammeFonction.FonctionCombinaison;
			}
		}

		/// <summary>
		/// Stored and read the same way as FonctionCombinaison, through its own short field in the
		/// record.
		/// </summary>
		public TypeFormeMecanisme TypeFormeMecanisme
    {
      set
      {
        donneesLienGammeFonction.TypeFormeMecanisme = Convert.ToInt16(value);
      }
      get
      {
        return (TypeFormeMecanisme) donneesLienGammeFonction.TypeFormeMecanisme;
      }
    }
		#endregion Propriétés

    /// <summary>
    /// The data record goes through its own Copie and is cast to DLienGammeFonction. Both links are
    /// assigned even when null, which leaves the copy as its constructor made it.
    /// </summary>
    public object Copie()
    {
      LienGammeFonction objCopie = new LienGammeFonction();
      objCopie.DonneesLienGammeFonction = donneesLienGammeFonction.Copie() as DLienGammeFonction;
      objCopie.Gamme = this.gamme;
      objCopie.Fonction = this.fonction;
      return objCopie;
    }

    public object Clone()
    {
      return this.Copie();
    }
}
}
