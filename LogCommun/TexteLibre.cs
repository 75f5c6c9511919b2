using System;
using LogBase;

namespace LogCommun
{
	/// <summary>
	/// Texte libre enregistrable : un nom et sa valeur.
	/// </summary>
	public class TexteLibre : ObjetEnregistrable
	{
		#region Variables
		private DTexteLibre donneesTexteLibre;
		#endregion

		#region Constructeur
		public TexteLibre()
		{
			donneesTexteLibre = new DTexteLibre();
		}
		#endregion

		#region Accesseurs
		/// <summary>
		/// No setter: the data object is made once in the constructor and never replaced.
		/// </summary>
		public DTexteLibre DonneesTexteLibre
		{
			get { return donneesTexteLibre; }
		}
		#endregion
	}
}
