/*
 * Plain data for a base colour row: a short ID with a name and a label, where an ID of -1 marks a
 * record not yet stored.
 */
using System;

namespace LogCatalogue
{
	/// <summary>
	/// Données d'une couleur de base (table CouleurBase).
	/// </summary>
	public class DCouleurBase : ICloneable
	{
		private short id;
		private string nom;
		private string libelle;

		public DCouleurBase()
		{
			id = -1;
			nom = "";
			libelle = "";
		}

		public short ID
		{
			get {return id;}
			set {id = value;}
		}

		public string Nom
		{
			get {return nom;}
			set {nom = value;}
		}

		public string Libelle
		{
			get {return libelle;}
			set {libelle = value;}
		}

		public object Clone()
		{
			DCouleurBase laDCouleurBase = new DCouleurBase();
			// The copy gets ID -1 instead of the source ID, so it reads as a new, unsaved row.
			laDCouleurBase.ID = -1;
			laDCouleurBase.Nom = nom;
			laDCouleurBase.Libelle = libelle;
			return laDCouleurBase;
		}
	}
}
