using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Données d'une section de barre (hauteur x largeur) et de ses intensités
	/// maximales par nombre de barres par pôle.
	/// </summary>
	public class DSectionBusBar
	{
		private int			hauteur;
		private int			largeur;
		/// <summary>
		/// Holds the maximum intensity for each number of bars per pole. SortedList keeps the keys
		/// in order.
		/// </summary>
		private SortedList	intensiteMax;

		public DSectionBusBar()
		{
			hauteur = 0;
			largeur = 0;
			intensiteMax = new SortedList();
		}

		public int Hauteur
		{
			get {return hauteur;}
			set {hauteur = value;}
		}

		public int Largeur
		{
			get {return largeur;}
			set {largeur = value;}
		}

		public SortedList IntensiteMax 
		{
			get {return intensiteMax;}
			set {intensiteMax = value;}
		}

		/// <summary>
		/// For example, hauteur 10 and largeur 100 give "10 x 100".
		/// </summary>
		public override string ToString()
		{
			return hauteur.ToString() + " x " + largeur.ToString();
		}
	}
}
