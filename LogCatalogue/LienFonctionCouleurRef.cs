/*
 * Gathers, around one DLienFonctionCouleurRef record, the objects a link points at: a Gamme, a
 * Fonction, the main Reference, a CouleurBase, a DesignP and a LienTypeAppMontageGammeUT. The
 * constructor creates only the record. Every related object starts null and is attached through
 * its property, so readers must allow for missing links. Unlike most classes here, it does not
 * derive from ObjetEnregistrable and has no Clone.
 */
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de LienFonctionCouleurRef.
	/// </summary>
	public class LienFonctionCouleurRef
	{
		/// <summary>
		/// Created in the constructor, so it is present unless a caller assigns null to
		/// DonneesLienFonctionCouleurRef.
		/// </summary>
		private DLienFonctionCouleurRef donneesLienFonctionCouleurRef;
		
		#region Gamme
		private Gamme gamme;
		#endregion
		
		#region Fonction
		private Fonction fonction;
		#endregion
		
		#region Reference
		private Reference referencePrincipale;
		#endregion
		
		#region CouleurBase
		private CouleurBase couleurBase;
		#endregion
		
		#region DesignP
		private DesignP designP;
		#endregion

		#region LienTypeAppMontageGammeUT
		private LienTypeAppMontageGammeUT lienTypeAppMontageGammeUT;
		#endregion

		#region Constructeurs
		/// <summary>
		/// The explicit null assignments match the defaults the fields already get; the record is
		/// the only object built here.
		/// </summary>
		public LienFonctionCouleurRef()
		{
			donneesLienFonctionCouleurRef = new DLienFonctionCouleurRef();
			gamme=null;
			fonction=null;
			referencePrincipale=null;
			couleurBase=null;
			designP=null;
			lienTypeAppMontageGammeUT=null;
		}
		#endregion
		
		#region Propriétés
		public DLienFonctionCouleurRef DonneesLienFonctionCouleurRef
		{
			get
			{
				return this.donneesLienFonctionCouleurRef;
			}
			set
			{
				this.donneesLienFonctionCouleurRef = value;
			}
		}
		#endregion
		
		#region Gamme Propriétés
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
		#endregion
		
		#region Fonction Propriétés
		public Fonction Fonction 
		{
			get
			{
				return this.fonction;
			}
			set
			{
				this.fonction = value;
			}
		}
		#endregion
		
		#region ReferencePrincipale Propriétés
		public Reference ReferencePrincipale 
		{
			get
			{
				return this.referencePrincipale;
			}
			set
			{
				this.referencePrincipale = value;
			}
		}
		#endregion
		
		#region CouleurBase Propriétés
		public CouleurBase CouleurBase 
		{
			get
			{
				return this.couleurBase;
			}
			set
			{
				this.couleurBase = value;
			}
		}
		#endregion
		
		#region DesignP Propriétés
		public DesignP DesignP 
		{
			get
			{
				return this.designP;
			}
			set
			{
				this.designP = value;
			}
		}
		#endregion
		 #region LienTypeAppMontageGammeUT Propriétés
		public LienTypeAppMontageGammeUT LienTypeAppMontageGammeUT 
		{
		get
		{
		return this.lienTypeAppMontageGammeUT;
		}
		set
		{
		this.lienTypeAppMontageGammeUT = value;
		}
		}
		#endregion
	}
}
