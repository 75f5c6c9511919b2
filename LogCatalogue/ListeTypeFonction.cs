using System.Collections;
using LogBase;

namespace LogCatalogue
{
	/// <summary>
	/// Description r้sum้e de ListeTypeFonction.
	/// </summary>
	public class ListeTypeFonction : ArrayList
	{
		public ListeTypeFonction()
		{
		}

		/// <summary>
		/// Indique si le type de fonction pass้ en param่tre existe.
		/// </summary>
		/// <param name="parTypeFonction">type de fonction ้ tester.</param>
		/// <returns>retourne true si le type o't pass้ en param่tre existe dans la liste.</returns>
		public bool Existe(TypeFonction parTypeFonction)
		{
			foreach(TypeFonction leTypeFonction in this)
			{
				if(leTypeFonction == parTypeFonction)
					return true;
			}
			return false;
		}
		/// <summary>
		/// Lists the numeric values separated by ", ". Items 3 and 7 give "3, 7", and an empty list
		/// gives "".
		/// </summary>
		public override string ToString()
		{
			string strRet = "";
			TypeFonction lTypeFonction;
			for(int i = 0; i < this.Count; i++)
			{
				lTypeFonction = (TypeFonction) this[i];
				// Casting to short writes the number, not the enum member's name.
				strRet += ((short) lTypeFonction).ToString() ;
                if ((this.Count > 0) && (i < this.Count - 1))
				{strRet += ", ";}
			}
			return strRet;
		}
	}
}
