/*
 * Carries a model's descriptive fields: id, name, label, unit, a 32-bit type, a 16-bit special
 * type, a format string, a column width and a table name. Clone copies every field, id included,
 * into a new instance; since strings are immutable, sharing them does not tie the two instances
 * together.
 */
using System;

namespace LogCatalogue
{
	public class DModel : System.ICloneable
	{
		private Int16 id;
		private string nom;
		private string libelle;
		private string unite;
		private Int32 type;
		private Int16 typeSpecial;
		private string format;
		private Int16 largeurColonne;
		private string table;

		public DModel()
		{
			// A fresh instance reads -1 for every numeric field and empty for every string.
			id = -1;
			nom = "";
			libelle = "";
			unite = "";
			type = -1;
			typeSpecial = -1;
			format = "";
			largeurColonne = -1;
			table = "";
		}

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

		public string Nom
		{
			get
			{
				return nom;
			}
			set
			{
				nom = value;
			}
		}

		public string Libelle
		{
			get
			{
				return libelle;
			}
			set
			{
				libelle = value;
			}
		}

		public string Unite
		{
			get
			{
				return unite;
			}
			set
			{
				unite = value;
			}
		}

		public Int32 Type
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

		public Int16 TypeSpecial
		{
			get
			{
				return typeSpecial;
			}
			set
			{
				typeSpecial = value;
			}
		}

		public string Format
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

		public Int16 LargeurColonne
		{
			get
			{
				return largeurColonne;
			}
			set
			{
				largeurColonne = value;
			}
		}

		public string Table
		{
			get
			{
				return table;
			}
			set
			{
				table = value;
			}
		}

		public object Clone()
		{
			// Unlike the DCouleur and DTechDoc clones, this one copies ID, so the clone keeps the
			// source's identity.
			DModel monClone = new DModel();
			monClone.ID = id;
			monClone.Nom = nom;
			monClone.Libelle = libelle;
			monClone.Unite = unite;
			monClone.Type = type;
			monClone.TypeSpecial = typeSpecial;
			monClone.Format = format;
			monClone.LargeurColonne = largeurColonne;
			monClone.Table = table;
			
			return monClone;
		}
	}
}
