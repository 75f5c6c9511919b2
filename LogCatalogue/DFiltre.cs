/*
 * A plain data holder for a filter: a short level, a short type and a text, starting at 0, 0 and
 * empty. Unlike most data rows here, it has no Clone.
 */
using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de Filtre.
	/// </summary>
	public class DFiltre
	{
		#region Variables
		private short	niveau;
		private short	type;
		private string	texte;
		#endregion
		#region Constructeur
		public DFiltre()
		{
			niveau = 0;
			type = 0;
			texte = "";
		}
		#endregion
		#region Accesseurs
		public short Niveau
		{
			get	{ return niveau; }
			set { niveau = value; }
		}
		
		public short Type
		{
			get	{ return type; }
			set { type = value; }
		}
		
		public string Texte
		{
			get	{ return texte; }
			set { texte = value; }
		}
		#endregion
	}
}
