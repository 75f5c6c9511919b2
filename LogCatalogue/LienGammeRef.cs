using System;

namespace LogCatalogue
{
	/// <summary>
	/// Liens et donn閑s associant une r閒rence  une gamme
	/// </summary>
	public class DLienGammeRef : System.ICloneable
	{
		private Int16 idGamme;
		private Int16 idReference;

		/// <summary>
		/// Both ids start at -1.
		/// </summary>
		public DLienGammeRef()
		{
			idGamme = -1;
			idReference = -1;
		}
		
		/// <summary>
		/// Id de la gamme
		/// </summary>
		public Int16 IDGamme
		{
			get
			{
				return idGamme;
			}
			set
			{
				idGamme = value;
			}
		}
		
		/// <summary>
		/// Id de la r閒rence
		/// </summary>
		public Int16 IDReference
		{
			get
			{
				return idReference;
			}
			set
			{
				idReference = value;
			}
		}
		
		/// <summary>
		/// Obtenir une copie interne de l'objet
		/// </summary>
		public Object Clone()
		{
			// Both ids are copied as they stand.
			DLienGammeRef monClone = new DLienGammeRef();

			monClone.IDGamme = idGamme;
			monClone.IDReference = idReference;
			
			return monClone;
		}

	}
	
	/// <summary>
	/// Classe associant une r閒rence  une gamme
	/// </summary>
	public class LienGammeRef : System.ICloneable
	{
		// Donn閑s
		private DLienGammeRef donneesLienGammeRef;
		
		// Liens
		private Gamme gamme;
		private Reference reference;

		public LienGammeRef()
		{
			this.donneesLienGammeRef = new DLienGammeRef();
			this.gamme = null;
			this.reference = null;
		}
		
		/// <summary>
		/// Donn閑s
		/// </summary>
		public DLienGammeRef DonneesLienGammeRef
		{
			get
			{
				return this.donneesLienGammeRef;
			}
			set
			{
				this.donneesLienGammeRef = value;
			}
		}
		
		/// <summary>
		/// Gamme associ閑
		/// </summary>
		public Gamme Gamme
		{
			get
			{
				return this.gamme;
			}
			set
			{
				this.gamme = value;
			}
		}
		
		/// <summary>
		/// R閒rence associ閑
		/// </summary>
		public Reference Reference
		{
			get
			{
				return this.reference;
			}
			set
			{
				this.reference = value;
			}
		}

		/// <summary>
		/// Obtenir une copie interne de l'objet
		/// </summary>
		public Object Clone()
		{
			// Gamme and Reference are cloned here, not shared, so changes to the clone's gamme or
			// reference do not reach this object's. A null link stays null in the clone.
			LienGammeRef monClone = new LienGammeRef();
			
			monClone.DonneesLienGammeRef = this.donneesLienGammeRef.Clone() as DLienGammeRef;
			if (this.gamme != null)
				monClone.Gamme = this.gamme.Clone() as Gamme;
			if (this.reference != null)
				monClone.Reference = this.reference.Clone() as Reference;
						
			return monClone;
		}
	}
}
