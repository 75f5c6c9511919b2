/*
 * One nomenclature line, a Reference with a quantity, that formats itself as a semicolon-separated
 * row. It orders against other lines by the reference's sort key, then by its catalogue. Reference
 * starts null, so ToString, CompareTo and GetHashCode all need it set first.
 */
using System;
using System.Text;

namespace LogCatalogue
{
	/// <summary>
	/// Cet objet représente une référence de la nomenclature
	/// avec sa quantité.
	/// </summary>
	public class ReferenceNomenclature : IComparable
	{
		protected Reference reference;
		protected int quantite;

		/// <summary>
		/// constructeur
		/// </summary>
		public ReferenceNomenclature()
		{
			reference = null;
			quantite = 0;
		}

		public Reference Reference
		{
			get	{ return reference; }
			set { reference = value; }
		}

		public int Quantite
		{
			get	{ return quantite; }
			set { quantite = value; }
		}

		/// <summary>
		/// retourne la référence de nomenclature sous forme de chaine de caractère
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			StringBuilder lBuilder = new StringBuilder();
			lBuilder.Append(quantite);
			lBuilder.Append(";");
			lBuilder.Append(reference.DonneesReference.Unite);
			lBuilder.Append(";");
			lBuilder.Append(reference.DonneesReference.Reference);
			lBuilder.Append(";");
			lBuilder.Append(reference.DonneesReference.CodeFabriquant);
			// The manufacturer code and product code are appended with no separator, so together
			// they form one field.
			lBuilder.Append(reference.DonneesReference.CodeProduit);
			lBuilder.Append(";");
			lBuilder.Append(reference.DonneesReference.Libelle);
			lBuilder.Append(";");
			// F2 follows the current culture, so the decimal separator can be a comma.
			lBuilder.Append(reference.DonneesReference.Prix.ToString("F2"));
			lBuilder.Append(";");
			// The line total is unit price times quantity. For example, a price of 2.5 and a
			// quantity of 3 give "2.50" and then "7.50".
			double lPrix = (reference.DonneesReference.Prix * this.quantite);
			lBuilder.Append(lPrix.ToString("F2"));

			return lBuilder.ToString();
		}
	
		#region implémentation de IComparable

		/// <summary>
		/// The argument's key is compared against this object's key, which reverses the usual sign.
		/// On equal keys the catalogues decide, and 0 is returned when the argument has no
		/// Catalogue.
		/// </summary>
		public int CompareTo(object unObjet)
		{
			ReferenceNomenclature loReference = unObjet as ReferenceNomenclature;
			if(loReference.Reference.GetCleTri() == 
				reference.GetCleTri())
			{
				if(loReference.Reference.Catalogue != null)
				{
					return (loReference.Reference.Catalogue.CompareTo(
						reference.Catalogue));
				}
				else
				{
					return 0;
				}
			}
			else
			{
				return loReference.Reference.GetCleTri().CompareTo(
					reference.GetCleTri());
			}
		}

		public  override Boolean Equals(object unObjet)
		{ 
			return CompareTo(unObjet) == 0;
		}
		
		public override int GetHashCode()
		{
			 return reference.DonneesReference.Reference.GetHashCode()
				 ^ reference.DonneesReference.IDCatalogue;
		}
		#endregion

	
	}
}
