/*
 * Describes a technical document by id, name, label, type code, document file and a Constructeur
 * value, and copies itself through ICloneable.
 */
using System;

namespace LogCatalogue
{
	public class DTechDoc : System.ICloneable
	{
		private Int16 id;
		private string nom;
		private string libelle;
		private Int16 type;
		private string fichierDocument;
		private string constructeur;

		public DTechDoc()
		{
			// New instances carry -1 for id and type and empty strings elsewhere.
			id = -1;
			nom = "";
			libelle = "";
			type = -1;
			fichierDocument = "";
			constructeur = "";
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

		public string FichierDocument
		{
			get
			{
				return fichierDocument;
			}
			set
			{
				fichierDocument = value;
			}
		}

		public string Constructeur
		{
			get
			{
				return constructeur;
			}
			set
			{
				constructeur = value;
			}
		}

		public object Clone()
		{
			// Every field but ID is copied, so the clone keeps the constructor's -1 id and holds
			// the content without the source's identity.
			DTechDoc monCloneDTechDoc = new DTechDoc();

			monCloneDTechDoc.Constructeur = constructeur;
			monCloneDTechDoc.FichierDocument = fichierDocument;
			monCloneDTechDoc.Libelle = libelle;
			monCloneDTechDoc.Nom = nom;
			monCloneDTechDoc.Type = type;

			return monCloneDTechDoc;
		}
	}
}
