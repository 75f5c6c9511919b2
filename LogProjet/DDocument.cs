using System;

namespace LogProjet
{
	/// <summary>
	/// DDocument contient les données d'un document.
	/// </summary>
	public class DDocument
	{
		#region propriétés
		/// <summary>
		/// Identificateur du document.
		/// </summary>
		protected int    idDoc;
		/// <summary>
		/// Type du document.
		/// </summary>
		protected int    typeDoc;
		
		/// <summary>
		/// Libellé du document.
		/// </summary>
		protected string libelleDoc;
		/// <summary>
		/// Format du document.
		/// </summary>
		protected string formatDoc;
		/// <summary>
		/// Date de création du document.
		/// </summary>
		protected DateTime dateDoc;
		/// <summary>
		/// Taille du document.
		/// </summary>
		protected double tailleDoc;
		#endregion

		#region constructeurs
		/// <summary>
		/// Constructeur par défaut de la classe DDocument.
		/// </summary>
		public DDocument()
		{
			// The identifier starts at -1 and the type at 0. A document keeps these values until
			// they are set explicitly.
			idDoc      = -1;
			typeDoc    = 0;
			libelleDoc = "";
			formatDoc  = "";
			// This is the local time when the object is built, not when it is saved. Two documents
			// created in a row can differ by a few ticks.
			dateDoc    = System.DateTime.Now;
			// The size is a double with no unit fixed by this class.
			tailleDoc  = 0.0;
		}
		#endregion
		
		#region propriétés d'accès aux données
		public int IdDoc 
		{
			get
			{
				return idDoc;
			}
			set
			{
				this.idDoc = value;
			}
		}
		
		public int TypeDocument 
		{
			get
			{
				return this.typeDoc;
			}
			set
			{
				this.typeDoc = value;
			}
		}
		
		public string LibelleDocument 
		{
			get
			{
				return this.libelleDoc;
			}
			set
			{
				this.libelleDoc = value;
			}
		}
		
		public string FormatDocument 
		{
			get
			{
				return this.formatDoc;
			}
			set
			{
				this.formatDoc = value;
			}
		}
		
		public DateTime DateDocument 
		{
			get
			{
				return this.dateDoc;
			}
			set
			{
				this.dateDoc = value;
			}
		}
		
		public double TailleDocument 
		{
			get
			{
				return this.tailleDoc;
			}
			set
			{
				this.tailleDoc = value;
			}
		}
		#endregion
	}
}
