/*
 * Row data for a function record, held as plain fields. Both ids use -1 for unset, while the two
 * type codes default to 0, and Clone builds a copy meant to be stored as a new row.
 */
using System;

namespace LogCatalogue
{
	/// <summary>
	/// Données d'une fonction (table FonctionUT).
	/// </summary>
	public class DFonction : ICloneable
	{
		#region Attributs privés
		private short id;
		private string nom;
		private string libelle;
		private string libelle2;
		private short type;
		private short typeSupportFixation;
		private short idSymbolNew;
		#endregion

		public DFonction()
		{
			id = -1;
			nom = "";
			libelle = "";
			libelle2 = "";
			// Fonction.Type casts this short to TypeFonction, so a new record reads as whichever
			// TypeFonction value is 0.
			type = 0;
			typeSupportFixation = 0;
			idSymbolNew = -1;
		}

		#region Propriétés
		public short ID
		{
			get { return id; }
			set { id = value; }
		}

		public string Nom
		{
			get { return nom; }
			set { nom = value; }
		}

		public string Libelle
		{
			get { return libelle; }
			set { libelle = value; }
		}

		public string Libelle2
		{
			get { return libelle2; }
			set { libelle2 = value; }
		}

		public short Type
		{
			get { return type; }
			set { type = value; }
		}

		public short TypeSupportFixation
		{
			get { return typeSupportFixation; }
			set { typeSupportFixation = value; }
		}

		public short IdSymbolNew
		{
			get { return idSymbolNew; }
			set { idSymbolNew = value; }
		}
		#endregion

		#region Public
		public object Clone()
		{
			DFonction donnee = new DFonction();

			// ID is reset to -1 while IdSymbolNew is copied, so the clone keeps the same symbol
			// link but is not the source row.
			donnee.ID = -1;
			donnee.Nom = nom;
			donnee.Libelle = libelle;
			donnee.Libelle2 = libelle2;
			donnee.Type = type;
			donnee.TypeSupportFixation = typeSupportFixation;
			donnee.IdSymbolNew = idSymbolNew;
			return donnee;
		}
		#endregion
	}
}
