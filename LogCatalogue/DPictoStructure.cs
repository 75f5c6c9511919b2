using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DPictoStructure.
	/// </summary>
	public class DPictoStructure
	{
		private Int16 id;
		private string nom;
		private string label;
		private string fichierPicto;
		private Int16 type;
		private Int16 ordre;

		/// <summary>
		/// Type and Ordre default to -1 here, while DCouleur defaults them to 0.
		/// </summary>
		public DPictoStructure()
		{
			id = -1;
			nom = "";
			label = "";
			fichierPicto = "";
			type = -1;
			ordre = -1;
		}

		/// <summary>
		/// NomPicto
		/// </summary>
		public string NomPicto
		{
			// NomPicto reads and writes the field nom.
			get
			{
				return nom;
			}

			set
			{
				nom = value;
			}
		}

		/// <summary>
		/// Label
		/// </summary>
		public string Label
		{
			get
			{
				return label;
			}

			set
			{
				label = value;
			}
		}

		/// <summary>
		/// Fichier
		/// </summary>
		public string Fichier
		{
			get
			{
				return fichierPicto;
			}

			set
			{
				fichierPicto = value;
			}
		}

		/// <summary>
		/// Ordre
		/// </summary>
		public Int16 Ordre
		{
			get
			{
				return ordre;
			}

			set
			{
				ordre = value;
			}
		}

		/// <summary>
		/// Type
		/// </summary>
		public Int16 Type
		{
			get
			{
				return type;
			}

			set
			{
				type = value;
			}
		}

		/// <summary>
		/// ID
		/// </summary>
		public Int16 ID
		{
			get
			{
				return id;
			}

			set
			{
				id = value;
			}
		}
	}
}
