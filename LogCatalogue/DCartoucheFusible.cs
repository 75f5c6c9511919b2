using System;

namespace LogCatalogue
{
	/// <summary>
	/// Plain data holder for a fuse cartridge, with no copy method. The constructor leaves ID at
	/// -1, the text fields empty rather than null, and Calibre and PV at 0.
	/// </summary>
	public class DCartoucheFusible
	{
		/// <summary>
		/// ID is Int16, so its values stay within -32768 to 32767.
		/// </summary>
		private Int16 id;
		private string nom;
		private string taille;
		private string type;
		private float calibre;
		private float pv;

		public DCartoucheFusible()
		{
			id = -1;
			nom = "";
			taille = "";
			type = "";
			calibre = 0;
			pv = 0;
		}

		/// <summary>
		/// L'identifiant du fusible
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
		/// Le nom du modèle de fusible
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
		/// La taille du fusible
		/// </summary>
		public string Taille
		{
			get
			{
				return taille;
			}
			set
			{
				taille = value;
			}
		}

		/// <summary>
		/// Le type du fusible
		/// </summary>
		public string Type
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
		/// Le calibre du fusible
		/// </summary>
		public float Calibre
		{
			get
			{
				return calibre;
			}
			set
			{
				calibre = value;
			}
		}
        
		/// <summary>
		/// Le PV du fusible
		/// </summary>
		public float PV
		{
			get
			{
				return pv;
			}
			set
			{
				pv = value;
			}
		}
	}
}
