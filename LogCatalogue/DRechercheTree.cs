/*
 * Plain node record for a tree: its own id, its parent's id, a level, an order, a type and a text.
 * Copie keeps the level, order, type and text, and leaves both the id and the parent id at -1,
 * which detaches the copy from its place in the tree.
 */
using System;

namespace LogCatalogue
{
	public class DRechercheTree
	{
		private short   id;
		private short   idParent;
		private short   niveau;
		private short   ordre;
		private short   type;
		private string  texte;

		public DRechercheTree() {

			id          = -1;
			idParent    = -1;
			niveau      = 0;
			ordre       = 0;
			type        = 0;
			texte       = "";
		}

		public short ID {

			get {
					return (id);
				}

			set {
					id = value;
				}
		}

		public short IDParent {

			get {
					return (idParent);
				}

			set {
					idParent = value;
				}
		}

		public short Niveau {

			get {
					return (niveau);
				}

			set {
					niveau = value;
				}
		}

		public short Ordre {

			get {
					return (ordre);
				}

			set {
					ordre = value;
				}
		}

		public short Type {

			get {
					return (type);
				}

			set {
					type = value;
				}
		}

		public string Texte {

			get {
					return (texte);
				}

			set {
					texte = value;
				}
		}

		public object Copie() {

			DRechercheTree  copie	= new DRechercheTree();

			// ID is never assigned, so the copy keeps the constructor's -1.
			copie.IDParent  = -1;
			copie.Niveau  = this.niveau;
			copie.Ordre   = this.ordre;
			copie.type      = this.type;
			copie.Texte   = this.texte;

			return copie;
		}
	}
}
