/*
 * Holds one node record of a function tree: its own id, its parent's id, a depth level, two sort
 * orders, the id of a linked function, display text, a type code and a name. Clone hands off to
 * Copie, so both give the same copy, one that keeps layout and text but not identity or links.
 */
using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description r閟um閑 de LienFonctionTree.
	/// </summary>
	public class DFonctionTree : System.ICloneable
	{
		// donn閑s
		private Int16 id;
		private Int16 idParent;
		private Int16 niveau;
		private Int16 ordre;
		private Int16 ordre2;
		private Int16 idFonction;
		private string texte;
		private Int16 type;
		private string name;

		public DFonctionTree()
		{
			// Ids start at -1 and the other numeric fields at 0, so a new node has no id, no
			// parent and no linked function until they are set.
			id				= -1;
			idParent		= -1;
			niveau			= 0;
			ordre			= 0;
			ordre2			= 0;
			idFonction		= -1;
			texte			= "";
			type			= 0;
			name			= "";
		}
		/// <summary>
		/// Id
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

		/// <summary>
		/// IdParent
		/// </summary>
		public Int16 IDParent
		{
			get
			{
				return idParent;
			}
			set
			{
				idParent = value;
			}
		}

		/// <summary>
		/// Niveau
		/// </summary>
		public Int16 Niveau
		{
			get
			{
				return niveau;
			}
			set
			{
				niveau = value;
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
		/// Ordre2
		/// </summary>
		public Int16 Ordre2
		{
			get
			{
				return ordre2;
			}
			set
			{
				ordre2 = value;
			}
		}

		/// <summary>
		/// IdFonction
		/// </summary>
		public Int16 IDFonction
		{
			get
			{
				return idFonction;
			}
			set
			{
				idFonction = value;
			}
		}

		/// <summary>
		/// Texte
		/// </summary>
		public string Texte
		{
			get
			{
				return texte;
			}
			set
			{
				texte = value;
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
		/// Name
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		/// <summary>
		/// Copier le lien Fonction arbo
		/// </summary>
		public Object Copie()
		{
			// ID stays at the constructor's -1 and IDParent and IDFonction are set to -1, so only
			// Niveau, Ordre, Ordre2, Texte, Type and Name carry over to a node attached to
			// nothing.
			DFonctionTree maCopieLienFonctionTree = new DFonctionTree();
			maCopieLienFonctionTree.IDParent	= -1;
			maCopieLienFonctionTree.Niveau		= niveau;
			maCopieLienFonctionTree.Ordre		= ordre;
			maCopieLienFonctionTree.Ordre2		= ordre2;
			maCopieLienFonctionTree.IDFonction	= -1;
			maCopieLienFonctionTree.Texte		= texte;
			maCopieLienFonctionTree.Type		= type;
			maCopieLienFonctionTree.Name		= name;

			return maCopieLienFonctionTree;
		}

		#region ICloneable Members

		public Object Clone()
		{
			// ICloneable callers go through Copie, so any change to what Copie keeps also changes
			// Clone.
			return this.Copie();
		}

		#endregion
	}
}
