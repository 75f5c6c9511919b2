using System;
using LogBase;

namespace LogCommun
{
	/// <summary>
	/// Données d'un texte libre : un nom et sa valeur.
	/// </summary>
	public class DTexteLibre : System.ICloneable
	{
		#region Variables
		private int id;
		private string nom;
		private string valeur;
		#endregion

		#region Constructeur
		/// <summary>
		/// Strings start empty rather than null, and the ID starts undefined until the text is read
		/// or saved.
		/// </summary>
		public DTexteLibre()
		{
			id = ObjetEnregistrable.IdNonDefini;
			nom = "";
			valeur = "";
		}
		#endregion

		#region Accesseurs
		/// <summary>
		/// Id du texte libre
		/// </summary>
		public int ID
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
		/// Nom du texte libre
		/// </summary>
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

		/// <summary>
		/// Valeur du texte libre
		/// </summary>
		public string Valeur
		{
			get
			{
				return valeur;
			}
			set
			{
				valeur = value;
			}
		}
		#endregion

		#region Methodes
		/// <summary>
		/// Obtenir une copie interne de l'objet
		/// </summary>
		public object Clone()
		{
			DTexteLibre dt = new DTexteLibre();

			// The copy does not carry the original's ID.
			dt.ID = ObjetEnregistrable.IdNonDefini;
			dt.Nom = nom;
			dt.Valeur = valeur;

			return dt;
		}
		#endregion
	}
}
